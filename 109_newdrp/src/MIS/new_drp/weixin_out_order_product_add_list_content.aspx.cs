/*
 * Writes one batch of up to ten products as an HTML fragment straight to the response, for a list
 * that loads more rows on request. Page_Load reads a paging cursor (min_id), an optional category
 * and a batch count from the request, and calls show_result unless min_id is "0". show_result
 * first gets the comma-joined inner ids of visible level-1 categories from get_product_sort, turns
 * them into an OR chain in the SQL filter, and selects products whose id is below the cursor,
 * newest first. Left and Right are substring helpers used to trim separators and the leading "and
 * ".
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
using DbConnNameSpace;
using ZeroFormatNamespace;
public partial class MIS_new_drp_weixin_out_order_product_add_list_content : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        int flag = 0;
        string min_id = Request["min_id"];
        string sort_inner_id = Request["sort_inner_id"];
        string append_times = Request["append_times"];
        // Appending "CS" compares with "0" without failing on null, so a missing min_id still
        // loads.
        if (min_id + "CS" == "0CS")
        {
            flag = 1;
        }

        if (flag == 0)
        {
            //显示
            show_result(min_id, sort_inner_id, append_times);
        }
    }

    //获得产品列表
    private void show_result(string minid, string sort_inner_id, string append_times)
    {
        string str_content = "";
        // append_times counts earlier batches, so num_num is the number of this batch; a
        // non-numeric value throws here.
        int num_num = Convert.ToInt32(append_times) + 1;
        string display_sort = get_product_sort();
        if (display_sort + "CS" != "CS")
        {
            display_sort = display_sort.Replace(",", "' or scm_product_list.sort_inner_id='");
            string strSqlRecord = "SELECT top 10 scm_product_list.id," +
                "scm_product_list.product_code,scm_product_list.product_name," +
                "scm_product_list.reference_sale_price,scm_product_list.product_spec," +
                "drp_weixin_product_list.content_3 from scm_product_list " +
                "LEFT OUTER JOIN drp_weixin_product_list " +
                "ON scm_product_list.product_code = drp_weixin_product_list.product_code ";
            long min_id_value;
            // A missing or unparseable cursor becomes 0, so the filter id<0 admits only negative
            // ids.
            if (!long.TryParse(minid, out min_id_value))
            {
                min_id_value = 0;
            }
            string strWhere = "";
            strWhere = strWhere + "and (scm_product_list.sort_inner_id='" + display_sort + "')";
            strWhere = strWhere + "and scm_product_list.product_sort='02' and scm_product_list.using=0 and scm_product_list.id<" + min_id_value + " ";
            //列表分类查询
            if (sort_inner_id + "CS" != "CS")
            {
                // Single quotes are doubled so the category stays one SQL string literal; it
                // narrows the list further, and rows must still match the visible-category chain.
                strWhere = strWhere + "and scm_product_list.sort_inner_id='" + sort_inner_id.Replace("'", "''") + "' ";
            }

            // strWhere is never empty at this point, so the WHERE prefix is always applied.
            if (strWhere + "CS" != "CS")
            {
                strWhere = " where " + Right(strWhere, strWhere.Length - 4);
            }

            // With top 10 and descending id, the last row holds the smallest id in the batch, a
            // value that can serve as the next cursor.
            strSqlRecord = strSqlRecord + strWhere + " order by scm_product_list.id desc";
            DbConn cnBT = new DbConn();
            DataSet ds = cnBT.GetDataSet(strSqlRecord, "menuTable");
            DataTable myDT = ds.Tables["menuTable"];
            if (myDT != null && myDT.Rows.Count > 0)
            {
                ZeroFormat zf = new ZeroFormat();
                // Row numbers continue across batches: with append_times=2, num_num is 3 and the
                // first row is 21, so ids like min_id_21 and fav_img_21 do not repeat earlier
                // batches.
                int list_num = (num_num - 1) * 10 + 1;
                for (int i = 0; i < myDT.Rows.Count; i++)
                {
                    string product_id = myDT.Rows[i]["id"].ToString();
                    string product_name = myDT.Rows[i]["product_name"].ToString();
                    string product_code = myDT.Rows[i]["product_code"].ToString();
                    string product_spec = myDT.Rows[i]["product_spec"].ToString();
                    string content_3 = myDT.Rows[i]["content_3"].ToString();
                    string reference_sale_price = zf.GetZeroFormat(myDT.Rows[i]["reference_sale_price"].ToString());//参考售价
                    string product_code_url = HttpUtility.HtmlAttributeEncode(HttpUtility.UrlEncode(product_code));
                    string product_code_js = HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(product_code));
                    string product_name_html = HttpUtility.HtmlEncode(product_name);
                    string product_spec_html = HttpUtility.HtmlEncode(product_spec);
                    string content_3_attr = HttpUtility.HtmlAttributeEncode(content_3);
                    string reference_sale_price_html = HttpUtility.HtmlAttributeEncode(reference_sale_price);
                    str_content += "<div class=\"hproduct clearfix\" style=\"background-color:White;\">";
                    // content_3 from the joined table is used as the image file name under
                    // /Files/upload/image/.
                    str_content += "<div class=\"p-pic\"><a href=\"weixin_product_content.aspx?product_code=" + product_code_url + "\"><img class=\"img-responsive\" style=\"margin: auto; max-height: 100px;border-radius:5px;\" src=\"/Files/upload/image/" + content_3_attr + "\" alt=\"\" /></a></div>";
                    str_content += "<div class=\"p-info\">";
                    str_content += "<table width=\"100%\" height=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">";
                    str_content += "<tr><td align=\"left\" colspan=\"2\" style=\"padding-top:5px;padding-left:10px;padding-bottom:5px;\"><a href=\"weixin_product_content.aspx?product_code=" + product_code_url + "\">" + product_name_html + "</a></td>";
                    str_content += "<tr><td align=\"left\" colspan=\"2\" style=\"padding-left:10px;\"><a href=\"weixin_product_content.aspx?product_code=" + product_code_url + "\">" + product_spec_html + "</a><input type=\"hidden\" id=\"min_id_" + list_num + "\" name=\"min_id_" + list_num + "\" value=\"" + HttpUtility.HtmlAttributeEncode(product_id) + "\" /><input type=\"hidden\" id=\"reference_sale_price_" + list_num + "\" name=\"reference_sale_price_" + list_num + "\" value=\"" + reference_sale_price_html + "\" /></td>";
                    str_content += "<tr><td width=\"75%\" align=\"left\" style=\"padding-left:10px;\"><em class=\"price\">￥" + HttpUtility.HtmlEncode(reference_sale_price) + "</em></td>";
                    str_content += "<td width=\"25%\" align=\"left\"><a class=\"btn-fav\" href=\"javascript:void(0);\" onclick=\"addFav('" + product_code_js + "','" + list_num + "');\"><li><img id=\"fav_img_" + list_num + "\" style=\"max-height: 20px;\" src=\"images/fav.png\" alt=\"\" /></li><span>收藏</span></a></td>";
                    str_content += "</tr></table>";
                    str_content += "</div>";
                    str_content += "</div>";
                    list_num = list_num + 1;
                }
            }
        }
        else
        {
            // This message appears only when no visible category exists; a query that returns no
            // rows writes an empty response.
            str_content = "<div class=\"tb_box\"><h2 class=\"tab_tit\">无相关信息！</h2></div>";
        }
        Response.Write(str_content);
    }

    //产品分类
    private string get_product_sort()
    {
        string sort_inner = "";
        // Selects level-1 categories of item class 02 that are not deleted, are in use and have a
        // showing flag of 0, null or empty.
        string strSql = "select y_shortinterid from scm_product_sort where Y_Deleted='0' and Y_Using='0' and Y_ItemClassID='02' and Y_Level=1 and (y_showing=0 or y_showing is null or y_showing='') ";
        DbConn cnBT = new DbConn();
        DataSet ds = cnBT.GetDataSet(strSql, "menuTable");
        DataTable myDT = ds.Tables["menuTable"];
        if (myDT != null && myDT.Rows.Count > 0)
        {
            for (int kj = 0; kj < myDT.Rows.Count; kj++)
            {
                sort_inner = sort_inner + "," + myDT.Rows[kj]["y_shortinterid"].ToString();
            }
        }
        if (sort_inner + "CS" != "CS" && Left(sort_inner, 1) == ",") {
            sort_inner = Right(sort_inner, sort_inner.Length - 1);
        }
        // A trailing comma remains only when the last y_shortinterid is empty.
        if (sort_inner + "CS" != "CS" && Right(sort_inner, 1) == ",")
        {
            sort_inner = Left(sort_inner, sort_inner.Length - 1);
        }
        return sort_inner;
    }

    //取左边几位字符
    private string Left(string param, int length)
    {
        string result = "";
        // Empty input returns ""; a length longer than the string throws
        // ArgumentOutOfRangeException.
        if (param.Length > 0)
        {
            result = param.Substring(0, length);
        }
        return result;
    }

    //取右边几位字符
    private string Right(string param, int length)
    {
        string result = "";
        if (param.Length > 0)
        {
            // Returns the last length characters, so Right(s, s.Length - 4) drops the first four.
            result = param.Substring(param.Length - length, length);
        }
        return result;
    }
}
