/*
 * Loads the stored HTML for the about_info setting and rewrites its markup, leaving the result in
 * promotionContent. Page_Load calls get_inf, which queries the setting, converts the first row's
 * content and passes it through html_replace.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;


public partial class MIS_new_drp_weixin_about_info : System.Web.UI.Page
{
	protected string now_openid = "";//当前的openid
	protected string client_code = "";
	protected string p_id = "";
	/// <summary>
	/// Stays empty when the query returns no rows.
	/// </summary>
	protected string promotionContent = "";

	protected void Page_Load(object sender, EventArgs e)
	{
		FilterWordNameSpace.FilterWord fw = new FilterWordNameSpace.FilterWord();
		get_inf();
	}




	private void get_inf()
	{
		DbConnNameSpace.DbConn dbc = new DbConnNameSpace.DbConn();
		string sql = "SELECT content_ntext_0 FROM drp_weixin_system_setup where menu_name='about_info'";
		DataSet ds = dbc.GetDataSet(sql, "menuTable");
		DataTable dt = ds.Tables["menuTable"];

		// Only the first row is read, so any further rows with the same menu name are ignored.
		if (dt != null && dt.Rows.Count > 0)
		{
			DateFormatNameSpace.DateFormat df = new DateFormatNameSpace.DateFormat();
			HtmlToNtextNameSpace.HtmlToNtext htón = new HtmlToNtextNameSpace.HtmlToNtext();
			//按行读取
			string contenthtml = dt.Rows[0]["content_ntext_0"].ToString();
			promotionContent = html_replace(htón.GetHtml(contenthtml));
		}
	}

	private string html_replace(string info)
	{ 
		// Appending "CS" makes the test true only for non-empty text, since both null and "" give
		// "CS". Either one is returned unchanged.
		if (info + "CS" != "CS")
		{
			// Lowercasing first lets the lowercase patterns below match, but it also lowercases
			// the visible text and URLs.
			info = info.ToLower();
			info = info.Replace("16px", "1em");
			info = info.Replace("10pt", "1em");
			info = info.Replace("<div", "<div style=\"padding-top:0.3em;\"><div><div");
			info = info.Replace("<p", "<div style=\"padding-top:0.3em;\"><div><p");
			info = info.Replace("<br", "<div style=\"padding-top:0.3em;\"><div><br");
			info = info.Replace("<br><br>", "<br>");
			info = info.Replace("<img src=\"/mis/images/pline.gif\" width=\"1\" height=\"12px\"><br><img src=\"/mis/images/pline.gif\" width=\"1\" height=\"8px\"><br>", "<div style=\"padding-top:0.3em;\"><div>");
			info = info.Replace("<br><span><img src=\"/mis/images/pline.gif\" width=\"1\" height=\"12px\"><br>", "<br><span>");
			info = info.Replace("\"&nbsp;\" target=\"_blank\"", "target=\"_blank\"");
			info = info.Replace("&nbsp;</a>", "</a>");
			// An image wider than the body shrinks to the body width minus 10 pixels once it
			// loads. For example, 800 on a 360 body becomes 350.
			info = info.Replace("<img ", "<img onload=\"javascript:if(this.width-document.body.clientWidth+10>0){this.width=document.body.clientWidth-10;}\" ");
			info = info.Replace(" onmousewheel=\"return bbimg(this)\"","");

		}
		return info;
	}
}
