/*
 * Answers an AJAX request with a JSON array of products that a client ordered over the past year,
 * for a WeChat product list. Page_Load checks the request fields, and get_show_result then runs
 * two queries. The first collects the client's ordered product ids. The second loads the matching
 * product rows, filtered by category and by ids the caller already shows. Each row gets a
 * favourite flag from get_fav_status. Ids and objects are built as comma-joined strings whose
 * stray leading or trailing comma is cut off with the Left and Right helpers.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Data.OleDb;
using System.Web.Mail;
using System.Security.Cryptography;
using System.Data.SqlClient;

public partial class MIS_new_drp_ajax_weixin_history_product_list_content : System.Web.UI.Page
{
    /// <summary>
    /// Writes either the text "info_error" or a bracketed JSON array, which is "[]" when nothing
    /// matches.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        int error = 0;
        string min_id = Request["min_id"];
        string td_num = Request["td_num"];
        string client_code = Request["client_code"];
        string all_file_id = Request["all_file_id"];

        // An empty or missing td_num becomes "0", which get_show_result later turns into the
        // default of 10 rows.
        if (td_num + "" == "") {
            td_num = "0";
        }

        // The request is rejected only when min_id is exactly "0" or client_code is missing or
        // empty, and min_id is otherwise not used in the query.
        if (min_id + "" == "0" || client_code + "" == "") {
            Response.Write("info_error");
            error = 1;
        }

        if (error == 0) {
            string show_result = get_show_result(min_id, all_file_id, td_num, client_code);
            Response.Write("[" + show_result + "]");
        }    
    }

    /// <summary>
    /// Returns the comma-joined JSON objects without the surrounding brackets, or "" when there are
    /// no top-level categories, no ordered products or no matching rows.
    /// </summary>
    private string get_show_result(string  minid,string all_file_id, string td_num, string client_code)
    {
        string tmp_show = "";
        string tmp_td_number = "";
        string tmp_productsort_ids = get_product_sort();
        string tmp_all_file_id = "";
        string tmp_product_id = "";

        string all_hide_product_id = get_all_hide_product_id(client_code);

        int tmp_td_value;
        // The row count falls back to 10 for "", "0", non-numeric or negative input; "007" parses
        // to 7 and is written back as "7", so only a plain integer reaches the TOP clause.
        if (td_num == "" || td_num == "0" || !int.TryParse(td_num, out tmp_td_value) || tmp_td_value < 0) {
            tmp_td_number = "10";
        }
        else {
            tmp_td_number = tmp_td_value.ToString();
        }

        // The window runs from one year ago up to the start of tomorrow, with the upper bound
        // exclusive, so orders placed today are included.
        string maxTime = DateTime.Now.AddDays(1).ToString("yyyy-MM-dd");
        string minTime = DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd"); ;

        DbConnNameSpace.DbConn dbconn = new DbConnNameSpace.DbConn();
        string tmp_ids = "";
        string tmp_id0 = "";

        #region 
        // Lists the ids of products this client ordered in the window, limited to product_sort
        // '02' and using=0, sorted by id so repeated orders of one product come out next to each
        // other.
        string sql_show = "select scm_product_list.id from scm_client_order_contract LEFT OUTER JOIN scm_client_order_contract_list ON scm_client_order_contract.contract_id = scm_client_order_contract_list.contract_id " +
                            "LEFT OUTER JOIN scm_product_list ON scm_client_order_contract_list.product_code = scm_product_list.product_code where (scm_client_order_contract.order_time>='"+minTime+"') and " +
                            "(scm_client_order_contract.order_time<'" + maxTime + "') and scm_product_list.product_sort='02' and scm_product_list.using=0 and " +
                            "scm_client_order_contract_list.client_code='" + SqlQuote(client_code) + "' order by scm_product_list.id asc";
        DataSet dataset_show = dbconn.GetDataSet(sql_show, "menu_allTable");
        DataTable all_dataTable_show = dataset_show.Tables["menu_allTable"];

        if (all_dataTable_show != null && all_dataTable_show.Rows.Count > 0)
        {
            for (int a_show = 0; a_show < all_dataTable_show.Rows.Count; a_show++)
            {
                tmp_id0 = all_dataTable_show.Rows[a_show]["id"].ToString();
                // Because rows are sorted by id, comparing with the previous id is enough to drop
                // duplicates; ids 3,3,7 yield ",3,7".
                if(tmp_id0!=tmp_product_id)
                {
                    tmp_ids = tmp_ids + "," + tmp_id0;
                }
                tmp_product_id = tmp_id0;
            }
        }

        // Each id was appended with a leading comma, so the first character is always a comma here
        // and is removed.
        if (tmp_ids != "" && Left(tmp_ids, 1) == ",")
        {
            tmp_ids = Right(tmp_ids, tmp_ids.Length - 1);
        }
        if (tmp_ids != "" && Right(tmp_ids, 1) == ",")
        {
            tmp_ids = Left(tmp_ids, tmp_ids.Length - 1);
        }
#endregion

        if (tmp_productsort_ids != "" && tmp_ids != "")
        {
            // Turns "A,B" into "A' or scm_product_list.sort_inner_id='B", which becomes
            // (sort_inner_id='A' or sort_inner_id='B') once wrapped in the quotes and parentheses
            // added below.
            tmp_productsort_ids = tmp_productsort_ids.Replace(",", "' or scm_product_list.sort_inner_id='");
            

            // all_file_id holds ids the caller already displays; a leading or trailing comma is
            // trimmed before it is split.
            if (all_file_id + "" != "" && Left(all_file_id, 1) == ",")
            {
                all_file_id = Right(all_file_id, all_file_id.Length - 1);
            }
            if (all_file_id + "" != "" && Right(all_file_id, 1) == ",")
            {
                all_file_id = Left(all_file_id, all_file_id.Length - 1);
            }

            if (all_file_id + "" != "")
            {
                // "5,9" becomes "5' and scm_product_list.id<>'9", giving (id<>'5' and id<>'9') so
                // those products are left out.
                tmp_all_file_id = SqlQuote(all_file_id).Replace(",", "' and scm_product_list.id<>'");
            }

            if (tmp_ids != "")
            {
                // "3,7" becomes "3' or scm_product_list.id='7", giving (id='3' or id='7') to keep
                // only products from the client's orders.
                tmp_product_id = SqlQuote(tmp_ids).Replace(",", "' or scm_product_list.id='");
            }

            // The TOP count comes from the validated integer above, so at most that many rows are
            // returned.
            string sql_data = "SELECT top " + tmp_td_number + " scm_product_list.id,scm_product_list.product_code,scm_product_list.product_name,scm_product_list.out_product_name,scm_product_list.reference_sale_price,scm_product_list.product_spec,drp_weixin_product_list.content_3,scm_product_list.product_unit,scm_product_list.assist_info,drp_weixin_product_list.promotion_remark from scm_product_list LEFT OUTER JOIN drp_weixin_product_list ON scm_product_list.product_code = drp_weixin_product_list.product_code";
            
            string sqlTmp = "";

                      
            sqlTmp = sqlTmp + " and (scm_product_list.sort_inner_id='" + tmp_productsort_ids + "')";

            sqlTmp += " and scm_product_list.product_sort='02' and scm_product_list.using=0 ";


            if (tmp_all_file_id != "")
            {
                sqlTmp = sqlTmp + " and (scm_product_list.id<>'" + tmp_all_file_id + "')";
            }

            if (tmp_product_id != "")
            {
                sqlTmp = sqlTmp + " and (scm_product_list.id='" + tmp_product_id + "')";
            }

            if (sqlTmp != "")
            {
                // Every clause starts with " and", so cutting the first four characters leaves "
                // (" and the text reads "where (...)".
                sqlTmp = " where " + Right(sqlTmp, sqlTmp.Length - 4);//去掉最前面的, and
            }

            // The final list is ordered by sort_num, not by id as in the history query.
            sqlTmp = sql_data + sqlTmp + " order by scm_product_list.sort_num asc";
            DataSet dataset = dbconn.GetDataSet(sqlTmp, "menuTable");
            DataTable dataTable = dataset.Tables["menuTable"];

            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                ZeroFormatNamespace.ZeroFormat myFormat = new ZeroFormatNamespace.ZeroFormat();
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    string tmp_row_id = dataTable.Rows[i]["id"].ToString();

                    string tmp_row_file_name = dataTable.Rows[i]["product_name"].ToString();
                    string tmp_row_file_name_out = dataTable.Rows[i]["out_product_name"].ToString();
                    // A non-empty out_product_name replaces product_name in the output.
                    if (tmp_row_file_name_out + "" != "")
                    {
                        tmp_row_file_name = tmp_row_file_name_out;
                    }
                    string tmp_row_file_code = dataTable.Rows[i]["product_code"].ToString();
                    string tmp_row_file_spec = dataTable.Rows[i]["product_spec"].ToString();
                    string tmp_row_product_size = dataTable.Rows[i]["content_3"].ToString();
                    // The price is passed through GetZeroFormat before it is written as a string.
                    string tmp_row_file_price = myFormat.GetZeroFormat(dataTable.Rows[i]["reference_sale_price"].ToString());
                    string tmp_row_file_unit = dataTable.Rows[i]["product_unit"].ToString();
                    string tmp_row_promotion_remark = dataTable.Rows[i]["promotion_remark"].ToString();
                    string tmp_row_assist_info = dataTable.Rows[i]["assist_info"].ToString();
                    // Runs one extra query per row to look up the favourite flag for this client
                    // and product.
                    string tmp_fav_status = get_fav_status(client_code, tmp_row_file_code);

                    tmp_show = tmp_show + "{\"id\":\"" + tmp_row_id + "\",";
                    tmp_show = tmp_show + "\"product_code\":\"" + tmp_row_file_code + "\",";
                    // Name, spec and promotion remark go through JavaScriptStringEncode, so quotes
                    // and backslashes in them become valid JSON string content.
                    tmp_show = tmp_show + "\"product_name\":\"" + HttpUtility.JavaScriptStringEncode(tmp_row_file_name) + "\",";
                    tmp_show = tmp_show + "\"product_spec\":\"" + HttpUtility.JavaScriptStringEncode(tmp_row_file_spec) + "\",";
                    tmp_show = tmp_show + "\"content_3\":\"" + tmp_row_product_size + "\",";
                    tmp_show = tmp_show + "\"product_spec\":\"" + HttpUtility.JavaScriptStringEncode(tmp_row_file_spec) + "\",";
                    tmp_show = tmp_show + "\"assist_info\":\"" + tmp_row_assist_info + "\",";
                    tmp_show = tmp_show + "\"product_unit\":\"" + tmp_row_file_unit + "\",";
                    tmp_show = tmp_show + "\"fav_status\":\"" + tmp_fav_status + "\",";
                    tmp_show = tmp_show + "\"promotion_remark\":\"" + HttpUtility.JavaScriptStringEncode(tmp_row_promotion_remark) + "\",";
                    // Each object ends with a comma; the trailing one after the last object is
                    // removed below.
                    tmp_show = tmp_show + "\"reference_sale_price\":\"" + tmp_row_file_price + "\"},";
                }
            }
        }

        if (tmp_show != "" && Left(tmp_show, 1) == ",")
        {
            tmp_show = Right(tmp_show, tmp_show.Length - 1);
        }
        if (tmp_show != "" && Right(tmp_show, 1) == ",")
        {
            tmp_show = Left(tmp_show, tmp_show.Length - 1);
        }
        return tmp_show;
    }

    //获取收藏状态
    private string get_fav_status(string client_code, string product_code)
    {
        // Returns "1" when the favourites table has at least one row for this client and product
        // code, and "0" otherwise, including when either code is empty, in which case no query
        // runs.
        string tmp_value = "0";
        if (client_code + "" != "" && product_code + "" != "")
        {
            string sqlStr = "select id from drp_weixin_product_fav where product_code='" + SqlQuote(product_code) + "' and  client_code='" + SqlQuote(client_code) + "'";
            DbConnNameSpace.DbConn dbconn = new DbConnNameSpace.DbConn();
            DataSet dataset = dbconn.GetDataSet(sqlStr, "menuTable");
            DataTable datatable = dataset.Tables["menuTable"];

            if (datatable != null && datatable.Rows.Count > 0)
            {
                //已收藏
                tmp_value = "1";
            }
        }

        return tmp_value;
    }

    //产品类别
    private string get_product_sort()
    {
        string tmp_return_value = "";//default value
        // Selects top-level (Y_Level=1) categories of item class '02' that are not deleted, are in
        // use, and have y_showing equal to 0, null or empty.
        string sqlStr = "select y_shortinterid from scm_product_sort where Y_Deleted='0' and Y_Using='0' and Y_ItemClassID='02' and Y_Level=1 and (y_showing=0 or y_showing is null or y_showing='') ";
        DbConnNameSpace.DbConn dbconn = new DbConnNameSpace.DbConn();
        DataSet dataset = dbconn.GetDataSet(sqlStr, "menuTable");
        DataTable datatable = dataset.Tables["menuTable"];

        if (datatable != null && datatable.Rows.Count > 0)
        {
            for (int a = 0; a < datatable.Rows.Count; a++)
            {
                // Builds ",id1,id2"; the leading comma is stripped below, giving "id1,id2", or ""
                // when no category matches.
                tmp_return_value = tmp_return_value + "," + datatable.Rows[a]["y_shortinterid"].ToString();
            }
        }

        if (tmp_return_value != "" && Left(tmp_return_value, 1) == ",")
        {
            tmp_return_value = Right(tmp_return_value, tmp_return_value.Length - 1);
        }
        if (tmp_return_value != "" && Right(tmp_return_value, 1) == ",")
        {
            tmp_return_value = Left(tmp_return_value, tmp_return_value.Length - 1);
        }

        return tmp_return_value;
    }

    //获取隐藏的ID
    private string get_all_hide_product_id(string client_code)
    {
        string tmp_return_id = "";//default value

        return tmp_return_id;
    }

    private string SqlQuote(string value)
    {
        // Doubles single quotes for use inside a quoted SQL literal, and null becomes ""; "O'Neil"
        // becomes "O''Neil".
        return (value + "").Replace("'", "''");
    }

    /// <summary>
    /// Returns the first length characters, or "" for an empty string; Left("abc", 1) is "a".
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
    /// Returns the last length characters, or "" for an empty string; Right("abc", 2) is "bc".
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
