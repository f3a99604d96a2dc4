/*
 * Shows one order's contact, address, phone, remark and status, using three filtered query-string
 * values. Page_Load stops the response with an alert if any of them is missing. Otherwise it
 * copies them into hidden inputs and calls get_address. That method runs one SQL query and fills
 * the spans and hidden fields from the first row. The order's status code sets the status label
 * and decides whether submit_button stays visible.
 */
using System;
using System.Data;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public class MIS_new_drp_weixin_out_order_info : System.Web.UI.Page
{
    protected HtmlGenericControl contact_man_span;
    protected HtmlGenericControl tel_span;
    protected HtmlGenericControl address_span;
    protected HtmlGenericControl message_remark_span;
    protected HtmlGenericControl totalNum;
    protected HtmlGenericControl all_productPrice_total;
    protected HtmlGenericControl go_back;
    protected HtmlGenericControl go_list;
    protected HtmlGenericControl submit_button;
    protected HtmlInputHidden nowOpenid;
    protected HtmlInputHidden outOrderId;
    protected HtmlInputHidden clientCode;
    protected Label address_content;
    protected HtmlInputHidden now_contact_man;
    protected HtmlInputHidden now_tel;
    protected HtmlInputHidden now_address;
    protected HtmlForm form1;

    /// <summary>
    /// These fields are set during Page_Load; order_status_show and order_time stay empty when no
    /// order row matches.
    /// </summary>
    protected string now_openid = "";
    protected string client_code = "";
    protected string out_order_id = "";
    protected string ModalContent = "";
    protected string order_status_show = "";
    protected string order_time = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        FilterWordNameSpace.FilterWord get_filter_word = new FilterWordNameSpace.FilterWord();

        now_openid  = get_filter_word.GetFilterWord(Request.QueryString["now_openid"]);
        client_code = get_filter_word.GetFilterWord(Request.QueryString["client_code"]);
        out_order_id  = get_filter_word.GetFilterWord(Request.QueryString["out_order_id"]);
        
        // Appending "CS" makes null and empty both equal "CS", so a missing parameter and a blank
        // one are rejected alike.
        if(now_openid+"CS"=="CS"||client_code+"CS"=="CS"||out_order_id+"CS"=="CS")
        {
            HtmEndNameSpace.HtmEnd html_end=new HtmEndNameSpace.HtmEnd();
            html_end.GetAlert("openId||clientCode||order_id参数认证错误，请退出重试！");
            // Response.End stops the page here, so get_address never runs unless all three values
            // are present.
            Response.End(); 
        }
        else
        {
            // Copying the values into hidden inputs keeps them in the form, so they are posted
            // back with it.
            nowOpenid.Value = now_openid;
            clientCode.Value = client_code;
            outOrderId.Value = out_order_id;
            
            get_address();
        }
    
        if (IsPostBack)
        {
            delete_content();
         }

    }

    void get_address()
    {
        DbConnNameSpace.DbConn db_conn = new DbConnNameSpace.DbConn();

        // Single quotes in each value are doubled before being placed inside the quoted SQL
        // literals. A row is returned only if one of two cases holds. Either the order's
        // client_code matches and an active contact (status 1) of that client has this openid, or
        // the openid belongs to an applicant with is_main_saler=1 and check_status other than 4.
        string queryString1 = "SELECT contact_man,address,tel,remark,orderstat,input_time FROM drp_weixin_client_order where order_id='"+out_order_id.Replace("'","''")+"'"
            //只取当前微信用户所绑定客户的订单（内部业务员可查任意客户的订单）
            + " and ((client_code='" + client_code.Replace("'", "''") + "' and exists (select 1 from cdm_client_contact_inf where contact_weixin_openid='" + now_openid.Replace("'", "''") + "' and belong_client_flow_id=drp_weixin_client_order.client_code and contact_status=1)) or exists (select 1 from drp_weixin_client_apply where open_id='" + now_openid.Replace("'", "''") + "' and is_main_saler=1 and check_status<>4))";

        DataSet catalogDataSet = new DataSet();

        catalogDataSet=db_conn.GetDataSet(queryString1,"menuTable");
        DataTable menuDataTable = catalogDataSet.Tables["menuTable"];

        // With no matching row, the spans keep their markup content and submit_button is left
        // untouched.
        if(menuDataTable!=null && menuDataTable.Rows.Count>0)
        {
            HtmlToNtextNameSpace.HtmlToNtext get_string=new HtmlToNtextNameSpace.HtmlToNtext();

            string  address = menuDataTable.Rows[0]["address"].ToString();
            string  tel = menuDataTable.Rows[0]["tel"].ToString();
            string  contact_man = menuDataTable.Rows[0]["contact_man"].ToString();
            string  remark = menuDataTable.Rows[0]["remark"].ToString();
            string  orderstat = menuDataTable.Rows[0]["orderstat"].ToString();
            order_time = menuDataTable.Rows[0]["input_time"].ToString();

            tel_span.InnerText=tel;
            now_tel.Value = tel;

            address_span.InnerText = address;
            now_address.Value = address;
            contact_man_span.InnerText = contact_man;
            now_contact_man.Value = contact_man;

            // An empty or null remark shows a fixed placeholder; otherwise the remark goes through
            // GetHtml and is set as HTML.
            if(remark+"CS"=="CS")
                message_remark_span.InnerHtml="无";
            else
                message_remark_span.InnerHtml=get_string.GetHtml(remark);

            // Status "0" ("0"+"CS" == "0CS") returns early, so the submit button stays visible.
            // Codes 1 and 4 get their own colored label, and any other code leaves
            // order_status_show empty. Every non-zero code falls through to hide the button.
            if(orderstat+"CS" == "0CS")
            {
                order_status_show="<font color=\"red\"><b>审核中</b></font>";
                return;
            }    
            else if(orderstat+"CS" == "1CS")
            {
                order_status_show="<font color=\"blue\"><b>送货中</b></font>";
            }
            else if(orderstat+"CS" == "4CS")
            {
                order_status_show="<font color=\"gray\"><b>作废</b></font>";
            }

            //-----查看订单状态，如果已审核，送货中、已作废订单不允许作废
            submit_button.Visible = false;
        }
    }

    
    void delete_content()
    {
        
    }
}
