/*
 * Returns a JSON array of products for a list page. Page_Load reads the query values and answers
 * info_error when min_id is exactly "0"; otherwise it calls get_show_result and wraps its output
 * in brackets. get_show_result asks get_product_sort for the comma-joined first-level category ids
 * and turns them into an OR chain on sort_inner_id. It then adds optional category, search and
 * exclusion filters, runs one TOP-n query, and writes one JSON object per row, calling
 * get_fav_status once per product. Left and Right trim stray commas at each stage, and if no
 * categories are found the response is "[]".
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class MIS_new_drp_weixin_product_list_content : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        int falg = 0;
        string min_id = Request["min_id"];
        string sort_inner_id = Request["sort_inner_id"];
        string search_value = Request["search_value"];
        string td_num = Request["td_num"];
        string client_code = Request["client_code"];
        string all_file_id = Request["all_file_id"];
        

        // Null + "CS" and "" + "CS" both give "CS", so this catches a missing or empty td_num; "0"
        // is later mapped to the default of 10 rows.
        if (td_num+"CS" == "CS")
        {
            td_num = "0";
        }


        // Only the exact text "0" is rejected; a missing min_id gives "CS", not "0CS", so it
        // passes through.
        if (min_id+"CS" == "0CS")
        {
            Response.Write("info_error");
            falg = 1;
        }


        if (falg == 0)
        {
            string show_result = get_show_result(min_id, sort_inner_id, search_value, all_file_id, td_num, client_code);
            // The objects come back comma-joined without brackets, so adding them here forms the
            // array; an empty result becomes "[]".
            Response.Write("[" + show_result + "]");
        }

    }



    private string get_show_result(string minid, string sort_inner_id, string search_value, string all_file_id,
        string td_num, string client_code)
    {
        

        string result = "";

        string sc_sort_inner_id = "";
        string td_num_first = "";
        string sc_shortinterid = "";

        string product_sort = get_product_sort();


        //第一次获取二级分类 有几条
        int td_num_value;
        // Any value that is non-numeric, zero or negative falls back to 10, for example "abc"
        // gives "10" and "25" stays "25". Because the text is rebuilt from a parsed int, only a
        // positive integer reaches the TOP clause.
        if (td_num == "" || td_num == "0" || !int.TryParse(td_num, out td_num_value) || td_num_value <= 0)
        {
            td_num_first = "10";
        }
        else
        {
            td_num_first = td_num_value.ToString();
        }
      

        //不仅仅是2级商品 还可以是一级商品 包括1级商品下的2级商品 一级商品下的2级商品 必须明确显示
        if (product_sort + "CS" != "CS")
        {
            sc_sort_inner_id = product_sort.Replace(",", "' or scm_product_list.sort_inner_id='");

            if (all_file_id + "CS" != "CS")
            {
                if (Left(all_file_id, 1) == ",")
                {
                    all_file_id = Right(all_file_id, all_file_id.Length - 1);
                }
            }

            if (all_file_id + "CS" != "CS")
            {
                if (Right(all_file_id, 1) == ",")
                {
                    all_file_id = Left(all_file_id, all_file_id.Length - 1);
                }
            }

            if (all_file_id + "CS" != "CS")
            {
                sc_shortinterid = sql_safe(all_file_id).Replace(",", "' and scm_product_list.id<>'");

            }


            string sql = "SELECT top " + td_num_first + " scm_product_list.id,scm_product_list.product_code,scm_product_list.product_name,"
            + "scm_product_list.out_product_name,scm_product_list.reference_sale_price,scm_product_list.product_spec,"
            + "drp_weixin_product_list.content_3,scm_product_list.product_unit,scm_product_list.assist_info,"
            + "drp_weixin_product_list.promotion_remark "
            + "from scm_product_list"
            + " LEFT OUTER JOIN drp_weixin_product_list ON scm_product_list.product_code = drp_weixin_product_list.product_code ";



            string order_s = "";


            order_s = order_s + " and scm_product_list.using=0 and (scm_product_list.sort_inner_id='" + sc_sort_inner_id + "')";

            order_s = order_s + "and scm_product_list.product_sort='02' and scm_product_list.using=0 ";


            //获取二级分类排序ID
            if (sort_inner_id + "CS" != "CS")
            {
                // This narrows the results to one category, which must also match the first-level
                // OR group above.
                order_s = order_s + "and scm_product_list.sort_inner_id='" + sql_safe(sort_inner_id) + "' ";
            }


            if (search_value + "CS" != "CS")
            {
                // The search text matches as a substring of either the name or the spec.
                order_s = order_s + "and (scm_product_list.product_name like '%" +
                sql_safe(search_value) + "%' or scm_product_list.product_spec like '%" + 
                    sql_safe(search_value) + "%' ) ";
            }


            //all_file_id更新掉的不再显示在这里取出来，不然与上面的结果值无法区分
            if (sc_shortinterid + "CS" != "CS")
            {
                order_s = order_s + " and (scm_product_list.id<>'" + sc_shortinterid + "')";
            }


            if (order_s + "CS" != "CS")
            {
                order_s = " where " + Right(order_s, order_s.Length - 4);
            }
       

            // The sort_num order decides which rows TOP keeps.
            sql = sql + order_s + " order by scm_product_list.sort_num asc";

            DbConnNameSpace.DbConn conn = new DbConnNameSpace.DbConn();
            DataSet ds = conn.GetDataSet(sql, "menuTable");
            DataTable objDataTable = ds.Tables["menuTable"];


            if (objDataTable != null && objDataTable.Rows.Count > 0)
            {
                ZeroFormatNamespace.ZeroFormat reference = new ZeroFormatNamespace.ZeroFormat();

                for (int i = 0; i < objDataTable.Rows.Count; i++)
                {

                    string id = objDataTable.Rows[i]["id"].ToString();
                    string product_name = objDataTable.Rows[i]["product_name"].ToString();
                    string out_product_name = objDataTable.Rows[i]["out_product_name"].ToString();

                    // A non-empty out_product_name replaces product_name in the output.
                    if (out_product_name + "CS" != "CS")
                    {
                        product_name = out_product_name;
                    }


                    string product_code = objDataTable.Rows[i]["product_code"].ToString();
                    string product_spec = objDataTable.Rows[i]["product_spec"].ToString();
                    string content_3 = objDataTable.Rows[i]["content_3"].ToString();

                    string reference_sale_price = reference.GetZeroFormat(objDataTable.Rows[i]["reference_sale_price"].ToString());

                    string product_store_num = objDataTable.Rows[i]["assist_info"].ToString();
                    string product_unit = objDataTable.Rows[i]["product_unit"].ToString();


                    string promotion_remark = objDataTable.Rows[i]["promotion_remark"].ToString();
                    // This runs one extra query per row, so a list of 10 products makes 10
                    // favourite lookups.
                    string fav_status = get_fav_status(client_code, product_code);


                    result = result + "{\"id\":\"" + HttpUtility.JavaScriptStringEncode(id) + "\",";
                    result = result + "\"product_code\":\"" + HttpUtility.JavaScriptStringEncode(product_code) + "\",";
                    result = result + "\"product_name\":\"" + HttpUtility.JavaScriptStringEncode(product_name) + "\",";
                    result = result + "\"product_spec\":\"" + HttpUtility.JavaScriptStringEncode(product_spec) + "\",";
                    result = result + "\"content_3\":\"" + HttpUtility.JavaScriptStringEncode(content_3) + "\",";
                    result = result + "\"product_spec\":\"" + HttpUtility.JavaScriptStringEncode(product_spec) + "\",";
                    result = result + "\"assist_info\":\"" + HttpUtility.JavaScriptStringEncode(product_store_num) + "\",";
                    result = result + "\"product_unit\":\"" + HttpUtility.JavaScriptStringEncode(product_unit) + "\",";
                    // fav_status is only ever "0" or "1", so it is written without encoding.
                    result = result + "\"fav_status\":\"" + fav_status + "\",";
                    
                    result = result + "\"promotion_remark\":\"" + HttpUtility.JavaScriptStringEncode(promotion_remark) + "\",";

                    result = result + "\"reference_sale_price\":\"" + reference_sale_price + "\"},";


                }


            }
        }

        if (result + "CS" != "CS")
        {
            if (Left(result, 1) == ",")
            {
                result = Right(result, result.Length - 1);
            }


            // For example, "{...},{...}," becomes "{...},{...}".
            if (Right(result, 1) == ",")
            {
                result = Left(result, result.Length - 1);
            }
        }



        return result;


    }

    private string get_fav_status(string client_code, string product_code)
    {
        // The result is "1" when any favourite row matches both codes. It is "0" when no row
        // matches or when either code is null or empty.
        string return_d = "0";


        if (client_code + "CS" != "CS" && product_code + "CS" != "CS")
        {

            string sql = "select id from drp_weixin_product_fav where product_code='" + sql_safe(product_code) + "' and  client_code='" + sql_safe(client_code) + "'";

            DbConnNameSpace.DbConn conn = new DbConnNameSpace.DbConn();
            DataSet ds = conn.GetDataSet(sql, "menuTable");
            DataTable objDataTable = ds.Tables["menuTable"];


            if (objDataTable != null && objDataTable.Rows.Count > 0)
            {
                return_d = "1";
            }
        }



        return return_d;



    }

    private string get_product_sort()
    {
        string product_sort = "";

        // This selects first-level (Y_Level=1) categories of item class '02' that are not deleted,
        // are in use, and have y_showing set to 0, null or empty.
        string all_product_sort = "select y_shortinterid from scm_product_sort where Y_Deleted='0' and Y_Using='0' and Y_ItemClassID='02' and Y_Level=1 and (y_showing=0 or y_showing is null or y_showing='') ";



        DbConnNameSpace.DbConn conn = new DbConnNameSpace.DbConn();
        DataSet ds = conn.GetDataSet(all_product_sort, "menuTable");
        DataTable objDataTable = ds.Tables["menuTable"];


        //获取一级分类
        if (objDataTable != null && objDataTable.Rows.Count > 0)
        {
            
            for (int i = 0; i < objDataTable.Rows.Count; i++)
            {
                product_sort = product_sort + "," + objDataTable.Rows[i]["y_shortinterid"].ToString();

            }//循环一级分类


        }


        if (product_sort + "CS" != "CS")
        {
            if (Left(product_sort, 1) == ",")
            {
                product_sort = Right(product_sort, product_sort.Length - 1);
            }


            if (Right(product_sort, 1) == ",")
            {
                product_sort = Left(product_sort, product_sort.Length - 1);
            }




        }



        return product_sort;


    }

    /// <summary>
    /// Doubling single quotes lets the value sit inside a '...' SQL literal. Null is returned
    /// unchanged.
    /// </summary>
    private string sql_safe(string value)
    {
        if (value == null)
        {
            return value;
        }
        return value.Replace("'", "''");
    }

    /// <summary>
    /// An empty string gives "". Substring throws if length exceeds the string's length, and null
    /// throws on param.Length, so callers check for empty first.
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

    //从右取字符
    private string Right(string param, int length)
    {
        // Returns the last length characters, for example Right("abc", 2) gives "bc"; an empty
        // string gives "", and a length longer than the string throws.
        string result = "";
        if (param.Length > 0)
        {
            result = param.Substring(param.Length - length, length);
        }
        return result;
    }
}
