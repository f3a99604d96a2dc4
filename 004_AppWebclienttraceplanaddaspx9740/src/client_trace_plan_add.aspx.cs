/*
 * Serves a CRM page for planning client visits. It checks two permission codes, builds the page's
 * header and panel HTML, fills the filter dropdowns from lookup tables on first load, and then on
 * every request runs a filtered client query and binds one page of rows to Repeater1 under
 * AspNetPager1. Page_Load calls get_user_info before searchOrders because the visibility filter
 * reads the position codes and permission levels held in fields. Filter values come from
 * Request.Form by name rather than from the controls. Helper methods format cells and build column
 * styles from a per-user settings string loaded into p_value.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;

public class MIS_crm_client_trace_plan_add : System.Web.UI.Page
{ 
    /// <summary>
    /// Server-side controls matching elements in the page markup; searchOrders reads their posted
    /// values through Request.Form by the same names, not through these fields.
    /// </summary>
    protected HtmlInputText c_flow_id;
    protected HtmlInputText cCompany;
    protected HtmlSelect cTrade;
    protected HtmlSelect client_status;
    protected HtmlSelect cType;
    protected HtmlSelect client_property;
    protected HtmlInputText cUser;
    protected HtmlInputHidden cUsername;
    protected HtmlSelect client_source;
    protected HtmlInputText history_time_start;
    protected HtmlInputText history_time_end;
    protected HtmlSelect follow_up_time_type;
    protected HtmlInputText show_row;
    protected Repeater Repeater1;
    protected Wuqi.Webdiyer.AspNetPager AspNetPager1;
    protected HtmlForm form1;

    /// <summary>
    /// Runs when the page object is constructed, so the user name comes from the cookie before
    /// Page_Load; if the cookie is absent the name is empty, and later lookups then match no user
    /// row.
    /// </summary>
    protected string user_username = System.Web.HttpContext.Current.Request.Cookies["oabusyusername"] == null ? "" : System.Web.HttpContext.Current.Request.Cookies["oabusyusername"].Value;
    protected string user_name = "";
    protected string user_dept = "";
    /// <summary>
    /// Fixed fallback code, kept when get_user_info finds no row or an empty assist code, so the
    /// LIKE patterns built from it in searchOrders never see an empty value.
    /// </summary>
    protected string user_assist_position_all_code = "jalnevik2015";
    protected string user_position_all_code = "";
    protected string index_top_content="";
    protected string search_term_up_content="";
    protected string search_term_down_content="";
    protected string search_result_up_content = "";
    protected string search_result_down_content = "";
    /// <summary>
    /// Permission levels returned by UserPopedom; 1 or more grants access. popedom101724 also
    /// decides whether searchOrders adds the row-visibility filter.
    /// </summary>
    protected int popedom101730 = 0;
    protected int popedom101724 = 0;
    protected string p_value = "";
   
    protected void Page_Load(object sender, EventArgs e)
    {

        UserPopedomNameSpace.UserPopedom up = new UserPopedomNameSpace.UserPopedom();
        popedom101730 = up.Get_userpopedom("19.101730");
        popedom101724 = up.Get_userpopedom("19.101724");
        HtmEndNameSpace.HtmEnd end = new HtmEndNameSpace.HtmEnd();
        // The message goes to HtmEnd only when both levels are below 1; any level of 1 or more for
        // either code is enough to pass this check.
        if (popedom101730 < 1 && popedom101724 < 1)
        {
            end.GetHtmEnd("你未被授权访问本页面，如有需要请联系你的主管领导解决！101730添加拜访计划/19.101724查看所有客户信息");
        }       
        BackGroundNameSpace.BackGround bg = new BackGroundNameSpace.BackGround();
        index_top_content = bg.Index_top("添加拜访计划", "当前位置：CRM->&nbsp;拜访管理", "8769", "", "");
        search_term_up_content = bg.Search_term_up("查询条件");
        search_term_down_content = bg.Search_term_down();
        string rc_add = "";
        // HTML for the add button placed in the results header; its click calls the client-side
        // add_order function.
        rc_add += "<div id=\"crm_add\" onclick=\"javascript:add_order();\" style=\"float:right;border:0;background:url(images/obtn_48.gif);width:48px;height:21px;line-height:21px;cursor:pointer;margin-right:1px;text-align:center;\" onmouseout = \"javascript:this.style.backgroundPosition = '0 0';\" onMouseOver=\"javascript:this.style.backgroundPosition = '0 -21px';\"><img src=\"images/mrp_add.gif\" border=\"0\" align=\"absmiddle\" title=\"新增拜访计划\"></div>";
        search_result_up_content = bg.Search_result_up("查询结果", rc_add);
        search_result_down_content = bg.Search_result_down();

        p_value = get_p_value("client_trace_plan_add");

        // Must run before searchOrders, which reads the position codes this fills in.
        get_user_info(user_username);

        if (!IsPostBack)
        {
            get_cTrade();           

            // Returns the level-2 names for this category joined by ",,", or an empty string when
            // none exist.
            string base_inf1 = get_base_inf_detail("client_grade_base_inf_id");

            // The x + "CS" == "CS" idiom is true only when x is null or empty, so this branch runs
            // only when names were found; otherwise cType gets no items at all, not even the
            // placeholder.
            if (base_inf1 + "CS" != "CS")
            {
                get_client_grade(base_inf1);
            }

            // Fixed options for the property filter; the empty value means no filter on this
            // field.
            client_property.Items.Add(new ListItem("请选择", ""));
            client_property.Items.Add(new ListItem("企业", "0"));
            client_property.Items.Add(new ListItem("个人", "1"));

            string base_inf2 = get_base_inf_detail("client_source_base_inf_id");

            if (base_inf2 + "CS" != "CS")
            {
                get_client_source(base_inf2);
            }
           

            // These defaults are set only on first load, but searchOrders then replaces empty
            // posted dates with its own defaults and writes them back to these inputs.
            history_time_start.Value = DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd");
            history_time_end.Value = DateTime.Now.ToString("yyyy-MM-dd");

        }
        // Runs on every request, first load and postback, so the results always reflect the posted
        // filters.
        searchOrders();
    }

    private void searchOrders()
    {
        FilterWordNameSpace.FilterWord fw = new FilterWordNameSpace.FilterWord();
        // Only these two free-text inputs go through FilterWord; the others are used as posted,
        // apart from quote escaping below.
        string c_flow_id = fw.GetFilterWord(Request.Form["c_flow_id"]);
        string cCompany = fw.GetFilterWord(Request.Form["cCompany"]);
        string cTrade = Request.Form["cTrade"];
        string client_status = Request.Form["client_status"];
        string cType = Request.Form["cType"];
        string client_property = Request.Form["client_property"];
        string history_time_start = Request.Form["history_time_start"];
        string cUsername = Request.Form["cUsername"];
        string client_source = Request.Form["client_source"];
        string cAddress = Request.Form["cAddress"];
        string follow_up_time_type = Request.Form["follow_up_time_type"];        

        // With no posted start date, which is the case on first load, the range begins two years
        // back and the input shows that value.
        if (history_time_start + "CS" == "CS")
        {
            history_time_start = DateTime.Now.AddYears(-2).ToString("yyyy-MM-dd");
            this.history_time_start.Value = history_time_start;
        }
        string history_time_end = Request.Form["history_time_end"];
        if (history_time_end + "CS" == "CS")
        {
            // With no posted end date the bound is tomorrow, so today's rows fall under the
            // exclusive "<" test below.
            history_time_end = DateTime.Now.AddDays(1).ToString("yyyy-MM-dd");
            this.history_time_end.Value = history_time_end;
        }
        else
        {
            // A posted end day D becomes D plus one, because the query uses history_time < end;
            // rows with any time on day D are then included. A value Convert.ToDateTime cannot
            // parse throws here.
            DateTime beginTrim = Convert.ToDateTime(history_time_end);
            DateTime endTrim = beginTrim.AddDays(1);
            history_time_end = endTrim.ToString("yyyy-MM-dd");
        }
        int show_row;
        // TryParse leaves 0 for missing or non-numeric input, so that case and any value below 1
        // fall back to 30 rows per page.
        int.TryParse(Request.Form["show_row"], out show_row);
        if (show_row + "CS" == "CS" || show_row <1)
        {
            show_row = 30;
        }

        // The right outer joins keep every CRM_client row even when the owner has no user or
        // position row; mis_position is joined so the visibility filter can match the owner's
        // position code.
        string params_sql = "select CRM_client.cid,CRM_client.c_flow_id,CRM_client.c_own_id,CRM_client.client_status,CRM_client.client_property,CRM_client.cCompany,CRM_client.cTrade,CRM_client.client_group,CRM_client.cUser,CRM_client.cUsername,CRM_client.client_source,CRM_client.cType,CRM_client.city_innerid,CRM_client.city_all_name,CRM_client.first_contact_time,CRM_client.cTel,CRM_client.cFax,CRM_client.client_post,CRM_client.cHomepage,CRM_client.cEmail,CRM_client.cAddress,CRM_client.history_time,CRM_client.client_last_follow_up_record,CRM_client.client_last_follow_up_user_name,CRM_client.client_last_follow_up_user_name,CRM_client.client_last_follow_up_time,CRM_client.client_next_follow_up_time from mis_position RIGHT OUTER JOIN userinf ON mis_position.inner_id = userinf.position_inner_id RIGHT OUTER JOIN CRM_client ON userinf.username = CRM_client.cUsername";
        // Each filter below appends " and (...)"; the leading " and" is removed once all are
        // collected.
        string queryStr = "";

        if (c_flow_id + "CS" != "CS")
        {
            queryStr = queryStr + " and (CRM_client.c_flow_id like '%" + SqlEscape(c_flow_id) + "%' or CRM_client.c_own_id like '%" + SqlEscape(c_flow_id) + "%')";
        }
        if (cCompany + "CS" != "CS")
        {
            queryStr = queryStr + " and (CRM_client.cCompany like '%" + SqlEscape(cCompany) + "%')";
        }
        if (cTrade + "CS" != "CS")
        {
            // Prefix match on the industry code, so choosing a parent industry also returns
            // clients filed under codes that begin with it.
            queryStr = queryStr + " and (CRM_client.industry_all_code like '" + SqlEscape(cTrade) + "%')";
        }
        if (client_status + "CS" != "CS")
        {
            queryStr = queryStr + " and (CRM_client.client_status = '" + SqlEscape(client_status) + "')";
        }
        if (cType + "CS" != "CS")
        {
            queryStr = queryStr + " and (CRM_client.cType = '" + SqlEscape(cType) + "')";
        }
        if (client_property + "CS" != "CS")
        {
            queryStr = queryStr + " and (CRM_client.client_property = '" + SqlEscape(client_property) + "')";
        }
        if (cUsername + "CS" != "CS")
        {
            queryStr = queryStr + " and (CRM_client.cUsername = '" + SqlEscape(cUsername) + "')";
        }
        if (client_source + "CS" != "CS")
        {
            queryStr = queryStr + " and (CRM_client.client_source = '" + SqlEscape(client_source) + "')";
        }
        if (cAddress + "CS" != "CS")
        {
            queryStr = queryStr + " and (CRM_client.cAddress like '%" + SqlEscape(cAddress) + "%')";
        }
        if (history_time_start + "CS" != "CS")
        {
            queryStr = queryStr + " and (CRM_client.history_time>='" + SqlEscape(history_time_start) + "')";
        }
        if (history_time_end + "CS" != "CS")
        {
            queryStr = queryStr + " and (CRM_client.history_time<'" + SqlEscape(history_time_end) + "')";
        }
        // Without the view-all permission, a row is visible if it is unprotected, protected and
        // owned by this user, lists the user or one of the user's position codes in the
        // comma-wrapped edit or check lists, or belongs to an owner whose position code extends
        // the user's code by at least one character (the "_" wildcard requires that extra
        // character).
        if (popedom101724 < 1)
        {
            // An empty position code is replaced by the fixed fallback so the LIKE patterns are
            // never just "_%".
            string position_code = user_position_all_code + "CS" == "CS" ? "jalnevik2015" : user_position_all_code;
            queryStr = queryStr + " and (CRM_client.client_protect_status='0' or (CRM_client.client_protect_status='1' and CRM_client.cUsername='" + SqlEscape(user_username) + "') or CRM_client.edit_username like '%," + SqlEscape(user_username) + ",%' or CRM_client.edit_position_code like '%," + SqlEscape(position_code) + ",%' or CRM_client.edit_position_code like '%," + SqlEscape(user_assist_position_all_code) + ",%' or CRM_client.check_username like '%," + SqlEscape(user_username) + ",%' or CRM_client.check_position_code like '%," + SqlEscape(position_code) + ",%' or CRM_client.check_position_code like '%," + SqlEscape(user_assist_position_all_code) + ",%' or mis_position.position_all_code like '" + SqlEscape(position_code) + "_%' or mis_position.position_all_code like '" + SqlEscape(user_assist_position_all_code) + "_%')";
        }
        int follow_up_days;
        // Keeps clients whose last follow-up is more than N days before today or was never
        // recorded; for example, with N of 30, a follow-up 31 days ago matches and one 30 days ago
        // does not.
        if (follow_up_time_type + "CS" != "CS" && int.TryParse(follow_up_time_type, out follow_up_days))
        {
            queryStr = queryStr + " and (datediff(d, CRM_client.client_last_follow_up_time,'" + DateTime.Now.ToString("yyyy-MM-dd") + "')>" + follow_up_days + " or CRM_client.client_last_follow_up_time is null or CRM_client.client_last_follow_up_time='')";
        }

        if (queryStr != "")
        {
            // Drops the first four characters, the leading " and"; for example, " and (x)" becomes
            // " (x)" and then " where  (x)".
            queryStr = " where " + Right(queryStr, queryStr.Length - 4);
        }
        // Oldest follow-ups come first, and rows with no follow-up time sort ahead of them under
        // SQL Server's ordering of NULLs.
        params_sql = params_sql + queryStr + " order by CRM_client.client_last_follow_up_time asc";

        DbConnNameSpace.DbConn myconn = new DbConnNameSpace.DbConn();
        // The full result is fetched only to count rows for the pager; the rows shown come from
        // the paged query below.
        DataSet myds = myconn.GetDataSet(params_sql, "menuTable");
        DataTable mydt = myds.Tables["menuTable"];
        AspNetPager1.RecordCount = mydt.Rows.Count;
        AspNetPager1.AlwaysShow = true;
        AspNetPager1.PageSize = show_row;
        // The offset is PageSize times the zero-based page; for example, page 3 with 30 rows per
        // page skips 60 rows and takes 30.
        DataSet myds2 = myconn.GetDataSetPage(params_sql,
          AspNetPager1.PageSize * (AspNetPager1.CurrentPageIndex - 1), AspNetPager1.PageSize, "pageTable");
        Repeater1.DataSource = myds2.Tables["pageTable"];
        Repeater1.DataBind();
        AspNetPager1.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", AspNetPager1.CurrentPageIndex, AspNetPager1.PageCount, AspNetPager1.RecordCount, AspNetPager1.PageSize);
    }

    /// <summary>
    /// Runs when the pager's page index changes; it reuses the same posted filters, so the query
    /// and its paging agree.
    /// </summary>
    protected void AspNetPager1_PageChanged(object sender, EventArgs e)
    {
        searchOrders();
    }

    private static string SqlEscape(string value)
    {
        // Doubles single quotes so values can sit inside quoted SQL literals; null is passed
        // through unchanged.
        return value == null ? null : value.Replace("'", "''");
    }

    /// <summary>
    /// Returns m_value from the first matching row for this page name and current user, or an empty
    /// string when there is none.
    /// </summary>
    private string get_p_value(string table_sort)
    {
        string p_value = "";
        string strPopedom = "select m_value from scm_table_col_personal_value where table_page='" + SqlEscape(table_sort) + "' and username='" + SqlEscape(user_username) + "'";

        DbConnNameSpace.DbConn p = new DbConnNameSpace.DbConn();
        DataSet ds = p.GetDataSet(strPopedom, "menuTable");
        DataTable dt = ds.Tables["menuTable"];
        if (dt != null && dt.Rows.Count > 0)
        {
            p_value = dt.Rows[0]["m_value"].ToString();
        }
        return p_value;

    }
    /// <summary>
    /// Parses p_value as "$"-separated entries of "field,show,width,align" and sums the widths of
    /// entries whose show flag is "1". For example, "a,1,100,0$b,0,80,1$c,1,120,2" gives 220.
    /// Without settings the width is 750, and if no entry is shown it is 0.
    /// </summary>
    protected string GetTableWidth()
    {
        string table_width = "750";
        if (p_value + "CS" != "CS")
        {
            int x = 0;
            string[] p_value_array = p_value.Split(new char[] { '$' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string an_p_value in p_value_array)
            {
                string[] an_p_value_array = an_p_value.Split(',');
                string a_is_show = an_p_value_array[1];
                string a_width = an_p_value_array[2];
                if (a_is_show + "CS" == "1CS")
                {
                    x = x + Convert.ToInt32(a_width);
                }
            }
            table_width = x.ToString();
        }

        return table_width;
    }

    ///<summary>
    ///表格显示属性
    ///<summary>
    protected string table_show_no_style(string td_name, string ds_value, string dw_value, string da_value)
    {
        // Returns a CSS fragment for one column. The entry whose field equals td_name overrides
        // the passed display, width and alignment; otherwise the passed defaults are used. Entries
        // need at least four comma-separated parts or indexing throws.
        string table_style = "";
        int x = 0;
        if (p_value + "CS" != "CS")
        {
            string[] p_value_array = p_value.Split(new char[] { '$' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string an_p_value in p_value_array)
            {
                string[] an_p_value_array = an_p_value.Split(',');
                string a_field = an_p_value_array[0];
                if (a_field + "CS" == td_name + "CS")
                {
                    x = 1;
                    string a_is_show = an_p_value_array[1];
                    if (a_is_show + "CS" == "1CS")
                    {
                        // Show flag "1" gives display:'' and any other flag gives display:none.
                        ds_value = "''";
                    }
                    else
                    {
                        ds_value = "none";
                    }
                    dw_value = an_p_value_array[2] + "px";
                    string a_align = an_p_value_array[3];
                    // Align code 0 is center, 1 is left, and anything else is right.
                    if (a_align + "CS" == "0CS")
                    {
                        da_value = "center";
                    }
                    else if (a_align + "CS" == "1CS")
                    {
                        da_value = "left";
                    }
                    else
                    {
                        da_value = "right";
                    }
                }
                // Rebuilt on each pass; because the matched entry's values overwrite the
                // parameters, the final string holds that entry's values whichever entry comes
                // last.
                table_style = "display:" + ds_value + ";width:" + dw_value + ";text-align:" + da_value + ";";
            }
        }
        if (x == 0)
        {
            table_style = "display:" + ds_value + ";width:" + dw_value + ";text-align:" + da_value + ";";
        }
        return table_style;
    }

    /// <summary>
    /// Builds a four-sided #999999 solid border from pixel widths; for example, (1,0,0,1) gives 1px
    /// top and right and 0px bottom and left.
    /// </summary>
    protected string border_CSS(int top_w, int bottom_w, int left_w, int right_w)
    {
        string border_style = "";
        border_style = "border-top:" + top_w + "px solid #999999;border-bottom:" + bottom_w + "px solid #999999;border-left:" + left_w + "px solid #999999;border-right:" + right_w + "px solid #999999;";
        return border_style;
    }

    private string get_base_inf_detail(string base_inf)
    {
        string base_inf_str = "";

        string sort_id = "";
        // Maps the category name to its sort_id; an unknown name leaves sort_id empty, which then
        // matches rows whose sort_id is an empty string.
        if (base_inf == "client_source_base_inf_id")
        {
            sort_id = "1001";
        }
        if (base_inf == "client_grade_base_inf_id")
        {
            sort_id = "1002";
        }
        if (base_inf == "client_trade_base_inf_id")
        {
            sort_id = "1003";
        }
        if (base_inf == "client_group_base_inf_id")
        {
            sort_id = "1008";
        }

        string base_inf_str_sql = "select sort_content_name from cdm_base_inf where sort_id='" + sort_id + "' and sort_level=2 order by sort_number asc";

        DbConnNameSpace.DbConn page_base_conn = new DbConnNameSpace.DbConn();
        DataSet page_base_ds = page_base_conn.GetDataSet(base_inf_str_sql, "menuTable");
        DataTable page_base_dt = page_base_ds.Tables["menuTable"];

        if (page_base_dt != null && page_base_dt.Rows.Count > 0)
        {

            for (int j = 0; j < page_base_dt.Rows.Count; j++)
            {
                // Each name is prefixed with ",,", so rows A and B give ",,A,,B", and the leading
                // separator is removed below to give "A,,B".
                base_inf_str = base_inf_str + ",," + page_base_dt.Rows[j]["sort_content_name"].ToString();
            }

            if (base_inf_str + "CS" != "CS")
            {
                if (Left(base_inf_str, 2) == ",,")
                {
                    base_inf_str = Right(base_inf_str, base_inf_str.Length - 2);
                }

            }

            if (base_inf_str + "CS" != "CS")
            {
                // This branch changes the string only when the last name is itself empty, which
                // leaves a trailing separator.
                if (Right(base_inf_str, 2) == ",,")
                {
                    base_inf_str = Left(base_inf_str, base_inf_str.Length - 2);
                }

            }
            
        }
        return base_inf_str;
    }

    private void get_cTrade()
    {
        cTrade.Items.Add(new ListItem("请选择", ""));
        string sql = "select industry_all_code,industry_short_name,industry_level from crm_industry order by industry_all_code asc";

        DbConnNameSpace.DbConn myconn = new DbConnNameSpace.DbConn();
        DataSet ds = myconn.GetDataSet(sql, "getTable");
        DataTable dt = ds.Tables["getTable"];

        if (dt != null && dt.Rows.Count > 0)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Indentation grows with depth: level 1 gets none, level 2 one "——", and level 3
                // two, so the dropdown shows the tree; the option value is the full code used by
                // the prefix filter.
                int level_num = Convert.ToInt32(dt.Rows[i]["industry_level"].ToString());
                string code_add = "";
                for (int k = 2; k <= level_num; k++)
                {
                    code_add = code_add + "——";
                }
                cTrade.Items.Add(new ListItem(code_add + dt.Rows[i]["industry_short_name"].ToString(), dt.Rows[i]["industry_all_code"].ToString()));
            }
        }
    }

    private void get_client_grade(string detail_list)
    {
        cType.Items.Add(new ListItem("请选择", ""));

        // Splits the ",,"-joined list back into names and adds each as both text and value after
        // an empty placeholder option.
        string[] array = System.Text.RegularExpressions.Regex.Split(detail_list, ",,", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        for (int i = 0; i < array.Length; i++)
        {
            cType.Items.Add(new ListItem(array[i] as string, array[i] as string));
        }
    }
    private void get_client_source(string detail_list)
    { 
        client_source.Items.Add(new ListItem("请选择", ""));

        string[] array = System.Text.RegularExpressions.Regex.Split(detail_list, ",,", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        for (int i = 0; i < array.Length; i++)
        {
            client_source.Items.Add(new ListItem(array[i] as string, array[i] as string));
        }
    }

    ///<summary>
    ///截取字符串
    ///<summary>
    public static string Left(string param, int length)
    {
        //left 函数 
        string result = param.Substring(0, length);
        return result;

    }

    /// <summary>
    /// Returns the last length characters; both helpers throw if length is negative or longer than
    /// the string.
    /// </summary>
    public static string Right(string param, int length)
    {
        //right 函数 取后面的length位 
        string result = param.Substring(param.Length - length, length);
        return result;
    }

    //////////////////////////////格式化显示时间///////////////////////////////////
    protected string GetDateFormatDay(string info_time)
    {
        // Null or empty times display as an em dash; other values are formatted by DateFormat.
        if (info_time + "CS" != "CS")
        {
            DateFormatNameSpace.DateFormat date_format = new DateFormatNameSpace.DateFormat();
            info_time = date_format.GetDateFormat(info_time);
        }
        else
        {
            info_time = "—";
        }

        return info_time;
    }
    /////////////////////////////////////////////////////////格式化显示性质///////////////////////////
    protected string Getclient_property(string info_time)
    {
        // Codes 1 to 4 map to colored labels; any other value, including null or empty, shows the
        // default label.
        string property_code = info_time;
        info_time = "民营";
        if (property_code + "CS" == "1CS")
        {
            info_time = "<font color=\"blue\">个体</font>";
        }
        if (property_code + "CS" == "2CS")
        {
            info_time = "<font color=\"green\">国企</font>";
        }
        if (property_code + "CS" == "3CS")
        {
            info_time = "<font color=\"#800040\">外资</font>";
        }
        if (property_code + "CS" == "4CS")
        {
            info_time = "<font color=\"#408080\">其它</font>";
        }
        return info_time;
    }
    /////////////////////////////////////////////////////////格式化显示状态///////////////////////////
    protected string Getclient_status(string info)
    {
        // Codes 0 to 6 become labels, some wrapped in colored font tags; any other value is
        // returned unchanged.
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

    private void get_user_info(string username)
    {
        // Loads the current user's name, department and position codes; if no row is found, the
        // field defaults stay in place.
        string sql = "select name,userdept,position_all_code,assist_position_all_code from userinf_view where username='" + SqlEscape(username) + "'";
        DbConnNameSpace.DbConn myconn = new DbConnNameSpace.DbConn();
        DataSet ds = myconn.GetDataSet(sql, "menuTable");
        DataTable dt = ds.Tables["menuTable"];
        if (dt != null && dt.Rows.Count > 0)
        {
            user_name = dt.Rows[0]["name"].ToString();
            user_dept = dt.Rows[0]["userdept"].ToString();
            user_position_all_code = dt.Rows[0]["position_all_code"].ToString();
            user_assist_position_all_code = dt.Rows[0]["assist_position_all_code"].ToString();
            if (user_assist_position_all_code + "CS" == "CS")
            {
                user_assist_position_all_code = "jalnevik2015";
            }
        }
    }
    ////////////////////////////////////格式化显示内容////////////////////////////////////
    protected string get_html(string info)
    {
        // Non-empty text is converted by HtmlToNtext.GetHtml; null or empty is returned as is.
        if (info + "CS" != "CS")
        {
            HtmlToNtextNameSpace.HtmlToNtext html_n_text = new HtmlToNtextNameSpace.HtmlToNtext();
            info = html_n_text.GetHtml(info);
        }
        return info;
    }
}
