/*
 * Answers a request for a cart's contents with a JSON array of product objects. Page_Load reads
 * client_code and cart_info and writes info_error if either is missing. Otherwise it looks up the
 * client's weixin_group and passes it, with the cart text, to get_show_result. That method splits
 * the cart into items and reads each product and its promotion fields from the database. It uses a
 * group price when one exists and joins one JSON object per item. Left and Right are substring
 * helpers that strip a leading or trailing comma from list strings.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text.RegularExpressions;
public partial class MIS_new_drp_ajax_weixin_cart_product_list_content : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Setting error_flag to 1 suppresses the normal output, so a failed check writes only the
        // text info_error.
        int error_flag = 0;
        string client_code = Request["client_code"];
        string now_openid = Request["now_openid"];        
        string cart_info = Request["cart_info"];
        // Appending "CS" and comparing the result to "CS" is true for both a null and an empty
        // string, because null + "CS" yields "CS". This is the emptiness test used throughout the
        // file.
        if (client_code + "CS" == "CS" || cart_info + "CS" == "CS" || cart_info + "CS" == "CS")
        {
            Response.Write("info_error");
            error_flag = 1;
        }
        if (error_flag == 0)
        {
            string weixin_group = get_weixin_group(client_code);
            string result = get_show_result(client_code, now_openid, cart_info, weixin_group);
            // get_show_result returns objects joined by commas with no brackets, so the array
            // brackets are added here. An empty result gives "[]".
            Response.Write("[" + result + "]");
        }
    }
    /// <summary>
    /// Builds the comma-joined JSON objects, one per cart item, in cart order. An item whose id
    /// matches no product still produces an object with empty text fields and a price of "0".
    /// </summary>
    private string get_show_result(string client_code, string now_openid, string cart_info, string weixin_group)
    {
        string result = "";
        DbConnNameSpace.DbConn mydb_con = new DbConnNameSpace.DbConn();
        // Trimming one comma at each end keeps the split from producing an empty first or last
        // item. For example, ",12$a$3," becomes "12$a$3". Only one comma is removed from each end.
        if (cart_info + "CS" != "CS" && Left(cart_info, 1) == ",")
        {
            cart_info = Right(cart_info, cart_info.Length - 1);
        }
        if (cart_info + "CS" != "CS" && Right(cart_info, 1) == ",")
        {
            cart_info = Left(cart_info, cart_info.Length - 1);
        }
        if (cart_info + "CS" != "CS")
        {
            ZeroFormatNamespace.ZeroFormat my_zeroInstance = new ZeroFormatNamespace.ZeroFormat();
            // Each item holds fields separated by '$': field 0 is the product id and field 2 the
            // quantity. An item with fewer than three fields throws on index 2.
            string[] cart_info_list = Regex.Split(cart_info, ",", RegexOptions.IgnoreCase);
            foreach (string i in cart_info_list)
            {
                string[] this_goods_info_list = i.Split('$');
                string id =  this_goods_info_list[0];
                // The quantity stays text and goes through the same GetZeroFormat call that is
                // applied to prices.
                string product_count = my_zeroInstance.GetZeroFormat(this_goods_info_list[2]);
                string product_name = "";
                string product_name_ = "";
                string product_code = "";
                string product_spec = "";
                string product_content3 = "";
                string product_price = "0";
                string product_unit = "";
                string promotion_type = "";
                string promotion_sale_quantity = "";
                string promotion_product_code = "";
                string promotion_product_name = "";
                string promotion_quantity = "";
                string promotion_remark = "";
                // The left outer join keeps the product row even when no drp_weixin_product_list
                // row matches. In that case content_3 and the promotion columns are DBNull, and
                // ToString turns them into empty strings. Single quotes in id are doubled so the
                // value stays inside the SQL string literal.
                string sql_goods = "SELECT scm_product_list.id,scm_product_list.product_code,scm_product_list.product_name,scm_product_list.out_product_name,scm_product_list.reference_sale_price,scm_product_list.product_spec,scm_product_list.product_unit,drp_weixin_product_list.content_3,drp_weixin_product_list.promotion_remark,drp_weixin_product_list.promotion_type,drp_weixin_product_list.promotion_sale_quantity,drp_weixin_product_list.promotion_product_code,drp_weixin_product_list.promotion_product_name,drp_weixin_product_list.promotion_quantity from scm_product_list LEFT OUTER JOIN drp_weixin_product_list ON scm_product_list.product_code = drp_weixin_product_list.product_code where scm_product_list.id='" + id.Replace("'", "''") + "';";
                DataSet ds = mydb_con.GetDataSet(sql_goods, "productTable");
                DataTable myds = ds.Tables["productTable"];
                if (myds != null && myds.Rows.Count > 0)
                {
                    product_name = myds.Rows[0]["product_name"].ToString();
                    product_name_ = myds.Rows[0]["out_product_name"].ToString();
                    // A non-empty out_product_name replaces product_name in the output.
                    if (product_name_ + "CS" != "CS")
                    {
                        product_name = product_name_;
                    }
                    product_code = myds.Rows[0]["product_code"].ToString();
                    product_spec = myds.Rows[0]["product_spec"].ToString();
                    product_content3 = myds.Rows[0]["content_3"].ToString();
                    // reference_sale_price is the default price, and it is overridden below only
                    // when a group price row is found.
                    product_price = my_zeroInstance.GetZeroFormat(myds.Rows[0]["reference_sale_price"].ToString());
                    if (weixin_group + "CS" != "CS")
                    {
                        string my_weixin_group = weixin_group;
                        if (my_weixin_group + "CS" != "CS" && Left(my_weixin_group,1)==",")
                        {
                            my_weixin_group = Right(my_weixin_group, my_weixin_group.Length - 1);
                        }
                        if (my_weixin_group + "CS" != "CS" && Right(my_weixin_group, 1) == ",")
                        {
                            my_weixin_group = Left(my_weixin_group, my_weixin_group.Length - 1);
                        }
                        // Turns the group list into an OR chain. "A,B" becomes "A' or
                        // weixin_group='B", which the query wraps as (weixin_group='A' or
                        // weixin_group='B'). Quotes are doubled before commas are replaced, so the
                        // quotes added by the replacement stay single.
                        string my_sql_weixin_product_price = my_weixin_group.Replace("'", "''").Replace(",", "' or weixin_group='");
                        string sql_weixin_product_price = "select weixin_product_price from drp_weixin_product_price where product_code='" + product_code.Replace("'", "''") + "' and (weixin_group='" + my_sql_weixin_product_price + "')";
                        DataSet weixin_ds = mydb_con.GetDataSet(sql_weixin_product_price, "priceTable");
                        DataTable weixin_myds = weixin_ds.Tables["priceTable"];
                        if (weixin_myds != null && weixin_myds.Rows.Count > 0)
                        {
                            // Only the first returned row is used. When several groups match, the
                            // query has no ORDER BY, so the price taken depends on the row order
                            // the database returns.
                            product_price = my_zeroInstance.GetZeroFormat(weixin_myds.Rows[0]["weixin_product_price"].ToString());
                        }
                    }
                    product_unit = myds.Rows[0]["product_unit"].ToString();
                    promotion_remark = myds.Rows[0]["promotion_remark"].ToString();
                    promotion_type = myds.Rows[0]["promotion_type"].ToString();
                    promotion_sale_quantity = myds.Rows[0]["promotion_sale_quantity"].ToString();
                    promotion_product_code = myds.Rows[0]["promotion_product_code"].ToString();
                    promotion_product_name = myds.Rows[0]["promotion_product_name"].ToString();
                    promotion_quantity = myds.Rows[0]["promotion_quantity"].ToString();
                }
                // Every value goes through JavaScriptStringEncode, so quotes, backslashes and
                // control characters in database text cannot end the JSON string. All values,
                // including price and count, are written as JSON strings.
                result += "{\"id\":\"" + HttpUtility.JavaScriptStringEncode(id) + "\",";
                result += "\"product_code\":\"" + HttpUtility.JavaScriptStringEncode(product_code) + "\",";
                result += "\"product_name\":\"" + HttpUtility.JavaScriptStringEncode(product_name) + "\",";
                result += "\"product_spec\":\"" + HttpUtility.JavaScriptStringEncode(product_spec) + "\",";
                result += "\"content_3\":\"" + HttpUtility.JavaScriptStringEncode(product_content3) + "\",";
                result += "\"product_unit\":\"" + HttpUtility.JavaScriptStringEncode(product_unit) + "\",";
                result += "\"product_count\":\"" + HttpUtility.JavaScriptStringEncode(product_count) + "\",";
                result += "\"promotion_remark\":\"" + HttpUtility.JavaScriptStringEncode(promotion_remark) + "\",";
                result += "\"promotion_type\":\"" + HttpUtility.JavaScriptStringEncode(promotion_type) + "\",";
                result += "\"promotion_sale_quantity\":\"" + HttpUtility.JavaScriptStringEncode(promotion_sale_quantity) + "\",";
                result += "\"promotion_product_code\":\"" + HttpUtility.JavaScriptStringEncode(promotion_product_code) + "\",";
                result += "\"promotion_product_name\":\"" + HttpUtility.JavaScriptStringEncode(promotion_product_name) + "\",";
                result += "\"promotion_quantity\":\"" + HttpUtility.JavaScriptStringEncode(promotion_quantity) + "\",";
                // Each object ends with a comma, and the comma after the last object is removed
                // below.
                result += "\"reference_sale_price\":\"" + HttpUtility.JavaScriptStringEncode(product_price) + "\"},";
            }
        }
        if (result + "CS" != "CS" && Left(result, 1) == ",")
        {
            result = Right(result, result.Length - 1);
        }
        if (result + "CS" != "CS" && Right(result, 1) == ",")
        {
            result = Left(result, result.Length - 1);
        }
        return result;
    }
    /// <summary>
    /// Reads the weixin_group text of the crm_client row whose c_flow_id equals client_code. It
    /// returns an empty string when there is no row or the value is empty, and get_show_result then
    /// skips the group price lookup. Outer commas are stripped, so ",A,B," becomes "A,B".
    /// </summary>
    private string get_weixin_group(string client_code)
    {
        string result = "";
        DbConnNameSpace.DbConn mydb_con = new DbConnNameSpace.DbConn();
        string sql_menu = "select weixin_group from crm_client where c_flow_id='" + client_code.Replace("'", "''") + "'";
        DataSet ds = mydb_con.GetDataSet(sql_menu, "menuTable");
        DataTable myds = ds.Tables["menuTable"];
        if (myds != null && myds.Rows.Count > 0)
        {
            string menutitle = myds.Rows[0]["weixin_group"].ToString();
            if (menutitle + "CS" != "CS")
            {
                result = menutitle;
            }
        }
        if (result + "CS" != "CS" && Left(result, 1) == ",")
        {
            result = Right(result, result.Length - 1);
        }
        if (result + "CS" != "CS" && Right(result, 1) == ",")
        {
            result = Left(result, result.Length - 1);
        }
        return result;
    }

    /// <summary>
    /// Returns the first length characters, or an empty string for empty input. Substring throws if
    /// length exceeds the string's length. Callers pass either 1 after a non-empty check or Length
    /// - 1.
    /// </summary>
    private string Left(string param, int length)
    {
        //left函数

        string result = "";
        if (param.Length > 0)
        {
            result = param.Substring(0, length);
        }
        return result;
    }
    //right函数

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
