/*
 * Saves an area selection posted from an iframe onto one product sort row. Page_Load reads sort_id
 * and, only when it is present, passes it to get_weixin_group. That method checks the id, then
 * either writes the posted area codes and names to scm_product_sort or clears both columns. It
 * finishes by emitting script that alerts and reloads the parent page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.HSSF.Util;
using NPOI.XSSF.UserModel;
using DbConnNameSpace;
using HtmEndNameSpace;

public partial class MIS_new_drp_iframe_out_order_product_area_save : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string sid = Request.Form["sort_id"];

        if (!string.IsNullOrEmpty(sid))
        {
            get_weixin_group(sid);
        }
    }

    private void get_weixin_group(string id)
    {
        HtmEnd _endstr = new HtmEndNameSpace.HtmEnd();

        if (string.IsNullOrEmpty(id))
        {
            _endstr.GetHtmEnd("ID参数传入错误！");
        }
        // Ids longer than 20 characters are rejected before being used in SQL.
        if (id.Length > 20)
        {
            _endstr.GetHtmEnd("ID参数长度传入错误！");
        }
        DbConn _db = new DbConnNameSpace.DbConn();

        string area_all_code = Request.Form["area_all_code"];
        // area_all_name may be null; it is coalesced to an empty string below, so codes still save
        // without names.
        string area_all_name = Request.Form["area_all_name"];

        if (!string.IsNullOrEmpty(area_all_code))
        {
            // Each single quote is doubled to stay inside its SQL literal, e.g. O'Neil becomes
            // O''Neil.
            string sql = "update scm_product_sort set content_ntext_1='" + area_all_code.Replace("'", "''") + "',content_ntext_1_bak='" + (area_all_name ?? "").Replace("'", "''") + "' where id='" + id.Replace("'", "''") + "'";
            _db.ExecSQL(sql);

            Response.Write("<script type=\"text/javascript\" language=\"javascript\">");
            Response.Write("alert('添加成功！');");
            // The redirect targets the parent frame, not the iframe, returning to the sort setup
            // page.
            Response.Write("parent.location.href='out_order_product_sort_setup.aspx';");
            Response.Write("</script>");
        }
        else 
        {
            // A missing or empty code list sets both columns to NULL rather than storing empty
            // text.
            string sql = "update scm_product_sort set content_ntext_1 = NULL,content_ntext_1_bak=NULL where id='" + id.Replace("'", "''") + "'";
            _db.ExecSQL(sql);

            Response.Write("<script type=\"text/javascript\" language=\"javascript\">");
            Response.Write("alert('添加成功！');");
            Response.Write("parent.location.href='out_order_product_sort_setup.aspx';");
            Response.Write("</script>");
        }
    }
}
