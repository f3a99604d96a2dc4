/*
 * Serves a CRM page listing client contacts whose next birthday falls within a chosen number of
 * days, nearest first. Page_Load checks two permission codes, builds the page chrome, and loads
 * the user's column layout string into p_value. On the first request it also fills the filter
 * dropdowns, then it runs searchOrders on every request. searchOrders reads the posted filters and
 * builds one SQL SELECT with a computed left_day column. It counts the full result and binds one
 * page of it to Repeater1 through AspNetPager1. Markup calls the protected helpers while rows
 * bind, turning stored codes into labels and p_value into per-column styles.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Text.RegularExpressions;

public partial class MIS_crm_client_contact_birthday : System.Web.UI.Page
{
    /// <summary>
    /// Login name read from the oabusyusername cookie, or an empty string when the cookie is
    /// absent. It is evaluated when the page object is constructed, so it is set before Page_Load.
    /// It narrows the column-layout lookup and the protected-client filter.
    /// </summary>
    protected string user_username = System.Web.HttpContext.Current.Request.Cookies["oabusyusername"] == null ? "" : System.Web.HttpContext.Current.Request.Cookies["oabusyusername"].Value;
    protected string index_top_content = "";
    protected string search_term_up_content = "";
    protected string search_term_down_content = "";
    protected string search_result_up_content = "";
    protected string search_result_down_content = "";
    /// <summary>
    /// Column layout for this user, as '$'-separated rows of "name,visible,width,align". It is
    /// loaded once per request in Page_Load and read by GetTableWidth and table_show_no_style.
    /// </summary>
    protected string p_value = "";
    /// <summary>
    /// Both permission levels come from Get_userpopedom; a value below 1 means the permission is
    /// not held.
    /// </summary>
    protected int popedom101724;
    protected int popedom101810;

    protected void Page_Load(object sender, EventArgs e)
    {
        UserPopedomNameSpace.UserPopedom public_userpopedom = new UserPopedomNameSpace.UserPopedom();
        popedom101724 = public_userpopedom.Get_userpopedom("19.101724");
        popedom101810 = public_userpopedom.Get_userpopedom("19.101810");

        HtmEndNameSpace.HtmEnd public_href = new HtmEndNameSpace.HtmEnd();
        // Without the 101810 permission the refusal text is passed to GetHtmEnd; the code after it
        // still runs here unless GetHtmEnd itself stops the response.
        if (popedom101810 < 1)
        {
            public_href.GetHtmEnd("你未被授权访问本页面，如有需要请联系你的主管领导解决！19.101810维护客户联系人信息");
        }

        BackGroundNameSpace.BackGround public_top_bottom = new BackGroundNameSpace.BackGround();
        index_top_content = public_top_bottom.Index_top("联系人生日提醒", "当前位置：CRM->&nbsp;客户联系人管理", "8744", "", "");
        search_term_up_content = public_top_bottom.Search_term_up("查询条件");
        search_term_down_content = public_top_bottom.Search_term_down();
        // Add, edit and view buttons call client-side functions add_order, edit_order and
        // view_order, which the page markup must define.
        string button_str = "";
        button_str += "<div id=\"crm_add\" onclick=\"javascript:add_order();\" style=\"float:right;border:0;background:url(images/obtn_48.gif);width:48px;height:21px;line-height:21px;cursor:pointer;margin-right:1px;text-align:center;\" onmouseout = \"javascript:this.style.backgroundPosition = \'0 0\';\" onMouseOver=\"javascript:this.style.backgroundPosition = \'0 -21px\';\"><img src=\"images/mrp_add.gif\" border=\"0\" align=\"absmiddle\" title=\"新增客户联系人明细\"></div>";
        button_str += "<div id=\"crm_edit\" onclick=\"javascript:edit_order();\" style=\"float:right;border:0;background:url(images/obtn_48.gif);width:48px;height:21px;line-height:21px;cursor:pointer;margin-right:1px;text-align:center;\" onmouseout = \"javascript:this.style.backgroundPosition = \'0 0\';\" onMouseOver=\"javascript:this.style.backgroundPosition = \'0 -21px\';\"><img src=\"images/mrp_edit.gif\" border=\"0\" align=\"absmiddle\" title=\"编辑客户联系人明细\"></div>";
        button_str += "<div id=\"crm_view\" onclick=\"javascript:view_order();\" style=\"float:right;border:0;background:url(images/obtn_48.gif);width:48px;height:21px;line-height:21px;cursor:pointer;margin-right:1px;text-align:center;\" onmouseout = \"javascript:this.style.backgroundPosition = \'0 0\';\" onMouseOver=\"javascript:this.style.backgroundPosition = \'0 -21px\';\"><img src=\"images/mrp_see.gif\" border=\"0\" align=\"absmiddle\" title=\"查看客户联系人明细\"></div>";
        search_result_up_content = public_top_bottom.Search_result_up("查询结果", button_str);
        search_result_down_content = public_top_bottom.Search_result_down();

        // p_value must be loaded before the Repeater binds, because the width and style helpers
        // read it for every row.
        p_value = get_p_value("crm_client_contact_birthday");

        // Dropdown items are added only on the first request; on postback they come back from view
        // state, and adding them again would duplicate every entry.
        if (!IsPostBack)
        {
            get_frist_value();
        }
        // Runs on postbacks too, so the list always reflects the current form values.
        searchOrders();
    }

    /// <summary>
    /// Fills the filter dropdowns. The first entry of each is "请选择" with value "", and searchOrders
    /// skips an empty value, so that entry means no filter on that field.
    /// </summary>
    private void get_frist_value()
    {
        //客户类型
        string detail_content2 = get_base_inf_detail("client_trade_base_inf_id");
        // Appending "CS" and comparing to "CS" is true only for null or empty, so each dropdown is
        // filled only when its base data returned names.
        if (detail_content2 + "CS" != "CS")
        {
            get_ctrade(detail_content2);
        }

        //客户等级
        string detail_content3 = get_base_inf_detail("client_grade_base_inf_id");
        if (detail_content3 + "CS" != "CS")
        {
            get_cType(detail_content3);
        }

        //客户条件
        client_property.Items.Add(new ListItem("请选择", ""));
        client_property.Items.Add(new ListItem("企业", "0"));
        client_property.Items.Add(new ListItem("个人", "1"));

        //客户来源
        string detail_content8 = get_base_inf_detail("client_source_base_inf_id");
        if (detail_content8 + "CS" != "CS")
        {
            get_client_source(detail_content8);
        }

        // The yes/no lists post "0" or "1", and these are compared as text to the stored contact
        // columns.
        contact_like_smoking.Items.Add(new ListItem("请选择", ""));
        contact_like_smoking.Items.Add(new ListItem("否", "0"));
        contact_like_smoking.Items.Add(new ListItem("是", "1"));

        contact_like_drinking.Items.Add(new ListItem("请选择", ""));
        contact_like_drinking.Items.Add(new ListItem("否", "0"));
        contact_like_drinking.Items.Add(new ListItem("是", "1"));

        contact_like_tea.Items.Add(new ListItem("请选择", ""));
        contact_like_tea.Items.Add(new ListItem("否", "0"));
        contact_like_tea.Items.Add(new ListItem("是", "1"));

        contact_sex.Items.Add(new ListItem("请选择", ""));
        contact_sex.Items.Add(new ListItem("男", "0"));
        contact_sex.Items.Add(new ListItem("女", "1"));

        contact_drive_license.Items.Add(new ListItem("请选择", ""));
        contact_drive_license.Items.Add(new ListItem("否", "0"));
        contact_drive_license.Items.Add(new ListItem("是", "1"));

        contact_car.Items.Add(new ListItem("请选择", ""));
        contact_car.Items.Add(new ListItem("否", "0"));
        contact_car.Items.Add(new ListItem("是", "1"));

        contact_status.Items.Add(new ListItem("请选择", ""));
        contact_status.Items.Add(new ListItem("正常", "1"));
        contact_status.Items.Add(new ListItem("作废", "0"));
        // Preselects "正常" (value "1"). On the first GET nothing is posted, so the initial search
        // is not filtered by status; the filter applies from the first postback on.
        contact_status.SelectedIndex = 1;
    }

    /// <summary>
    /// Doubles each single quote so a value stays inside the quoted SQL literal it is concatenated
    /// into. Null is passed through as null.
    /// </summary>
    private static string SqlText(string value)
    {
        return value == null ? null : value.Replace("'", "''");
    }

    /// <summary>
    /// Returns a SQL Server expression for the days from show_now to the contact's next birthday,
    /// counting today as 0.
    /// </summary>
    private static string GetLeftDaySql(string show_now)
    {
        // Whole years between birth date and now; adding them to the birthday gives this year's
        // birthday.
        string years = "datediff(year,cdm_client_contact_inf.contact_birthday,'" + show_now + "')";
        string birthday = "dateadd(year," + years + ",cdm_client_contact_inf.contact_birthday)";
        // If this year's birthday is already past, the year after is used. Example: birthday
        // 1990-03-10 and now 2024-12-20 give 34 years and 2024-03-10, which is negative, so
        // 2025-03-10 is used, 80 days away. datediff(day) counts date boundaries, so the time in
        // show_now does not shift the result.
        return "datediff(day,'" + show_now + "',case when datediff(day,'" + show_now + "'," + birthday + ")<0 then dateadd(year," + years + "+1,cdm_client_contact_inf.contact_birthday) else " + birthday + " end)";
    }

    /// <summary>
    /// Builds and runs the birthday search. Each non-empty posted field adds one " and (...)"
    /// clause to strTemp, and the clauses are all combined with AND.
    /// </summary>
    private void searchOrders()
    {
        //过滤非法参数
        FilterWordNameSpace.FilterWord FilterWord3 = new FilterWordNameSpace.FilterWord();

        // Only the two free-text identity fields pass through GetFilterWord; every field is still
        // quote-escaped by SqlText when it is put into the SQL.
        string c_flow_id = FilterWord3.GetFilterWord(Request.Form["c_flow_id"]);
        string cCompany = FilterWord3.GetFilterWord(Request.Form["cCompany"]);
        string cTrade = Request.Form["cTrade"];
        string client_status = Request.Form["client_status"];
        string cType = Request.Form["cType"];
        string client_property = Request.Form["client_property"];
        string cUsername = Request.Form["cUsername"];
        string client_source = Request.Form["client_source"];
        string contact_name = Request.Form["contact_name"];
        string contact_like_smoking = Request.Form["contact_like_smoking"];
        string contact_like_drinking = Request.Form["contact_like_drinking"];
        string contact_like_tea = Request.Form["contact_like_tea"];
        string contact_drive_license = Request.Form["contact_drive_license"];
        string contact_car = Request.Form["contact_car"];
        string contact_sex = Request.Form["contact_sex"];
        string contact_status = Request.Form["contact_status"];
        //距生日天数
        string date_left = Request.Form["date_left"];
        // An empty or missing days value defaults to 30, and the input is set to 30 too, so the
        // form shows the window actually used.
        if (date_left + "CS" == "CS")
        {
            date_left = "30";
            this.date_left.Value = "30";
        }
        //查询数量
        int show_row = Convert.ToInt32(Request.Form["show_row"]);
        if (show_row + "CS" == "CS" || show_row < 1)
        {
            show_row = 30;
        }

        //当前日期
        string show_now;
        DateTime show_now_date = System.DateTime.Now;
        // The same timestamp is embedded in the select list, the filter and the ORDER BY, so all
        // three compute left_day from one moment.
        show_now = show_now_date.ToString("yyyy-MM-dd HH:mm:ss");

        string strFrom = "", strTemp = "";
        // The RIGHT OUTER JOIN keeps contacts with no matching client row; their CRM_client
        // columns are NULL, so any client-field filter drops them.
        strFrom = "SELECT cdm_client_contact_inf.belong_client_flow_id, CRM_client.cid, CRM_client.c_flow_id, CRM_client.cCompany, CRM_client.c_own_id," +
        "CRM_client.cTrade,CRM_client.client_status,CRM_client.cType,CRM_client.client_property,CRM_client.client_group,CRM_client.cUsername," +
        "CRM_client.cUser,CRM_client.client_source,CRM_client.first_contact_time,cdm_client_contact_inf.id,cdm_client_contact_inf.contact_flow_id," +
        "cdm_client_contact_inf.contact_name,cdm_client_contact_inf.contact_nick_name,cdm_client_contact_inf.contact_birthday," +
        "cdm_client_contact_inf.contact_position,cdm_client_contact_inf.contact_dept,cdm_client_contact_inf.contact_tel,cdm_client_contact_inf.contact_mobile," +
        "cdm_client_contact_inf.contact_email,cdm_client_contact_inf.contact_like_smoking,cdm_client_contact_inf.contact_like_drinking," +
        "cdm_client_contact_inf.contact_like_tea,cdm_client_contact_inf.contact_drive_license,cdm_client_contact_inf.contact_car,cdm_client_contact_inf.contact_sex," +
        "cdm_client_contact_inf.contact_status,CRM_client.history_time,cdm_client_contact_inf.contact_illness,cdm_client_contact_inf.contact_diet" +
        "," + GetLeftDaySql(show_now) + " as left_day" +
        " FROM CRM_client RIGHT OUTER JOIN cdm_client_contact_inf ON CRM_client.c_flow_id = cdm_client_contact_inf.belong_client_flow_id";

        strTemp = "";
        if (c_flow_id + "CS" != "CS")
        {
            // The number search matches as a substring of either the contact's owning client flow
            // id or the client's own id.
            strTemp = strTemp + " and (cdm_client_contact_inf.belong_client_flow_id like '%" + SqlText(c_flow_id) + "%' or CRM_client.c_own_id like '%" + SqlText(c_flow_id) + "%')";
        }
        if (cCompany + "CS" != "CS")
        {
            strTemp = strTemp + " and (CRM_client.cCompany like '%" + SqlText(cCompany) + "%')";
        }
        if (cTrade + "CS" != "CS")
        {
            // Dropdown values equal the base-data names, so these are exact text matches on the
            // stored names.
            strTemp = strTemp + " and (CRM_client.cTrade = '" + SqlText(cTrade) + "')";
        }
        if (client_status + "CS" != "CS")
        {
            strTemp = strTemp + " and (CRM_client.client_status = '" + SqlText(client_status) + "')";
        }
        if (cType + "CS" != "CS")
        {
            strTemp = strTemp + " and (CRM_client.cType = '" + SqlText(cType) + "')";
        }
        if (client_property + "CS" != "CS")
        {
            strTemp = strTemp + " and (CRM_client.client_property = '" + SqlText(client_property) + "')";
        }
        if (cUsername + "CS" != "CS")
        {
            strTemp = strTemp + " and (CRM_client.cUsername = '" + SqlText(cUsername) + "')";
        }
        if (client_source + "CS" != "CS")
        {
            strTemp = strTemp + " and (CRM_client.client_source = '" + SqlText(client_source) + "')";
        }
        if (contact_name + "CS" != "CS")
        {
            strTemp = strTemp + " and (cdm_client_contact_inf.contact_name like '%" + SqlText(contact_name) + "%')";
        }
        if (contact_like_smoking + "CS" != "CS")
        {
            strTemp = strTemp + " and (cdm_client_contact_inf.contact_like_smoking = '" + SqlText(contact_like_smoking) + "')";
        }
        if (contact_like_drinking + "CS" != "CS")
        {
            strTemp = strTemp + " and (cdm_client_contact_inf.contact_like_drinking = '" + SqlText(contact_like_drinking) + "')";
        }
        if (contact_like_tea + "CS" != "CS")
        {
            strTemp = strTemp + " and (cdm_client_contact_inf.contact_like_tea = '" + SqlText(contact_like_tea) + "')";
        }
        if (contact_drive_license + "CS" != "CS")
        {
            strTemp = strTemp + " and (cdm_client_contact_inf.contact_drive_license = '" + SqlText(contact_drive_license) + "')";
        }
        if (contact_car + "CS" != "CS")
        {
            strTemp = strTemp + " and (cdm_client_contact_inf.contact_car = '" + SqlText(contact_car) + "')";
        }
        if (contact_sex + "CS" != "CS")
        {
            strTemp = strTemp + " and (cdm_client_contact_inf.contact_sex = '" + SqlText(contact_sex) + "')";
        }
        if (contact_status + "CS" != "CS")
        {
            strTemp = strTemp + " and (cdm_client_contact_inf.contact_status = '" + SqlText(contact_status) + "')";
        }
        // Always true here, because an empty value was already replaced by "30" above.
        if (date_left + "CS" != "CS")
        {
            int days_left;
            // A non-numeric value also falls back to a 30-day window.
            if (!int.TryParse(date_left, out days_left))
            {
                days_left = 30;
            }
            // Keeps birthdays from today (0) through days_left days ahead; with 30, a birthday 31
            // days away is left out.
            strTemp = strTemp + " and " + GetLeftDaySql(show_now) + " between 0 and " + days_left + "";
        }

        // Without the 101724 permission, only unprotected clients (client_protect_status '0') or
        // clients owned by the current user are listed.
        if (popedom101724 < 1)
        {
            strTemp = strTemp + " and (CRM_client.client_protect_status='0' or CRM_client.cUsername='" + SqlText(user_username) + "')";
        }

        if (strTemp + "CS" != "CS")
        {
            // Every clause starts with " and", so dropping its first 4 characters and prefixing "
            // where " turns " and (a) and (b)" into " where  (a) and (b)".
            strTemp = " where " + Right(strTemp, (strTemp.Length - 4));
        }

        // Sorting by the same left_day expression lists the nearest birthdays first.
        strFrom = strFrom + strTemp + " order by " + GetLeftDaySql(show_now) + " asc";

        DbConnNameSpace.DbConn DbConnBll = new DbConnNameSpace.DbConn();

        // The whole query runs once only to learn the total row count for the pager.
        DataSet ds = DbConnBll.GetDataSet(strFrom, "menuTable");
        DataTable dt = ds.Tables["menuTable"];

        AspNetPager1.RecordCount = dt.Rows.Count;
        AspNetPager1.AlwaysShow = true;
        AspNetPager1.PageSize = show_row;
        // Skips PageSize times the zero-based page index rows; page 3 of 30 rows starts at offset
        // 60 and takes 30.
        DataSet ds_pager = DbConnBll.GetDataSetPage(strFrom, AspNetPager1.PageSize * (AspNetPager1.CurrentPageIndex - 1), AspNetPager1.PageSize, "pageTable");
        Repeater1.DataSource = ds_pager.Tables["pageTable"];
        Repeater1.DataBind();
        // Shows current page, page count, record count and page size.
        AspNetPager1.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条",
            AspNetPager1.CurrentPageIndex,
            AspNetPager1.PageCount,
            AspNetPager1.RecordCount,
            AspNetPager1.PageSize);
    }

    protected void AspNetPager1_PageChanged(object sender, EventArgs e)
    {
        // Rebinds the list with the pager's new CurrentPageIndex.
        searchOrders();
    }

    /// <summary>
    /// Returns the stored column layout for a page key and the current user. It returns the first
    /// row's m_value, or an empty string when no row exists.
    /// </summary>
    private string get_p_value(string table_sort)
    {
        string m_value = "";

        string SelectedStrP;
        SelectedStrP = "select m_value from scm_table_col_personal_value where table_page='" + SqlText(table_sort) + "' and username='" + SqlText(user_username) + "'";

        DbConnNameSpace.DbConn DbConnBllP = new DbConnNameSpace.DbConn();

        DataSet reDSTableP = DbConnBllP.GetDataSet(SelectedStrP, "menuTable");
        DataTable reDTTableP = reDSTableP.Tables["menuTable"];

        if (reDTTableP != null && reDTTableP.Rows.Count > 0)
        {
            m_value = reDTTableP.Rows[0]["m_value"].ToString();
        }
        return m_value;
    }

    /// <summary>
    /// Adds up the widths of columns marked visible ("1" in the second field). With no layout it
    /// returns 1010; with a layout that hides every column it returns "0".
    /// </summary>
    protected string GetTableWidth()
    {
        string width_value = "1010";
        if (p_value + "CS" != "CS")
        {
            int temp_num = 0;
            // RemoveEmptyEntries skips the empty piece left by a trailing or doubled '$'. Each row
            // needs at least three comma fields, or the indexing throws.
            foreach (string td_row in p_value.Split(new char[] { '$' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] td_col = td_row.Split(',');
                if (td_col[1] + "CS" == "1CS")
                {
                    temp_num = temp_num + Convert.ToInt32(td_col[2]);
                }
            }
            width_value = temp_num.ToString();
        }
        return width_value;
    }

    /// <summary>
    /// Builds the inline style for one column from the defaults passed in, replaced by the layout
    /// row whose first field equals td_name.
    /// </summary>
    protected string table_show_no_style(string td_name, string ds_value, string dw_value, string da_value)
    {
        string act_table_show_no_style = "";

        int table_show_no_style_n = 0;
        if (p_value + "CS" != "CS")
        {
            foreach (string td_row in p_value.Split(new char[] { '$' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] td_col = td_row.Split(',');

                // On a match the parameters themselves are overwritten. The style is rebuilt on
                // each loop pass, so the last matching row wins and later rows repeat the matched
                // values.
                if (td_col[0] + "CS" == td_name + "CS")
                {
                    table_show_no_style_n = 1;
                    if (td_col[1] + "CS" == "1CS")
                    {
                        // A visible column gets display:'' and a hidden one display:none.
                        ds_value = "''";
                    }
                    else
                    {
                        ds_value = "none";
                    }
                    dw_value = td_col[2] + "px";

                    // Alignment code "0" gives center, "1" gives left, and any other value gives
                    // right.
                    if (td_col[3] + "CS" == "0CS")
                    {
                        da_value = "center";
                    }
                    else if (td_col[3] + "CS" == "1CS")
                    {
                        da_value = "left";
                    }
                    else
                    {
                        da_value = "right";
                    }
                }
                act_table_show_no_style = "display:" + ds_value + ";width:" + dw_value + ";text-align:" + da_value + ";";
            }
        }
        // With no layout, or no row for this column, the caller's defaults are used unchanged.
        if (table_show_no_style_n == 0)
        {
            act_table_show_no_style = "display:" + ds_value + ";width:" + dw_value + ";text-align:" + da_value + ";";
        }
        return act_table_show_no_style;
    }

    /// <summary>
    /// Each side takes its own pixel width, with one fixed grey colour; a width of 0 draws no line
    /// on that side.
    /// </summary>
    protected string border_CSS(int top_w, int bottom_w, int left_w, int right_w)
    {
        string border_string = "";
        border_string = "border-top:" + top_w + "px solid #999999;border-bottom:" + bottom_w + "px solid #999999;border-left:" + left_w + "px solid #999999;border-right:" + right_w + "px solid #999999;";
        return border_string;
    }

    /// <summary>
    /// Substring throws if length is negative or longer than param, and it also throws on null
    /// input.
    /// </summary>
    public static string Left(string param, int length)
    {
        //left函数的实现，返回param左边的字符
        string result = param.Substring(0, length);
        return result;
    }

    /// <summary>
    /// Takes the last length characters; for example Right(" and (x)", 4) gives "(x)", with a
    /// leading space kept.
    /// </summary>
    public static string Right(string param, int length)
    {
        //right函数的实现，返回param右边的字符
        string result = param.Substring(param.Length - length, length);
        return result;
    }

    /// <summary>
    /// Empty or null dates show as "—"; all others are formatted by DateFormat.
    /// </summary>
    protected string GetDateFormatDay(string info_time)
    {
        if (info_time + "CS" != "CS")
        {
            DateFormatNameSpace.DateFormat DateFormatc = new DateFormatNameSpace.DateFormat();
            info_time = DateFormatc.GetDateFormat(info_time);
        }
        else
        {
            info_time = "—";
        }
        return info_time;
    }

    /// <summary>
    /// Only "1" shows as 个人 in blue; every other value, including null, shows as 企业.
    /// </summary>
    protected string Getclient_property(string info_time)
    {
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
    /// Maps client status codes 0 through 6 to coloured labels. Any other value is returned
    /// unchanged, so unknown codes show raw.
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

    /// <summary>
    /// Unknown contact status values are shown as they are.
    /// </summary>
    protected string Getcontact_status(string info)
    {
        if (info + "CS" == "0CS")
        {
            info = "<font color=\"gray\">作废</font>";
        }
        if (info + "CS" == "1CS")
        {
            info = "<font color=\"green\">正常</font>";
        }
        return info;
    }

    /// <summary>
    /// Get_smoking, Get_drinking and Get_tea share one mapping: "0" is green 否, "1" is blue 是, and
    /// other values pass through.
    /// </summary>
    protected string Get_smoking(string info)
    {
        if (info + "CS" == "0CS")
        {
            info = "<font color=\"green\">否</font>";
        }
        if (info + "CS" == "1CS")
        {
            info = "<font color=\"blue\">是</font>";
        }
        return info;
    }

    protected string Get_drinking(string info)
    {
        if (info + "CS" == "0CS")
        {
            info = "<font color=\"green\">否</font>";
        }
        if (info + "CS" == "1CS")
        {
            info = "<font color=\"blue\">是</font>";
        }
        return info;
    }

    protected string Get_tea(string info)
    {
        if (info + "CS" == "0CS")
        {
            info = "<font color=\"green\">否</font>";
        }
        if (info + "CS" == "1CS")
        {
            info = "<font color=\"blue\">是</font>";
        }
        return info;
    }

    //获取基础数据明细函数
    private string get_base_inf_detail(string base_inf)
    {
        string out_detail_content = "";
        string sort_id_value = "";
        // Each known key maps to one sort_id; a key not listed here leaves sort_id_value empty.
        if (base_inf == "client_source_base_inf_id")
        {
            sort_id_value = "1001";
        }
        if (base_inf == "client_grade_base_inf_id")
        {
            sort_id_value = "1002";
        }
        if (base_inf == "client_trade_base_inf_id")
        {
            sort_id_value = "1003";
        }
        if (base_inf == "client_group_base_inf_id")
        {
            sort_id_value = "1008";
        }

        //读取sql数据
        DbConnNameSpace.DbConn DbConnBll = new DbConnNameSpace.DbConn();

        string SelectedStr;
        SelectedStr = "select sort_content_name from cdm_base_inf where sort_id='" + sort_id_value + "' and sort_level=2 order by sort_number asc";
        DataSet reDSTable = DbConnBll.GetDataSet(SelectedStr, "menuTable");
        DataTable reDTTable = reDSTable.Tables["menuTable"];

        if (reDTTable != null && reDTTable.Rows.Count > 0)
        {
            for (int i = 0; i < reDTTable.Rows.Count; i++)
            {
                // Each name is prefixed with ",,", so rows A and B build ",,A,,B".
                out_detail_content = out_detail_content + ",," + reDTTable.Rows[i]["sort_content_name"].ToString();
            }

            // Removes the leading separator, so ",,A,,B" becomes "A,,B".
            if (out_detail_content + "CS" != "CS" && Left(out_detail_content, 2) == ",,")
            {
                out_detail_content = Right(out_detail_content, out_detail_content.Length - 2);
            }
            if (out_detail_content + "CS" != "CS" && Right(out_detail_content, 2) == ",,")
            {
                out_detail_content = Left(out_detail_content, out_detail_content.Length - 2);
            }
        }
        return out_detail_content;
    }

    //客户类型
    private void get_ctrade(string detail_list)
    {
        cTrade.Items.Add(new ListItem("请选择", ""));
        // Splitting on ",," restores the names in order. Each becomes both the text and the value
        // of its item, so a name holding ",," would split into two items.
        string[] content_value = Regex.Split(detail_list, ",,", RegexOptions.IgnoreCase);

        for (int i = 0; i < content_value.Length; i++)
        {
            cTrade.Items.Add(new ListItem(content_value[i], content_value[i]));
        }
    }

    //客户来源
    private void get_client_source(string detail_list)
    {
        client_source.Items.Add(new ListItem("请选择", ""));
        string[] content_value = Regex.Split(detail_list, ",,", RegexOptions.IgnoreCase);

        for (int i = 0; i < content_value.Length; i++)
        {
            client_source.Items.Add(new ListItem(content_value[i], content_value[i]));
        }
    }

    //客户等级
    private void get_cType(string detail_list)
    {
        cType.Items.Add(new ListItem("请选择", ""));
        string[] content_value = Regex.Split(detail_list, ",,", RegexOptions.IgnoreCase);

        for (int i = 0; i < content_value.Length; i++)
        {
            cType.Items.Add(new ListItem(content_value[i], content_value[i]));
        }
    }
}
