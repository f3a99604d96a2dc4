/*
 * Appends posted client entries to the comma-delimited content_ntext_2 value of one
 * scm_product_sort row, then redirects the parent window to the sort setup page. Page_Load hands
 * the posted sort_id to get_weixin_group, which checks it, reads the stored list, merges in
 * add_client and writes it back.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using HtmEndNameSpace;
using DbConnNameSpace;

public partial class MIS_new_drp_iframe_out_order_product_client_save : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string id = Request.Form["sort_id"];
        if (!string.IsNullOrEmpty(id))
        {             
            get_weixin_group(id);
        }
    }

    private void get_weixin_group(string id)
    {
        HtmEnd h = new HtmEndNameSpace.HtmEnd();
        if (string.IsNullOrEmpty(id))
        {
            h.GetHtmEnd("ID参数传入错误！");
        }
        // Ids longer than 20 characters are rejected.
        if (id.Length>20)
        {
            h.GetHtmEnd("ID参数长度传入错误！");
        }
        DbConn dc = new DbConn();
        string add_client = Request.Form["add_client"];
        if (!string.IsNullOrEmpty(add_client))
        {
            string sql = "";
            // Single quotes are doubled so the id stays inside the SQL string literal.
            string str = "select content_ntext_2 from scm_product_sort where id='" + id.Replace("'", "''") + "'";
            DataSet ds = dc.GetDataSet(str, "menuTable");
            DataTable dr = ds.Tables["menuTable"];
            if (dr != null && dr.Rows.Count > 0)
            {
                sql = dr.Rows[0]["content_ntext_2"].ToString();
            }
            if (sql != "")
            {
                // With stored ",a,b," and posted "c", this gives ",a,b,,c,". The Replace calls
                // below collapse the double commas, giving ",a,b,c,".
                add_client = sql + "," + add_client + ",";
                if (add_client.Length < 3)
                {
                    add_client = "";
                }
                add_client = add_client.Replace(",,", ",");
                add_client = add_client.Replace(",,", ",");
            }
            else
            {
                // With nothing stored yet, the new entries are wrapped in commas so that every
                // item has a delimiter on both sides.
                add_client = "," + add_client + ",";
            }
            string strSql = "update scm_product_sort set content_ntext_2='" + add_client.Replace("'", "''") + "' where id='" + id.Replace("'", "''") + "'";
            dc.ExecSQL(strSql);
            Response.Write("<script type=\"text/javascript\" language=\"javascript\">");
            Response.Write("alert('添加成功！');");
            Response.Write("parent.location.href='out_order_product_sort_setup.aspx';");
            Response.Write("</script>");
        }
    }
}
