/*
 * Looks up one active legal-representative record by the contact code in the query string and
 * answers with a script that fills the parent page's form with it. Page_Load checks the parameter
 * and calls get_contact_inf, which queries through DbConn and writes the script into the response.
 * The parent page must already hold inputs and editor frames with the ids the script uses.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using HtmEndNameSpace;
using DbConnNameSpace;

public partial class MIS_crm_iframe_client_info_add_legal : System.Web.UI.Page {
    protected void Page_Load(object sender, EventArgs e) {
        string contact_code = Request.QueryString["contact_code"];

        HtmEnd html = new HtmEnd();
        // Appending "" makes a missing query parameter (null) compare equal to "", so both missing
        // and empty values reach the error call.
        if (contact_code + "" == "") {
            html.GetHtmEnd("法人代表参数传入错误！");
        }
        get_contact_inf(contact_code);
    }

    /*
     * 功能说明：根据传入的联系人编码，返回并显示表单联系人信息
     */
    private void get_contact_inf(string contact_code) {
        // Doubling single quotes keeps the code inside the SQL literal, e.g. O'B becomes 'O''B'.
        // Only rows with contact_status=1 match.
        string sql = "select * from crm_client_legal_inf where contact_flow_id='" + (contact_code + "").Replace("'", "''") + "' and contact_status=1";

        DbConn Conn = new DbConn();
        DataSet ds = Conn.GetDataSet(sql, "menuTable");
        DataTable menuTable = ds.Tables["menuTable"];
        // When no row matches, nothing is written, so the parent's fields keep their current
        // values.
        if (menuTable != null && menuTable.Rows.Count > 0) {
            Response.Write("<script type=\"text/javascript\" language=\"javascript\">");
            // Only the first row is used. JavaScriptStringEncode escapes quotes, backslashes and
            // line breaks, so each value stays inside its single-quoted JS string.
            Response.Write("parent.document.getElementById('contact_name').value='" + HttpUtility.JavaScriptStringEncode(menuTable.Rows[0]["contact_name"].ToString()) + "';");
            Response.Write("parent.document.getElementById('contact_tel').value='" + HttpUtility.JavaScriptStringEncode(menuTable.Rows[0]["contact_tel"].ToString()) + "';");
            Response.Write("parent.document.getElementById('contact_mobile').value='" + HttpUtility.JavaScriptStringEncode(menuTable.Rows[0]["contact_mobile"].ToString()) + "';");
            Response.Write("parent.document.getElementById('contact_email').value='" + HttpUtility.JavaScriptStringEncode(menuTable.Rows[0]["contact_email"].ToString()) + "';");
            Response.Write("parent.document.getElementById('contact_qq').value='" + HttpUtility.JavaScriptStringEncode(menuTable.Rows[0]["contact_qq"].ToString()) + "';");
            Response.Write("parent.document.getElementById('contact_weixin').value='" + HttpUtility.JavaScriptStringEncode(menuTable.Rows[0]["contact_weixin"].ToString()) + "';");
            Response.Write("parent.document.getElementById('contact_note').value='" + HttpUtility.JavaScriptStringEncode(menuTable.Rows[0]["contact_note"].ToString()) + "';");
            Response.Write("parent.document.getElementById('contact_card_no').value='" + HttpUtility.JavaScriptStringEncode(menuTable.Rows[0]["contact_card_no"].ToString()) + "';");
            Response.Write("parent.document.getElementById('contact_address').value='" + HttpUtility.JavaScriptStringEncode(menuTable.Rows[0]["contact_address"].ToString()) + "';");

            // Each editor body is cleared and then appended to, so its net content is exactly the
            // stored HTML. If a nested frame or element is missing, the browser throws at that
            // statement and the rest of the script does not run.
            Response.Write("parent.document.getElementById('richedit_contact_pic_1').contentWindow.document.getElementById('oblog_Composition').contentWindow.document.body.innerHTML='';");
            Response.Write("parent.document.getElementById('richedit_contact_pic_1').contentWindow.document.getElementById('oblog_Composition').contentWindow.document.body.innerHTML=parent.document.getElementById('richedit_contact_pic_1').contentWindow.document.getElementById('oblog_Composition').contentWindow.document.body.innerHTML+'" + HttpUtility.JavaScriptStringEncode(menuTable.Rows[0]["contact_pic_1"].ToString()) + "';");
            Response.Write("parent.document.getElementById('richedit_contact_pic_2').contentWindow.document.getElementById('oblog_Composition').contentWindow.document.body.innerHTML='';");
            Response.Write("parent.document.getElementById('richedit_contact_pic_2').contentWindow.document.getElementById('oblog_Composition').contentWindow.document.body.innerHTML=parent.document.getElementById('richedit_contact_pic_2').contentWindow.document.getElementById('oblog_Composition').contentWindow.document.body.innerHTML+'" + HttpUtility.JavaScriptStringEncode(menuTable.Rows[0]["contact_pic_2"].ToString()) + "';");
            
            // Closes the script block, which is only opened when a row was found.
            Response.Write("</script>");
        }
    }
}
