/*
 * Builds an HTML address picker for clients. It filters the search_value query parameter and looks
 * up at most 20 address rows whose client name contains it and whose client record has cooperating
 * set to '0'. Each row becomes a clickable block that shows the name, address, contact and phone,
 * plus hidden inputs carrying the same values, all keyed by the row id. A search box whose button
 * calls search_client_submit comes first, and the whole fragment goes into the address_content
 * label. If the filtered term is empty or no rows match, the label is left as it was.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Profile;
using System.Web.SessionState;
using FilterWordNameSpace;
using DbConnNameSpace;

public class MIS_new_drp_iframe_search_client : System.Web.UI.Page
{
    /// <summary>
    /// Receives the generated markup as its Text, so the fragment is rendered as HTML rather than
    /// shown as text.
    /// </summary>
    protected Label address_content;
    protected HtmlForm form1;

    //页面载入事件
    protected void Page_Load(object sender, EventArgs e)
    {
        //过滤SQL语句
        FilterWord filter = new FilterWord();
        
        // The filtered value, not the raw query string, drives both the empty check and the SQL
        // below.
        string search_value = filter.GetFilterWord(Request.QueryString["search_value"]);

        DbConn con = new DbConn();

        if (!string.IsNullOrEmpty(search_value))
        {
            //生成地址列表
            string list_ta = "";
            // The search header is added once before the loop, so every result row is appended
            // after it.
            list_ta += "<div class=\"ub ub-ac\" style=\"border-bottom: 1px solid;border-color: #BABABA;background-color: white;min-height: 3em;\"><div class=\"ub ub-ac\" style=\"width:100%;padding: 0.5em 0.3em 0.5em 0.3em; min-height: 3em;font-size: 1em;color:#000000;text-align: center;\">";
            list_ta += "<table width=\"100%\" height=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">";
            list_ta += "<tr><td width=\"35%\" align=\"right\" style=\"padding-left:0.5em;\" nowrap><span style=\"color:gray;\">客户查询：</span></td><td width=\"45%\" align=\"left\" style=\"height:1em;\"><input type=\"text\" name=\"search_client\" id=\"search_client\" value=\"\" size=\"10\" style=\"width:99%;cursor:pointer;\"></td><td width=\"20%\" align=\"center\"><span class=\"btn btn-info btn-cart\" id=\"go_back\" onclick=\"javascript:search_client_submit();\" runat=\"server\" >查询</span></td></tr>";
            list_ta += "</table>";
            list_ta += "</div></div>";

            // Doubling single quotes keeps the term inside the LIKE literal (O'Neil becomes
            // O''Neil), and the % on both sides makes it a substring match. Because the WHERE
            // clause tests scm_client_inf columns, address rows without a matching client record
            // fall out even though the join is LEFT OUTER. TOP 20 has no ORDER BY, so which 20
            // rows come back is not fixed.
            string SelectString2 = "SELECT top 20 scm_client_address.id, scm_client_address.client_code, scm_client_address.client_name, scm_client_address.tel, scm_client_address.address, scm_client_address.contact_man, scm_client_address.state FROM scm_client_address LEFT OUTER JOIN scm_client_inf ON scm_client_inf.client_code = scm_client_address.client_code where scm_client_inf.cooperating='0' and scm_client_inf.client_name like '%" + search_value.Replace("'", "''") + "%'";
            DataSet ds2 = con.GetDataSet(SelectString2, "menuTable");
            // Read back by the same table name passed to GetDataSet.
            DataTable dtm2 = ds2.Tables["menuTable"];
            if (dtm2 != null && dtm2.Rows.Count > 0)
            {
                for (int i = 0; i < dtm2.Rows.Count; i++)
                {
                    // A DBNull column turns into an empty string here, so missing values render as
                    // blank fields.
                    string id = dtm2.Rows[i]["id"].ToString();
                    string client_name = dtm2.Rows[i]["client_name"].ToString();
                    string client_code = dtm2.Rows[i]["client_code"].ToString();
                    string address = dtm2.Rows[i]["address"].ToString();
                    string tel = dtm2.Rows[i]["tel"].ToString();
                    string contact_man = dtm2.Rows[i]["contact_man"].ToString();
                    string state = "0";
                    string state_url;
                    if (state == "1")
                    {
                        state_url = "<a class=\"btn-fav\"><img id=\"fav_img_" + id + "\" style=\"max-height: 1.5em;\" src=\"images/checked_blue.png\" alt=\"\" /></a>";
                    }
                    else
                    {
                        // The gray icon calls addFav('1', id), and the image id fav_img_<id> gives
                        // client script a handle on that row's icon.
                        state_url = "<a class=\"btn-fav\" onclick=\"addFav('1','" + id + "');\"><img id=\"fav_img_" + id + "\" style=\"max-height: 1.5em;\" src=\"images/checked_gray.png\" alt=\"\" /></a>";
                    }
                    // Element ids such as address_<id> and the choose_address argument come from
                    // the id column, so they stay unique per row only while ids are unique.
                    list_ta += "<div class=\"ub ub-ac\" style=\"border-bottom: 1px solid;border-color: #BABABA;background-color: white;min-height: 3em;\" id=\"address_" + id + "\" onclick=\"choose_address('" + id + "');\"><div class=\"ub ub-ac\" style=\"width:100%;padding: 0.5em 0.3em 0.5em 0.3em; min-height: 3em;font-size: 1em;color:#000000;text-align: center;\" id=\"address_btn_" + id + "\">";
                    list_ta += "<table width=\"100%\" height=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">";
                    list_ta += "<tr><td width=\"10%\" align=\"center\" rowspan=\"4\" style=\"padding-left:0.5em;padding-right:0.5em;\"><img border=\"0\" src=\"images/address.png\" style=\"margin: auto; width: 2em;border-radius:5px;\" align=\"absmiddle\" id=\"address_img_" + id + "\"></td><td width=\"90%\" align=\"left\" style=\"height:1em;padding-top:0.3em;padding-left:0.5em;\"><span style=\"color:gray;\">客户名称：</span>&nbsp;&nbsp;<span>" + HttpUtility.HtmlEncode(client_name) + "</span></td></tr>";
                    list_ta += "<tr><td align=\"left\" style=\"height:1em;padding-top:0.3em;padding-left:0.5em;\" colspan=\"2\"><span style=\"color:gray;\">地址：</span>&nbsp;&nbsp;<span>" + HttpUtility.HtmlEncode(address) + "</span></td></tr>";
                    list_ta += "<tr><td align=\"left\" style=\"height:1em;padding-top:0.3em;padding-left:0.5em;\" colspan=\"2\"><span style=\"color:gray;\">联系人：</span>&nbsp;&nbsp;<span>" + HttpUtility.HtmlEncode(contact_man) + "</span></td></tr>";
                    // HtmlEncode also escapes quotes, which keeps each value inside its value
                    // attribute. The value_<id> suffixes pair every hidden field with the row
                    // chosen through choose_address.
                    list_ta += "<tr><td align=\"left\" style=\"height:1em;padding-top:0.3em;padding-left:0.5em;\" colspan=\"2\"><span style=\"color:gray;\">联系电话：</span>&nbsp;&nbsp;<span>" + HttpUtility.HtmlEncode(tel) + "</span><input type=\"hidden\" id=\"contact_man_value_" + id + "\" value=\"" + HttpUtility.HtmlEncode(contact_man) + "\"><input type=\"hidden\" id=\"tel_value_" + id + "\" value=\"" + HttpUtility.HtmlEncode(tel) + "\"><input type=\"hidden\" id=\"address_value_" + id + "\" value=\"" + HttpUtility.HtmlEncode(address) + "\"><input type=\"hidden\" id=\"client_name_value_" + id + "\" value=\"" + HttpUtility.HtmlEncode(client_name) + "\"><input type=\"hidden\" id=\"client_code_value_" + id + "\" value=\"" + HttpUtility.HtmlEncode(client_code) + "\"></td></tr>";
                    list_ta += "</table>";
                    list_ta += "</div></div>";

                    //客户详细填入查询结果
                    address_content.Text = list_ta;
                }
            }
        }
    }
}
