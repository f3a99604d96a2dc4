/*
 * Returns a client's favourite products as a JSON array, one page at a time. Page_Load reads the
 * query values and passes them to get_show_result. That method selects favourites whose id is
 * below min_id, newest first, and builds one JSON object per row. For each row, get_fav_status
 * runs its own query to set the row's favourite flag. The next page is fetched by passing the
 * smallest id returned as min_id.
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
using System.Data.SqlClient;


public partial class MIS_new_drp_weixin_fav_product_list_content : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        int valid = 0;

        string minid = Request["min_id"];
        string sort_inner_id = Request["sort_inner_id"];
        string td_num = Request["td_num"];
        string client_code = Request["client_code"];
        // A missing or empty td_num becomes "0", which get_show_result reads as the default page
        // size of 10.
        if (td_num + "CS" == "CS") { td_num = "0"; }



        // Only the exact text "0" is rejected here. A missing min_id still goes on and yields
        // "[]", because it fails to parse as a number.
        if (minid + "CS" == "0CS") { Response.Write("info_error"); valid = 1; }
        if (valid == 0)
        {
            // The result is a comma-separated list of objects, or empty, so wrapping it in
            // brackets always forms an array.
            string show_msg = get_show_result(minid, sort_inner_id, td_num, client_code);
            Response.Write("[" + show_msg + "]");
        }

    }
    private string get_show_result(string minid, string sort_inner_id, string td_num, string client_code)
    {
        string r = "";

        string show_small_td_num = "";
        if (td_num == "" || td_num == "0") { show_small_td_num = "10"; }
        else
        { show_small_td_num = td_num; }

        int top_count;
        // Text that is not an integer, such as "abc", falls back to 10 rows.
        if (!int.TryParse(show_small_td_num, out top_count)) { top_count = 10; }
        long min_id_value;
        // A min_id that does not parse ends the call with an empty result before any query runs.
        if (!long.TryParse(minid, out min_id_value)) { return r; }

        // With no client_code no query runs, so the page returns "[]".
        if (client_code + "CS" != "CS")
        {
            // The RIGHT OUTER JOINs keep every favourite row even when no product matches. Product
            // columns are then DBNull and become "" through ToString.
            string sql_small = "SELECT top " + top_count + " drp_weixin_product_fav.id,scm_product_list.product_code,scm_product_list.product_name,scm_product_list.out_product_name,scm_product_list.reference_sale_price,scm_product_list.product_spec,drp_weixin_product_list.content_3 FROM drp_weixin_product_list RIGHT OUTER JOIN scm_product_list ON drp_weixin_product_list.product_code = scm_product_list.product_code RIGHT OUTER JOIN drp_weixin_product_fav ON scm_product_list.product_code = drp_weixin_product_fav.product_code";
            string sql_small_filter = "";


            // The filter starts with "and " so that it can be joined to later conditions. id <
            // min_id gives keyset paging: with min_id 500 the page holds the highest ids below
            // 500.
            sql_small_filter = sql_small_filter + "and drp_weixin_product_fav.id<" + min_id_value + " and drp_weixin_product_fav.client_code='" + SqlText(client_code) + "'";

            // Right keeps the last Length-4 characters, which drops the leading "and " before "
            // where " is added.
            if (sql_small_filter + "CS" != "CS") { sql_small_filter = " where " + Right(sql_small_filter, sql_small_filter.Length - 4); }
            sql_small = sql_small + sql_small_filter + " order by drp_weixin_product_fav.id desc";


            DbConnNameSpace.DbConn MyConn_small = new DbConnNameSpace.DbConn();
            DataSet MyDS_small = MyConn_small.GetDataSet(sql_small, "menuTable");
            DataTable myDt_small = MyDS_small.Tables["menuTable"];
            if (myDt_small != null && myDt_small.Rows.Count > 0)
            {
                ZeroFormatNamespace.ZeroFormat MyConn = new ZeroFormatNamespace.ZeroFormat();
                for (int i = 0; i < myDt_small.Rows.Count; i++)
                {
                    string id = myDt_small.Rows[i]["id"].ToString();
                    string product_name = myDt_small.Rows[i]["product_name"].ToString();
                    string out_product_name = myDt_small.Rows[i]["out_product_name"].ToString();
                    // A non-empty out_product_name replaces product_name in the output.
                    if (out_product_name + "CS" != "CS") { product_name = out_product_name; }
                    string product_code = myDt_small.Rows[i]["product_code"].ToString();
                    string product_spec = myDt_small.Rows[i]["product_spec"].ToString();
                    string content_3 = myDt_small.Rows[i]["content_3"].ToString();
                    string reference_sale_price = MyConn.GetZeroFormat(myDt_small.Rows[i]["reference_sale_price"].ToString());
                    // A row whose product had no match has an empty product_code, so its
                    // fav_status stays "0".
                    string fav_status = get_fav_status(client_code, product_code);
                    r = r + "{\"id\":\"" + HttpUtility.JavaScriptStringEncode(id) + "\",";
                    r = r + "\"product_code\":\"" + HttpUtility.JavaScriptStringEncode(product_code) + "\",";
                    r = r + "\"product_name\":\"" + HttpUtility.JavaScriptStringEncode(product_name) + "\",";
                    r = r + "\"product_spec\":\"" + HttpUtility.JavaScriptStringEncode(product_spec) + "\",";
                    r = r + "\"content_3\":\"" + HttpUtility.JavaScriptStringEncode(content_3) + "\",";
                    r = r + "\"product_spec\":\"" + HttpUtility.JavaScriptStringEncode(product_spec) + "\",";
                    r = r + "\"fav_status\":\"" + fav_status + "\",";
                    // Each object ends with a comma, so the list always carries one extra comma
                    // until the trim below.
                    r = r + "\"reference_sale_price\":\"" + reference_sale_price + "\"},";
                }

            }
        }



        if (r + "CS" != "CS" && Left(r, 1) == ",") { r = Right(r, r.Length - 1); }

        // Removes the trailing comma left after the last object.
        if (r + "CS" != "CS" && Right(r, 1) == ",") { r = Left(r, r.Length - 1); }

        return r;
    }

    /// <summary>
    /// Returns "1" when a favourite row exists for this client and product, and "0" when either
    /// code is empty or no row is found.
    /// </summary>
    private string get_fav_status(string client_code, string product_code)
    {
        string fav_status = "0";
        if (client_code + "CS" != "CS" && product_code + "CS" != "CS")
        {
            string sql_aa = "select id from drp_weixin_product_fav where product_code='" + SqlText(product_code) + "' and  client_code='" + SqlText(client_code) + "'";
                 DbConnNameSpace.DbConn MyConn_aa = new DbConnNameSpace.DbConn();
                 DataSet MyDS_aa = MyConn_aa.GetDataSet(sql_aa, "menuTable");
                 DataTable myDt_aa = MyDS_aa.Tables["menuTable"];
                 if (myDt_aa != null && myDt_aa.Rows.Count > 0)
                 {
                     fav_status = "1";
                 }
        }

          return fav_status;
    }

    private string SqlText(string param)
    {
        // Doubles single quotes so the value stays inside the quoted SQL literal. Null becomes "".
        return (param ?? "").Replace("'", "''");
    }

    /// <summary>
    /// Expects a non-null param and a length from 0 to param.Length. An empty param gives ""
    /// whatever the length.
    /// </summary>
    private string Left(string param, int length)
    {
        string result = "";
        if (param.Length > 0) { result = param.Substring(0, length); }
        return result;
    }
    /// <summary>
    /// Takes the last length characters. For example, Right("and x", 1) gives "x".
    /// </summary>
    private string Right(string param, int length)
    {
        string result = "";
        if (param.Length > 0) { result = param.Substring(param.Length - length, length); }
        return result;
    }
}
