/*
 * Reads an openid and a client code from the query string, passes each through a word filter, and
 * stops with an alert when either is missing. Otherwise it copies both into page controls and
 * queries the client's addresses, limited to clients that have an active contact bound to that
 * openid. Each address row becomes an HTML block showing the encoded address, contact and phone,
 * plus a default marker, and the joined markup is kept in address_content.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class MIS_new_drp_weixin_client_address : System.Web.UI.Page
{
    protected string now_openid = "";
    protected string client_code = "";
    /// <summary>
    /// Holds the HTML for all address rows, and stays empty when the query returns no rows.
    /// </summary>
    protected string address_content = "";

    protected void Page_Load(object sender, EventArgs e)
    {

        FilterWordNameSpace.FilterWord filter = new FilterWordNameSpace.FilterWord();
        now_openid = filter.GetFilterWord(Request.QueryString["now_openid"]); 
       client_code = filter.GetFilterWord(Request.QueryString["client_code"]);

       // Appending "CS" turns both null and empty into "CS", so this catches a missing or blank
       // parameter; for example, a null client_code gives "CS" == "CS" and the alert is shown.
       if (now_openid + "CS" == "CS" || client_code + "CS" == "CS")
       {
           HtmEndNameSpace.HtmEnd htmEnd = new HtmEndNameSpace.HtmEnd();
           htmEnd.GetAlert("openId||clientCode参数认证错误，请退出重试！");
           // Response.End stops the request here, so the address query below is not run when a
           // parameter is missing.
           Response.End();
       }
       else
       {
           nowOpenid.Value = now_openid;
           clientCode.Value = client_code;
       }

        get_address_content();
    }

    private void get_address_content()
    {
        string current_address_content = "";
        DbConnNameSpace.DbConn dbconn = new DbConnNameSpace.DbConn();
        string get_contact_data_sql;

        // Single quotes are doubled inside both literals. state<>4 drops rows with that state, and
        // the EXISTS clause keeps addresses only when some contact of the same client with
        // contact_status=1 has this openid.
        get_contact_data_sql = "SELECT id,contact_man,address,tel,default_status FROM scm_client_address where client_code='" + (client_code ?? "").Replace("'", "''") + "' and state<>4"
            //只列当前openid所绑定客户的地址
            + " and exists (select 1 from cdm_client_contact_inf where contact_weixin_openid='" + (now_openid ?? "").Replace("'", "''") + "' and belong_client_flow_id=scm_client_address.client_code and contact_status=1)";
        // The result table is named menuTable. A missing table or zero rows leaves address_content
        // empty.
        DataSet addressSet = dbconn.GetDataSet(get_contact_data_sql, "menuTable");
        DataTable addressTable = addressSet.Tables["menuTable"];
        if (addressTable != null && addressTable.Rows.Count > 0)
        {
            for (int k = 0; k < addressTable.Rows.Count; k++)
            {
                string Row_id = addressTable.Rows[k]["id"].ToString();
                // The address, phone and contact name are HTML-encoded before insertion, while id
                // and default_status are inserted as read.
                string Row_address = HttpUtility.HtmlEncode(addressTable.Rows[k]["address"].ToString());
                string Row_tel = HttpUtility.HtmlEncode(addressTable.Rows[k]["tel"].ToString());
                string Row_contact_man = HttpUtility.HtmlEncode(addressTable.Rows[k]["contact_man"].ToString());
                string Row_default_status = addressTable.Rows[k]["default_status"].ToString();

                string fav_img;
                // The same "CS" idiom applies here: only a status of exactly "1" yields "1CS" and
                // shows the blue checked image with no click handler. Any other value, including
                // null, shows the gray image, whose click calls addFav('1', id).
                if (Row_default_status + "CS" == "1CS")
                {
                    fav_img = "<a class=\"btn-fav\"><img id=\"fav_img_" + Row_id + "\" style=\"max-height: 1.5em;\" src=\"images/checked_blue.png\" alt=\"\" /></a>";
                }
                else
                {
                    fav_img = "<a class=\"btn-fav\" onclick=\"addFav('1','" + Row_id + "');\"><img id=\"fav_img_" + Row_id + "\" style=\"max-height: 1.5em;\" src=\"images/checked_gray.png\" alt=\"\" /></a>";
                }

                // Element ids are built from the row id (address_, address_btn_, address_img_,
                // fav_img_), so each row's elements can be found by that id.
                current_address_content = current_address_content + "<div class=\"ub ub-ac\" style=\"border-bottom: 1px solid;border-color: #BABABA;background-color: white;min-height: 3em;\" id=\"address_" + Row_id + "\"><div class=\"ub ub-ac\" style=\"width:100%;padding: 0.5em 0.3em 0.5em 0.3em; min-height: 3em;font-size: 1em;color:#000000;text-align: center;\" id=\"address_btn_" + Row_id + "\">";
                current_address_content = current_address_content + "<table width=\"100%\" height=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">";
                current_address_content = current_address_content + "<tr><td width=\"20%\" align=\"center\" rowspan=\"3\" style=\"padding-left:0.5em;padding-right:0.5em;\"><img border=\"0\" src=\"images/address.png\" style=\"margin: auto; width: 4em;border-radius:5px;\" align=\"absmiddle\" id=\"address_img_" + Row_id + "\"></td><td width=\"70%\" align=\"left\" style=\"height:1em;padding-top:0.3em;padding-left:0.5em;\"><span style=\"color:gray;\">地址：</span>&nbsp;&nbsp;<span>" + Row_address + "</span></td><td width=\"20%\" align=\"center\" rowspan=\"3\" style=\"padding-left:0.5em;padding-right:0.5em;\">" + fav_img + "</td></tr>";
                current_address_content = current_address_content + "<tr><td align=\"left\" style=\"height:1em;padding-top:0.3em;padding-left:0.5em;\"><span style=\"color:gray;\">联系人：</span>&nbsp;&nbsp;<span>" + Row_contact_man + "</span></td></tr>";
                current_address_content = current_address_content + "<tr><td align=\"left\" style=\"height:1em;padding-top:0.3em;padding-left:0.5em;\"><span style=\"color:gray;\">联系电话：</span>&nbsp;&nbsp;<span>" + Row_tel + "</span></td></tr>";

                current_address_content = current_address_content + "</table>";
                current_address_content = current_address_content + "</div></div>"; 
                
                // address_content is overwritten with the running total on every pass, so after
                // the loop it holds the markup for all rows in query order.
                address_content = current_address_content;


            }

        }
    }
}
