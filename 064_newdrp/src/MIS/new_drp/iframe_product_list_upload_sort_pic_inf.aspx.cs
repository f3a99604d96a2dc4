/*
 * Runs inside an iframe: it reads a product category id from the query string, loads that
 * category's row from scm_product_sort, and writes a script that fills fields and the image in the
 * parent page. get_name turns the comma-separated client ids in content_ntext_2 into a list of
 * company names, and Left and Right strip its separators.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DbConnNameSpace;
using HtmEndNameSpace;

public partial class MIS_new_drp_iframe_product_list_upload_sort_pic_inf : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Appending "" turns a null parameter into "", so a missing id and an empty id both take
        // the error branch.
        string id = Request.QueryString["id"];

        HtmEnd htmend = new HtmEnd();
        if (id + "" == "")
        {
            htmend.GetHtmEnd("成品类别ID参数传入错误！");
        }
        get_contact_inf(id);
    }
    /// <summary>
    /// 获得成品类别详细信息
    /// </summary>
    /// <param name="id">成品类别ID</param>
    private void get_contact_inf(string id)
    {
        // Single quotes in the id are doubled so the value stays inside the SQL string literal.
        string query = "select Y_InterID,y_fullname,content_ntext_0,content_ntext_1,content_ntext_1_bak,content_ntext_2 from scm_product_sort where id='" + (id + "").Replace("'", "''") + "'";
        DbConn Conn = new DbConn();
        DataSet ds = Conn.GetDataSet(query, "menuTable");

        DataTable dt = ds.Tables["menuTable"];
        // When no row matches, nothing is written and the parent page keeps its current values.
        if (dt != null && dt.Rows.Count > 0)
        {
            Response.Write("<script type=\"text/javascript\" language=\"javascript\">");
            // Each value goes through JavaScriptStringEncode so quotes or line breaks in the data
            // cannot end the single-quoted script literal.
            Response.Write("parent.document.getElementById('Y_InterID').value='" + HttpUtility.JavaScriptStringEncode(dt.Rows[0]["Y_InterID"].ToString()) + "';");
            Response.Write("parent.document.getElementById('y_fullname').value='" + HttpUtility.JavaScriptStringEncode(dt.Rows[0]["y_fullname"].ToString()) + "';");
            Response.Write("parent.document.getElementById('area_all_code').value='" + HttpUtility.JavaScriptStringEncode(dt.Rows[0]["content_ntext_1"].ToString()) + "';");
            Response.Write("parent.document.getElementById('area_all_name').value='" + HttpUtility.JavaScriptStringEncode(dt.Rows[0]["content_ntext_1_bak"].ToString()) + "';");
            Response.Write("parent.document.getElementById('band_client').value='" + HttpUtility.JavaScriptStringEncode(dt.Rows[0]["content_ntext_2"].ToString()) + "';");
            Response.Write("parent.document.getElementById('band_client').value='" + HttpUtility.JavaScriptStringEncode(dt.Rows[0]["content_ntext_2"].ToString()) + "';");
            Response.Write("parent.document.getElementById('band_client_name').value='" + HttpUtility.JavaScriptStringEncode(get_name(dt.Rows[0]["content_ntext_2"].ToString())) + "';");

            // The placeholder image is used when content_ntext_0 is empty; otherwise the stored
            // file name is appended to /Files/upload/image/.
            string path = "../images/notfound.gif";
            if (dt.Rows[0]["content_ntext_0"].ToString() + "" != "")
            {
                path = "/Files/upload/image/" + dt.Rows[0]["content_ntext_0"].ToString();
            }
            Response.Write("parent.document.getElementById('pic').src='" + HttpUtility.JavaScriptStringEncode(path) + "';");

            Response.Write("</script>");
        }
    }
    /// <summary>
    /// 通过逗号分隔的id获得名称
    /// </summary>
    /// <param name="template_content_i">逗号分隔的id</param>
    /// <returns>逗号分隔的名字字符串</returns>
    private string get_name(string template_content_i)
    {
        string name = "";
        // Quotes are doubled before the commas are replaced, so the quotes added by the
        // replacement stay intact; for example "a,b" becomes "a' or c_flow_id='b", and the query
        // then reads c_flow_id='a' or c_flow_id='b'.
        template_content_i = template_content_i.Replace("'", "''").Replace(",", "' or c_flow_id='");

        DbConn Conn = new DbConn();
        string query = "select cCompany from CRM_client where c_flow_id='" + template_content_i + "'";
        DataSet ds = Conn.GetDataSet(query, "menuTable");
        DataTable dt = ds.Tables["menuTable"];
        if (dt != null && dt.Rows.Count > 0)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Each company name is prefixed with "、", so rows A and B give "、A、B"; the leading
                // separator is removed below, leaving "A、B" in row order.
                name = name + "、" + dt.Rows[i]["cCompany"].ToString();
            }
        }
        if (name + "" != "")
        {
            if (name + "" != "" && Left(name, 1) == "、")
            {
                name = Right(name, name.Length - 1);
            }
            if (name + "" != "" && Right(name, 1) == "、")
            {
                name = Left(name, name.Length-1);
            }
        }
        return name;
    }
    /// <summary>
    /// Returns the first length characters; an empty input returns "" without calling Substring.
    /// </summary>
    private string Left(string param, int length)
    {
        string result = "";
        if (param.Length > 0)
        {
            result = param.Substring(0, length);
        }
        return result;
    }  

    /// <summary>
    /// Returns the last length characters, starting at Length - length.
    /// </summary>
    private string Right(string param,int length)
    {
        string result = "";
        if (param.Length > 0)
        {
            result = param.Substring(param.Length - length, length);
        }
        return result;
    }
}
