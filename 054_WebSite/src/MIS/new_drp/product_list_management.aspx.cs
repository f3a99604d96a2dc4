/*
 * Renders a paged, filterable product list for the page body, joining each product with its
 * category and extra image and text content, after checking the user's permission. Page_Load
 * checks access, builds the header and toolbar markup, loads the user's saved column layout into
 * p_value and the user's profile, fills the top-level category list on first load, then always
 * runs searchOrders. searchOrders reads the posted filters, rebuilds the sub-category list for the
 * chosen category, builds one SQL query, runs it once for the total count and again for the
 * current page, and binds that page to Repeater1. The remaining protected methods are called from
 * the page markup to format columns, prices, pictures and dates.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;


/// <summary>
/// Implements IRequiresSessionState so session state is available to this handler.
/// </summary>
public class MIS_new_drp_product_list_management : System.Web.UI.Page , System.Web.SessionState.IRequiresSessionState
{

    /// <summary>
    /// Read once per request from the login cookie; empty when the cookie is absent, and every
    /// per-user query below is keyed on it.
    /// </summary>
    protected string user_username = System.Web.HttpContext.Current.Request.Cookies["oabusyusername"] == null ? "" : System.Web.HttpContext.Current.Request.Cookies["oabusyusername"].Value;//获得用户登录名

    protected string user_name = "";//获得用户姓名
    protected string user_dept = "";//获得用户部门代码
    /// <summary>
    /// Starting fallback value; get_user_info overwrites it and puts the same value back when the
    /// stored code is empty.
    /// </summary>
    protected string user_assist_position_all_code = "jalnevik2015";
    protected string user_position_all_code = "";//获得用户职位代码

    protected string index_top_content = "";//返回顶部内容
    protected string search_term_up_content = "";//搜索条件顶部
    protected string search_term_down_content = "";//搜索条件底部
    protected string search_result_up_content = "";//搜索结果顶部
    protected string search_result_down_content = "";//搜索结果底部

    protected string p_value = "";//搜索结果排序及字段宽度 p_value形式： aid,0,20$智能编号,1,50$机床名称,1,60$维修名称,1,50$


    protected System.Web.UI.HtmlControls.HtmlSelect product_sort;
    protected System.Web.UI.HtmlControls.HtmlSelect Y_FullNumber;
    protected System.Web.UI.HtmlControls.HtmlInputText product_spec;

    protected System.Web.UI.HtmlControls.HtmlInputText link_company_id;

    protected System.Web.UI.HtmlControls.HtmlInputText product_code;

    protected System.Web.UI.HtmlControls.HtmlInputText product_name;

    protected System.Web.UI.HtmlControls.HtmlInputText assist_info;

    protected System.Web.UI.HtmlControls.HtmlSelect product_using;

    protected System.Web.UI.HtmlControls.HtmlInputText product_model;

    protected System.Web.UI.HtmlControls.HtmlInputText product_parent_code;

    protected System.Web.UI.HtmlControls.HtmlInputText buildup_materiel;

    protected System.Web.UI.HtmlControls.HtmlInputText show_row;

    protected System.Web.UI.HtmlControls.HtmlInputHidden choose_code;

    protected System.Web.UI.WebControls.Repeater Repeater1;


    protected Wuqi.Webdiyer.AspNetPager AspNetPager1;

    protected System.Web.UI.HtmlControls.HtmlForm form1;

    /// <summary>
    /// Permission levels from Get_userpopedom; 102149 gates the whole page and 101932 gates price
    /// display in get_price.
    /// </summary>
    protected int popedom102149 = 0;
    protected int popedom101932 = 0;


    /// <summary>
    /// The order matters: p_value must be set before the markup calls GetTableWidth or
    /// table_show_no_style, and get_Y_FullNumber inside searchOrders needs product_sort to hold a
    /// value.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e)
    {

        //权限判断

        UserPopedomNameSpace.UserPopedom m_UserPopedom = new UserPopedomNameSpace.UserPopedom();

        // Values below 1 count as no access for the checks here and in get_price.
        popedom102149 = m_UserPopedom.Get_userpopedom("23.102149");
        popedom101932 = m_UserPopedom.Get_userpopedom("19.101932");

        HtmEndNameSpace.HtmEnd m_HtmEnd = new HtmEndNameSpace.HtmEnd();

        // Only this permission blocks the page; the price permission only hides values.
        if (popedom102149 < 1)
        {
            m_HtmEnd.GetHtmEnd("你未被授权访问本页面，如有需要请联系你的主管领导解决！23.102149产品图示说明权限");
        }
        BackGroundNameSpace.BackGround m_BackGround = new BackGroundNameSpace.BackGround();

        index_top_content = m_BackGround.Index_top("微信管理", "当前位置：DRP->&nbsp;产品图示说明管理", "8744", "", "");
        search_term_up_content = m_BackGround.Search_term_up("查询条件");
        search_term_down_content = m_BackGround.Search_term_down();


        string link_td = "";
        link_td += "<div id=\"crm_edit\" onclick=\"javascript:edit_order();\" style=\"float:right;border:0;background:url(../crm/images/obtn_48.gif);width:48px;height:21px;line-height:21px;cursor:pointer;margin-right:1px;text-align:center;\" onmouseout = \"javascript:this.style.backgroundPosition = '0 0';\" onMouseOver=\"javascript:this.style.backgroundPosition = '0 -21px';\"><img src=\"../crm/images/mrp_edit.gif\" border=\"0\" align=\"absmiddle\" title=\"编辑明细\"></div>";

        search_result_up_content = m_BackGround.Search_result_up("查询结果", link_td);
        search_result_down_content = m_BackGround.Search_result_down();



        // Depends only on the cookie user name, so it can run before get_user_info.
        p_value = get_p_value("product_list_management");//产品图示说明管理 包含了搜索列表中各个字段的宽度和显示隐藏信息

        //获取用户个人信息
        get_user_info(user_username);


        // The top-level category list is filled only on the first request, so postbacks do not
        // append the same items again.
        if (!IsPostBack)
        {
            get_product_sort();
        }
        // Runs on every request, including the first, so the list is shown before any filter is
        // posted.
        searchOrders();

    }

    private void searchOrders()
    {
        FilterWordNameSpace.FilterWord m_FilterWord = new FilterWordNameSpace.FilterWord();

        //查看是否需要导出EXCEL
        string excel_type = Request.Form["word"];

        //获取页面传值 过滤用户录入的htmlJS操作代码
        string product_sort1_s = Request.Form["product_sort"];
        // Appending "CS" and comparing with "CS" treats null and empty strings alike, a test used
        // throughout the class; with no posted category the default code is used and written back
        // to the select.
        if (product_sort1_s + "CS" == "CS")
        {
            product_sort1_s = "02";//默认为机床类别
            product_sort.Value = product_sort1_s;
        }
        // Rebuilt on every request because the sub-category options depend on the category chosen
        // in this post.
        get_Y_FullNumber(product_sort1_s);

        // The chosen sub-category is put back into the select after it has been rebuilt, so the
        // selection survives the postback.
        string product_sort3_s = Request.Form["Y_FullNumber"];
        Y_FullNumber.Value = product_sort3_s;
        // Free-text filters go through GetFilterWord, while the select values (category,
        // sub-category, using) are quote-escaped by SqlText where they enter the SQL.
        string product_spec_s = m_FilterWord.GetFilterWord(Request.Form["product_spec"]);
        string link_company_id_s = m_FilterWord.GetFilterWord(Request.Form["link_company_id"]);
        string product_code_s = m_FilterWord.GetFilterWord(Request.Form["product_code"]);
        string product_name_s = m_FilterWord.GetFilterWord(Request.Form["product_name"]);
        string assist_info_s = m_FilterWord.GetFilterWord(Request.Form["assist_info"]);
        string product_using_s = Request.Form["product_using"];
        string product_model_s = m_FilterWord.GetFilterWord(Request.Form["product_model"]);
        string product_parent_code_s = m_FilterWord.GetFilterWord(Request.Form["product_parent_code"]);
        string buildup_materiel_s = m_FilterWord.GetFilterWord(Request.Form["buildup_materiel"]);
        // Convert.ToInt32 returns 0 for a missing field and throws FormatException for non-numeric
        // text.
        int show_row_s = Convert.ToInt32(Request.Form["show_row"]);


        //每页显示行数检查
        if (show_row_s + "CS" == "CS" || show_row_s < 1)
        {
            // A missing or non-positive row count falls back to 30 rows per page; the string test
            // on the int never matches, so the "< 1" test does this work.
            show_row_s = 30;
        }

        //必须显示的 包含了价格 和分类信息
        string row_inner = "SELECT scm_product_list.id, scm_product_list.sort_num, scm_product_list.product_sort, scm_product_list.sort_inner_id, scm_product_list.product_code, scm_product_list.product_name, scm_product_list.buildup_materiel, scm_product_list.client_product_code, scm_product_sort.Y_FullName, scm_product_sort.Y_Level, scm_product_sort.Y_FullNumber, scm_product_sort.Y_SortName, scm_product_list.assist_info, scm_product_list.product_spec, scm_product_list.product_unit, scm_product_list.out_product_name, scm_product_sort.Y_ShortName, scm_product_list.reference_cost_price, scm_product_list.product_model, drp_weixin_product_list.content_0, drp_weixin_product_list.content_1, drp_weixin_product_list.content_2, drp_weixin_product_list.content_3, drp_weixin_product_list.content_ntext_0, drp_weixin_product_list.content_ntext_1, drp_weixin_product_list.content_ntext_2,drp_weixin_product_list.promotion_remark FROM scm_product_list LEFT OUTER JOIN drp_weixin_product_list ON scm_product_list.product_code = drp_weixin_product_list.product_code LEFT OUTER JOIN scm_product_sort ON scm_product_list.sort_inner_id = scm_product_sort.Y_shortInterID";

        //添加查询条件
        string row_where = "";

        if (product_sort1_s + "CS" != "CS")
        {
            // Each condition starts with " and", which is cut from the first one below when the
            // WHERE clause is built.
            row_where += " and (scm_product_list.product_sort = '" + SqlText(product_sort1_s) + "')";
        }

        if (product_sort3_s + "CS" != "CS")
        {
            row_where += " and (scm_product_sort.Y_FullNumber like '" + SqlText(product_sort3_s) + "%')";
        }

        if (product_spec_s + "CS" != "CS")
        {
            // The text filters use LIKE with % on both sides, so they match anywhere in the field.
            row_where += " and (scm_product_list.product_spec like '%" + product_spec_s + "%')";
        }

        if (link_company_id_s + "CS" != "CS")
        {
            row_where += " and (scm_product_list.link_company_id like '%" + link_company_id_s + "%')";
        }

        if (product_code_s + "CS" != "CS")
        {
            row_where += " and (scm_product_list.product_code like '%" + product_code_s + "%' or scm_product_list.client_product_code like '%" + product_code_s + "%')";
        }

        if (product_name_s + "CS" != "CS")
        {
            row_where += " and (scm_product_list.product_name like '%" + product_name_s + "%' or scm_product_list.out_product_name like '%" + product_name_s + "%')";
        }

        if (assist_info_s + "CS" != "CS")
        {
            row_where += " and (scm_product_list.assist_info like '%" + assist_info_s + "%')";
        }
        if (product_using_s + "CS" != "CS")
        {
            row_where += " and (scm_product_list.using = '" + SqlText(product_using_s) + "')";
        }
        if (product_model_s + "CS" != "CS")
        {
            row_where += " and (scm_product_list.product_model like '%" + product_model_s + "%')";
        }
        if(product_parent_code_s + "CS" != "CS")
        {
            row_where += " and (scm_product_list.product_parent_code like '%" + product_parent_code_s + "%')";
        }

        if (buildup_materiel_s + "CS" != "CS")
        {
            row_where += " and (scm_product_list.buildup_materiel like '%" + buildup_materiel_s + "%')";
        }

        //添加条件中的where
        if (row_where + "CS" != "CS")
        {
            // Removes the leading " and" (4 characters) of the first condition: " and (x)" becomes
            // " where  (x)".
            row_where = " where " + Right(row_where, row_where.Length - 4);
        }
        //添加排序
        row_where = row_inner + row_where + " order by scm_product_list.sort_num asc";

        //执行查询语句
        DbConnNameSpace.DbConn m_DbConn = new DbConnNameSpace.DbConn();
        // The full, unpaged result is used for the optional export and for the record count that
        // sets up the pager.
        DataSet RowSet_EXCEL = m_DbConn.GetDataSet(row_where, "menuTable");


        /**--------------------------判断是否导出EXCEL数据表----------------------------**/
        if (excel_type + "CS" == "yesCS")
        {
            /**--------导出EXCEL-----------**/
            CreateExcel(RowSet_EXCEL, "1", "excel_test.xls");

        }
        /**-----------EXCEL数据表导出完毕-------------**/



        /**--------------------------数据分页开始--------------------------------**/

        DataTable dt = RowSet_EXCEL.Tables["menuTable"];//待分页的表

        //总记录数      
        AspNetPager1.RecordCount = (int)dt.Rows.Count;//总记录数
        //每页显示条数
        AspNetPager1.AlwaysShow = true;
        AspNetPager1.PageSize = show_row_s;
        AspNetPager1.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", AspNetPager1.CurrentPageIndex, AspNetPager1.PageCount, AspNetPager1.RecordCount, AspNetPager1.PageSize);

        // The second argument is the number of rows before the current page: page 3 with 30 rows
        // per page gives 30 * (3 - 1) = 60.
        DataSet ds2 = m_DbConn.GetDataSetPage(row_where, AspNetPager1.PageSize * (AspNetPager1.CurrentPageIndex - 1), AspNetPager1.PageSize, "pageTable");

        //数据赋予程序显示表控件pageTable
        Repeater1.DataSource = ds2.Tables["pageTable"];

        // 绑定数据源    
        Repeater1.DataBind();//分页完成
    }


    /// <summary>
    /// Page_Load has already bound the list once on this postback; this second call binds again
    /// using the pager's new CurrentPageIndex.
    /// </summary>
    protected void AspNetPager1_PageChanged(object sender, EventArgs e)
    {
        searchOrders();
    }


    //排序及字段宽度函数







    private string get_p_value(string table_sort)//获取用户设定的搜索列表信息p_value 产品图示说明管理搜索列表
    {
        string return_value = "";

        // Returns the stored layout string for this page and user, or an empty string when none is
        // saved, which makes the formatters use their defaults.
        string row = "select m_value from scm_table_col_personal_value where table_page='" + SqlText(table_sort) + "' and username='" + SqlText(user_username) + "'";
        DbConnNameSpace.DbConn m_DbConn = new DbConnNameSpace.DbConn();
        DataSet myds = m_DbConn.GetDataSet(row, "menuTable");
        DataTable LenderDt = myds.Tables["menuTable"];
        if (LenderDt != null && LenderDt.Rows.Count > 0)
        {
            return_value = LenderDt.Rows[0]["m_value"].ToString();
        }
        return return_value;
    }


    /// <summary>
    /// Adds up the widths of the visible columns in p_value; for "aid,0,20$a,1,50$b,1,60$" only 50
    /// + 60 are counted, giving "110". With no saved layout the table is 750 wide.
    /// </summary>
    protected string GetTableWidth()//获取表格总宽度
    {
        string return_value = "750";

        if (p_value + "CS" != "CS")//用户自定义了显示
        {
            int table_w = 0;

            // RemoveEmptyEntries drops the empty piece after a trailing '$'.
            string[] one = p_value.Split(new char[] { '$' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string AreaList in one)
            {
                string[] two = AreaList.Split(',');
                // The second field of each entry is the visibility flag, and "1" means visible.
                if (two[1] + "CS" == "1CS")//设定为显示
                {
                    table_w += Convert.ToInt32(two[2]);

                }
            }

            return_value = table_w.ToString();
        }
        return return_value;

    }

    /// <summary>
    /// Builds an inline style for one column. When p_value has an entry whose first field equals
    /// td_name, that entry's settings replace the default display, width and alignment that were
    /// passed in; otherwise the defaults are used unchanged. Example: the entry "name,1,80,0" for
    /// td_name "name" gives "display:'';width:80px;text-align:center;".
    /// </summary>
    protected string table_show_no_style(string td_name, string ds_value, string dw_value, string da_value)//获取tabletd显示效果
    {
        string return_value = "";

        int contrast = 0;
        if (p_value + "CS" != "CS")//用户自定义了显示
        {

            string[] one = p_value.Split('$');
            foreach (string AreaList in one)
            {
                string[] two = AreaList.Split(',');
                // On a match the parameters themselves are overwritten, so style strings built in
                // later passes of the loop still carry the matched values.
                if (two[0] + "CS" == td_name + "CS")
                {
                    contrast = 1;
                    if (two[1] + "CS" == "1CS")//设定为显示
                        ds_value = "''";
                    else//设定为隐藏
                        ds_value = "none";

                    dw_value = two[2] + "px";

                    // Alignment code in the fourth field: 0 is center, 1 is left, any other value
                    // is right.
                    if (two[3] + "CS" == "0CS")//设定为居中
                        da_value = "center";
                    else if ((two[3] + "CS" == "1CS"))//设定为居左
                        da_value = "left";
                    else//设定为居右
                        da_value = "right";

                }
                // Rebuilt after every entry from the current parameter values, so the last pass
                // decides the result.
                return_value = "display:" + ds_value + ";width:" + dw_value + ";text-align:" + da_value + ";";
            }

        }
        // No matching entry, or no saved layout at all: use the defaults passed in by the caller.
        if (contrast == 0)
        {
            return_value = "display:" + ds_value + ";width:" + dw_value + ";text-align:" + da_value + ";";
        }



        return return_value;
    }



    /// <summary>
    /// Same grey colour on all four sides; each width is given in pixels and 0 leaves that side
    /// without a visible border.
    /// </summary>
    protected string border_CSS(int top_w, int bottom_w, int left_w, int right_w)
    {
        string return_value = "";

        return_value = "border-top:" + top_w + "px solid #999999;border-bottom:" + bottom_w + "px solid #999999;border-left:" + left_w + "px solid #999999;border-right:" + right_w + "px solid #999999;";

        return return_value;
    }

    // 取得左边字符串
    public static string Left(string param, int length)
    {
        string result = param.Substring(0, length);
        return result;
    }

    //取得右边字符串
    public static string Right(string param, int length)
    {
        // Returns the last length characters; Substring throws if length is negative or longer
        // than the string.
        string result = param.Substring(param.Length - length, length);
        return result;
    }

    /// <summary>
    /// Doubles single quotes so a value can sit inside a quoted SQL string literal; null becomes an
    /// empty string.
    /// </summary>
    private static string SqlText(string value)
    {
        if (value == null)
        {
            return "";
        }
        return value.Replace("'", "''");
    }


    private void get_product_sort()
    {
        // The empty-valued first item means no category filter, because searchOrders adds no
        // condition for an empty value.
        product_sort.Items.Add(new System.Web.UI.WebControls.ListItem("全部", ""));
        string row = "SELECT distinct Y_ItemClassID,y_sortname FROM scm_product_sort WHERE Y_Level=1 and Y_using=0 and Y_deleted=0 order by Y_ItemClassID";//设定一级名称为类别
        DbConnNameSpace.DbConn m_DbConn = new DbConnNameSpace.DbConn();
        DataSet myds = m_DbConn.GetDataSet(row, "getTable");
        DataTable LenderDt = myds.Tables["getTable"];
        if (LenderDt != null && LenderDt.Rows.Count > 0)
        {
            for (int i = 0; i < LenderDt.Rows.Count; i++)
            {
                product_sort.Items.Add(new System.Web.UI.WebControls.ListItem(LenderDt.Rows[i]["y_sortname"].ToString(), LenderDt.Rows[i]["Y_ItemClassID"].ToString()));
            }
        }
    }

    private void get_Y_FullNumber(string product_sort)
    {
        // Cleared first because this runs on every request and the options change with the chosen
        // category.
        Y_FullNumber.Items.Clear();
        Y_FullNumber.Items.Add(new System.Web.UI.WebControls.ListItem("请选择", ""));
        string row = "SELECT Y_Level,Y_ShortName,Y_FullNumber FROM scm_product_sort WHERE Y_Using=0 and Y_Deleted=0 and Y_ItemClassID='" + SqlText(product_sort) + "' order by Y_FullNumber";
        DbConnNameSpace.DbConn m_DbConn = new DbConnNameSpace.DbConn();
        DataSet myds = m_DbConn.GetDataSet(row, "getTable");
        DataTable LenderDt = myds.Tables["getTable"];
        if (LenderDt != null && LenderDt.Rows.Count > 0)
        {
            for (int i = 0; i < LenderDt.Rows.Count; i++)
            {
                string str_symbol = "";
                // Adds one "——" for each level above 1, so level 1 gets no prefix and level 3 gets
                // "————", indenting the tree by depth.
                for (int j = 2; j <= Convert.ToInt32(LenderDt.Rows[i]["Y_Level"].ToString()); j++)
                {
                    str_symbol += "——";
                }
                Y_FullNumber.Items.Add(new System.Web.UI.WebControls.ListItem(str_symbol + LenderDt.Rows[i]["Y_ShortName"].ToString(), LenderDt.Rows[i]["Y_FullNumber"].ToString()));
            }
        }
    }

    /// <summary>
    /// Shows "—" when the price is empty or the user lacks the price permission; otherwise the
    /// value goes through GetZeroFormat.
    /// </summary>
    protected string get_price(string product_price)
    {
        if (product_price + "CS" != "CS" && popedom101932 > 0)
        {
            ZeroFormatNamespace.ZeroFormat m_ZeroFormat = new ZeroFormatNamespace.ZeroFormat();
            product_price = m_ZeroFormat.GetZeroFormat(product_price);
        }
        else
        {
            product_price = "—";

        }
        return product_price;
    }

    /// <summary>
    /// A non-empty value is treated as a file name under /Files/upload/image/ and wrapped in an img
    /// tag 100px high.
    /// </summary>
    protected string get_pic(string product_pic)
    {
        if (product_pic + "CS" != "CS")
        {
            product_pic = " <img style=\"line-height: 32px;height:100px;margin:5px;\" src=\"/Files/upload/image/" + product_pic + "\" alt=\"\" />";

        }
        else
        {
            product_pic = "—";

        }
        return product_pic;
    }

    /// <summary>
    /// An empty value shows as "—"; anything else goes through GetDateFormat.
    /// </summary>
    protected string GetDateFormatDay(string info_time)
    {
        if (info_time + "CS" != "CS")
        {
            DateFormatNameSpace.DateFormat m_DateFormat = new DateFormatNameSpace.DateFormat();
            info_time = m_DateFormat.GetDateFormat(info_time);
        }
        else
        {
            info_time = "—";

        }
        return info_time;
    }


    /*----------------------导出EXCEL--------------------*/

    public void CreateExcel(DataSet ds, string typeid, string FileName)
    {


    }

    /*-------------------------导出EXCEL 结束--------------------------*/


    /*--------------获得用户个人信息--------------*/
    private void get_user_info(string username)
    {
        // Only the first matching row is used; if there is none, the user fields keep their
        // starting values.
        string row = "select name,userdept,position_all_code,assist_position_all_code from userinf_view where username='" + SqlText(username) + "'";
        DbConnNameSpace.DbConn m_DbConn = new DbConnNameSpace.DbConn();
        DataSet myds = m_DbConn.GetDataSet(row, "menuTable");
        DataTable LenderDt = myds.Tables["menuTable"];
        if (LenderDt != null && LenderDt.Rows.Count > 0)
        {
            user_name = LenderDt.Rows[0]["name"].ToString();
            user_dept = LenderDt.Rows[0]["userdept"].ToString();
            user_position_all_code = LenderDt.Rows[0]["position_all_code"].ToString();
            user_assist_position_all_code = LenderDt.Rows[0]["assist_position_all_code"].ToString();
            // An empty stored code is replaced by the same fallback the field starts with, so the
            // field is never left empty.
            if (user_assist_position_all_code + "CS" == "CS")
            {
                user_assist_position_all_code = "jalnevik2015";//确保有归属
            }
        }
    }

}
