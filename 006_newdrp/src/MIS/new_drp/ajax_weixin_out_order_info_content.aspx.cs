/*
 * Answers an AJAX request for the lines of one order as a JSON array. Page_Load checks that
 * client_code, now_openid and out_order_id are all present, then get_show_result queries the order
 * together with its lines, products and client, and turns each returned row into a JSON object of
 * string fields. The objects are joined with commas, and the trailing comma is cut off with the
 * Left and Right helpers. Page_Load then wraps the result in square brackets, so an order with no
 * visible lines yields "[]".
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
using ZeroFormatNamespace;

public class MIS_new_drp_ajax_weixin_out_order_info_content : System.Web.UI.Page
{

    protected void Page_Load(object sender, System.EventArgs e)
    {
        
        // err_flg stops the JSON branch once the error text has been written, so a request never
        // gets both replies.
        int err_flg = 0;       
        string client_code = Request["client_code"];
        string now_openid = Request["now_openid"];
        string out_order_id = Request["out_order_id"];
        
        // Appending "CS" makes a null string and an empty string both equal "CS", so a missing
        // parameter and an empty one are rejected alike.
        if (client_code + "CS" == "CS" || out_order_id + "CS" == "CS" || now_openid + "CS" == "CS")
        {
            Response.Write("info_error");
            err_flg = 1;
        }  
        if (err_flg == 0)
        {
            string result_text = get_show_result(client_code, now_openid, out_order_id);
            Response.Write("[" + result_text + "]");
        }
    }
    
    //取得表中数据，并生成json
    private string get_show_result(string client_code, string now_openid, string out_order_id)
    {
        string json = "";

        DbConn Conn = new DbConn();
        
        if (out_order_id + "CS" != "CS")
        {
            ZeroFormat myZeroFormat = new ZeroFormat();         
            // Every value placed in the SQL has its single quotes doubled so it stays inside its
            // string literal. The query yields one row per order line. The outer joins keep a line
            // even when its product or client row is missing, and those missing columns then read
            // as empty strings after ToString.
            string strsql = "SELECT drp_weixin_client_order.order_id, drp_weixin_client_order.input_time, drp_weixin_client_order.client_code, scm_client_inf.client_name, scm_client_inf.main_saler_name,drp_weixin_client_order.contact_man, drp_weixin_client_order.tel, drp_weixin_client_order.address, drp_weixin_client_order.remark,drp_weixin_client_order.remark, drp_weixin_client_order.orderstat, drp_weixin_client_order_list.id, drp_weixin_client_order_list.product_code, drp_weixin_client_order_list.product_count, drp_weixin_client_order_list.product_price, drp_weixin_product_list.content_3, scm_product_list.product_name,scm_product_list.out_product_name,scm_product_list.product_spec,scm_product_list.product_unit,scm_product_list.assist_info,drp_weixin_product_list.promotion_remark FROM scm_client_inf RIGHT OUTER JOIN drp_weixin_client_order ON scm_client_inf.client_code = drp_weixin_client_order.client_code LEFT OUTER JOIN scm_product_list LEFT OUTER JOIN drp_weixin_product_list ON scm_product_list.product_code = drp_weixin_product_list.product_code RIGHT OUTER JOIN drp_weixin_client_order_list ON scm_product_list.product_code = drp_weixin_client_order_list.product_code ON drp_weixin_client_order.order_id = drp_weixin_client_order_list.order_id where drp_weixin_client_order_list.order_id='" + out_order_id.Replace("'", "''") + "'"
                //只取当前微信用户所绑定客户的订单（内部业务员可查任意客户的订单）
                + " and ((drp_weixin_client_order.client_code='" + client_code.Replace("'", "''") + "' and exists (select 1 from cdm_client_contact_inf where contact_weixin_openid='" + now_openid.Replace("'", "''") + "' and belong_client_flow_id=drp_weixin_client_order.client_code and contact_status=1)) or exists (select 1 from drp_weixin_client_apply where open_id='" + now_openid.Replace("'", "''") + "' and is_main_saler=1 and check_status<>4));";
            DataSet myDataSet = Conn.GetDataSet(strsql, "productTable");
            DataTable myDataTable = myDataSet.Tables["productTable"];
            // A null table or zero rows leaves json empty, which Page_Load sends as "[]".
            if (myDataTable != null && myDataTable.Rows.Count > 0)
            {
                for (int i = 0; i < myDataTable.Rows.Count; i++)
                {
                    string id = myDataTable.Rows[i]["id"].ToString();                   
                    string product_name = myDataTable.Rows[i]["product_name"].ToString();
                    string out_product_name = myDataTable.Rows[i]["out_product_name"].ToString();
                    //如果有指定外部名称，则优先使用
                    if (out_product_name + "CS" != "CS")
                    {
                        product_name = out_product_name;
                    }
                    string product_code = myDataTable.Rows[i]["product_code"].ToString();
                    string product_spec = myDataTable.Rows[i]["product_spec"].ToString();
                    string content_3 = myDataTable.Rows[i]["content_3"].ToString();
                    // Price and count pass through GetZeroFormat before encoding, while the other
                    // fields are written as read.
                    string product_price = myZeroFormat.GetZeroFormat(myDataTable.Rows[i]["product_price"].ToString());
                    string product_count = myZeroFormat.GetZeroFormat(myDataTable.Rows[i]["product_count"].ToString());
                    string product_unit = myDataTable.Rows[i]["product_unit"].ToString();
                    string assist_info = myDataTable.Rows[i]["assist_info"].ToString();
                    
                    // Each value goes through JavaScriptStringEncode so that quotes or backslashes
                    // in the data cannot break the JSON string. Every object ends with "},", so
                    // the last one leaves a trailing comma.
                    json = json + "{\"id\":\"" + HttpUtility.JavaScriptStringEncode(id) + "\",";
                    json = json + "\"product_code\":\"" + HttpUtility.JavaScriptStringEncode(product_code) + "\",";
                    json = json + "\"product_name\":\"" + HttpUtility.JavaScriptStringEncode(product_name) + "\",";
                    json = json + "\"product_spec\":\"" + HttpUtility.JavaScriptStringEncode(product_spec) + "\",";
                    json = json + "\"content_3\":\"" + HttpUtility.JavaScriptStringEncode(content_3) + "\",";                  
                    json = json + "\"product_unit\":\"" + HttpUtility.JavaScriptStringEncode(product_unit) + "\",";
                    json = json + "\"product_count\":\"" + HttpUtility.JavaScriptStringEncode(product_count) + "\",";
                    json = json + "\"assist_info\":\"" + HttpUtility.JavaScriptStringEncode(assist_info) + "\",";                   
                    // The line price is published under the key reference_sale_price, not
                    // product_price.
                    json = json + "\"reference_sale_price\":\"" + HttpUtility.JavaScriptStringEncode(product_price) + "\"},";

                }

            }
        }
        // Drops a leading comma by keeping the last Length - 1 characters through Right.
        if (json + "CS" != "CS" && Left(json,1) == ",")
        {
            json = Right(json, json.Length - 1);
        }

        // For two objects "{a},{b}," of length n, Right(json,1) is "," and Left(json, n-1) returns
        // "{a},{b}".
        if (json + "CS" != "CS" && Right(json, 1) == ",")
        {
            json = Left(json, (json.Length - 1));
        }

        return json;
    }

    /// <summary>
    /// Returns the first length characters, or "" for an empty string. Substring throws if length
    /// exceeds the string's length.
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
    /// Returns the last length characters by starting at param.Length - length. It returns "" for
    /// an empty string and throws when length is greater than the string's length.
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
