/*
 * Marks one delivery address as a client's default. Page_Load reads the openid and client code,
 * stops if either is missing, filters the status and address id, then calls save_default_status.
 * When the status is "1", that method clears the default flag on the client's addresses and then
 * sets it on the chosen id. Both updates run only if an active contact with that openid belongs to
 * the client.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DbConnNameSpace;
using FilterWordNameSpace;

public class MIS_new_drp_iframe_weixin_client_address_default_status_save : System.Web.UI.Page
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    /// <summary>
    /// Set in Page_Load and read by save_default_status when it builds both update statements.
    /// </summary>
    protected string now_openid = "";

    protected string client_code = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        this.now_openid = Request.QueryString["now_openid"];
        this.client_code = Request.QueryString["client_code"];

        if (string.IsNullOrEmpty(now_openid) || string.IsNullOrEmpty(client_code))
        {
            HtmEndNameSpace.HtmEnd htmend = new HtmEndNameSpace.HtmEnd();
            htmend.GetAlert("openId||clientCode参数认证错误，请退出重试！");
            // Response.End ends the request here, so save_default_status never runs without both
            // parameters.
            Response.End();
        }

        FilterWordNameSpace.FilterWord my_filterWord = new FilterWordNameSpace.FilterWord();
        string default_status = my_filterWord.GetFilterWord(Request.QueryString["default_status"]);
        string address_id = my_filterWord.GetFilterWord(Request.QueryString["address_id"]);

        save_default_status(default_status, address_id);
    }

    private void save_default_status(string default_status, string id)
    {
        DbConnNameSpace.DbConn my_conn = new DbConnNameSpace.DbConn();
        
        // Any status other than "1" leaves the table unchanged and writes no output.
        if (default_status == "1")
        {
            //只改当前openid所绑定客户的地址
            string sql = "update scm_client_address set default_status=0 where client_code='" + (client_code ?? "").Replace("'", "''") + "'"
                + " and exists (select 1 from cdm_client_contact_inf where contact_weixin_openid='" + (now_openid ?? "").Replace("'", "''") + "' and belong_client_flow_id=scm_client_address.client_code and contact_status=1)";
            // Clearing before setting leaves the chosen address as the only default; if the next
            // update matches no row, the client has none.
            my_conn.ExecSQL(sql);

            // The id must also match client_code, so an address belonging to another client is not
            // changed.
            string sql2 = "update scm_client_address set default_status=1 where id='" + (id ?? "").Replace("'", "''") + "' and client_code='" + (client_code ?? "").Replace("'", "''") + "'"
                + " and exists (select 1 from cdm_client_contact_inf where contact_weixin_openid='" + (now_openid ?? "").Replace("'", "''") + "' and belong_client_flow_id=scm_client_address.client_code and contact_status=1)";
            int i2 = my_conn.ExecSQL(sql2);
            if (i2 == 0)
            {
                Response.Write("<script type=\"text/javascript\" language=\"javascript\">");
                // The script runs in the page hosting this iframe and reloads it.
                Response.Write("alert('设置成功！');parent.location.reload();");
                Response.Write("</script>");
            }
        }
        
    }
}
