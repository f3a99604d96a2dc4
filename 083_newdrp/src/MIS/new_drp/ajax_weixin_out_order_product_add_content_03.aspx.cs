/*
 * Serves an AJAX request for one page of products in item class '03' as a JSON array. Page_Load
 * checks the request and asks get_show_result for the page. get_show_result gets the allowed
 * top-level category codes from get_product_sort and builds one SQL query that pages downward by
 * id below min_id, skipping the ids in all_product_top_id. It then looks up the client's favourite
 * flag for each row with get_fav_status and joins the rows into JSON objects.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Security.Cryptography;
using System.Web.Configuration;
using System.Data.SqlClient;
using DbConnNameSpace;
using ZeroFormatNamespace; 

public partial class MIS_new_drp_ajax_weixin_out_order_product_add_content_03 : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {
        //sort_inner_id
        //min_id
        //client_code
        //hide_product_id_str
        //td_num

        int have_error = 0;

        String min_id = Request["min_id"];
        String sort_inner_id = Request["sort_inner_id"];
        String td_num = Request["td_num"];
        String client_code = Request["client_code"];

        String all_product_top_id = Request["all_product_top_id"];
        
        // The test is true when td_num is null or empty, because null + "CS" is "CS". A missing
        // page size becomes "0", which get_show_result later turns into 10.
        if (td_num + "CS" == "CS")
        {
            td_num = "0";
        }
   

        // A min_id of "0" or a missing client_code writes "info_error" and no JSON. A missing
        // min_id passes this check, but it fails long.TryParse later and gives "[]".
        if (min_id + "CS" == "0CS" || client_code + "CS" == "CS")
        {
            Response.Write("info_error");
            have_error = 1;
        }
 

        if (have_error == 0)
        {
            String result_str = get_show_result(min_id, sort_inner_id, td_num, client_code, all_product_top_id);
            // The objects are wrapped in brackets to form a JSON array, so an empty result is
            // written as "[]".
            Response.Write("[" + result_str + "]");
        }

        

    }


    private String get_show_result(String minid, String sort_inner_id, String td_num, String client_code, String all_product_top_id)
    {
        String show_str = "";
        String get_td_num = "";
     

        String sort_id_str = get_product_sort();
        get_all_hide_product_id(client_code);
     
        int td_value;
        // An empty, zero or non-numeric td_num gives a page size of 10. Any other integer is used
        // as written for TOP.
        if (td_num == ""  || td_num == "0" || !int.TryParse(td_num, out td_value))
        {
            get_td_num = "10";
        }
        else
        {
            get_td_num = td_value.ToString();
        }


        long min_value;
        // No query is run, and the result stays empty, when there are no allowed categories or
        // minid is not a whole number.
        if (sort_id_str + "CS" != "CS" && long.TryParse(minid, out min_value))
        {
            sort_id_str = sort_id_str.Replace(",", "' or scm_product_list.sort_inner_id='");

            all_product_top_id = Quote(all_product_top_id).Replace(",", "' and scm_product_list.id<>'");

            String sql_str = "SELECT top " + get_td_num + " scm_product_list.id,scm_product_list.product_code,scm_product_list.product_name,scm_product_list.out_product_name,scm_product_list.reference_sale_price,scm_product_list.product_spec,drp_weixin_product_list.content_3 from scm_product_list LEFT OUTER JOIN drp_weixin_product_list ON scm_product_list.product_code = drp_weixin_product_list.product_code ";
            String where_str = "";
            where_str = where_str + " and (scm_product_list.sort_inner_id='" + sort_id_str + "')";
            // Only active products ('03', using=0) with an id below the last one seen are taken.
            // Together with the descending order by id, this gives the next older page.
            where_str = where_str + " and scm_product_list.product_sort='03' and scm_product_list.using=0 and scm_product_list.id<" + min_value + " ";

            if (sort_inner_id + "CS" != "CS")
            {
                where_str = where_str + " and scm_product_list.sort_inner_id='" + Quote(sort_inner_id) + "' ";
            }


            if (all_product_top_id + "CS" != "CS")
            {
                where_str = where_str + " and (scm_product_list.id<>'" + all_product_top_id + "')";
            }

            if (where_str + "CS" != "CS")
            {
                // Every clause starts with " and", so the first four characters are dropped before
                // " where" is added.
                where_str = " where " + Right(where_str, where_str.Length - 4);
            }




            where_str = sql_str + where_str;
            where_str = where_str + " order by scm_product_list.id desc";




            DbConnNameSpace.DbConn dbconn = new DbConn();
            DataSet myData = dbconn.GetDataSet(where_str, "menuTable");
            DataTable myTable = myData.Tables["menuTable"];

            if (myTable != null && myTable.Rows.Count > 0)
            {
                ZeroFormatNamespace.ZeroFormat zf = new ZeroFormat();
                for (int i = 0; i < myTable.Rows.Count; i++)
                {
                    String id = myTable.Rows[i]["id"].ToString();
                    String product_name = myTable.Rows[i]["product_name"].ToString();
                    String out_product_name = myTable.Rows[i]["out_product_name"].ToString();

                    // When there is an external product name, it replaces the internal name in the
                    // output.
                    if (out_product_name + "CS" != "CS")
                    {
                        product_name = out_product_name;
                    }

                    String product_code = myTable.Rows[i]["product_code"].ToString();
                    
                    String product_spec = myTable.Rows[i]["product_spec"].ToString();

                    String content_3 = myTable.Rows[i]["content_3"].ToString();

                
                    String reference_sale_price = zf.GetZeroFormat( myTable.Rows[i]["reference_sale_price"].ToString());
                 
                    // This runs one extra query for each returned row.
                    String fav_status = get_fav_status(client_code, product_code);
                    
                    // The id is numeric and the favourite flag is "0" or "1", so only the text
                    // fields are escaped with JavaScriptStringEncode.
                    show_str = show_str + "{\"id\":\"" + id + "\",";
                     
                  
                    show_str = show_str + "\"product_code\":\"" + HttpUtility.JavaScriptStringEncode(product_code) + "\",";
                    show_str = show_str + "\"product_name\":\"" + HttpUtility.JavaScriptStringEncode(product_name) + "\",";
                    show_str = show_str + "\"product_spec\":\"" + HttpUtility.JavaScriptStringEncode(product_spec) + "\",";
                    show_str = show_str + "\"content_3\":\"" + HttpUtility.JavaScriptStringEncode(content_3) + "\",";

                    show_str = show_str + "\"product_spec\":\"" + HttpUtility.JavaScriptStringEncode(product_spec) + "\",";

                
                    show_str = show_str + "\"fav_status\":\"" + fav_status + "\",";
                
                    show_str = show_str + "\"reference_sale_price\":\"" + reference_sale_price + "\"},"; 

                }

            }


        }


        if (show_str + "CS" != "CS" && Left(show_str, 1) == ",")
        {
            show_str = Right(show_str, show_str.Length - 1);
        }
        if (show_str + "CS" != "CS" && Right(show_str, 1) == ",")
        {
            show_str = Left(show_str, show_str.Length - 1);
        }

        return show_str;

    }



    private String get_fav_status(String client_code, String product_code)
    {
        String fav_status = "0";
        // Without both codes, the flag stays "0" and no query is run.
        if (client_code + "CS" != "CS" && product_code + "CS" != "CS")
        {
            String sql_str = "select id from drp_weixin_product_fav where product_code='" + Quote(product_code) + "' and  client_code='" + Quote(client_code) + "'";

            DbConnNameSpace.DbConn dbconn = new DbConn();
            DataSet myData = dbconn.GetDataSet(sql_str, "menuTable");
            DataTable myTable = myData.Tables["menuTable"];

            // Any matching row marks the product as a favourite ("1").
            if (myTable != null && myTable.Rows.Count > 0)
            {
                fav_status = "1";
            }
        }

        return fav_status;
    }




    private String get_product_sort()
    {
        String product_type_str = "";

        // The query selects top-level categories of item class '03' that are not deleted, are in
        // use, and have y_showing set to 0, null or empty.
        String qx_sql = "select y_shortinterid from scm_product_sort where Y_Deleted='0' and Y_Using='0' and Y_ItemClassID='03' and Y_Level=1 and (y_showing=0 or y_showing is null or y_showing='') ";

        DbConnNameSpace.DbConn dbconn = new DbConn();
        DataSet myData = dbconn.GetDataSet(qx_sql, "menuTable");
        DataTable myTable = myData.Tables["menuTable"];

        if (myTable != null && myTable.Rows.Count > 0)
        {
            for (int i = 0; i < myTable.Rows.Count; i++)
            {
                product_type_str = product_type_str + "," + myTable.Rows[i]["y_shortinterid"].ToString();
            }
        }


        if (product_type_str + "CS" != "CS" && Left(product_type_str, 1) == ",")
        {
            product_type_str = Right(product_type_str, product_type_str.Length - 1);
        }
        if (product_type_str + "CS" != "CS" && Right(product_type_str, 1) == ",")
        {
            product_type_str = Left(product_type_str, product_type_str.Length - 1);
        }



        return product_type_str;

    }




   


    private String get_all_hide_product_id(String client_code)
    {
         
        String id_str = "";

        // It returns an empty string for any client code.
        return id_str;

    }



    private string Quote(string value)
    {
        if (value == null)
        {
            return "";
        }
        // Single quotes are doubled so the value can sit inside a quoted SQL literal. For example,
        // O'Neil becomes O''Neil.
        return value.Replace("'", "''");
    }


    //截取左边 
    private string Left(string param, int length)
    {
        //left 函数   
        string result = "";
        // An empty string returns "". For any other string, length must not be longer than param,
        // or Substring throws.
        if (param.Length > 0)
        {
            result = param.Substring(0, length);
        }
        return result;
    }


    //截取右边
    private string Right(string param, int length)
    {
        //right函数   
        string result = "";
        if (param.Length > 0)
        {
            // This returns the last length characters. For example, Right("abcde", 2) gives "de".
            result = param.Substring(param.Length - length, length);
        }
        return result;
    }





}
