/*
 * Fills the shareholder form in the parent page from inside an iframe. Page_Load reads
 * contact_code from the query string and passes it to get_contact_inf. That method loads the
 * active shareholder row with that flow id and writes a script block that copies each column into
 * the parent page's inputs and two rich editors. When no row matches, no script is written and the
 * parent form keeps its values.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

public partial class MIS_crm_iframe_client_info_add_shareholder : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string contact_code = Request.QueryString["contact_code"];
        HtmEndNameSpace.HtmEnd end = new HtmEndNameSpace.HtmEnd();
        // A null code concatenates as an empty string, so both null and "" give "CS" and take this
        // branch, while "A1" gives "A1CS" and does not.
        if (contact_code + "CS" == "CS")
        { end.GetHtmEnd("股东参数传入错误！"); }

        get_contact_inf(contact_code);
    }

    private void get_contact_inf(string contact_code)
    {
        // Doubling each single quote keeps the code inside the quoted SQL literal, so O'1 becomes
        // O''1; null becomes "" so Replace is never called on null.
        string safe_code = contact_code == null ? "" : contact_code.Replace("'", "''");
        // contact_status=1 limits the match to active rows, and only the first matching row is
        // used below.
        string sql = "select * from crm_client_shareholder_inf where contact_flow_id='" + safe_code + "' and contact_status=1";
        DbConnNameSpace.DbConn db = new DbConnNameSpace.DbConn();
        DataSet list = db.GetDataSet(sql, "menuTable");
        // The table is read back under the same name passed to GetDataSet; the null check covers a
        // result without that table.
        DataTable dt = list.Tables["menuTable"];
        if (dt != null && dt.Rows.Count > 0)
        {
            Response.Write("<script type=\"text/javascript\" language=\"javascript\">");

            // JavaScriptStringEncode escapes quotes, backslashes and control characters so each
            // value stays within its single-quoted JavaScript literal; each element id matches its
            // column name.
            Response.Write("parent.document.getElementById('contact_name').value='" + HttpUtility.JavaScriptStringEncode(dt.Rows[0]["contact_name"].ToString()) + "';");
            Response.Write("parent.document.getElementById('contact_tel').value='" + HttpUtility.JavaScriptStringEncode(dt.Rows[0]["contact_tel"].ToString()) + "';");
            Response.Write("parent.document.getElementById('contact_mobile').value='" + HttpUtility.JavaScriptStringEncode(dt.Rows[0]["contact_mobile"].ToString()) + "';");
            Response.Write("parent.document.getElementById('contact_email').value='" + HttpUtility.JavaScriptStringEncode(dt.Rows[0]["contact_email"].ToString()) + "';");
            Response.Write("parent.document.getElementById('contact_qq').value='" + HttpUtility.JavaScriptStringEncode(dt.Rows[0]["contact_qq"].ToString()) + "';");
            Response.Write("parent.document.getElementById('contact_weixin').value='" + HttpUtility.JavaScriptStringEncode(dt.Rows[0]["contact_weixin"].ToString()) + "';");
            Response.Write("parent.document.getElementById('contact_note').value='" + HttpUtility.JavaScriptStringEncode(dt.Rows[0]["contact_note"].ToString()) + "';");
            Response.Write("parent.document.getElementById('contact_card_no').value='" + HttpUtility.JavaScriptStringEncode(dt.Rows[0]["contact_card_no"].ToString()) + "';");
            Response.Write("parent.document.getElementById('contact_address').value='" + HttpUtility.JavaScriptStringEncode(dt.Rows[0]["contact_address"].ToString()) + "';");
            Response.Write("parent.document.getElementById('contact_share_proportion').value='" + HttpUtility.JavaScriptStringEncode(dt.Rows[0]["contact_share_proportion"].ToString()) + "';");

            // Each rich editor is reached through two nested iframes, richedit_contact_pic_N and
            // then oblog_Composition. Its body is emptied first, so the append on the next line
            // leaves exactly the stored HTML.
            Response.Write("parent.document.getElementById('richedit_contact_pic_1').contentWindow.document.getElementById('oblog_Composition').contentWindow.document.body.innerHTML='';");
            Response.Write("parent.document.getElementById('richedit_contact_pic_1').contentWindow.document.getElementById('oblog_Composition').contentWindow.document.body.innerHTML=parent.document.getElementById('richedit_contact_pic_1').contentWindow.document.getElementById('oblog_Composition').contentWindow.document.body.innerHTML+'" + HttpUtility.JavaScriptStringEncode(dt.Rows[0]["contact_pic_1"].ToString()) + "';");


            Response.Write("parent.document.getElementById('richedit_contact_pic_2').contentWindow.document.getElementById('oblog_Composition').contentWindow.document.body.innerHTML='';");
            Response.Write("parent.document.getElementById('richedit_contact_pic_2').contentWindow.document.getElementById('oblog_Composition').contentWindow.document.body.innerHTML=parent.document.getElementById('richedit_contact_pic_2').contentWindow.document.getElementById('oblog_Composition').contentWindow.document.body.innerHTML+'" + HttpUtility.JavaScriptStringEncode(dt.Rows[0]["contact_pic_2"].ToString()) + "';");

            // Closes the script block, and the return ends the method once the single row has been
            // written.
            Response.Write("</script>");
            return;
        }

    }
}
