/*
 * Lists the products pinned for one weixin_group, filtered by category, subcategory and several
 * text fields, and pages the result through AspNetPager1 into Repeater1. Page_Load checks
 * permission 23.102154 and the weixin_group request value, loads the user's details and the page
 * chrome, and reads the user's saved column settings into p_value. It fills the top-level category
 * list on the first request only, then calls searchOrders on every request. searchOrders rebuilds
 * the subcategory list for the chosen category before restoring its posted value, builds one SQL
 * statement from the posted filters, counts all rows and then fetches just the current page.
 * GetTableWidth and table_show_no_style read p_value, which Page_Load sets before searchOrders
 * binds the repeater.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.Data.SqlClient;

public partial class MIS_new_drp_product_top_management_delete_band : System.Web.UI.Page
{
    /// <summary>
    /// Read once when the page object is built; an absent "oabusyusername" cookie leaves it empty,
    /// and every user lookup below keys on it.
    /// </summary>
    protected string user_username = System.Web.HttpContext.Current.Request.Cookies["oabusyusername"] == null ? "" : System.Web.HttpContext.Current.Request.Cookies["oabusyusername"].Value;
    protected string user_name = "";
    protected string user_dept = "";
    /// <summary>
    /// Default that get_user_info restores whenever the stored assist position code is empty, so
    /// the field is never left blank.
    /// </summary>
    protected string user_assist_position_all_code = "nomatchcode2015";
    protected string user_position_all_code = "";
    protected string weixin_group = "";

    protected string index_top_content = "";
    protected string search_term_up_content = "";
    protected string search_term_down_content = "";
    protected string search_result_up_content = "";
    protected string search_result_down_content = "";
    /// <summary>
    /// Permission level returned for code 23.102154; Page_Load treats any value below 1 as no
    /// access.
    /// </summary>
    protected int popedom102154 = 0;
    /// <summary>
    /// Personal column settings for this user, loaded by get_p_value and parsed by GetTableWidth
    /// and table_show_no_style.
    /// </summary>
    protected string p_value = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        new UserEfficacyNameSpace.UserEfficacy().GetUserEfficacy();
        UserPopedomNameSpace.UserPopedom my_popedom = new UserPopedomNameSpace.UserPopedom();
        popedom102154 = my_popedom.Get_userpopedom("23.102154");
        HtmEndNameSpace.HtmEnd myheadm = new HtmEndNameSpace.HtmEnd();
        // A level below 1 is refused through GetHtmEnd, with the permission code in the message.
        if (popedom102154 < 1)
        {
            myheadm.GetHtmEnd("你未被授权访问本页面，如有需要请联系你的主管领导解决！23.102154产品置顶设置");
        }
        weixin_group = Request["weixin_group"];
        // The x + "CS" == "CS" test is true only when x is null or empty, because null
        // concatenates as an empty string; the same idiom is used throughout this class. Here a
        // missing weixin_group is reported as a parameter error.
        if (weixin_group + "CS" == "CS")
        {
            myheadm.GetHtmEnd("weixin_group参数传入错误");
        }

        // Needs user_username, which is already set from the cookie, and fills name, department
        // and position codes from userinf_view.
        get_user_info(user_username);

        BackGroundNameSpace.BackGround mytest = new BackGroundNameSpace.BackGround();
        index_top_content = mytest.Index_top("产品置顶设置绑定", "当前位置：DRP->&nbsp;微信管理", "8864", "", "");
        search_term_up_content = mytest.Search_term_up("查询条件");
        search_term_down_content = mytest.Search_term_down();

        string channel_pic = "";
        search_result_up_content = mytest.Search_result_up("查询结果", channel_pic);
        search_result_down_content = mytest.Search_result_down();
        // Settings are stored under table page "crm_client_use_management"; the result feeds the
        // column width and style helpers.
        p_value = get_p_value("crm_client_use_management");

        // The top-level category list is filled only on the first request, so postbacks do not add
        // its items a second time.
        if (!IsPostBack)
        {
            get_product_sort();
        }

        // Runs on every request, including postbacks raised by the pager, so the repeater always
        // reflects the current filters.
        searchOrders();
    }
    //数据分页
    private void searchOrders()
    {
        // Builds the filtered query from the posted form, binds one page of it to Repeater1 and
        // updates the pager's status text.
        FilterWordNameSpace.FilterWord myfilterstr = new FilterWordNameSpace.FilterWord();

        string input_product_sort = Request.Form["product_sort"];
        // With no category posted, "02" is used and written back to the dropdown so the screen
        // matches the filter actually applied.
        if (input_product_sort + "CS" == "CS") { input_product_sort = "02"; product_sort.Value = input_product_sort; }
        // The subcategory list depends on the category, so it is rebuilt here before the posted
        // Y_FullNumber is put back into it on the next lines.
        get_Y_FullNumber(input_product_sort);
        string input_Y_FullNumber = Request.Form["Y_FullNumber"];
        Y_FullNumber.Value = input_Y_FullNumber;
        string input_product_spec = myfilterstr.GetFilterWord(Request.Form["product_spec"]);
        string input_link_company_id = myfilterstr.GetFilterWord(Request.Form["link_company_id"]);
        string input_product_code = myfilterstr.GetFilterWord(Request.Form["product_code"]);
        string input_product_name = myfilterstr.GetFilterWord(Request.Form["product_name"]);
        string input_assist_info = myfilterstr.GetFilterWord(Request.Form["assist_info"]);
        string input_product_using = Request.Form["product_using"];
        string input_product_model = myfilterstr.GetFilterWord(Request.Form["product_model"]);
        string input_product_parent_code = myfilterstr.GetFilterWord(Request.Form["product_parent_code"]);
        string input_buildup_materiel = myfilterstr.GetFilterWord(Request.Form["buildup_materiel"]);
        int input_show_row;
        // TryParse leaves 0 for missing or non-numeric input, and any value below 1 falls back to
        // 30 rows per page.
        int.TryParse(Request.Form["show_row"], out input_show_row);
        if (input_show_row + "CS" == "CS" || input_show_row < 1) { input_show_row = 30; }

        string get_sql = "SELECT scm_product_list.id, scm_product_list.product_sort, scm_product_list.sort_inner_id, scm_product_list.product_code, scm_product_list.product_name, scm_product_list.buildup_materiel, scm_product_list.client_product_code, scm_product_list.assist_info, scm_product_list.product_spec, ";
        get_sql = get_sql + "scm_product_list.product_unit, scm_product_list.out_product_name, scm_product_list.reference_cost_price, scm_product_list.product_model, drp_weixin_product_list.content_0, drp_weixin_product_list.content_1, drp_weixin_product_list.content_2, drp_weixin_product_list.content_3, ";
        get_sql = get_sql + "drp_weixin_product_list.content_ntext_0, drp_weixin_product_list.content_ntext_1, drp_weixin_product_list.content_ntext_2, scm_product_sort.Y_InterID FROM scm_product_list RIGHT OUTER JOIN ";
        // The RIGHT OUTER JOIN makes drp_weixin_product_top the driving table, so each pinned
        // product code yields a row even when scm_product_list has no match, with null product
        // columns; details and category are attached by left joins.
        get_sql = get_sql + "drp_weixin_product_top ON scm_product_list.product_code = drp_weixin_product_top.product_code LEFT OUTER JOIN drp_weixin_product_list ON scm_product_list.product_code = drp_weixin_product_list.product_code LEFT OUTER JOIN ";
        get_sql = get_sql + "scm_product_sort ON scm_product_list.sort_inner_id = scm_product_sort.Y_shortInterID";
        // This group condition is always added, so t_sql always starts with " and (" and the WHERE
        // clause built below is never empty.
        string t_sql = " and (drp_weixin_product_top.weixin_group = '" + sql_escape(weixin_group) + "')";

        if (input_product_sort + "CS" != "CS") { t_sql = t_sql + " and (scm_product_list.product_sort = '" + sql_escape(input_product_sort) + "')"; }
        // Y_FullNumber is matched as a prefix, so choosing a parent category also returns products
        // in every subcategory numbered under it.
        if (input_Y_FullNumber + "CS" != "CS") { t_sql = t_sql + " and (scm_product_sort.Y_FullNumber like '" + sql_escape(input_Y_FullNumber) + "%')"; }
        // These text filters match anywhere in the column; the product code and name filters also
        // search the client code and the outside name.
        if (input_product_spec + "CS" != "CS") { t_sql = t_sql + " and (scm_product_list.product_spec like '%" + input_product_spec + "%')"; }
        if (input_link_company_id + "CS" != "CS") { t_sql = t_sql + " and (scm_product_list.link_company_id like '%" + input_link_company_id + "%')"; }
        if (input_product_code + "CS" != "CS") { t_sql = t_sql + " and (scm_product_list.product_code like '%" + input_product_code + "%' or scm_product_list.client_product_code like '%" + input_product_code + "%')"; }
        if (input_product_name + "CS" != "CS") { t_sql = t_sql + " and (scm_product_list.product_name like '%" + input_product_name + "%' or scm_product_list.out_product_name like '%" + input_product_name + "%')"; }
        if (input_assist_info + "CS" != "CS") { t_sql = t_sql + " and (scm_product_list.assist_info like '%" + input_assist_info + "%')"; }
        if (input_product_using + "CS" != "CS") { t_sql = t_sql + " and (scm_product_list.using = '" + sql_escape(input_product_using) + "')"; }
        if (input_product_model + "CS" != "CS") { t_sql = t_sql + " and (scm_product_list.product_model like '%" + input_product_model + "%')"; }
        if (input_product_parent_code + "CS" != "CS") { t_sql = t_sql + " and (scm_product_list.product_parent_code like '%" + input_product_parent_code + "%')"; }
        if (input_buildup_materiel + "CS" != "CS") { t_sql = t_sql + " and (scm_product_list.buildup_materiel like '%" + input_buildup_materiel + "%')"; }

        // Right with Length - 4 drops the leading " and": for example " and (a='1')" (12
        // characters) keeps its last 8, " (a='1')", giving " where  (a='1')".
        if (t_sql + "CS" != "CS") { t_sql = " where " + Right(t_sql, t_sql.Length - 4); }
        // Sorting by category number keeps the products of one category together across pages.
        get_sql = get_sql + t_sql + " order by scm_product_sort.Y_FullNumber asc";

        DbConnNameSpace.DbConn get_DbConn = new DbConnNameSpace.DbConn();
        DataSet get_DataSet = get_DbConn.GetDataSet(get_sql, "menuTable");
        DataTable get_menu_Table = get_DataSet.Tables["menuTable"];

        //为分页控件AspNetPager1指定要分页的数据集合。
        AspNetPager1.RecordCount = get_menu_Table.Rows.Count;
        // RecordCount comes from running the full unpaged query above; AlwaysShow keeps the pager
        // visible even when there is only one page.
        AspNetPager1.AlwaysShow = true;
        AspNetPager1.PageSize = input_show_row;
        // The skip count is PageSize × (CurrentPageIndex − 1): page 3 at 30 rows passes 60 and 30.
        // The same SQL text runs again here for that page's rows.
        DataSet get_DataSetPage = get_DbConn.GetDataSetPage(get_sql, AspNetPager1.PageSize * (AspNetPager1.CurrentPageIndex - 1), AspNetPager1.PageSize, "pageTable");
        Repeater1.DataSource = get_DataSetPage.Tables["pageTable"];
        Repeater1.DataBind();
        //指定分页控件的状态信息显示。
        AspNetPager1.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", AspNetPager1.CurrentPageIndex, AspNetPager1.PageCount, AspNetPager1.RecordCount, AspNetPager1.PageSize);
    }
    /// <summary>
    /// Re-runs the whole search so the new CurrentPageIndex is applied together with the current
    /// form filters.
    /// </summary>
    protected void AspNetPager1_PageChanged(object sender, EventArgs e)
    {
        searchOrders();
    }

    /// <summary>
    /// Returns m_value from the first matching settings row for this table page and user, or an
    /// empty string when there is none.
    /// </summary>
    private string get_p_value(string table_sort)
    {
        string out_CSS = "";
        string get_sql = "select m_value from scm_table_col_personal_value where table_page='" + sql_escape(table_sort) + "' and username='" + sql_escape(user_username) + "'";
        DbConnNameSpace.DbConn get_DbConn = new DbConnNameSpace.DbConn();
        DataSet get_DataSet = get_DbConn.GetDataSet(get_sql, "menuTable");
        DataTable get_menu_Table = get_DataSet.Tables["menuTable"];
        if (get_menu_Table != null && get_menu_Table.Rows.Count > 0)
        {
            out_CSS = get_menu_Table.Rows[0]["m_value"].ToString();
        }
        return out_CSS;
    }
    /// <summary>
    /// Entries in p_value are "$"-separated, each "name,visible,width,align"; the widths of entries
    /// whose visible field is "1" are summed, and with no settings the result is "750". Example:
    /// "a,1,80,0$b,0,60,1$c,1,120,2" gives 80 + 120 = "200"; if no entry is visible the result is
    /// "0".
    /// </summary>
    protected string GetTableWidth()
    {
        string out_CSS = "750";
        if (p_value + "CS" != "CS")
        {
            int w_i = 0;
            string[] get_p_value = p_value.Split(new char[] { '$' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string p_value_value in get_p_value)
            {
                string[] between_p_value = p_value_value.Split(',');
                if (between_p_value[1] + "CS" == "1CS")
                {
                    w_i = w_i + Convert.ToInt32(between_p_value[2]);
                }
            }
            out_CSS = w_i.ToString();
        }

        return out_CSS;
    }
    /// <summary>
    /// Builds inline CSS for column td_name from the same p_value entries: visible "1" gives
    /// display '' and anything else "none", width gets "px", and align "0" is center, "1" left, any
    /// other value right. Example: entry "code,0,90,1" with td_name "code" yields
    /// "display:none;width:90px;text-align:left;".
    /// </summary>
    protected string table_show_no_style(string td_name, string ds_value, string dw_value, string da_value)
    {
        string out_CSS = "";
        int yes_in = 0;
        if (p_value + "CS" != "CS")
        {
            string[] get_p_value = p_value.Split(new char[] { '$' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string p_value_value in get_p_value)
            {
                string[] between_p_value = p_value_value.Split(',');
                if (between_p_value[0] + "CS" == td_name + "CS")
                {
                    yes_in = 1;
                    if (between_p_value[1] + "CS" == "1CS") { ds_value = "''"; } else { ds_value = "none"; }
                    dw_value = between_p_value[2] + "px";
                    if (between_p_value[3] + "CS" == "0CS") { da_value = "center"; } else if (between_p_value[3] + "CS" == "1CS") { da_value = "left"; } else { da_value = "right"; }
                }
                // Rebuilt on every pass, but once an entry matches, the overwritten ds/dw/da
                // values carry through the remaining passes, so the result reflects the matched
                // entry, or the last one if the name repeats.
                out_CSS = "display:" + ds_value + ";width:" + dw_value + ";text-align:" + da_value + ";";
            }
        }
        // Covers an empty p_value and a p_value with no entry for this column; the caller's
        // defaults are used as passed.
        if (yes_in == 0)
        {
            out_CSS = "display:" + ds_value + ";width:" + dw_value + ";text-align:" + da_value + ";";
        }
        return out_CSS;
    }
    //获取一级产品分类
    private void get_product_sort()
    {
        // The empty-valued first item means no category; searchOrders turns an empty posted
        // category into "02".
        product_sort.Items.Add(new ListItem("全部", ""));
        // Only level-1 categories with Y_using and Y_deleted both 0 are listed, one item per
        // distinct class id and name.
        string get_sql = "SELECT distinct Y_ItemClassID,y_sortname FROM scm_product_sort WHERE Y_Level=1 and Y_using=0 and Y_deleted=0 order by Y_ItemClassID";
        DbConnNameSpace.DbConn get_DbConn = new DbConnNameSpace.DbConn();
        DataSet get_DataSet = get_DbConn.GetDataSet(get_sql, "getTable");
        DataTable get_Table = get_DataSet.Tables["getTable"];
        if (get_Table != null && get_Table.Rows.Count > 0)
        {
            for (int i = 0; i < get_Table.Rows.Count; i++)
            {
                product_sort.Items.Add(new ListItem(get_Table.Rows[i]["y_sortname"].ToString(), get_Table.Rows[i]["Y_ItemClassID"].ToString()));
            }
        }
    }
    private void get_Y_FullNumber(string product_sort)
    {
        // Cleared first because this runs on every request; without it each postback would append
        // another copy of the options.
        Y_FullNumber.Items.Clear();
        Y_FullNumber.Items.Add(new ListItem("请选择", ""));
        string get_sql = "SELECT Y_Level,Y_ShortName,Y_FullNumber FROM scm_product_sort WHERE Y_Using=0 and Y_Deleted=0 and Y_ItemClassID='" + sql_escape(product_sort) + "' order by Y_FullNumber";
        DbConnNameSpace.DbConn get_DbConn = new DbConnNameSpace.DbConn();
        DataSet get_DataSet = get_DbConn.GetDataSet(get_sql, "getTable");
        DataTable get_Table = get_DataSet.Tables["getTable"];
        if (get_Table != null && get_Table.Rows.Count > 0)
        {
            for (int i = 0; i < get_Table.Rows.Count; i++)
            {
                string ClassFullNumber = "";
                int ClassLevel = Convert.ToInt32(get_Table.Rows[i]["Y_Level"].ToString());
                // Names are indented with one "——" per level above 1: a level-3 row with short
                // name X appears as "————X", while level 1 gets no prefix.
                for (int j = 2; j <= ClassLevel; j++)
                {
                    ClassFullNumber = ClassFullNumber + "——";
                }
                Y_FullNumber.Items.Add(new ListItem(ClassFullNumber + get_Table.Rows[i]["Y_ShortName"].ToString(), get_Table.Rows[i]["Y_FullNumber"].ToString()));
            }
        }
    }

    //获取CSS参数
    protected string border_CSS(int top_w, int bottom_w, int left_w, int right_w)
    {
        // All four sides share the #999999 colour and each width is in pixels, so (1,0,1,1) gives
        // a 0px bottom border.
        string out_CSS = "";
        out_CSS = "border-top:" + top_w + "px solid #999999;border-bottom:" + bottom_w + "px solid #999999;border-left:" + left_w + "px solid #999999;border-right:" + right_w + "px solid #999999;";
        return out_CSS;
    }
    //获取字符串左N位
    private string Left(string param, int length)
    {
        // An empty input returns ""; otherwise length must lie between 0 and param.Length or
        // Substring throws.
        string result = "";
        if (param.Length > 0)
        {
            result = param.Substring(0, length);
        }
        return result;
    }
    //获取字符串右N位
    private string Right(string param, int length)
    {
        // Same rules as Left, counted from the end: Right("abcdef", 2) is "ef".
        string result = "";
        if (param.Length > 0)
        {
            result = param.Substring(param.Length - length, length);
        }
        return result;
    }
    //转义SQL字符串中的单引号
    private string sql_escape(string value)
    {
        // Doubles single quotes so a value stays inside its quoted SQL literal: O'Neil becomes
        // O''Neil; null passes through as null.
        if (value == null) { return null; }
        return value.Replace("'", "''");
    }
    //处理日期
    protected string GetDateFormatDay(string info_time)
    {
        // Non-empty text is reformatted by DateFormat; null or empty shows "—".
        if (info_time + "CS" != "CS")
        {
            DateFormatNameSpace.DateFormat myDateFormat = new DateFormatNameSpace.DateFormat();
            info_time = myDateFormat.GetDateFormat(info_time);
        }
        else
        {
            info_time = "—";
        }
        return info_time;
    }

    //处理客户性质
    protected string Getclient_property(string info_time)
    {
        // Only "1" gets the blue personal label; any other value, including empty, is shown as the
        // enterprise label.
        if (info_time + "CS" == "1CS")
        {
            info_time = "<font color=\"blue\">个人</font>";
        }
        else
        {
            info_time = "企业";
        }
        return info_time;
    }
    //处理跟进状态
    protected string Getclient_status(string info)
    {
        // Codes "0" to "6" become labels and any other value is returned unchanged; the checks run
        // in sequence, but a replaced value is HTML and cannot match a later code.
        if (info + "CS" == "0CS") { info = "<font color=\"gray\">作废</font>"; }
        if (info + "CS" == "1CS") { info = "<font color=\"#55AAFF\">跟进中:暂不明了</font>"; }
        if (info + "CS" == "2CS") { info = "<font color=\"#0000FF\">跟进中:有意向</font>"; }
        if (info + "CS" == "3CS") { info = "合作中客户"; }
        if (info + "CS" == "4CS") { info = "<font color=\"#80FF80\">无意向:未用竞品</font>"; }
        if (info + "CS" == "5CS") { info = "<font color=\"#008000\">无意向:已用竞品</font>"; }
        if (info + "CS" == "6CS") { info = "<font color=\"#FF8080\">曾合作客户</font>"; }
        return info;
    }
    //处理领用状态
    protected string Getuse_state(string info)
    {
        // Only "0" counts as received; every other value, including empty, shows the red
        // not-received label.
        if (info + "CS" == "0CS") { info = "<font color=\"green\">已领用</font>"; } else { info = "<font color=\"red\">未领用</font>"; }
        return info;
    }
    //处理选中状态
    protected string checked_v(string info)
    {
        string out_info = "";
        return out_info;
    }

    //得到用户参数
    private void get_user_info(string username)
    {
        // One row is expected per username; when none is found the fields keep their initial
        // values.
        string get_sql = "select name,userdept,position_all_code,assist_position_all_code from userinf_view where username='" + sql_escape(username) + "'";
        DbConnNameSpace.DbConn get_DbConn = new DbConnNameSpace.DbConn();
        DataSet get_DataSet = get_DbConn.GetDataSet(get_sql, "menuTable");
        DataTable get_menu_Table = get_DataSet.Tables["menuTable"];
        if (get_menu_Table != null && get_menu_Table.Rows.Count > 0)
        {
            user_name = get_menu_Table.Rows[0]["name"].ToString();
            user_dept = get_menu_Table.Rows[0]["userdept"].ToString();
            user_position_all_code = get_menu_Table.Rows[0]["position_all_code"].ToString();
            user_assist_position_all_code = get_menu_Table.Rows[0]["assist_position_all_code"].ToString();
            // Restores the field's initial value so the assist code is never empty.
            if (user_assist_position_all_code + "CS" == "CS") { user_assist_position_all_code = "nomatchcode2015"; }
        }
    }
    protected string get_pic(string product_pic)
    {
        // A file name becomes an img tag under /Files/upload/image/ at 100px height; an empty name
        // shows "—".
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
}
