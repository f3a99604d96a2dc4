/*
 * Handles an AJAX request that adds a product to, or removes it from, a client's favourites and
 * writes the outcome as a one-element JSON array. Page_Load checks the four request values, then
 * get_show_result runs delete and insert statements through DbConn and builds one JSON object. The
 * Left and Right helpers strip stray commas, and SqlQuote escapes every value placed into SQL
 * text.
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

public class MIS_new_drp_ajax_weixin_product_list_fav : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        int error_flag = 0;
        string client_code = Request["client_code"];
        string pstatus = Request["pstatus"];
        string pcode = Request["pcode"];
        string pid = Request["pid"];

        // Concatenating each value with "" makes a missing (null) parameter and an empty one both
        // count as absent. If any is absent, the response is the plain text "info_error" instead
        // of JSON.
        if (client_code + "" == "" || pstatus + "" == "" || pcode + "" == "" || pid + "" == "")
        {
            Response.Write("info_error");
            error_flag = 1;
        }

        if (error_flag == 0)
        {
            String show_result = get_show_result(client_code, pstatus, pcode, pid);
            // The brackets turn the single object into an array, e.g.
            // [{"pcode":"A1","fav_result":"1"}].
            Response.Write("[" + show_result + "]");
        }
    }

    private string get_show_result(string client_code, string pstatus, string pcode, string pid)
    {
        string show_string = "";
        string sql = "";

        DbConnNameSpace.DbConn dbc = new DbConnNameSpace.DbConn();

        // A pstatus of "0" means add. Any existing row for this client and product is deleted
        // first, so repeated adds don't pile up duplicate rows for the pair.
        if (pstatus + "" == "0")
        {
            sql = "delete from drp_weixin_product_fav where client_code='" + SqlQuote(client_code) + "' and product_code='" + SqlQuote(pcode) + "';";
            int rtn1 = dbc.ExecSQL(sql);

            sql = "insert into drp_weixin_product_fav (product_code,client_code) values ('" + SqlQuote(pcode) + "','" + SqlQuote(client_code) + "');";
            int rtn2 = dbc.ExecSQL(sql);

            // fav_result "1" is reported only when both ExecSQL calls return 0. Any other return
            // value reports "0".
            if (rtn1 == 0 && rtn2 == 0)
            {
                show_string += "{\"pcode\":\"" + HttpUtility.JavaScriptStringEncode(pcode) + "\",";
                show_string += "\"fav_result\":\"1\"},";
            }
            else
            {
                show_string += "{\"pcode\":\"" + HttpUtility.JavaScriptStringEncode(pcode) + "\",";
                show_string += "\"fav_result\":\"0\"},";
            }
        }
        else
        {
            // Any pstatus other than "0" removes the favourite. Here fav_result is "0" when
            // ExecSQL returns 0 and "1" otherwise.
            sql = "delete from drp_weixin_product_fav where client_code='" + SqlQuote(client_code) + "' and product_code='" + SqlQuote(pcode) + "';";
            int rtn3 = dbc.ExecSQL(sql);

            if (rtn3 == 0)
            {
                show_string += "{\"pcode\":\"" + HttpUtility.JavaScriptStringEncode(pcode) + "\",";
                show_string += "\"fav_result\":\"0\"},";
            }
            else
            {
                show_string += "{\"pcode\":\"" + HttpUtility.JavaScriptStringEncode(pcode) + "\",";
                show_string += "\"fav_result\":\"1\"},";
            }
        }

        // Each object is built ending in a comma. Trimming one leading and one trailing comma
        // leaves a bare object for the bracket wrapper in Page_Load.
        if (show_string + "" != "" && Left(show_string, 1) == ",")
        {
            show_string = Right(show_string, show_string.Length - 1);
        }
        if (show_string + "" != "" && Right(show_string, 1) == ",")
        {
            show_string = Left(show_string, show_string.Length - 1);
        }

        return show_string;
    }

    private string get_fav_status(string client_code, string product_code)
    {
        // Returns the id of the first matching row, or "0" when either input is empty or no row
        // matches.
        string result = "0";

        if (client_code + "" != "" && product_code + "" != "")
        {
            string strsql = "select id from drp_weixin_product_fav where product_code='" + SqlQuote(product_code) + "' and  client_code='" + SqlQuote(client_code) + "'";
            DbConn dbc = new DbConn();
            DataSet ds = dbc.GetDataSet(strsql, "menuTable");
            DataTable dt = ds.Tables["menuTable"];
            if (dt != null && dt.Rows.Count > 0)
            {
                result = dt.Rows[0]["id"].ToString();
            }
        }
        return result;
    }

    private string get_product_sort()
    {
        string product_sort = "";
        string strsql = "select y_shortinterid from scm_product_sort where Y_Deleted='0' and Y_Using='0' and Y_ItemClassID='02' and Y_Level=1 and (y_showing=0 or y_showing is null or y_showing='') ";
        DbConn dbc = new DbConn();
        DataSet ds = dbc.GetDataSet(strsql, "menuTable");
        DataTable dt = ds.Tables["menuTable"];
        if (dt != null && dt.Rows.Count > 0)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Each code gets a comma prefix, so rows "01" and "05" build ",01,05". The leading
                // comma is trimmed below, giving "01,05".
                product_sort = product_sort + "," + dt.Rows[i]["y_shortinterid"].ToString();
            }
        }

        if (product_sort + "" != "" && Left(product_sort, 1) == ",")
        {
            product_sort = Right(product_sort, product_sort.Length - 1);
        }
        if (product_sort + "" != "" && Right(product_sort, 1) == ",")
        {
            product_sort = Left(product_sort, product_sort.Length - 1);
        }

        return product_sort;
    }

    private string Left(string param, int length)
    {
        string result = "";
        // Returns "" for an empty string. Otherwise length must not exceed the string's length for
        // Substring to succeed.
        if (param.Length > 0)
        {
            result = param.Substring(0, length);
        }
        return result;
    }

    private string Right(string param, int length)
    {
        string result = "";
        if (param.Length > 0)
        {
            result = param.Substring(param.Length - length, length);
        }
        return result;
    }

    private static string SqlQuote(string value)
    {
        // Doubling single quotes keeps a value such as O'Neil inside its SQL string literal. Null
        // becomes "".
        return value == null ? "" : value.Replace("'", "''");
    }
}
