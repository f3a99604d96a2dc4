/*
 * Answers a request with a JSON array of products for one client, or the plain text "info_error"
 * when the parameters fail validation. Page_Load checks the request values and looks up the
 * client's group list and area code. It then calls get_show_result, which builds one SQL query
 * over products in the level-1 categories and filters it by the client's area and code, optional
 * category, search text and excluded ids. For each returned row it runs further queries for a
 * group-specific price and a favourite flag, then appends a JSON object. The methods share no
 * fields; each lookup opens its own DbConn, and all of them use Left, Right and SqlText for string
 * trimming and quoting.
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

public partial class MIS_new_drp_weixin_out_order_product_add_content : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Flag set to 1 once validation fails. The response then holds only "info_error" and no
        // JSON.
        int check_info_info = 0;
        // Request[...] searches the query string, form, cookies and server variables in turn, so
        // these values can arrive by GET or POST.
        string min_id = Request["min_id"];
        string sort_inner_id = Request["sort_inner_id"];
        string td_num = Request["td_num"];
        string client_code = Request["client_code"];                        //用户编号
        string all_product_top_id = Request["all_product_top_id"];          //必须要首先显示的物料编号
        string search_value = Request["search_value"];                     //搜索的关键字
        string all_file_id = Request["all_file_id"];                        //特价取消的文件编号

        // Appending "CS" and comparing with "CS" is true only for null or empty, because null
        // concatenates as an empty string; the same test recurs throughout. A missing td_num
        // becomes "0", which get_show_result turns into the default row limit.
        if (td_num + "CS" == "CS")
        {
            td_num = "0";
        }

        // "0CS" matches only a min_id of exactly "0", so a missing min_id still passes. A null or
        // empty client_code is rejected.
        if (min_id + "CS" == "0CS" || client_code + "CS" == "CS")
        {
            Response.Write("info_error");
            check_info_info = 1;
        }


        if (check_info_info == 0)
        {




            // Both lookups read crm_client by c_flow_id. Each returns "" when there is no row or
            // the column is empty, and strips one outer comma from each end.
            string weixin_group = get_weixin_group(client_code);      //获取当前用户的微产品组
            string client_area_all_code = get_client_area(client_code);//获取客户区域


            string show_result = get_show_result(min_id, sort_inner_id, search_value, all_file_id, td_num, client_code, all_product_top_id, client_area_all_code, weixin_group);
            // The brackets turn the comma-joined objects into a JSON array. With no products the
            // response is "[]".
            Response.Write("[" + show_result + "]");
        }
    }

    /// <summary>
    /// Builds the comma-joined JSON objects, without brackets, for the products that pass every
    /// filter. It returns "" when there are no level-1 categories or no rows match.
    /// </summary>
    private string get_show_result(string minid, string sort_inner_id, string search_value, string all_file_id, string td_num, string client_code, string all_product_top_id, string client_area_all_code, string weixin_group)
    {
        string show_result = "";

        string need_show_td = "";


        string top_sort = get_product_sort();       //获取一级栏目
        string min_show_td = "";
        string hide_file_id = "";

        get_all_hide_product_id(client_code);


        int td_count;
        // Sets the row limit. An empty, "0" or non-numeric td_num falls back to 10, and "25" gives
        // "SELECT top 25".
        if (td_num + "" == "" || td_num + "" == "0" || !int.TryParse(td_num, out td_count))
        {
            min_show_td = "10";
        }
        else
        {
            min_show_td = td_num;
        }

        // With no level-1 categories the whole query is skipped and an empty string is returned.
        if ((top_sort + "CS") != "CS")
        {
            top_sort = top_sort.Replace(",", "' or scm_product_list.sort_inner_id='");

            // One leading and one trailing comma are trimmed so the split yields no empty entry,
            // e.g. ",12,15," becomes "12,15".
            if ((all_product_top_id + "CS") != "CS" && Left(all_product_top_id, 1) == ",")
            {
                all_product_top_id = Right(all_product_top_id, all_product_top_id.Length - 1);
            }

            if ((all_product_top_id + "CS") != "CS" && Right(all_product_top_id, 1) == ",")
            {
                all_product_top_id = Left(all_product_top_id, all_product_top_id.Length - 1);
            }

            if ((all_product_top_id + "CS") != "CS")
            {
                // Quotes are doubled first, then each comma becomes an AND of inequalities, so
                // "12,15" ends as (id<>'12' and id<>'15') and those ids are left out of this list.
                need_show_td = SqlText(all_product_top_id).Replace(",", "' and scm_product_list.id<>'");
            }

            if ((all_file_id + "CS") != "CS" && Left(all_file_id, 1) == ",")
            {
                all_file_id = Right(all_file_id, all_file_id.Length - 1);
            }

            if ((all_file_id + "CS") != "CS" && Right(all_file_id, 1) == ",")
            {
                all_file_id = Left(all_file_id, all_file_id.Length - 1);
            }

            // The all_file_id list is trimmed the same way and excluded by id in the same form.
            if ((all_file_id + "CS") != "CS")
            {
                hide_file_id = SqlText(all_file_id).Replace(",", "' and scm_product_list.id<>'");
            }

            // The LEFT OUTER JOINs keep products that have no category row or no
            // drp_weixin_product_list row. Their joined columns come back as DBNull, which
            // ToString turns into "".
            string selectstr = "SELECT top " + min_show_td + " " +
            "scm_product_list.id," +
            "scm_product_list.product_code," +
            "scm_product_list.product_name," +
            "scm_product_list.out_product_name," +
            "scm_product_list.reference_sale_price," +
            "scm_product_list.product_spec," +
            "drp_weixin_product_list.content_3," + //原单位
             "scm_product_list.product_unit," + //小单位
            "scm_product_list.assist_info," +//产品介绍
            "drp_weixin_product_list.promotion_remark," +//前端备注
            "drp_weixin_product_list.promotion_type," + //产品备注
            "drp_weixin_product_list.promotion_sale_quantity," +//满足条件
            "drp_weixin_product_list.promotion_product_code," +//促销产品代码
            "drp_weixin_product_list.promotion_product_name," + //促销产品名称
            "drp_weixin_product_list.promotion_quantity " + //促销产品数量
            "from " +
            "scm_product_list " +
            "LEFT OUTER JOIN scm_product_sort ON scm_product_list.sort_inner_id = scm_product_sort.Y_shortInterID " +
            "LEFT OUTER JOIN drp_weixin_product_list ON scm_product_list.product_code = drp_weixin_product_list.product_code ";
            string whitestr = "";

            whitestr = whitestr + " and (scm_product_list.sort_inner_id='" + top_sort + "')";

            // Hides products whose category lists the client's area string in content_ntext_1 or
            // the client code in content_ntext_2. The value must be bounded by commas: a stored
            // ",01,02," matches area "01", but "01,02" does not.
            whitestr = whitestr + " and (((scm_product_sort.content_ntext_1 is null) or (scm_product_sort.content_ntext_1 not like '%," + SqlText(client_area_all_code) + ",%')) and ((scm_product_sort.content_ntext_2 is null) or (scm_product_sort.content_ntext_2 not like '%," + SqlText(client_code) + ",%')))";


            whitestr = whitestr + " and scm_product_list.product_sort='02' and scm_product_list.using=0 ";

            // This narrows to one category, ANDed with the level-1 filter, so rows appear only if
            // that id is also a level-1 category id.
            if ((sort_inner_id + "CS") != "CS")
            {
                whitestr = whitestr + " and scm_product_list.sort_inner_id='" + SqlText(sort_inner_id) + "' ";
            }
            // The keyword matches a substring of the name or spec. SqlText escapes only quotes, so
            // % and _ typed in the keyword still act as LIKE wildcards.
            if ((search_value + "CS") != "CS")
            {
                whitestr = whitestr + "and (scm_product_list.product_name like '%" + SqlText(search_value) + "%' or scm_product_list.product_spec like '%" + SqlText(search_value) + "%' ) ";
            }

            if ((need_show_td + "CS") != "CS")
            {
                whitestr = whitestr + " and (scm_product_list.id<>'" + need_show_td + "')";
            }

            if ((hide_file_id + "CS") != "CS")
            {
                whitestr = whitestr + " and (scm_product_list.id<>'" + hide_file_id + "')";
            }



            // whitestr is never empty here. Right(..., Length-4) drops the leading " and", so "
            // and (x)" becomes " where  (x)".
            if ((whitestr + "CS") != "CS")
            {
                whitestr = " where " +
                           Right(whitestr, whitestr.Length - 4);
            }
            selectstr = selectstr + whitestr + " order by scm_product_list.sort_num asc";

            DbConn MyConn = new DbConn();
            DataSet dataset = new DataSet();
            dataset = MyConn.GetDataSet(selectstr, "menuTable");
            DataTable dt = dataset.Tables["menuTable"];
            if (dt != null && dt.Rows.Count > 0)
            {
                ZeroFormat cls_zf = new ZeroFormat();

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string id = dt.Rows[i]["id"].ToString();
                    string product_name = dt.Rows[i]["product_name"].ToString();
                    string out_product_name = dt.Rows[i]["out_product_name"].ToString();
                    // A non-empty out_product_name replaces product_name in the output.
                    if (out_product_name + "" != "")
                    {
                        product_name = out_product_name;
                    }
                    string product_code = dt.Rows[i]["product_code"].ToString();
                    string product_spec = dt.Rows[i]["product_spec"].ToString();
                    string content_3 = dt.Rows[i]["content_3"].ToString();                 //原单位
                    string reference_sale_price = cls_zf.GetZeroFormat(dt.Rows[i]["reference_sale_price"].ToString());


                    // Group price override: "A,B" becomes weixin_group='A' or weixin_group='B'. If
                    // any price row matches, the first returned row replaces the reference price;
                    // otherwise the formatted reference price stays. The query has no ORDER BY, so
                    // the database decides which row comes first.
                    if (weixin_group + "" != "")
                    {
                        string current_group = weixin_group;


                        if ((current_group + "CS") != "CS" && Left(current_group, 1) == ",")
                        {
                            current_group = Right(current_group, current_group.Length - 1);
                        }

                        if ((current_group + "CS") != "CS" && Right(current_group, 1) == ",")
                        {
                            current_group = Left(current_group, current_group.Length - 1);
                        }

                        current_group = current_group.Replace(",", "' or weixin_group='");
                        string selectstr1 = "select weixin_product_price from drp_weixin_product_price where product_code='" + product_code + "'" + " and (weixin_group='" + current_group + "')";
                        DataSet dataset1 = MyConn.GetDataSet(selectstr1, "priceTable");
                        DataTable dt1 = dataset1.Tables["priceTable"];
                        if (dt1 != null && dt1.Rows.Count > 0)
                        {
                            //对应微产品组的价格有无数条，
                            reference_sale_price = cls_zf.GetZeroFormat(dt1.Rows[0]["weixin_product_price"].ToString());
                        }
                    }

                    string product_unit = dt.Rows[i]["product_unit"].ToString();            //小单位
                    string promotion_remark = dt.Rows[i]["promotion_remark"].ToString();    //前端备注
                    string assist_info = dt.Rows[i]["assist_info"].ToString();              //产品介绍
                    // This runs one more query per product. A full page of N rows therefore issues
                    // up to 2N queries beyond the main one when a group list is set.
                    string fav_status = get_fav_status(client_code, product_code);
                    string promotion_type = dt.Rows[i]["promotion_type"].ToString();        //备注
                    string promotion_sale_quantity = dt.Rows[i]["promotion_sale_quantity"].ToString();            //满足条件
                    string promotion_product_code = dt.Rows[i]["promotion_product_code"].ToString();            //促销产品代码
                    string promotion_product_name = dt.Rows[i]["promotion_product_name"].ToString();            //促销产品名称
                    string promotion_quantity = dt.Rows[i]["promotion_quantity"].ToString();


                    // Each product is appended as one object ending in "},". Free-text fields go
                    // through JavaScriptStringEncode so quotes and backslashes are escaped, while
                    // id, codes and quantities are inserted unchanged.
                    show_result = show_result + "{\"id\":" + "\"" + id + "\"" + ",";
                    show_result = show_result + "\"product_code\":" + "\"" + product_code + "\"" + ",";
                    show_result = show_result + "\"product_name\":" + "\"" + HttpUtility.JavaScriptStringEncode(product_name) + "\"" + ",";
                    show_result = show_result + "\"product_spec\":" + "\"" + HttpUtility.JavaScriptStringEncode(product_spec) + "\"" + ",";
                    show_result = show_result + "\"content_3\":" + "\"" + HttpUtility.JavaScriptStringEncode(content_3) + "\"" + ",";
                    show_result = show_result + "\"product_spec\":" + "\"" + HttpUtility.JavaScriptStringEncode(product_spec) + "\"" + ",";
                    show_result = show_result + "\"assist_info\":" + "\"" + HttpUtility.JavaScriptStringEncode(assist_info) + "\"" + ",";
                    show_result = show_result + "\"product_unit\":" + "\"" + HttpUtility.JavaScriptStringEncode(product_unit) + "\"" + ",";
                    show_result = show_result + "\"fav_status\":" + "\"" + fav_status + "\"" + ",";//是否收藏的，
                    show_result = show_result + "\"promotion_remark\":" + "\"" + HttpUtility.JavaScriptStringEncode(promotion_remark) + "\"" + ",";
                    show_result = show_result + "\"promotion_type\":" + "\"" + HttpUtility.JavaScriptStringEncode(promotion_type) + "\"" + ",";
                    show_result = show_result + "\"promotion_sale_quantity\":" + "\"" + promotion_sale_quantity + "\"" + ",";
                    show_result = show_result + "\"promotion_product_code\":" + "\"" + promotion_product_code + "\"" + ",";
                    show_result = show_result + "\"promotion_product_name\":" + "\"" + HttpUtility.JavaScriptStringEncode(promotion_product_name) + "\"" + ",";
                    show_result = show_result + "\"promotion_quantity\":" + "\"" + promotion_quantity + "\"" + ",";
                    show_result = show_result + "\"reference_sale_price\":" + "\"" + reference_sale_price + "\"},";
                }

            }
        }

        // Removes the trailing comma after the last object, e.g. "{..},{..}," becomes "{..},{..}",
        // ready for Page_Load to bracket.
        if ((show_result + "CS") != "CS" && Left(show_result, 1) == ",")
        {
            show_result = Right(show_result, show_result.Length - 1);
        }

        if ((show_result + "CS") != "CS" && Right(show_result, 1) == ",")
        {
            show_result = Left(show_result, show_result.Length - 1);
        }

        return show_result;
    }

    #region 获取地区的字串
    /// <summary>
    /// Returns the client's cArea_all_code with one outer comma stripped from each end, or "" when
    /// the client or value is absent.
    /// </summary>
    private string get_client_area(string client_code)
    {
        string client_area_all_code = "";
        DbConn MyConn = new DbConn();
        string selectstr2 = "select cArea_all_code from crm_client where c_flow_id='" + SqlText(client_code) + "'";
        DataSet dataset2 = MyConn.GetDataSet(selectstr2, "menuTable");
        DataTable dt2 = dataset2.Tables["menuTable"];
        if (dt2 != null && dt2.Rows.Count > 0)
        {
            string cArea_all_code = dt2.Rows[0]["cArea_all_code"].ToString();
            if (cArea_all_code + "" != "")
            {
                client_area_all_code = cArea_all_code;
            }
        }

        if ((client_area_all_code + "CS") != "CS" && Left(client_area_all_code, 1) == ",")
        {
            client_area_all_code = Right(client_area_all_code, client_area_all_code.Length - 1);
        }

        if ((client_area_all_code + "CS") != "CS" && Right(client_area_all_code, 1) == ",")
        {
            client_area_all_code = Left(client_area_all_code, client_area_all_code.Length - 1);
        }

        return client_area_all_code;

    }
    #endregion

    #region 获取该产品是否收藏
    /// <summary>
    /// Returns "1" when at least one drp_weixin_product_fav row exists for this client and product,
    /// otherwise "0". Empty inputs skip the query and give "0".
    /// </summary>
    private string get_fav_status(string client_code, string product_code)
    {
        string fav_status = "0";

        if ((client_code + "CS") != "CS" && (product_code + "CS") != "CS")
        {
            string selectstr1 = "select id from drp_weixin_product_fav where product_code='"
                            + SqlText(product_code) + "'" + " and  client_code='" + SqlText(client_code) + "'";
            DbConn MyConn = new DbConn();
            DataSet dataset1 = MyConn.GetDataSet(selectstr1, "menuTable");
            DataTable dt1 = dataset1.Tables["menuTable"];
            if (dt1 != null && dt1.Rows.Count > 0)
            {
                fav_status = "1";
            }
        }
        return fav_status;
    }
    #endregion

    #region 获取所有的顶产品栏目
    /// <summary>
    /// Collects the level-1 category ids as "a,b". The loop builds ",a,b" and the leading comma is
    /// then stripped; with no rows it returns "", which makes get_show_result return no products.
    /// </summary>
    private string get_product_sort()
    {
        string top_sort = "";
        // Item class '02' pairs with the product_sort='02' filter in get_show_result. y_showing
        // counts as shown when it is 0, null or empty.
        string selectstr = "select y_shortinterid from scm_product_sort where Y_Deleted='0' and Y_Using='0' and Y_ItemClassID='02' and Y_Level=1 and (y_showing=0 or y_showing is null or y_showing='') ";
        DbConn MyConn = new DbConn();
        DataSet dataset = new DataSet();
        dataset = MyConn.GetDataSet(selectstr, "menuTable");
        DataTable dt = dataset.Tables["menuTable"];
        if (dt != null && dt.Rows.Count > 0)
        {

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                top_sort = top_sort + "," + dt.Rows[i]["y_shortinterid"].ToString();
            }
        }

        if ((top_sort + "CS") != "CS" && Left(top_sort, 1) == ",")
        {
            top_sort = Right(top_sort, top_sort.Length - 1);
        }

        if ((top_sort + "CS") != "CS" && Right(top_sort, 1) == ",")
        {
            top_sort = Left(top_sort, top_sort.Length - 1);
        }
        return top_sort;
    }
    #endregion

    #region 获取所有的这个品牌隐藏的产品

    private string get_all_hide_product_id(string client_code)
    {
        string all_hide_product_id = "";

        return all_hide_product_id;
    }

    #endregion

    #region 获取当前客户的微产品组
    /// <summary>
    /// Reads the client's comma-separated group list, which get_show_result uses to look up group
    /// prices.
    /// </summary>
    private string get_weixin_group(string client_code)
    {
        string weixin_group = "";

        DbConn MyConn = new DbConn();
        string selectstr = "select weixin_group from crm_client where c_flow_id='" + SqlText(client_code) + "'";
        DataSet dataset = MyConn.GetDataSet(selectstr, "menuTable");
        DataTable dt = dataset.Tables["menuTable"];
        if (dt != null && dt.Rows.Count > 0)
        {
            string group_table_value = dt.Rows[0]["weixin_group"].ToString();

            if (group_table_value + "" != "")
            {
                weixin_group = group_table_value;
            }
        }

        if ((weixin_group + "CS") != "CS" && Left(weixin_group, 1) == ",")
        {
            weixin_group = Right(weixin_group, weixin_group.Length - 1);
        }

        if ((weixin_group + "CS") != "CS" && Right(weixin_group, 1) == ",")
        {
            weixin_group = Left(weixin_group, weixin_group.Length - 1);
        }

        return weixin_group;
    }
    #endregion

    #region 公共处理字符串的函数
    /// <summary>
    /// Returns the first length characters, or "" for an empty param. A length larger than
    /// param.Length makes Substring throw, and a null param throws, so callers test with the "CS"
    /// idiom first.
    /// </summary>
    private string Left(string param, int length)
    {
        string result = "";
        //Left函数，从文本取几个字符
        if (param.Length > 0)
        {
            result = param.Substring(0, length);
        }
        return result;
    }

    /// <summary>
    /// Returns the last length characters. Right(s, s.Length-1) drops the first character, e.g.
    /// ",ab" becomes "ab".
    /// </summary>
    private string Right(string param, int length)
    {
        string result = "";
        //Right函数，从文本右边，取几个字符
        if (param.Length > 0)
        {
            result = param.Substring(param.Length - length, length);
        }
        return result;
    }

    /// <summary>
    /// Doubles single quotes so the value stays inside one '…' literal, e.g. "O'Neil" becomes
    /// "O''Neil". Null returns null, which concatenates as an empty string.
    /// </summary>
    private string SqlText(string value)
    {
        if (value == null)
        {
            return null;
        }
        return value.Replace("'", "''");
    }
    #endregion
}
