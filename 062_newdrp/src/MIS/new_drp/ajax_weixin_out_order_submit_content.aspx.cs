/*
 * Answers an AJAX request for a client's cart with a JSON array that describes each ordered
 * product and any free promotion items it earns. Page_Load checks the request fields and fetches
 * the client's comma-separated group list through get_weixin_group. It passes that list and the
 * cart string to get_show_result, which looks up each product, applies a group-specific price when
 * one exists, and appends the gift row built by get_promotion_result_i. Each product and gift is
 * written as a JSON object followed by a comma, and the joined text has its edge commas trimmed
 * before Page_Load wraps it in brackets. Missing input yields the plain text info_error instead of
 * JSON.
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
using System.Data.SqlClient;
using System.Text.RegularExpressions;

using DbConnNameSpace;

using ZeroFormatNamespace;

public partial class MIS_new_drp_ajax_weixin_out_order_submit_content : System.Web.UI.Page
{
	/// <summary>
	/// Writes either info_error or a bracketed JSON array to the response; the two branches are
	/// exclusive through the error flag.
	/// </summary>
	protected void Page_Load(object sender, EventArgs e)
	{
		int error = 0;

		string client_code = Request["client_code"];
		string now_openid = Request["now_openid"];
		string cart_info = Request["cart_info"];

		// Appending "CS" and comparing with "CS" is true for both null and empty strings, because
		// null + "CS" is "CS"; the same idiom tests for non-empty text throughout the page.
		if (client_code + "CS" == "CS" || cart_info + "CS" == "CS" || cart_info + "CS" == "CS")
		{
			Response.Write("info_error");
			error = 1;
		}
		if (error == 0)
		{
			string weixin_group = get_weixin_group(client_code);
			string show_result = get_show_result(client_code, now_openid, cart_info, weixin_group);
			Response.Write("[" + show_result + "]");
		}

	}
	/// <summary>
	/// Builds the comma-joined JSON objects without the surrounding brackets, so an empty or
	/// unmatched cart returns an empty string and Page_Load writes "[]".
	/// </summary>
	private string get_show_result(string client_code, string now_openid, string cart_info, string weixin_group)
	{
		string result = "";

		DbConn dbconn = new DbConn();

        // Strips one leading and one trailing comma so Regex.Split does not produce an empty first
        // or last item; the emptiness test comes first because Left and Right would fail on null.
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
			ZeroFormat zero_iob = new ZeroFormat();

			// Each cart item has the form id$x$count: index 0 is the product list id, index 2 is
			// the quantity, and index 1 is not read. An item with fewer than three parts makes the
			// index 2 access throw.
			string[] cart_info_array = Regex.Split(cart_info, ",", RegexOptions.IgnoreCase);
			foreach (string cart_info_i in cart_info_array)
			{
				string[] cart_info_i_array = cart_info_i.Split('$');
				string product_code_i = cart_info_i_array[0];
				string order_count_i = zero_iob.GetZeroFormat(cart_info_i_array[2]);

				string product_name_i = "";
				string out_product_name_i = "";
				string product_code_x = "";
				string product_spec_i = "";
				string content_3_i = "";
				// Starts at "0", so an item whose id matches no product still emits an object with
				// empty fields and a zero price.
				string reference_sale_price = "0";
				string product_unit_i = "";

				string remark_i = "";
				string promotion_type = "";
				string promotion_sale_quantity = "";
				string promotion_product_code = "";
				string promotion_product_name = "";
				string promotion_quantity = "";
				string promotion_result_i = "";

				string sql = "SELECT scm_product_list.id,scm_product_list.product_code,scm_product_list.product_name,scm_product_list.out_product_name,scm_product_list.reference_sale_price,scm_product_list.product_spec,scm_product_list.product_unit,drp_weixin_product_list.content_3,drp_weixin_product_list.promotion_remark,drp_weixin_product_list.promotion_type,drp_weixin_product_list.promotion_sale_quantity,drp_weixin_product_list.promotion_product_code,drp_weixin_product_list.promotion_product_name,drp_weixin_product_list.promotion_quantity from scm_product_list LEFT OUTER JOIN drp_weixin_product_list ON scm_product_list.product_code = drp_weixin_product_list.product_code where scm_product_list.id='" + SqlQuote(product_code_i) + "';";
				DataSet ds = dbconn.GetDataSet(sql, "productTable");
				DataTable dtable = ds.Tables["productTable"];
				// Only the first returned row is used; the LEFT OUTER JOIN keeps products that
				// have no promotion row, and their promotion columns read as empty strings.
				if (dtable != null && dtable.Rows.Count > 0)
				{
					product_name_i = dtable.Rows[0]["product_name"].ToString();

					out_product_name_i = dtable.Rows[0]["out_product_name"].ToString();
					// A non-empty out_product_name replaces product_name in the output.
					if (out_product_name_i + "CS" != "CS")
					{
					    product_name_i = out_product_name_i;
					}

					product_code_x = dtable.Rows[0]["product_code"].ToString();
					product_spec_i = dtable.Rows[0]["product_spec"].ToString();
					content_3_i = dtable.Rows[0]["content_3"].ToString();
					reference_sale_price = zero_iob.GetZeroFormat(dtable.Rows[0]["reference_sale_price"].ToString());

					// The list price is overridden only when the client belongs to at least one
					// group and a group price row exists.
					if (weixin_group + "CS" != "CS")
					{
					    string weixin_group_i = weixin_group;
						if (weixin_group_i + "CS" != "CS" && Left(weixin_group_i, 1) == ",")
						{
							weixin_group_i = Right(weixin_group_i, weixin_group_i.Length - 1);
						}
						if (weixin_group_i + "CS" != "CS" && Right(weixin_group_i, 1) == ",")
						{
							weixin_group_i = Left(weixin_group_i, weixin_group_i.Length - 1);
						}

						// Quoting happens before the comma replacement so the quotes inserted by
						// Replace are not doubled. For example, groups "A,B" produce
						// weixin_group='A' or weixin_group='B' inside the parentheses.
						string weixin_group_where_i = SqlQuote(weixin_group_i).Replace(",", "' or weixin_group='");

						string sql_price_i = "select weixin_product_price from drp_weixin_product_price where product_code='" + SqlQuote(product_code_x) + "' and (weixin_group='" + weixin_group_where_i + "')";
						DataSet ds_price_i = dbconn.GetDataSet(sql_price_i, "priceTable");
						DataTable dtable_price_i = ds_price_i.Tables["priceTable"];
						// If several groups have a price for this product, the first row returned
						// wins.
						if (dtable_price_i != null && dtable_price_i.Rows.Count > 0)
						{
							reference_sale_price = zero_iob.GetZeroFormat(dtable_price_i.Rows[0]["weixin_product_price"].ToString());
						}
					}
					product_unit_i = dtable.Rows[0]["product_unit"].ToString();

					remark_i = dtable.Rows[0]["promotion_remark"].ToString();
					promotion_type = dtable.Rows[0]["promotion_type"].ToString();
					promotion_sale_quantity = dtable.Rows[0]["promotion_sale_quantity"].ToString();
					promotion_product_code = dtable.Rows[0]["promotion_product_code"].ToString();
					promotion_product_name = dtable.Rows[0]["promotion_product_name"].ToString();
					promotion_quantity = dtable.Rows[0]["promotion_quantity"].ToString();

					// Re-reads the same product row by id to compute the free item; the count
					// passed is the already formatted quantity.
					promotion_result_i = get_promotion_result_i(product_code_i, order_count_i);
				}

				// Text fields are escaped with JavaScriptStringEncode; the id is the cart id,
				// while product_code comes from the database.
				result = result + "{\"id\":\"" + HttpUtility.JavaScriptStringEncode(product_code_i) + "\",";
				result = result + "\"product_code\":\"" + HttpUtility.JavaScriptStringEncode(product_code_x) + "\",";
				result = result + "\"product_name\":\"" + HttpUtility.JavaScriptStringEncode(product_name_i) + "\",";
				result = result + "\"product_spec\":\"" + HttpUtility.JavaScriptStringEncode(product_spec_i) + "\",";
				result = result + "\"content_3\":\"" + HttpUtility.JavaScriptStringEncode(content_3_i) + "\",";
				result = result + "\"product_unit\":\"" + HttpUtility.JavaScriptStringEncode(product_unit_i) + "\",";
				result = result + "\"product_count\":\"" + order_count_i + "\",";
				result = result + "\"promotion_remark\":\"" + HttpUtility.JavaScriptStringEncode(remark_i) + "\",";
				result = result + "\"promotion_type\":\"" + promotion_type + "\",";
				result = result + "\"promotion_sale_quantity\":\"" + promotion_sale_quantity + "\",";
				result = result + "\"promotion_product_code\":\"" + promotion_product_code + "\",";
				result = result + "\"promotion_product_name\":\"" + HttpUtility.JavaScriptStringEncode(promotion_product_name) + "\",";
				result = result + "\"promotion_quantity\":\"" + promotion_quantity + "\",";
				// product_type 0 marks a paid cart line; gift rows from get_promotion_result_i use
				// 1.
				result += "\"product_type\":\"0\",";
				result = result + "\"reference_sale_price\":\"" + reference_sale_price + "\"},";

				// The gift object, when there is one, goes right after the product that earned it
				// and already ends in a comma.
				if (promotion_result_i + "CS" != "CS")
				{
					result += promotion_result_i;
				}
			}
		}

		// Removes the comma left after the last object so the bracketed text is a valid JSON
		// array.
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
	/// Returns one gift object plus a trailing comma when the product's promotion grants at least
	/// one unit, otherwise an empty string.
	/// </summary>
	private string get_promotion_result_i(string id_i, string product_count_i)
	{
		string result = "";

		DbConn dbconn = new DbConn();

        string sql = "SELECT scm_product_list.id,scm_product_list.product_code,scm_product_list.product_name,scm_product_list.out_product_name,scm_product_list.reference_sale_price,scm_product_list.product_spec,scm_product_list.product_unit,drp_weixin_product_list.content_3,drp_weixin_product_list.promotion_remark,drp_weixin_product_list.promotion_type,drp_weixin_product_list.promotion_sale_quantity,drp_weixin_product_list.promotion_product_code,drp_weixin_product_list.promotion_product_name,drp_weixin_product_list.promotion_quantity from scm_product_list LEFT OUTER JOIN drp_weixin_product_list ON scm_product_list.product_code = drp_weixin_product_list.product_code where scm_product_list.id='" + SqlQuote(id_i) + "';";
        DataSet ds = dbconn.GetDataSet(sql, "productTable");
        DataTable dtable = ds.Tables["productTable"];
        if (dtable != null && dtable.Rows.Count > 0)
        {
            string product_code = dtable.Rows[0]["product_code"].ToString();
            string promotion_type = dtable.Rows[0]["promotion_type"].ToString();
            // TryParse leaves 0 for empty or non-numeric columns, and a zero sale quantity
            // disables both promotion types.
            int promotion_sale_quantity = 0; int.TryParse(dtable.Rows[0]["promotion_sale_quantity"].ToString(), out promotion_sale_quantity);
            string promotion_product_code = dtable.Rows[0]["promotion_product_code"].ToString();
            string promotion_product_name = dtable.Rows[0]["promotion_product_name"].ToString();
            int promotion_quantity = 0; int.TryParse(dtable.Rows[0]["promotion_quantity"].ToString(), out promotion_quantity);

            int promotion_result = 0;

            // Type 1 gives promotion_quantity for every full multiple bought, using integer
            // division: a count of 7 with a sale quantity of 3 and a promotion quantity of 2 gives
            // 7/3 = 2, then 2*2 = 4 gifts.
            if (promotion_type + "CS" == "1CS" && promotion_sale_quantity > 0)
            {
                promotion_result = Convert.ToInt32(Convert.ToInt32(product_count_i) / promotion_sale_quantity) * promotion_quantity;
            }

            // Type 2 gives a fixed promotion_quantity once the count reaches the sale quantity,
            // however many multiples are bought: counts of 3 and 9 with a sale quantity of 3 both
            // yield promotion_quantity.
            if (promotion_type + "CS" == "2CS")
            {
                if (promotion_sale_quantity > 0)
                {
                    promotion_result = Convert.ToInt32(Convert.ToInt32(product_count_i) / promotion_sale_quantity);
                }
                if (promotion_result - 1 >= 0)
                {
                    promotion_result = promotion_quantity;
                }
            }

            // A result of zero, which includes a promotion quantity of 0, emits no gift row.
            if (promotion_result - 1 >= 0)
            {
                // The gift is looked up by product_code, not by list id, and is skipped when that
                // code matches no product.
                string sql_p = "SELECT scm_product_list.id,scm_product_list.product_code,scm_product_list.product_name,scm_product_list.out_product_name,scm_product_list.reference_sale_price,scm_product_list.product_spec,scm_product_list.product_unit,drp_weixin_product_list.content_3,drp_weixin_product_list.promotion_remark,drp_weixin_product_list.promotion_type,drp_weixin_product_list.promotion_sale_quantity,drp_weixin_product_list.promotion_product_code,drp_weixin_product_list.promotion_product_name,drp_weixin_product_list.promotion_quantity from scm_product_list LEFT OUTER JOIN drp_weixin_product_list ON scm_product_list.product_code = drp_weixin_product_list.product_code where scm_product_list.product_code='" + SqlQuote(promotion_product_code) + "';";
                DataSet ds_p = dbconn.GetDataSet(sql_p, "promotionTable");
                DataTable dtable_p = ds_p.Tables["promotionTable"];
                if (dtable_p != null && dtable_p.Rows.Count > 0)
                {
					// The gift id is the buyer's cart id with a p_ prefix. Its price is 0, its own
					// promotion fields are blank, and product_count holds the computed gift
					// quantity.
					result = result + "{\"id\":\"p_" + id_i + "\",";
					result = result + "\"product_code\":\"" + HttpUtility.JavaScriptStringEncode(dtable_p.Rows[0]["product_code"].ToString()) + "\",";
					result = result + "\"product_name\":\"" + HttpUtility.JavaScriptStringEncode(dtable_p.Rows[0]["product_name"].ToString()) + "\",";
					result = result + "\"product_spec\":\"" + HttpUtility.JavaScriptStringEncode(dtable_p.Rows[0]["product_spec"].ToString()) + "\",";
					result = result + "\"content_3\":\"" + HttpUtility.JavaScriptStringEncode(dtable_p.Rows[0]["content_3"].ToString()) + "\",";
					result = result + "\"product_unit\":\"" + HttpUtility.JavaScriptStringEncode(dtable_p.Rows[0]["product_unit"].ToString()) + "\",";
					result = result + "\"product_count\":\"" + promotion_result + "\",";
					result = result + "\"promotion_remark\":\"" + "" + "\",";
					result = result + "\"promotion_type\":\"" + "0" + "\",";
					result = result + "\"promotion_sale_quantity\":\"" + "0" + "\",";
					result = result + "\"promotion_product_code\":\"" + "" + "\",";
					result = result + "\"promotion_product_name\":\"" + "" + "\",";
					result = result + "\"promotion_quantity\":\"" + "" + "\",";
					result = result + "\"product_type\":\"1\",";
					result = result + "\"reference_sale_price\":\"0\"},";
                }
            }
        }

		return result;
	}
	/// <summary>
	/// Returns the client's weixin_group value with one leading and one trailing comma removed, or
	/// an empty string when the client or the value is missing.
	/// </summary>
	private string get_weixin_group(string client_code)
	{
		string result = "";

        DbConn dbconn = new DbConn();

        string sql = "select weixin_group from crm_client where c_flow_id='" + SqlQuote(client_code) + "'";
        DataSet ds = dbconn.GetDataSet(sql, "menuTable");
        DataTable dtable = ds.Tables["menuTable"];
        if (dtable != null && dtable.Rows.Count > 0)
        {
            string weixin_group = dtable.Rows[0]["weixin_group"].ToString();
            if (weixin_group + "CS" != "CS")
            {
                result = weixin_group;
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
	/// Doubles single quotes so a value stays inside its SQL string literal; null becomes an empty
	/// string.
	/// </summary>
	private static string SqlQuote(string value)
	{
		return value == null ? "" : value.Replace("'", "''");
	}
	/// <summary>
	/// Returns "" for an empty string; otherwise Substring requires length to be at most
	/// param.Length, and callers pass 1 or Length - 1.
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
	/// Takes the last length characters under the same limits as Left, so Right(s, s.Length - 1)
	/// drops the first character.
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
