/*
 * Lists CRM client records for claiming, filtered by the search form, with each column's
 * visibility, width and alignment taken from the user's saved layout. On every request Page_Load
 * checks the user's permission, builds the header, search and result HTML fragments, and loads
 * that layout into p_value. It then runs searchOrders, which turns the posted fields into a SQL
 * WHERE clause, counts every matching row for AspNetPager1 and binds only the current page to
 * Repeater1. The drop-downs and default dates are filled only on the first request; on postbacks
 * the browser posts the chosen values back. While rows are bound, the helper methods turn stored
 * codes into display text and produce column and border CSS from p_value.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

public partial class MIS_crm_client_use_management : System.Web.UI.Page
{
    /// <summary>
    /// Login name of the current user from the "oabusyusername" cookie, or empty if there is no
    /// cookie. It is read when the page object is built, and it limits claimed-client searches and
    /// selects the saved column layout.
    /// </summary>
    protected string user_username = System.Web.HttpContext.Current.Request.Cookies["oabusyusername"] == null ? "" : System.Web.HttpContext.Current.Request.Cookies["oabusyusername"].Value;
    protected string index_top_content = "";//顶部注释区域
    protected string search_term_up_content = "";//查询区域上部分
    protected string search_term_down_content = "";//查询区域下部分
    protected string search_result_up_content = "";//结果区域上部分
    protected string search_result_down_content = "";//结果区域下部分

    protected string p_value = "";

    /// <summary>
    /// Permission level for this page; below 1 means no access.
    /// </summary>
    protected int popedom101726;//数据开放权限
    protected void Page_Load(object sender, EventArgs e)
    {
        UserPopedomNameSpace.UserPopedom userpopedomgetvalue = new UserPopedomNameSpace.UserPopedom();
        popedom101726 = userpopedomgetvalue.Get_userpopedom("19.101726");

        HtmEndNameSpace.HtmEnd htmendobj = new HtmEndNameSpace.HtmEnd();
        if (popedom101726 < 1)
        {
            // Shows the refusal message. No early return follows, so any further behaviour depends
            // on GetHtmEnd.
            htmendobj.GetHtmEnd("你未被授权访问本页面，如有需要请联系你的主管领导解决！popedom101726客户领用");//结束本页面
        }

        BackGroundNameSpace.BackGround BackGroundobj = new BackGroundNameSpace.BackGround();
        index_top_content = BackGroundobj.Index_top("客户领用", "当前位置：CRM->&nbsp;客户管理", "8864", "", "");


        search_term_up_content = BackGroundobj.Search_term_up("查询条件");
        search_term_down_content = BackGroundobj.Search_term_down();


        string button_area = "";

        // Both buttons call client-side script functions. On hover the background image moves up
        // 21px, so the 48x21 button shows the lower half of the image.
        button_area += "<div id=\"crm_give_up\" onclick=\"javascript:give_up_order();\" style=\"float:right;border:0;background:url(images/obtn_48.gif);width:48px;height:21px;line-height:21px;cursor:pointer;margin-right:1px;text-align:center;\" onmouseout = \"javascript:this.style.backgroundPosition = '0 0';\" onMouseOver=\"javascript:this.style.backgroundPosition = '0 -21px';\"><img src=\"images/crm_give_up.gif\" border=\"0\" align=\"absmiddle\" title=\"放弃该客户\"></div>";
        button_area += "<div id=\"crm_use\" onclick=\"javascript:use_order();\" style=\"float:right;border:0;background:url(images/obtn_48.gif);width:48px;height:21px;line-height:21px;cursor:pointer;margin-right:1px;text-align:center;\" onmouseout = \"javascript:this.style.backgroundPosition = '0 0';\" onMouseOver=\"javascript:this.style.backgroundPosition = '0 -21px';\"><img src=\"images/crm_use.gif\" border=\"0\" align=\"absmiddle\" title=\"领用该客户\"></div>";

        search_result_up_content = BackGroundobj.Search_result_up("查询结果", button_area);
        search_result_down_content = BackGroundobj.Search_result_down();


        // Must run before searchOrders binds the rows, because GetTableWidth and
        // table_show_no_style read p_value during binding.
        p_value = get_p_value("crm_client_use_management");


        if (!IsPostBack)//能正常到达不需要重新定义列表
        {
            // Shows a one-year default range in the date boxes; searchOrders applies the same
            // start default when the posted field is empty.
            history_time_start.Value = DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd");// 输出一年前的日期
            history_time_end.Value = DateTime.Now.ToString("yyyy-MM-dd");



            get_cType();
            get_cTrade();
            get_client_property();
            get_cUser_state();
        }
        // Runs on every request, so a postback with changed filters or paging always shows fresh
        // rows.
        searchOrders();
    }
    /*
     * 主体函数：用于查询数据
     */
    private void searchOrders()
    {

        FilterWordNameSpace.FilterWord FilterWordobj = new FilterWordNameSpace.FilterWord();

        // The client number and name go through FilterWord; the other fields only have single
        // quotes doubled by SqlText.
        string c_flow_id = FilterWordobj.GetFilterWord(Request.Form["c_flow_id"]);//客户编号
        string cCompany = FilterWordobj.GetFilterWord(Request.Form["cCompany"]);//客户名称
        string cTrade = SqlText(Request.Form["cTrade"]);//行业类别
        string client_status = SqlText(Request.Form["client_status"]);//客户阶段
        string cType = SqlText(Request.Form["cType"]);//客户类型

        string client_property = SqlText(Request.Form["client_property"]);//客户性质
        string history_time_start = SqlText(Request.Form["history_time_start"]);//记录开始时间
        string cUsername = SqlText(Request.Form["cUsername"]);//领用人用户名
        string cUser_state = SqlText(Request.Form["cUser_state"]);//是否进入公海
        // The status select has no blank option, so an empty value here means the form was not
        // posted, as on the first visit; "1" (unclaimed) matches the select's default.
        if (cUser_state + "CS" == "CS")//如果为空则默认为未领用
        {
            cUser_state = "1";
        }
        string city_all_name = SqlText(Request.Form["city_all_name"]);//客户所在城市名
        string area_all_code = SqlText(Request.Form["area_all_code"]);//负责地区
        string cAddress = SqlText(Request.Form["cAddress"]);//具体地阯
        string last_use_username = SqlText(Request.Form["last_use_username"]);//上一个负责人用户名
        if (history_time_start + "CS" == "CS")//如果为空则默认为一年前
        {
            DateTime dt1 = DateTime.Now;
            DateTime dt2 = dt1.AddYears(-1);
            history_time_start = dt2.ToString("yyyy-MM-dd");
            this.history_time_start.Value = history_time_start;
        }
        // Not passed through SqlText, but each branch below replaces it with a date formatted from
        // a DateTime.
        string history_time_end = Request.Form["history_time_end"];//记录结束时间
        if (history_time_end + "CS" == "CS")//如果为空则默认到明天
        {
            DateTime dt1 = DateTime.Now;
            DateTime dt2 = dt1.AddDays(1);
            history_time_end = dt2.ToString("yyyy-MM-dd");
            this.history_time_end.Value = history_time_end;
        }
        else
        {

            // The chosen end day is moved one day later and compared with "<", so records from the
            // whole end day are included. Text that is not a date makes Convert.ToDateTime throw.
            DateTime dt1 = Convert.ToDateTime(history_time_end);
            DateTime dt2 = dt1.AddDays(1);
            history_time_end = dt2.ToString("yyyy-MM-dd");
        }
        //================================================================================
        int show_row = Convert.ToInt32(Request.Form["show_row"]);//每页显示的条数
        // A missing field converts to 0, so that case and any value below 1 fall back to 30 rows
        // per page. Non-numeric text throws instead.
        if (show_row + "CS" == "CS" || show_row < 1)
        {
            show_row = 30;//默认
        }
        //================================================================================
        string dsql = "select cid,c_flow_id,c_own_id,client_status,cCompany,cUser,cUsername,history_time,cUser_state,last_use_name,last_use_time,last_give_up_name,last_give_up_time,last_give_up_remark from CRM_client";

        string tmp = "";//临时中间变量
        // Matches the text anywhere in either the system number or the client's own number.
        if (c_flow_id + "CS" != "CS")//如果客户编号不为空则进行编号查询，进行了模糊处理
        {
            tmp = tmp + " and (c_flow_id like '%" + c_flow_id + "%' or c_own_id like '%" + c_flow_id + "%')";//第一个字段赋值
        }
        if (cCompany + "CS" != "CS")//如果客户名称不为空则以此参数进行查询
        {
            tmp = tmp + " and (cCompany like '%" + cCompany + "%')";
        }
        if (cTrade + "CS" != "CS")//如果行业类别不为空
        {
            // Prefix match on the full industry code, so any code that starts with the chosen one
            // also matches.
            tmp = tmp + " and (industry_all_code like '" + cTrade + "%')";
        }
        if (client_status + "CS" != "CS")//如果客户阶段不为空
        {
            tmp = tmp + " and (client_status = '" + client_status + "')";
        }
        if (cType + "CS" != "CS")//如果客户类型不为空
        {
            tmp = tmp + " and (cType = '" + cType + "')";
        }
        if (client_property + "CS" != "CS")//如果客户性质不为空
        {
            tmp = tmp + " and (client_property = '" + client_property + "')";
        }
        if (cUsername + "CS" != "CS")//如果领用人不为空
        {
            tmp = tmp + " and (cUsername = '" + cUsername + "')";
        }
        if (last_use_username + "CS" != "CS")//如果上一个负责人不为空
        {
            tmp = tmp + " and (last_use_username = '" + last_use_username + "')";
        }
        if (cUser_state + "CS" != "CS")//如果领用状态不为空
        {
            tmp = tmp + " and (cUser_state = '" + cUser_state + "')";
        }
        if (city_all_name + "CS" != "CS")//如果城市名不为空
        {
            tmp = tmp + " and (city_all_name like '%" + city_all_name + "%')";
        }
        if (cAddress + "CS" != "CS")//如果地址不为空
        {
            tmp = tmp + " and (cAddress like '%" + cAddress + "%')";
        }
        if (area_all_code + "CS" != "CS")//如果负责地区不为空
        {
            // Prefix match, as for the industry filter.
            tmp = tmp + " and (cArea_all_code like '" + area_all_code + "%')";
        }
        if (history_time_start + "CS" != "CS")//如果开始时间不为空
        {
            tmp = tmp + " and (history_time>='" + history_time_start + "')";
        }
        if (history_time_end + "CS" != "CS")//如果结束时间不为空
        {
            tmp = tmp + " and (history_time<'" + history_time_end + "')";
        }
        // In claimed mode only the current user's own clients are listed, on top of any claimant
        // filter that was chosen.
        if (cUser_state + "CS" == "0CS")//如果是已领用则只查询本人领用的客户
        {
            tmp = tmp + " and (cUsername='" + SqlText(user_username) + "')";
        }
        //去掉第一个and关键字，添加上where关键字
        if (tmp + "CS" != "CS")
        {
            // Each clause starts with " and", so cutting the first four characters leaves " (..."
            // after " where ". The status, start and end clauses are always present, so this
            // branch always runs, and the clause added next can never follow the table name
            // directly.
            tmp = " where " + Right(tmp, tmp.Length - 4);
        }
        // Voided clients (status 0) are always left out.
        tmp = tmp + " and (client_status<>'0')";
        //最后先将全部的语句连接起来再进行传送
        tmp = dsql + tmp + " order by history_time desc";
        //初始化方法（1）放最前
        DbConnNameSpace.DbConn DbConnobj = new DbConnNameSpace.DbConn();
        //用以计算出实际页数的dt1
        DataSet ds = DbConnobj.GetDataSet(tmp, "menuTable");
        // The full result is fetched only to count rows, so the pager's total and page count match
        // the database on every request.
        DataTable dtCount = ds.Tables["menuTable"];
        //每次刷新的时候刷新页面，确保实际数与数据库相同
        AspNetPager1.RecordCount = dtCount.Rows.Count;
        AspNetPager1.AlwaysShow = true;//每页为0条的时候不隐藏
        AspNetPager1.PageSize = show_row; //每页showrows条记录
        //取出当前页的记录
        DataSet ds1 = DbConnobj.GetDataSetPage(tmp, AspNetPager1.PageSize * (AspNetPager1.CurrentPageIndex - 1), AspNetPager1.PageSize, "pageTable");
        Repeater1.DataSource = ds1.Tables["pageTable"];
        Repeater1.DataBind();
        //显示分页信息
        AspNetPager1.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", AspNetPager1.CurrentPageIndex, AspNetPager1.PageCount, AspNetPager1.RecordCount, AspNetPager1.PageSize);
    }
    /*当点击下一页时进行操作（主体）*/
    protected void AspNetPager1_PageChanged(object sender, EventArgs e)
    {
        // Rebinds the rows so they show the page index chosen on the postback.
        searchOrders();
    }


    /*
     * 截取左侧字符串，为sql语句查询备用。
     */
    private string Left(string param, int length)
    {
        //left 为截取str函数的左边起length个字符
        string result = "";
        // Substring throws when length is larger than the string.
        if (param.Length > 0)
        {
            result = param.Substring(0, length);
        }
        return result;
    }
    /*
     * 截取右侧字符串，为sql语句查询备用。 
     */
    private string Right(string param, int length)
    {
        //right为截取str函数的右边起length个字符
        string result = "";
        if (param.Length > 0)
        {
            // Returns the last length characters. Example: "abcdef" with 4 gives "cdef". The
            // search uses Length − 4 to drop a leading " and".
            result = param.Substring(param.Length - length, length);
        }
        return result;
    }

    /*
     * 转义单引号，为sql语句查询备用。
     */
    private string SqlText(string param)
    {
        // Null or empty input becomes "". Otherwise each ' becomes '', so O'Brien becomes
        // O''Brien.
        string result = "";
        if (param + "CS" != "CS")
        {
            result = param.Replace("'", "''");
        }
        return result;
    }

    private void get_cType()
    {
        //初始化选项
        cType.Items.Add(new ListItem("请选择", ""));
        // Each option's value and its text are both the category name, so the cType filter
        // compares against that name.
        string tmp = "select sort_content_name from cdm_base_inf where sort_id='1002' and sort_level=2 order by sort_number asc";
        DbConnNameSpace.DbConn DbConnobj = new DbConnNameSpace.DbConn();
        DataSet ds = DbConnobj.GetDataSet(tmp, "getTable");
        DataTable myds = ds.Tables["getTable"];
        if (myds != null && myds.Rows.Count > 0)
        {
            for (int i = 0; i < myds.Rows.Count; i++)
            {
                // The placeholder added first has an empty value, so leaving it selected adds no
                // type filter.
                cType.Items.Add(new ListItem(myds.Rows[i]["sort_content_name"].ToString(), myds.Rows[i]["sort_content_name"].ToString()));
            }
        }
    }

    private void get_cTrade()
    {

        //初始化选项
        cTrade.Items.Add(new ListItem("请选择", ""));
        string tmp = "select industry_all_code,industry_short_name,industry_level from crm_industry order by industry_all_code asc";

        DbConnNameSpace.DbConn DbConnobj = new DbConnNameSpace.DbConn();
        DataSet ds = DbConnobj.GetDataSet(tmp, "getTable");
        DataTable myds = ds.Tables["getTable"];
        if (myds != null && myds.Rows.Count > 0)
        {
            for (int i = 0; i < myds.Rows.Count; i++)
            {
                string level = "";
                int total_level = Convert.ToInt32(myds.Rows[i]["industry_level"].ToString());

                // Indents by level: level 1 gets no dashes and level 3 gets two, so child
                // industries appear under their parents in code order.
                for (int j = 2; j <= total_level; j++)
                {
                    level = level + "——";
                }

                cTrade.Items.Add(new ListItem(level + myds.Rows[i]["industry_short_name"].ToString(), myds.Rows[i]["industry_all_code"].ToString()));
            }
        }
    }

    private void get_client_property()
    {
        //初始化选项
        client_property.Items.Add(new ListItem("请选择", ""));
        // These values are the ones Getclient_property reads: "1" for a person, anything else for
        // a company.
        client_property.Items.Add(new ListItem("企业", "0"));
        client_property.Items.Add(new ListItem("个人", "1"));

    }


    /// <summary>
    /// There is no blank option, so a status filter always applies. "1" comes first and is
    /// selected, the same default searchOrders uses.
    /// </summary>
    private void get_cUser_state()//将领用状态进行初始化
    {
        cUser_state.Items.Add(new ListItem("未领用", "1"));
        cUser_state.Items.Add(new ListItem("已领用", "0"));
        cUser_state.SelectedIndex = 0;//默认选中
    }

    //获取日期
    protected string GetDateFormatDay(string info_time)
    {
        // Empty or null dates are shown as a dash instead of being formatted.
        if (info_time + "CS" != "CS")//如果网页传过来的值不为空
        {
            DateFormatNameSpace.DateFormat openwork_list = new DateFormatNameSpace.DateFormat();
            info_time = openwork_list.GetDateFormat(info_time);
        }
        else
        {
            info_time = "—";
        }
        return info_time;
    }

    //获取客户性质
    protected string Getclient_property(string info_time)
    {
        // Any value other than "1", including empty, is shown as a company.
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
    //获取客户阶段
    protected string Getclient_status(string info)
    {
        // The checks run in sequence, but once a code is replaced the HTML no longer equals any
        // later code, so only one branch takes effect. Codes outside 0–6 are returned unchanged.
        if (info + "CS" == "0CS")
        {
            info = "<font color=\"gray\">作废</font>";
        }
        if (info + "CS" == "1CS")
        {
            info = "<font color=\"#55AAFF\">跟进中:暂不明了</font>";
        }
        if (info + "CS" == "2CS")
        {
            info = "<font color=\"#0000FF\">跟进中:有意向</font>";
        }
        if (info + "CS" == "3CS")
        {
            info = "合作中客户";
        }
        if (info + "CS" == "4CS")
        {
            info = "<font color=\"#80FF80\">无意向:未用竞品</font>";
        }
        if (info + "CS" == "5CS")
        {
            info = "<font color=\"#008000\">无意向:已用竞品</font>";
        }
        if (info + "CS" == "6CS")
        {
            info = "<font color=\"#FF8080\">曾合作客户</font>";
        }
        return info;
    }

    protected string Getuse_state(string info)
    {
        // Only "0" counts as claimed; any other value, empty included, is shown as unclaimed,
        // matching the status select's values.
        if (info + "CS" == "0CS")
        {
            info = "<font color=\"green\">已领用</font>";
        }
        else
        {
            info = "<font color=\"red\">未领用</font>";
        }
        return info;
    }

    /*
*检索个人定义的列表字段值
* */
    private string get_p_value(string table_sort)
    {
        string p_div_content = "";
        // Loads the saved layout for this page and user. Only the first row is used, and with no
        // row the layout is empty and the defaults apply.
        string selectStr = "select m_value from scm_table_col_personal_value where table_page='" + SqlText(table_sort) + "' and username='" + SqlText(user_username) + "'";
        DbConnNameSpace.DbConn DbConnobjobj = new DbConnNameSpace.DbConn();
        DataSet dtDataSet = DbConnobjobj.GetDataSet(selectStr, "menuTable");
        DataTable myDataTable = dtDataSet.Tables["menuTable"];
        if (myDataTable != null && myDataTable.Rows.Count > 0)
        {
            p_div_content = myDataTable.Rows[0]["m_value"].ToString();
        }

        return p_div_content;
    }
    //取得表格宽度
    protected string GetTableWidth()
    {
        // 750 is the width used when the user has no saved layout.
        string this_table_width = "750";
        if (p_value + "CS" != "CS")//说明有值的存在。
        {

            int this_max = 0;//用以计数
            // Entries are separated by '$' and fields by ','. Each entry is column name, shown
            // flag, width in px and alignment code, and must have at least the first three fields.
            string[] table_colspan = p_value.Split(new char[] { '$' }, StringSplitOptions.RemoveEmptyEntries);//分解这个长字符串
            for (int k = 0; k < table_colspan.Length; k++)//依次判断其值
            {
                string[] each_table_value = table_colspan[k].Split(',');
                if (each_table_value[1] + "CS" == "1CS")//判断是否是选中状态
                {
                    // Only shown columns count. Example: "a,1,80,0$b,0,60,1$c,1,120,2" gives 80 +
                    // 120 = 200.
                    this_max = this_max + Convert.ToInt32(each_table_value[2]);
                }
            }

            this_table_width = this_max.ToString();

        }
        return this_table_width;
    }

    //获取列表节点在页面上的默认显示为何种状态,如果用户没有自定义则按系统初始绑定显示，如果用户自定义则按照用户为准。
    protected string table_show_no_style(string td_name, string ds_value, string dw_value, string da_value)
    {
        string get_table_style = "";
        int table_larger = 0;
        if (p_value + "CS" != "CS")//说明有值的存在。
        {
            string[] table_colspan = p_value.Split(new char[] { '$' }, StringSplitOptions.RemoveEmptyEntries);//分解这个长字符串
            for (int k = 0; k < table_colspan.Length; k++)//依次判断其值
            {
                string[] each_table_value = table_colspan[k].Split(',');
                // Entries need all four fields, because the alignment code is read once the name
                // matches.
                if (each_table_value[0] + "CS" == td_name + "CS")//存在的时候
                {
                    table_larger = 1;//标记个人所选节点存在
                    if (each_table_value[1] + "CS" == "1CS")//判断是否是选中状态
                    {
                        // The string "''" is written into the CSS as the display value for shown
                        // columns, while "none" hides the column.
                        ds_value = "''";
                    }
                    else//非选中状态则自动隐藏
                    {
                        ds_value = "none";
                    }
                    dw_value = each_table_value[2] + "px";
                    // Alignment code 0 is centre, 1 is left, and any other value is right.
                    if (each_table_value[3] + "CS" == "0CS")
                    {
                        da_value = "center";
                    }
                    else if (each_table_value[3] + "CS" == "1CS")
                    {
                        da_value = "left";

                    }
                    else
                    {
                        da_value = "right";
                    }
                }
                // Rebuilt after every entry, but the values change only on a match, so the result
                // comes from the last entry with this name.
                get_table_style = "display:" + ds_value + ";width:" + dw_value + ";text-align:" + da_value + ";";
            }
        }
        // No saved entry for this column, or no layout at all, so the defaults from the markup are
        // used.
        if (table_larger == 0)//说明个人没有定义这个节点，则按照系统定义的来。
        {
            get_table_style = "display:" + ds_value + ";width:" + dw_value + ";text-align:" + da_value + ";";
        }
        return get_table_style;
    }
    protected string border_CSS(int top_w, int bottom_w, int left_w, int right_w)
    {
        string border_css = "";
        // Each side gets the given width in grey. Example: (1, 0, 1, 1) gives a 1px top, left and
        // right border and a 0px bottom border.
        border_css = "border-top:" + top_w + "px solid #999999;border-bottom:" + bottom_w + "px solid #999999;border-left:" + left_w + "px solid #999999;border-right:" + right_w + "px solid #999999;";

        return border_css;
    }
}
