/*
 * Looks up the top products configured for the weixin_group given in the query string and passes
 * them to the parent page. Page_Load checks the parameter through HtmEnd.GetHtmEnd, then
 * get_weixin_group runs the query, joins the codes with commas and the names with "、", and writes
 * a script. That script fills the band_product_code and band_product_name fields in the parent
 * document.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

public partial class MIS_new_drp_iframe_product_top_manangement : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string weixin_group = Request.QueryString["weixin_group"];
        HtmEndNameSpace.HtmEnd htmEnd = new HtmEndNameSpace.HtmEnd();

        // Appending "CS" and comparing with "CS" is true for both null and empty, since a null
        // string concatenates as empty.
        if (weixin_group + "CS" == "CS")
        {
            htmEnd.GetHtmEnd("weixin_group参数传入错误！");
        }
        if (weixin_group.Length > 20)
        {
            htmEnd.GetHtmEnd("weixin_group参数长度传入错误！");
        }
        get_weixin_group(weixin_group);
    }
    private void get_weixin_group(string weixin_group)
    {

        // Single quotes in weixin_group are doubled before it is embedded in the SQL literal. Rows
        // come from drp_weixin_product_top filtered by group.
        string comm_txt = "SELECT scm_product_list.product_code, scm_product_list.product_name FROM scm_product_list RIGHT OUTER JOIN drp_weixin_product_top ON scm_product_list.product_code = drp_weixin_product_top.product_code LEFT OUTER JOIN drp_weixin_product_list ON scm_product_list.product_code = drp_weixin_product_list.product_code LEFT OUTER JOIN scm_product_sort ON scm_product_list.sort_inner_id = scm_product_sort.Y_shortInterID where drp_weixin_product_top.weixin_group='" + weixin_group.Replace("'", "''") + "'";
        DbConnNameSpace.DbConn dbConn = new DbConnNameSpace.DbConn();

        DataSet ds = dbConn.GetDataSet(comm_txt, "menuTable");
        DataTable myDt = ds.Tables["menuTable"];
        if (myDt != null && myDt.Rows.Count > 0)
        {
            string band_product_code = "";
            string band_product_name = "";

            // Each value is prefixed with its separator, so two codes A1 and B2 build ",A1,B2",
            // which the trimming below turns into "A1,B2".
            for (int i = 0; i < myDt.Rows.Count; i++)
            {
                
                string product_code = myDt.Rows[i]["product_code"].ToString();
                band_product_code = band_product_code + "," + product_code;

                string product_name = myDt.Rows[i]["product_name"].ToString();
                band_product_name = band_product_name + "、" + product_name;
            }
            if (band_product_code + "CS" != "CS" &&Left(band_product_code,1)==",") {
                band_product_code = Right(band_product_code, band_product_code.Length - 1);
            }
            // A trailing separator appears only when the last row's value converts to an empty
            // string.
            if (band_product_code + "CS" != "CS" && Right(band_product_code, 1) == ",")
            { 
                band_product_code = Left(band_product_code,band_product_code.Length - 1);
            }
            if (band_product_name + "CS" != "CS" && Left(band_product_name, 1) == "、")
            {
                band_product_name = Right(band_product_name, band_product_name.Length - 1);
            }
            if (band_product_name + "CS" != "CS" && Right(band_product_name, 1) == "、")
            { 
                band_product_name=Left(band_product_name,band_product_name.Length-1);
            }
            // The script is written only when at least one non-empty code remains after trimming.
            if (band_product_code + "CS" != "CS")
            {

                Response.Write("<script type=\"text/javascript\" language=\"javascript\">");
                // JavaScriptStringEncode escapes quotes and control characters so the value stays
                // inside the single-quoted JavaScript literal.
                Response.Write("parent.document.getElementById('band_product_name').value='" + HttpUtility.JavaScriptStringEncode(band_product_name) + "';");
                Response.Write("parent.document.getElementById('band_product_code').value='" + HttpUtility.JavaScriptStringEncode(band_product_code) + "';");
                Response.Write("</script>");
            }

        }
    }
    /// <summary>
    /// Returns the first length characters, or "" for an empty string. Substring throws if length
    /// exceeds param.Length.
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
    /// Returns the last length characters, e.g. Right(",A1", 2) is "A1", or "" for an empty string.
    /// </summary>
    private string Right(string param, int length)
    {
        string result = "";
        if (param.Length > 0)
        {
            result = param.Substring(param.Length - length, length);
        }
        return result;
    }
}
