/*
 * Finds the phone numbers of the salesperson linked to a contact openid and renders them as HTML
 * table rows for the page. Page_Load filters three query-string values, copies them into hidden
 * fields, then calls get_cUser_tel, which reads the now_openid field. get_cUser_tel runs two
 * queries: the openid gives the client's cUsername and cUser, then cUsername gives the handset
 * string. The result is stored in cUser_tel for the page markup.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

public partial class MIS_new_drp_weixin_contact_customer_service :System.Web.UI.Page 
{

    protected string product_code = "";
    protected string slide_li = "";
    protected string slide_pic = "";
    protected string cUser_tel = "";
    protected string now_openid = "";
    protected string client_code = "";
    protected string p_status = "";
    protected string p_id = "";
        
    protected void Page_Load(object sender, EventArgs e)
    {
        FilterWordNameSpace.FilterWord filterWord = new FilterWordNameSpace.FilterWord();
        
        now_openid = filterWord.GetFilterWord(Request.QueryString["now_openid"]);
        client_code = filterWord.GetFilterWord(Request.QueryString["client_code"]);
        product_code = filterWord.GetFilterWord(Request.QueryString["product_code"]);
		nowOpenid.Value = now_openid;
        clientCode.Value = client_code;
        productCode.Value = product_code;
        // This must run after now_openid is set, because get_cUser_tel builds its query from that
        // field.
        cUser_tel = get_cUser_tel();
    }
    private string get_cUser_tel()
    {
        string return_value = "";
        string username = "";
        string cUser = "";
        string sql = "";
        // With the RIGHT OUTER JOIN, a contact that has no matching client still returns a row,
        // but with null names. Those nulls come through as empty strings, so such a contact
        // produces no output. Only the first row is used.
        sql = string.Format(@"SELECT CRM_client.cUsername,CRM_client.cUser FROM CRM_client RIGHT OUTER JOIN cdm_client_contact_inf ON CRM_client.c_flow_id = cdm_client_contact_inf.belong_client_flow_id where cdm_client_contact_inf.contact_weixin_openid='{0}'", (now_openid ?? "").Replace("'", "''"));

        DbConnNameSpace.DbConn DbConn1 = new DbConnNameSpace.DbConn();
        DataSet reader = DbConn1.GetDataSet(sql, "menuTable");
        DataTable dt = reader.Tables["menuTable"];

        if (dt != null && dt.Rows.Count > 0)
        {
            username = dt.Rows[0]["cUsername"].ToString();
            cUser = dt.Rows[0]["cUser"].ToString();
        }

        // Since username is never null here, this is true exactly when username is non-empty. For
        // example, "" + "CS" equals "CS", so the lookup is skipped.
        if (username + "CS" != "CS")
        {

            string sql_customer = "";
            sql_customer = "select ID ,companytel,sub_companytel,fax,sex,handset,sub_handset,QQ,callset from stafaddressinf where username='" + username.Replace("'", "''") + "'";
            string userHandset = "";
            DataSet readerhandset = DbConn1.GetDataSet(sql_customer, "handsetTable");
            DataTable dthandset = readerhandset.Tables["handsetTable"];

            if (dthandset != null && dthandset.Rows.Count > 0)
            {
                userHandset = dthandset.Rows[0]["handset"].ToString();
                // Full-width commas become ASCII commas, so "a，b" and "a,b" both split into two
                // numbers.
                userHandset = userHandset.Replace("，", ",");
            }
            if (userHandset + "CS" != "CS")
            {
                // A header row naming cUser comes first, then one tel: link row for each number.
                return_value = "<tr><td width=\"95%\" align=\"left\" style=\"padding-top:1em;padding-bottom:0.5em;\"><span style=\"font-size:1.2em;color:Black;\">业务员" + cUser + "：</span></td></tr>";
                string[] userHandset_s = userHandset.Split(',');
                for (int i = 0; i < userHandset_s.Length; i++)
                {
                    return_value += "<tr><td width=\"95%\" align=\"left\" style=\"padding-top:0.5em;\"><span style=\"font-size:1.0em;\">手机：</span><a href=\"tel:" + userHandset_s[i] + "\"><span style=\"color:#00A1EA\">" + userHandset_s[i] + "</span></a></td></tr>";
                }

            }

        }
        // Stays empty when there is no matching contact, no username or no handset.
        return return_value;
    }
}
