/*
 * Renders a read-only client profile for an openid bound to a client code. Page_Load reads both
 * values from the query string and stops the request unless an active contact row links them. It
 * then stores both values in hidden inputs and fills the name, phone, address and contact spans
 * through three helper queries. Each helper opens its own DbConn, reads only the first returned
 * row, and HTML-encodes values before writing them into InnerHtml.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DbConnNameSpace;
using HtmEndNameSpace;
using System.ComponentModel;//注入
using System.Web.SessionState;//注入



public class MIS_new_drp_weixin_client_inf : System.Web.UI.Page, IRequiresSessionState
{
    protected HtmlGenericControl clientName;
    protected HtmlGenericControl fristAddressSpan;
    protected HtmlGenericControl clientTel;
    protected HtmlGenericControl contactName;
    protected HtmlGenericControl contactMobile;
    protected HtmlInputHidden nowOpenid;
    protected HtmlInputHidden clientCode;

    protected string now_openid = "";
    protected string client_code = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        now_openid = Request.QueryString["now_openid"];
        client_code = Request.QueryString["client_code"];

        // Appending "CS" turns a null into "", so this test catches both a missing and an empty
        // parameter: null + "CS" and "" + "CS" both give "CS".
        if (now_openid + "CS" == "CS" || client_code+"CS"=="CS")
        {
           
            HtmEnd htmEnd = new HtmEnd();
            htmEnd.GetAlert("openId||clientCode参数认证错误，请退出重试！");
            // Response.End stops the request here, so the queries below never run with a missing
            // parameter.
            Response.End();
        }

        //检查该openid是否已绑定该客户，未绑定则不显示客户信息
        DataSet checkSet = new DbConn().GetDataSet("SELECT id FROM cdm_client_contact_inf where belong_client_flow_id='" + SqlEscape(client_code) + "' and contact_weixin_openid='" + SqlEscape(now_openid) + "' and contact_status=1", "checkTable");
        // A null table or zero rows means this openid has no contact_status=1 contact under the
        // client, so the page stops before any client data is shown.
        if (checkSet.Tables["checkTable"] == null || checkSet.Tables["checkTable"].Rows.Count == 0)
        {
            HtmEnd htmEnd = new HtmEnd();
            htmEnd.GetAlert("openId||clientCode参数认证错误，请退出重试！");
            Response.End();
        }

        //隐藏控件，保存新用户的openid 和 当前客户代码
        nowOpenid.Value = now_openid;
        // The hidden inputs are only filled once the binding check has passed.
        clientCode.Value = client_code;


        // The helpers read client_code and now_openid from the fields, so they must run after
        // those fields are set above.
        get_client_address();//客户地址

        get_client_tel();//客户电话

        get_contact_inf();//联系人信息


    }

    //客户地址 优先从CRM地址表获取 默认地址
    private void get_client_address()
    {
        // c becomes 1 only when there is no default address whose state is not 4, which selects
        // the fallback query below.
        int c = 0;
        DbConn localDbConn = new DbConn();
        string sqlStr = "SELECT id,contact_man,address,tel FROM scm_client_address where client_code='" + SqlEscape(client_code) + "' and state<>4 and default_status=1";
        DataSet dataSet = localDbConn.GetDataSet(sqlStr, "menuTable");
        DataTable table = dataSet.Tables["menuTable"];
        if (table != null && table.Rows.Count > 0)
        {
            string client_address = table.Rows[0]["address"].ToString();
            string client_tel = table.Rows[0]["tel"].ToString();
            string contact_man = table.Rows[0]["contact_man"].ToString();
            // The joined string is encoded as one piece, so the separators stay as plain spaces,
            // which HTML collapses when displayed.
            fristAddressSpan.InnerHtml = HttpUtility.HtmlEncode(client_address + "  "+ contact_man + "  " + client_tel);

        }
        else
        {
            c = 1;
        }

        if (c == 1)
        {
            //如果CRM地址表上找不到该客户的对应地址，就取erp基础档案的客户信息的地址。
            //客户地址
            string sqlStr2 = "SELECT id,contact_man,address,tel,mobilephone FROM scm_client_inf where client_code='" + SqlEscape(client_code) + "'";
            DataSet dataSet2 = localDbConn.GetDataSet(sqlStr2, "erpTable");
            DataTable table2 = dataSet2.Tables["erpTable"];
            if (table2 != null && table2.Rows.Count > 0)
            {
                string client_address = table2.Rows[0]["address"].ToString();
                string client_tel = table2.Rows[0]["tel"].ToString();
                string mobilephone = table2.Rows[0]["mobilephone"].ToString();
                string contact_man = table2.Rows[0]["contact_man"].ToString();
                // Each value is encoded separately and joined with &nbsp; entities, so the double
                // spacing survives rendering. The mobile number is added only in this branch.
                fristAddressSpan.InnerHtml = HttpUtility.HtmlEncode(client_address) + "&nbsp;&nbsp;" + HttpUtility.HtmlEncode(contact_man) + "&nbsp;&nbsp;" + HttpUtility.HtmlEncode(client_tel) + "&nbsp;&nbsp;" + HttpUtility.HtmlEncode(mobilephone);

            }
        }
    }


    //客户电话 
    private void get_client_tel()
    {
        DbConn localDbConn = new DbConn();
        string sqlStr = "SELECT cTel,cCompany FROM crm_client where c_flow_id='" + SqlEscape(client_code) + "'";
        DataSet dataSet = localDbConn.GetDataSet(sqlStr, "menuTable");
        DataTable table = dataSet.Tables["menuTable"];
        // If crm_client has no row for the code, clientName and clientTel keep whatever the markup
        // holds.
        if (table != null && table.Rows.Count > 0)
        {
            string client_tel = table.Rows[0]["cTel"].ToString();
            clientTel.InnerHtml = HttpUtility.HtmlEncode(client_tel);

            string client_name = table.Rows[0]["cCompany"].ToString();
            clientName.InnerHtml = HttpUtility.HtmlEncode(client_name);
        }
    }


    //联系人信息
    private void get_contact_inf()
    {
        DbConn localDbConn = new DbConn();
        // This is the same filter as the binding check in Page_Load. Only the first matching
        // contact is shown.
        string sqlStr = "SELECT contact_mobile,contact_name FROM cdm_client_contact_inf where belong_client_flow_id='" + SqlEscape(client_code) + "' and contact_weixin_openid='" + SqlEscape(now_openid) + "' and contact_status=1";
        DataSet dataSet = localDbConn.GetDataSet(sqlStr, "menuTable");
        DataTable table = dataSet.Tables["menuTable"];
        if (table != null && table.Rows.Count > 0)
        {
            //联系人手机号
            string contact_mobile = table.Rows[0]["contact_mobile"].ToString();
            contactMobile.InnerHtml = HttpUtility.HtmlEncode(contact_mobile);


            //联系人姓名
            string contact_name = table.Rows[0]["contact_name"].ToString();
            contactName.InnerHtml = HttpUtility.HtmlEncode(contact_name);
        }
    }

    //SQL字符串值转义
    private static string SqlEscape(string value)
    {
        // Doubling quotes keeps a value inside its SQL literal: ab'c becomes ab''c. A null is
        // returned unchanged.
        return value == null ? null : value.Replace("'", "''");
    }
}
