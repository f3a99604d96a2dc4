/*
 * Searches clients with the posted filter form and shows one page of them in Repeater1. When the
 * cdm_base_inf record chosen by the sort_id query parameter holds a list of flow ids, the search
 * is narrowed to those ids. Page_Load checks two permission codes, loads the current user's
 * position codes and builds the page chrome. On the first request it also fills the dropdowns, and
 * on every request it calls searchOrders, which turns the form values into a WHERE clause, counts
 * the matches and binds the current page. The protected formatting methods read p_value and
 * sort_id, which Page_Load sets, so their output depends on it having run.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Security.Cryptography;

using FilterWordNameSpace;
using DateFormatNameSpace;

public class MIS_crm_client_management_weixin_group_delete_band : System.Web.UI.Page
{
    /// <summary>
    /// Server controls for the filter form; searchOrders reads the posted values straight from
    /// Request.Form under the same names.
    /// </summary>
    protected HtmlInputText c_flow_id;
    protected HtmlInputText cCompany;
    protected HtmlSelect cTrade;
    protected HtmlSelect client_status;
    protected HtmlSelect cType;
    protected HtmlSelect client_property;
    protected HtmlInputText last_use_name;
    protected HtmlInputHidden last_use_username;
    protected HtmlSelect cUser_state;
    protected HtmlInputHidden area_innerid;
    protected HtmlInputHidden area_all_code;
    protected HtmlInputText area_all_name;
    protected HtmlInputText city_all_name;
    protected HtmlInputText cAddress;
    protected HtmlInputText cUser;
    protected HtmlInputHidden cUsername;
    protected HtmlInputText history_time_start;
    protected HtmlInputText history_time_end;
    protected HtmlInputText show_row;
    protected Repeater Repeater1;
    protected Wuqi.Webdiyer.AspNetPager AspNetPager1;
    protected HtmlForm form1;

    /// <summary>
    /// Login name taken from the oabusyusername cookie when the field is initialized; a missing
    /// cookie gives an empty string, and that value flows into every per-user query below.
    /// </summary>
    protected string user_username = HttpContext.Current.Request.Cookies["oabusyusername"] == null ? "" : HttpContext.Current.Request.Cookies["oabusyusername"].Value;
    protected string user_name = ""; //姓名
    protected string user_dept = ""; //部门

    /// <summary>
    /// Initial position codes. get_user_info overwrites them from userinf_view and restores this
    /// value whenever the looked-up code is empty, so the visibility filter in searchOrders never
    /// builds its LIKE patterns around an empty code.
    /// </summary>
    protected string user_assist_position_all_code = "jalnevik2015";
    protected string user_position_all_code = "jalnevik2015";

    protected string sort_id = "";

    protected string index_top_content = ""; //报表标题
    protected string search_term_up_content = ""; //查询条件头部
    protected string search_term_down_content = ""; //查询条件底部
    protected string search_result_up_content = ""; //查询头部
    protected string search_result_down_content = ""; //查询底部

    protected string p_value = "";

    /// <summary>
    /// Results of Get_userpopedom: popedom101727 below 1 refuses the page, and popedom101724 below
    /// 1 adds the record-visibility restriction in searchOrders.
    /// </summary>
    protected int popedom101727;
    protected int popedom101724;

    protected void Page_Load(object sender, EventArgs e)
    {
        new UserEfficacyNameSpace.UserEfficacy().GetUserEfficacy();

        UserPopedomNameSpace.UserPopedom up = new UserPopedomNameSpace.UserPopedom();
        this.popedom101727 = up.Get_userpopedom("19.101727");//岗位权限
        this.popedom101724 = up.Get_userpopedom("19.101724");//岗位权限

        HtmEndNameSpace.HtmEnd htmend = new HtmEndNameSpace.HtmEnd();
        if (this.popedom101727 < 1)
        {
            htmend.GetHtmEnd("你未被授权访问本页面，如有需要请联系你的主管领导解决！19.101727客户分配");
        }

        // A missing or empty sort_id is rejected. Appending "CS" and comparing with "CS" is true
        // only for null or empty strings, and the class uses this idiom throughout.
        sort_id = Request["sort_id"]; if (sort_id + "CS" == "CS") { htmend.GetHtmEnd("ID参数传入错误"); }

        // Must run before searchOrders, which embeds the position codes loaded here in the
        // visibility filter.
        get_user_info(user_username);

        BackGroundNameSpace.BackGround bg = new BackGroundNameSpace.BackGround();
        this.index_top_content = bg.Index_top("微信群组删除绑定", "当前位置：CRM->&nbsp;客户管理", "8864", "", "");
        this.search_term_up_content = bg.Search_term_up("查询条件");
        this.search_term_down_content = bg.Search_term_down();

        string search_con = "";
        this.search_result_up_content = bg.Search_result_up("查询结果", search_con);
        this.search_result_down_content = bg.Search_result_down();

        // Per-user column layout for this table page, parsed later by GetTableWidth and
        // table_show_no_style.
        p_value = get_p_value("crm_client_use_management");

        // The dropdowns are filled only on the first request; on postbacks their items come back
        // through view state, and filling them again would duplicate them.
        if (!IsPostBack)
        {
            // These values are replaced on the same first request: nothing has been posted yet, so
            // searchOrders finds no dates and sets the fields to two years ago and to tomorrow.
            history_time_start.Value = System.DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd");
            history_time_end.Value = System.DateTime.Now.ToString("yyyy-MM-dd");

            get_cType();
            get_cTrade();
            get_client_property();
            get_cUser_state();
        }

        // Runs on every request, postbacks included, so a pager click searches here and again in
        // AspNetPager1_PageChanged.
        searchOrders();
    }

    /// <summary>
    /// Each non-empty filter appends an " and (...)" fragment to c; the leading " and" is then cut
    /// off and replaced by " where".
    /// </summary>
    private void searchOrders()
    {
        FilterWordNameSpace.FilterWord fd = new FilterWordNameSpace.FilterWord();

        // Comma-separated flow ids from the sort_id record; when present they limit the result to
        // those clients.
        string id = get_band_client();

        string sc_c_flow_id = fd.GetFilterWord(Request.Form["c_flow_id"]);
        string sc_cCompany = fd.GetFilterWord(Request.Form["cCompany"]);
        // The two free-text fields go through GetFilterWord, and the rest through sql_safe, which
        // doubles single quotes before the values are joined into the SQL text.
        string sc_cTrade = sql_safe(Request.Form["cTrade"]);
        string sc_cState = sql_safe(Request.Form["client_status"]);
        string sc_cType = sql_safe(Request.Form["cType"]);
        string sc_cType_v = sql_safe(Request.Form["client_property"]);
        string sc_history_time_start = sql_safe(Request.Form["history_time_start"]);
        string sc_cUsername = sql_safe(Request.Form["cUsername"]);
        string sc_cUser_state = sql_safe(Request.Form["cUser_state"]);
        // The value posted as city_all_name is matched with LIKE '%...%' against
        // CRM_client.city_all_name.
        string sc_area_innerid = sql_safe(Request.Form["city_all_name"]);
        string sc_area_all_code = sql_safe(Request.Form["area_all_code"]);
        string sc_cAddress = sql_safe(Request.Form["cAddress"]);
        string sc_last_use_username = sql_safe(Request.Form["last_use_username"]);

        // When no start date is posted, the start defaults to two years before now and is written
        // back to the field.
        if (sc_history_time_start + "CS" == "CS")
        {
            System.DateTime nw = System.DateTime.Now;
            System.DateTime dd = nw.AddYears(-2);
            sc_history_time_start = dd.ToString("yyyy-MM-dd");

            history_time_start.Value = sc_history_time_start;
        }

        // The end date is either generated here or parsed by Convert.ToDateTime and reformatted,
        // so a value that cannot be parsed makes the conversion throw.
        string sc_history_time_end = Request.Form["history_time_end"];

        if (sc_history_time_end + "CS" == "CS")
        {
            System.DateTime nw = System.DateTime.Now;
            System.DateTime dd = nw.AddDays(+1);
            sc_history_time_end = dd.ToString("yyyy-MM-dd");

            history_time_end.Value = sc_history_time_end;
        }
        else
        {
            // One day is added because the query tests history_time < end; picking day D becomes
            // "< D+1", which keeps every time within day D.
            DateTime edtime = Convert.ToDateTime(sc_history_time_end);
            DateTime dd = edtime.AddDays(+1);
            sc_history_time_end = dd.ToString("yyyy-MM-dd");
        }

        int showrow;
        // TryParse leaves 0 when show_row is missing or not a number, and any value below 1 falls
        // back to 30 rows per page.
        int.TryParse(Request.Form["show_row"], out showrow);

        if (showrow + "CS" == "CS" || showrow < 1)
        {
            showrow = 30;
        }

        // The right outer joins keep every CRM_client row even without a matching user or
        // position; mis_position supplies position_all_code for the visibility filter.
        string b = "select CRM_client.cid,CRM_client.c_flow_id,CRM_client.c_own_id,CRM_client.client_status,CRM_client.cCompany,CRM_client.cUser,CRM_client.cUsername,CRM_client.weixin_group from mis_position RIGHT OUTER JOIN userinf ON mis_position.inner_id = userinf.position_inner_id RIGHT OUTER JOIN CRM_client ON userinf.username = CRM_client.cUsername";
        string c = "";

        if (sc_c_flow_id + "CS" != "CS")
        {
            c = c + " and (CRM_client.c_flow_id like '%" + sc_c_flow_id + "%' or CRM_client.c_own_id like '%" + sc_c_flow_id + "%')";
        }

        if (sc_cCompany + "CS" != "CS")
        {
            c = c + " and (CRM_client.cCompany like '%" + sc_cCompany + "%')";
        }

        if (sc_cTrade + "CS" != "CS")
        {
            c = c + " and (CRM_client.industry_all_code like '" + sc_cTrade + "%')";
        }

        if (sc_cState + "CS" != "CS")
        {
            c = c + " and (CRM_client.client_status = '" + sc_cState + "')";
        }

        if (sc_cType + "CS" != "CS")
        {
            c = c + " and (CRM_client.cType = '" + sc_cType + "')";
        }

        if (sc_cType_v + "CS" != "CS")
        {
            c = c + " and (CRM_client.client_property = '" + sc_cType_v + "')";
        }

        if (sc_cUsername + "CS" != "CS")
        {
            c = c + " and (CRM_client.cUsername = '" + sc_cUsername + "')";
        }

        if (sc_last_use_username + "CS" != "CS")
        {
            c = c + " and (CRM_client.last_use_username = '" + sc_last_use_username + "')";
        }

        if (sc_cUser_state + "CS" != "CS")
        {
            c = c + " and (CRM_client.cUser_state = '" + sc_cUser_state + "')";
        }

        if (sc_area_innerid + "CS" != "CS")
        {
            c = c + " and (CRM_client.city_all_name like '%" + sc_area_innerid + "%')";
        }

        if (sc_cAddress + "CS" != "CS")
        {
            c = c + " and (CRM_client.cAddress like '%" + sc_cAddress + "%')";
        }

        if (sc_area_all_code + "CS" != "CS")
        {
            c = c + " and (CRM_client.cArea_all_code like '" + sc_area_all_code + "%')";
        }

        // Both date conditions are always added, because start and end were defaulted above, so c
        // is never empty when the where clause is built.
        if (sc_history_time_start + "CS" != "CS")
        {
            c = c + " and (CRM_client.history_time>='" + sc_history_time_start + "')";
        }

        if (sc_history_time_end + "CS" != "CS")
        {
            c = c + " and (CRM_client.history_time<'" + sc_history_time_end + "')";
        }

        // Without the 19.101724 grant, only these clients remain: unprotected ones, protected ones
        // owned by the user, ones listing the user or the user's positions among the editors, and
        // ones whose owner's position_all_code starts with the user's code followed by at least
        // one more character.
        if (popedom101724 < 1)
        {
            c = c + " and (CRM_client.client_protect_status='0' or (CRM_client.client_protect_status='1' and CRM_client.cUsername='" + sql_safe(user_username) + "') or CRM_client.edit_username like '%," + sql_safe(user_username) + ",%' or CRM_client.edit_position_code like '%," + user_position_all_code + ",%' or CRM_client.edit_position_code like '%," + user_assist_position_all_code + ",%' or mis_position.position_all_code like '" + user_position_all_code + "_%' or mis_position.position_all_code like '" + user_assist_position_all_code + "_%')";
        }

        if (id + "CS" != "CS")
        {
            // Turns the id list into OR-ed equalities: "A1,A2" becomes c_flow_id='A1' or
            // c_flow_id='A2' inside one pair of parentheses.
            id = id.Replace(",","' or CRM_client.c_flow_id='");

            c = c + " and (CRM_client.c_flow_id='" + id + "')";
        }

        if (c + "CS" != "CS")
        {
            // Every fragment starts with the four characters " and", and Right keeps all the rest,
            // so " and (x) and (y)" becomes " where  (x) and (y)".
            c = " where " + Right(c, c.Length - 4);
        }

        // Voided clients (status 0) are always excluded, in addition to any posted status filter.
        c = c + " and (CRM_client.client_status<>'0')";

        string d = b + c + " order by CRM_client.history_time desc";

        DbConnNameSpace.DbConn dbc = new DbConnNameSpace.DbConn();

        // The full query runs once only to count rows for the pager, then again through
        // GetDataSetPage for the current page.
        DataSet count = dbc.GetDataSet(d, "menuTable");
        DataTable count_table = count.Tables["menuTable"];

        this.AspNetPager1.RecordCount = count_table.Rows.Count;
        this.AspNetPager1.AlwaysShow = true;
        this.AspNetPager1.PageSize = showrow;

        // The offset is PageSize times the zero-based page: page 3 at 30 rows skips 60 and fetches
        // rows 61 to 90.
        DataSet ds = dbc.GetDataSetPage(d, this.AspNetPager1.PageSize * (this.AspNetPager1.CurrentPageIndex - 1), this.AspNetPager1.PageSize, "pageTable");
        Repeater1.DataSource = ds.Tables["pageTable"];
        Repeater1.DataBind();
        this.AspNetPager1.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", this.AspNetPager1.CurrentPageIndex, this.AspNetPager1.PageCount, this.AspNetPager1.RecordCount, this.AspNetPager1.PageSize);
    }

    /// <summary>
    /// Re-runs the search so the repeater shows the page the pager now points to.
    /// </summary>
    protected void AspNetPager1_PageChanged(object sender, EventArgs e)
    {
        searchOrders();
    }

    /// <summary>
    /// Returns template_content of the cdm_base_inf row whose id is sort_id, or empty when no row
    /// matches.
    /// </summary>
    protected string get_band_client()
    {
        string return_v = "";

        string a = "select template_content from cdm_base_inf where id='" + sql_safe(sort_id) + "'";

        DbConnNameSpace.DbConn dbc = new DbConnNameSpace.DbConn();

        DataSet ds = dbc.GetDataSet(a, "menuTable");
        DataTable return_val = ds.Tables["menuTable"];

        if (return_val != null && return_val.Rows.Count > 0)
        {
            return_v = return_val.Rows[0]["template_content"].ToString();
        }

        return return_v;
    }

    //页面传值
    private string get_p_value(string table_sort)
    {
        // Returns the saved m_value for this user and table page, or empty when none is saved;
        // table_sort is inserted as given while the user name is escaped.
        string return_v = "";

        string a = "select m_value from scm_table_col_personal_value where table_page='" + table_sort + "' and username='" + sql_safe(user_username) + "'";

        DbConnNameSpace.DbConn dbc = new DbConnNameSpace.DbConn();

        DataSet ds = dbc.GetDataSet(a, "menuTable");
        DataTable return_val = ds.Tables["menuTable"];

        if (return_val != null && return_val.Rows.Count > 0)
        {
            return_v = return_val.Rows[0]["m_value"].ToString();
        }

        return return_v;
    }

    //获取表格宽度
    protected string GetTableWidth()
    {
        // Defaults to 750 when no layout is saved. Otherwise p_value holds "$"-separated entries
        // "name,visible,width,align", and only visible entries add their width:
        // "a,1,100,0$b,0,50,1$c,1,80,2" gives 180.
        string r_v = "750";

        if (p_value + "CS" != "CS")
        {
            int ok_w = 0;
            string[] comand_page = p_value.Split(new char[] { '$' }, StringSplitOptions.RemoveEmptyEntries);

            foreach (string cp in comand_page)
            {
                string[] cp_array = cp.Split(',');

                if (cp_array[1] + "CS" == "1CS")
                {
                    ok_w = ok_w + Convert.ToInt32(cp_array[2]);
                }
            }

            r_v = ok_w.ToString();
        }

        return r_v;
    }

    /// <summary>
    /// Builds an inline style for column td_name. The passed ds_value, dw_value and da_value are
    /// defaults, replaced by the saved entry with that name when one exists.
    /// </summary>
    protected string table_show_no_style(string td_name, string ds_value, string dw_value, string da_value)
    {
        string return_v = "";

        int ok_if = 0;

        if (p_value + "CS" != "CS")
        {
            string[] comand_page = p_value.Split(new char[] { '$' }, StringSplitOptions.RemoveEmptyEntries);

            foreach (string cp in comand_page)
            {
                string[] cp_array = cp.Split(',');

                if (cp_array[0] + "CS" == td_name + "CS")
                {
                    ok_if = 1;

                    // A visible flag of 1 gives display:'' and any other flag gives display:none.
                    if (cp_array[1] + "CS" == "1CS")
                    {
                        ds_value = "''";
                    }
                    else
                    {
                        ds_value = "none";
                    }

                    dw_value = cp_array[2] + "px";

                    // Alignment code 0 is center, 1 is left, and any other value is right.
                    if (cp_array[3] + "CS" == "0CS")
                    {
                        da_value = "center";
                    }
                    else if (cp_array[3] + "CS" == "1CS")
                    {
                        da_value = "left";
                    }
                    else
                    {
                        da_value = "right";
                    }
                }

                // Rebuilt for each entry from the current values, so it ends with the last match's
                // settings or the defaults. The check below covers an empty p_value, where the
                // loop never runs.
                return_v = ("display:" + ds_value + ";width:" + dw_value + ";text-align:" + da_value + ";");
            }
        }

        if (ok_if == 0)
        {
            return_v = ("display:" + ds_value + ";width:" + dw_value + ";text-align:" + da_value + ";");
        }

        return return_v;
    }

    protected string border_CSS(int top_w, int bottom_w, int left_w, int right_w)
    {
        string return_v = "";

        return_v = "border-top:" + top_w + "px solid #999999;border-bottom:" + bottom_w + "px solid #999999;border-left:" + left_w + "px solid #999999;border-right:" + right_w + "px solid #999999;";

        return return_v;
    }

    /// <summary>
    /// Returns the first length characters, or empty for an empty param; a length beyond param's
    /// length makes Substring throw.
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
    /// Returns the last length characters; searchOrders uses it to drop the leading " and".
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

    /// <summary>
    /// Doubles single quotes so the value can sit inside a quoted SQL literal; null stays null,
    /// which joins as empty text and passes the empty checks.
    /// </summary>
    private string sql_safe(string param)
    {
        if (param == null)
        {
            return null;
        }

        return param.Replace("'", "''");
    }

    private void get_cType()
    {
        // The blank first entry posts an empty value, so an unselected list adds no filter.
        cType.Items.Add(new ListItem("请选择", ""));

        string a = "select sort_content_name from cdm_base_inf where sort_id='1002' and sort_level=2 order by sort_number asc";

        DbConnNameSpace.DbConn dbc = new DbConnNameSpace.DbConn();

        DataSet ds = dbc.GetDataSet(a, "getTable");
        DataTable return_val = ds.Tables["getTable"];

        if (return_val != null && return_val.Rows.Count > 0)
        {
            for (int i = 0; i < return_val.Rows.Count; i++)
            {
                cType.Items.Add(new ListItem(return_val.Rows[i]["sort_content_name"].ToString(), return_val.Rows[i]["sort_content_name"].ToString()));
            }
        }
    }

    private void get_cTrade()
    {
        cTrade.Items.Add(new ListItem("请选择", ""));

        string a = "select industry_all_code,industry_short_name,industry_level from crm_industry order by industry_all_code asc";

        DbConnNameSpace.DbConn dbc = new DbConnNameSpace.DbConn();

        DataSet ds = dbc.GetDataSet(a, "getTable");
        DataTable return_val = ds.Tables["getTable"];

        if (return_val != null && return_val.Rows.Count > 0)
        {
            for (int i = 0; i < return_val.Rows.Count; i++)
            {
                string td_name1 = "";
                // Each level above 1 adds one "——" prefix, so a level-3 industry shows two. The
                // posted value is the full industry_all_code, and the filter matches it as a
                // prefix, so sub-industries match too.
                for (int j = 2; j <= Convert.ToInt32(return_val.Rows[i]["industry_level"].ToString()); j++)
                {
                    td_name1 = td_name1 + "——";
                }

                cTrade.Items.Add(new ListItem(td_name1 + return_val.Rows[i]["industry_short_name"].ToString(), return_val.Rows[i]["industry_all_code"].ToString()));
            }
        }
    }

    private void get_client_property()
    {
        // Values 0 and 1 are the codes Getclient_property renders.
        client_property.Items.Add(new ListItem("请选择", ""));
        client_property.Items.Add(new ListItem("企业", "0"));
        client_property.Items.Add(new ListItem("个人", "1"));
    }

    private void get_cUser_state()
    {
        cUser_state.Items.Add(new ListItem("请选择", ""));
        // Value 1 means not yet claimed and 0 means claimed, the same coding Getuse_state reads.
        cUser_state.Items.Add(new ListItem("未领用", "1"));
        cUser_state.Items.Add(new ListItem("已领用", "0"));

        cUser_state.SelectedIndex = 0;
    }

    protected string GetDateFormatDay(string info_time)
    {
        // Null or empty input is shown as a dash.
        if (info_time + "CS" != "CS")
        {
            DateFormatNameSpace.DateFormat dc = new DateFormatNameSpace.DateFormat();
            info_time = dc.GetDateFormat(info_time);
        }
        else
        {
            info_time = "—";
        }

        return info_time;
    }


    protected string Getclient_property(string info_time)
    {
        // Only code 1 shows as personal, in blue; any other value, empty included, shows as
        // enterprise.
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

    /// <summary>
    /// Maps status codes 0 to 6 to labels. Once one check matches, info holds label text that no
    /// later code equals, so at most one replacement happens; unknown codes come back unchanged.
    /// </summary>
    protected string Getclient_status(string info)
    {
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
        // Only 0 shows as claimed; any other value, empty included, shows as unclaimed.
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

    /// <summary>
    /// Marks a row's checkbox as checked and disabled when its flow id is in the sort_id record's
    /// list, and queries that list again on each call. Wrapping both sides in commas makes the
    /// match exact: "A1" is found in ",A1,A2," but not in ",A11,".
    /// </summary>
    protected string checked_v(string info)
    {
        string return_v = "";

        string a = "select template_content from cdm_base_inf where id='" + sql_safe(sort_id) + "'";

        DbConnNameSpace.DbConn dbc = new DbConnNameSpace.DbConn();

        DataSet ds = dbc.GetDataSet(a, "menuTable");
        DataTable return_val = ds.Tables["menuTable"];

        if (return_val != null && return_val.Rows.Count > 0)
        {
            //获取选中的值
            string bb = return_val.Rows[0]["template_content"].ToString();

            if (bb + "CS" != "CS")
            {
                bb = "," + bb + ",";

                if (bb.IndexOf("," + info + ",") > -1)
                {
                    return " checked disabled";
                }
            }
        }

        return return_v;
    }

    /// <summary>
    /// Loads the name, department and both position codes for the login name; when no row is found,
    /// the fields keep their initial values.
    /// </summary>
    private void get_user_info(string username)
    {
        string info_sql = "select name,userdept,position_all_code,assist_position_all_code from userinf_view where username='" + sql_safe(username) + "'";

        DbConnNameSpace.DbConn dbc = new DbConnNameSpace.DbConn();

        DataSet ds = dbc.GetDataSet(info_sql, "menuTable");
        DataTable return_val = ds.Tables["menuTable"];

        if (return_val != null && return_val.Rows.Count > 0)
        {
            user_name = return_val.Rows[0]["name"].ToString();
            user_dept = return_val.Rows[0]["userdept"].ToString();
            user_position_all_code = return_val.Rows[0]["position_all_code"].ToString();

            user_assist_position_all_code = return_val.Rows[0]["assist_position_all_code"].ToString();

            if (user_assist_position_all_code + "CS" == "CS")
            {
                user_assist_position_all_code = "jalnevik2015";
            }
            if (user_position_all_code + "CS" == "CS")
            {
                user_position_all_code = "jalnevik2015";
            }
        }
    }
}
