/*
 * On postback, returns text posted from a textarea as a downloaded file: the text goes into a
 * label, the textarea is hidden, and the rendered page is sent as an attachment with a timestamped
 * .xls name.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using NPOI.SS.UserModel;
using NPOI.HSSF.Util;


public partial class DRP_client_management_excel : System.Web.UI.Page
{
    /// <summary>
    /// 页面加载
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        // GB2312 is set on every request so the Chinese filename and content are written in that
        // encoding.
        Encoding gb2312 = Encoding.GetEncoding("gb2312");
        Response.ContentEncoding = gb2312;
        if (IsPostBack)
        {
            // Clearing and buffering the response means the header added below is sent before any
            // of the page body.
            Response.Clear();
            Response.Buffer = true;
            string strTextarea = Request.Form["textarea_client_management_content"];
            label_client_management_content.Text = strTextarea;
            textarea_client_management_content.Visible = false;
            // The yyyyMMddHHmmss stamp gives each second's export its own filename.
            Response.AppendHeader("Content-Disposition", "attachment;filename=客户明细表" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".xls");
            // Without view state, its hidden field is left out of the exported markup.
            this.EnableViewState = false;
        }
    }
}
