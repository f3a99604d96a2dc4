/*
 * Serves a paged JSON list of WeChat client orders to an AJAX caller. Page_Load checks the request
 * parameters and writes either "info_error" or a bracketed JSON array built by get_show_result.
 * get_show_result selects up to ten orders below min_id for one client. It filters them by
 * sort_type and by whether now_openid is linked to that client or belongs to a main saler. It then
 * runs a second query for each order to collect its line items. SqlText, Left and Right are the
 * string helpers that the SQL building and the comma trimming depend on.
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
using System.Web.SessionState;


public partial class MIS_new_drp_ajax_weixin_out_order_list_content : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        int info_flag = 0;
        string min_id;
        min_id = Request["min_id"];
        string sort_type;
        sort_type = Request["sort_type"];
        // Appending "CS" turns null into "CS", so this test is true for both a missing and an
        // empty parameter. A missing sort_type falls back to "0", the unfiltered list.
        if (sort_type + "CS" == "CS")
        {
            sort_type = "0";
        }
        string td_num;
        td_num = Request["td_num"];
        string client_code;
        client_code = Request["client_code"];
        string now_openid = Request["now_openid"];
        if (td_num + "CS" == "CS")
        {
            td_num = "0";
        }


        long min_id_number;
        // A min_id of exactly "0" or an empty openid is rejected. A missing min_id gives "CS", not
        // "0CS", so it passes this test but is still rejected, because TryParse fails on null. The
        // parsed number is discarded; the check only ensures min_id is numeric before it goes
        // unquoted into the SQL.
        if (min_id + "CS" == "0CS" || now_openid + "CS" == "CS")
        {
            Response.Write("info_error");
            info_flag = 1;
        }
        else if (!long.TryParse(min_id, out min_id_number))
        {
            Response.Write("info_error");
            info_flag = 1;
        }


        if (info_flag == 0)
        {
            string json_content;
            json_content = get_show_result(min_id.Trim(), sort_type, td_num, client_code);
            // The order objects come back without a trailing comma, so wrapping them in brackets
            // gives a valid array. When no orders match, the response is "[]".
            Response.Write("[" + (json_content) + "]");
        }


    }
    private string get_show_result(string minid, string sort_type, string td_num, string client_code)
    {
        string json_content = "";

        string weixin_group = get_weixin_group(client_code);
        if (weixin_group + "CS" != "CS" && Left(weixin_group, 1) == ",")
        {
            weixin_group = Right(weixin_group, weixin_group.Length - 1);
        }
        if (weixin_group + "CS" != "CS" && Right(weixin_group, 1) == ",")
        {
            weixin_group = Left(weixin_group, weixin_group.Length - 1);
        }
        // SqlText doubles single quotes so these values can sit inside quoted SQL literals. A null
        // now_openid becomes an empty string.
        string safe_client_code = SqlText(client_code);
        string safe_openid = SqlText(Request["now_openid"]);
        //只取当前微信用户所绑定客户的订单（内部业务员可查任意客户的订单）
        string owner_check = " and (exists (select 1 from cdm_client_contact_inf where contact_weixin_openid='" + safe_openid + "' and belong_client_flow_id=drp_weixin_client_order.client_code and contact_status=1) or exists (select 1 from drp_weixin_client_apply where open_id='" + safe_openid + "' and is_main_saler=1 and check_status<>4))";
        string show_sql = "";
        // Paging works by id: minid is the smallest id the client already holds. With minid 500,
        // the page holds the next ten ids below 500, newest first. Sort 1 keeps orderstat 0, sort
        // 2 keeps orderstat 2 and sort 3 keeps orderstat 1 or 4. Any other value leaves show_sql
        // empty.
        if (sort_type == "0")
        {
            show_sql = "SELECT top 10 * from drp_weixin_client_order where client_code='" + safe_client_code + "'" + owner_check + " and id<" + minid + " order by id desc;";
        }


        if (sort_type == "1")
        {
            show_sql = "SELECT top 10 * from drp_weixin_client_order where client_code='" + safe_client_code + "'" + owner_check + " and id<" + minid + " and orderstat=0 order by id desc;";
        }

        if (sort_type == "2")
        {
            show_sql = "SELECT top 10 * from drp_weixin_client_order where client_code='" + safe_client_code + "'" + owner_check + " and id<" + minid + " and (orderstat=2) order by id desc;";
        }


        if (sort_type == "3")
        {
            show_sql = "SELECT top 10 * from drp_weixin_client_order where client_code='" + safe_client_code + "'" + owner_check + " and id<" + minid + " and (orderstat=1 or orderstat=4) order by id desc;";
        }

        DbConnNameSpace.DbConn dc = new DbConnNameSpace.DbConn();

        DataSet ds = dc.GetDataSet(show_sql, "menuTable");
        DataTable menu_data = ds.Tables["menuTable"];
        if (menu_data != null)
        {

            if (menu_data.Rows.Count > 0)
            {
                ZeroFormatNamespace.ZeroFormat ZF_do = new ZeroFormatNamespace.ZeroFormat();
                for (int i = 0; i < menu_data.Rows.Count; i++)
                {

                    string out_id;
                    out_id = menu_data.Rows[i]["id"].ToString();
                    string input_time;
                    input_time = menu_data.Rows[i]["input_time"].ToString();
                    string orderstat_flag;
                    orderstat_flag = menu_data.Rows[i]["orderstat"].ToString();
                    string sql_out_order_id;
                    sql_out_order_id = menu_data.Rows[i]["order_id"].ToString();
                    string order_list = "";
                    // The outer joins keep every row of drp_weixin_client_order_list for this
                    // order_id, even when no product or client record matches. In that case those
                    // columns read back as empty strings through ToString. Only product_code,
                    // product_count, product_price and content_3 are used below.
                    string sql_command = "SELECT drp_weixin_client_order.id, drp_weixin_client_order.order_id, drp_weixin_client_order.input_time, drp_weixin_client_order.client_code, scm_client_inf.client_name, scm_client_inf.main_saler_name,drp_weixin_client_order.contact_man, drp_weixin_client_order.tel, drp_weixin_client_order.address, drp_weixin_client_order.remark,drp_weixin_client_order.remark, drp_weixin_client_order.orderstat, drp_weixin_client_order_list.product_code, drp_weixin_client_order_list.product_count, drp_weixin_client_order_list.product_price, drp_weixin_product_list.content_3, scm_product_list.product_name,scm_product_list.product_spec,drp_weixin_product_list.promotion_remark FROM scm_client_inf RIGHT OUTER JOIN drp_weixin_client_order ON scm_client_inf.client_code = drp_weixin_client_order.client_code LEFT OUTER JOIN scm_product_list LEFT OUTER JOIN drp_weixin_product_list ON scm_product_list.product_code = drp_weixin_product_list.product_code RIGHT OUTER JOIN drp_weixin_client_order_list ON scm_product_list.product_code = drp_weixin_client_order_list.product_code ON drp_weixin_client_order.order_id = drp_weixin_client_order_list.order_id where drp_weixin_client_order_list.order_id='" + SqlText(sql_out_order_id) + "'";
                    DataSet ds2 = dc.GetDataSet(sql_command, "order_listTable");
                    DataTable menu_data2 = ds2.Tables["order_listTable"];
                    if (menu_data2 != null)
                    {

                        if (menu_data2.Rows.Count > 0)
                        {
                            for (int k = 0; k < menu_data2.Rows.Count; k++)
                            {

                                string product_code;
                                product_code = menu_data2.Rows[k]["product_code"].ToString();

                                string product_count;
                                product_count = ZF_do.GetZeroFormat(menu_data2.Rows[k]["product_count"].ToString());
                                string product_price;
                                product_price = ZF_do.GetZeroFormat(menu_data2.Rows[k]["product_price"].ToString());
                                string content_3;
                                content_3 = menu_data2.Rows[k]["content_3"].ToString();
                                // The item quotes are written backslash-escaped because the whole
                                // array becomes the string value of order_list, for example
                                // "order_list":"[{\"product_code\":\"A1\",...}]". The client
                                // therefore has to parse that field a second time.
                                order_list = order_list + "{\\\"product_code\\\":\\\"" + product_code + "\\\",";
                                order_list = order_list + "\\\"product_count\\\":\\\"" + product_count + "\\\",";
                                order_list = order_list + "\\\"product_price\\\":\\\"" + product_price + "\\\",";
                                order_list = order_list + "\\\"content_3\\\":\\\"" + content_3 + "\\\"},";
                            }


                        }
                    }
                    // Each item ends with a comma, so the final one is stripped here. For example,
                    // "{..},{..}," becomes "{..},{..}".
                    if (order_list + "CS" != "CS" && Left(order_list, 1) == ",")
                    {
                        order_list = Right(order_list, order_list.Length - 1);
                    }
                    if (order_list + "CS" != "CS" && Right(order_list, 1) == ",")
                    {
                        order_list = Left(order_list, order_list.Length - 1);
                    }
                    // An order with no line rows is still listed, with order_list "[]".
                    json_content = json_content + "{\"id\":\"" + out_id + "\",";
                    json_content = json_content + "\"input_time\":\"" + input_time + "\",";
                    json_content = json_content + "\"out_order_id\":\"" + sql_out_order_id + "\",";
                    json_content = json_content + "\"orderstat\":\"" + orderstat_flag + "\",";
                    json_content = json_content + "\"order_list\":\"[" + order_list + "]\"},";
                }
            }
        }
        if (json_content + "CS" != "CS" && Left(json_content, 1) == ",")
        {
            json_content = Right(json_content, json_content.Length - 1);
        }
        if (json_content + "CS" != "CS" && Right(json_content, 1) == ",")
        {
            json_content = Left(json_content, json_content.Length - 1);
        }

        return json_content;
    }



    /// <summary>
    /// Looks up the client by c_flow_id and returns weixin_group from the first row only. It
    /// returns an empty string when no row matches.
    /// </summary>
    private string get_weixin_group(string client_code)
    {
        string weixin_group = "";
        string sql_command = "SELECT cdm_client_contact_inf.contact_weixin_openid, CRM_client.weixin_group FROM CRM_client LEFT OUTER JOIN cdm_client_contact_inf ON CRM_client.c_flow_id = cdm_client_contact_inf.belong_client_flow_id where  CRM_client.c_flow_id='" + SqlText(client_code) + "'";
        DbConnNameSpace.DbConn dc = new DbConnNameSpace.DbConn();

        DataSet ds = dc.GetDataSet(sql_command, "menuTable");
        DataTable menu_data = ds.Tables["menuTable"];
        if (menu_data != null)
        {
            if (menu_data.Rows.Count > 0)
            {
                weixin_group = menu_data.Rows[0]["weixin_group"].ToString();
            }
        }

        return weixin_group;
    }

    /// <summary>
    /// Doubling each single quote lets the value sit between quotes in SQL text, so O'Neil becomes
    /// O''Neil. A null value maps to an empty string.
    /// </summary>
    private string SqlText(string value)
    {
        if (value == null)
        {
            return "";
        }
        return value.Replace("'", "''");
    }

    /// <summary>
    /// Returns the first length characters, or an empty string when param is empty. Substring
    /// throws if length exceeds param's length, so callers pass lengths within bounds.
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
    /// Returns the last length characters. Right(s, s.Length - 1) drops the first character, which
    /// is how a leading comma is removed above.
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
