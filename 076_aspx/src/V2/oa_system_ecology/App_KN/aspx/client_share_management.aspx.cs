/*
 * Serves a CRM client search page. On every request it checks two permission codes, builds the
 * page chrome and loads the user's saved column layout; on the first request only, it fills the
 * date range and the dropdown filters. Page_Load reads the user's name, department and position
 * codes before calling searchOrders. searchOrders turns the posted form fields into a WHERE clause
 * and, for users without the wider viewing permission, adds a visibility filter built from those
 * codes. It counts the matching rows to set up the pager, fetches one page of rows and binds it to
 * the repeater, and the protected helpers format columns and codes for the markup.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Wuqi.Webdiyer;

public partial class MIS_crm_client_share_management : System.Web.UI.Page
{
    /// <summary>
    /// Runs when the page object is constructed, so the login name is read from the oabusyusername
    /// cookie before Page_Load; a missing cookie gives an empty name.
    /// </summary>
    protected string user_username = System.Web.HttpContext.Current.Request.Cookies["oabusyusername"] == null ? "" : System.Web.HttpContext.Current.Request.Cookies["oabusyusername"].Value;
    protected string user_name = "";
    protected string user_dept = "";
    /// <summary>
    /// get_user_info restores this initial value when the stored assist code is empty, and
    /// searchOrders uses the same literal for an empty position code, so the visibility filter
    /// never builds its LIKE patterns from an empty code.
    /// </summary>
    protected string user_assist_position_all_code = "jalnevik2015";
    protected string user_position_all_code = "";
    protected string index_top_content = "";
    protected string search_term_up_content = "";
    protected string search_term_down_content = "";
    protected string search_result_up_content = "";
    protected string search_result_down_content = "";
    /// <summary>
    /// Holds the user's saved column settings for crm_client_management, as '$'-separated entries
    /// of name,visible,width,align; GetTableWidth and table_show_no_style read it.
    /// </summary>
    protected string p_value = "";
    /// <summary>
    /// Permission levels from Get_userpopedom; this page treats any value below 1 as not granted.
    /// </summary>
    protected int popedom101728 = 0;
	protected int popedom101724 = 0;

    protected void Page_Load(object sender, EventArgs e)
    {
        new UserEfficacyNameSpace.UserEfficacy().GetUserEfficacy();
		//权限检测--s
		UserPopedomNameSpace.UserPopedom my_userpopedom = new UserPopedomNameSpace.UserPopedom();
	    // popedom101728 gates access to the page, while popedom101724 only decides later whether
	    // searchOrders adds the row visibility filter.
	    popedom101728 = my_userpopedom.Get_userpopedom("19.101728");
	    popedom101724 = my_userpopedom.Get_userpopedom("19.101724");
	    HtmEndNameSpace.HtmEnd my_htmend = new HtmEndNameSpace.HtmEnd();
		if (popedom101728 < 1)
		{
			my_htmend.GetHtmEnd("你未被授权访问本页面，如有需要请联系你的主管领导解决！19.101728客户信息共享19.101729所有客户共享设置");
	    }
		//权限检测--e

        BackGroundNameSpace.BackGround my_background = new BackGroundNameSpace.BackGround();
		index_top_content = my_background.Index_top("共享客户", "当前位置：CRM->&nbsp;客户管理", "8744", "", "");
		search_term_up_content = my_background.Search_term_up("查询条件");
		search_term_down_content = my_background.Search_term_down();
		string search_result_up = "<div id=\"crm_share\" onclick=\"javascript:edit_order();\" style=\"float:right;border:0;background:url(images/obtn_48.gif);width:48px;height:21px;line-height:21px;cursor:pointer;margin-right:1px;text-align:center;\" onmouseout = \"javascript:this.style.backgroundPosition = '0 0';\" onMouseOver=\"javascript:this.style.backgroundPosition = '0 -21px';\"><img src=\"images/crm_share.gif\" border=\"0\" align=\"absmiddle\" title=\"共享客户明细\"></div>";
		search_result_up_content = my_background.Search_result_up("查询结果", search_result_up);
		search_result_down_content = my_background.Search_result_down();

		//取表格显示样式---s
		p_value = get_p_value("crm_client_management");
		//取表格显示样式---e
		
        if (!IsPostBack) //Page.IsPostBack 属性
        {
            // Date inputs and dropdowns are filled only on the first request; on postbacks the
            // controls keep their posted state, so refilling them would add the items a second
            // time.
            history_time_start.Value = DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd");
            history_time_end.Value = DateTime.Now.ToString("yyyy-MM-dd");
            get_cType();
            get_cTrade();
            get_client_property();
            get_client_source();
        }

        // Must run before searchOrders, which reads user_position_all_code and
        // user_assist_position_all_code when it builds the visibility filter.
        get_user_info(user_username);
        searchOrders();
    }

    //取当前用户的姓名、部门和岗位编码（查询保护客户时用）
    private void get_user_info(string username)
    {
        DbConnNameSpace.DbConn my_db = new DbConnNameSpace.DbConn();
        // The appended "CS" idiom used throughout this class treats null and "" alike, because
        // concatenating null yields an empty string.
        DataTable user_table = my_db.GetDataSet("select name,userdept,position_all_code,assist_position_all_code from userinf_view where username='" + SqlText(username) + "'", "menuTable").Tables["menuTable"];
        if (user_table != null && user_table.Rows.Count > 0)
        {
            user_name = user_table.Rows[0]["name"].ToString();
            user_dept = user_table.Rows[0]["userdept"].ToString();
            user_position_all_code = user_table.Rows[0]["position_all_code"].ToString();
            user_assist_position_all_code = user_table.Rows[0]["assist_position_all_code"].ToString();
            // An empty assist code is reset to the default value so that no access pattern built
            // from it is empty.
            if (user_assist_position_all_code + "CS" == "CS")
            {
                user_assist_position_all_code = "jalnevik2015";
            }
        }
    }

    private static string SqlText(string value)
    {
        // Doubles single quotes so a value can sit inside a quoted SQL literal; null is returned
        // unchanged.
        return value == null ? null : value.Replace("'", "''");
    }

    private void searchOrders()
    {
        //表单取值---s
        FilterWordNameSpace.FilterWord filter_word = new FilterWordNameSpace.FilterWord();
		string cRead_type = Request.Form["word"];
		string cClient_flow_id = filter_word.GetFilterWord(Request.Form["c_flow_id"]);
		string cCompany = filter_word.GetFilterWord(Request.Form["cCompany"]);
		string cTrade = Request.Form["cTrade"];
		string client_status = Request.Form["client_status"];
		string ctype = Request.Form["cType"];
		string client_property = Request.Form["client_property"];
        string history_time_start = Request.Form["history_time_start"];
		// On the first GET no form is posted, so the start date defaults to one year before today
		// and is written back to the input.
		if (history_time_start + "CS" == "CS") {
			DateTime local_time = System.DateTime.Now;
			DateTime history_time_startTemp = local_time.AddYears(-1);
			history_time_start = history_time_startTemp.ToString("yyyy-MM-dd");
			this.history_time_start.Value = history_time_start;
		}
		string history_time_end = Request.Form["history_time_end"];
		// The end bound is made exclusive. With no end date it becomes tomorrow; a posted end of
		// 2015-03-10 becomes 2015-03-11, so the filter history_time < '2015-03-11' keeps all of
		// March 10.
		if (history_time_end + "CS" == "CS") {
			DateTime local_time = System.DateTime.Now;
			DateTime history_time_endTemp = local_time.AddDays(1);
			history_time_end = history_time_endTemp.ToString("yyyy-MM-dd");
			this.history_time_end.Value = history_time_end;
		} else {
			DateTime local_time = System.Convert.ToDateTime(history_time_end);
			DateTime local_timeTemp = local_time.AddDays(1);
			history_time_end = local_timeTemp.ToString("yyyy-MM-dd");
		}
		string cUsername = Request.Form["cUsername"];
		string client_source = Request.Form["client_source"];
		string city_all_name = Request.Form["city_all_name"];
		string cArea_all_code = Request.Form["area_all_code"];
        string cAddress = Request.Form["cAddress"];
		// Convert.ToInt32 turns a missing field into 0, and any count below 1 falls back to 30
		// rows per page.
		int list_row = System.Convert.ToInt32(Request.Form["show_row"]);
		if (list_row + "CS" == "CS" || list_row < 1) {
			list_row = 30;
		}
			
		//表单取值---e

        string my_str = "select CRM_client.cid,CRM_client.c_flow_id,CRM_client.c_own_id,CRM_client.client_status,CRM_client.cCompany,CRM_client.cUser,CRM_client.cUsername,CRM_client.check_name,CRM_client.check_username,CRM_client.check_position_name,CRM_client.check_position_code,CRM_client.edit_name,CRM_client.edit_username,CRM_client.edit_position_name,CRM_client.edit_position_code from mis_position RIGHT OUTER JOIN userinf ON mis_position.inner_id = userinf.position_inner_id RIGHT OUTER JOIN CRM_client ON userinf.username = CRM_client.cUsername";

		// Each condition is added with a leading " and"; the first one is stripped when the WHERE
		// keyword is added.
		string my_where = "";
		//查询条件--s
		if (cClient_flow_id + "CS" != "CS") {
			my_where = my_where + " and (CRM_client.c_flow_id like '%" + SqlText(cClient_flow_id) + "%' or CRM_client.c_own_id like '%" + SqlText(cClient_flow_id) + "%')";
		}
		if (cCompany + "CS" != "CS") {
			my_where = my_where + " and (CRM_client.cCompany like '%" + SqlText(cCompany) + "%')";
		}
		if (cTrade + "CS" != "CS") {
			// Trade and area use prefix matches; the other text fields match anywhere in the
			// column.
			my_where = my_where + " and (CRM_client.cTrade like '" + SqlText(cTrade) + "%')";
		}
		if (client_status + "CS" != "CS") {
			my_where = my_where + " and (CRM_client.client_status = '" + SqlText(client_status) + "')";
		}
		if (ctype + "CS" != "CS") {
			my_where = my_where + " and (CRM_client.cType = '" + SqlText(ctype) + "')";
		}
		if (client_property + "CS" != "CS") {
			my_where = my_where + " and (CRM_client.client_property = '" + SqlText(client_property) + "')";
		}
		if (cUsername + "CS" != "CS") {
			my_where = my_where + " and (CRM_client.cUsername = '" + SqlText(cUsername) + "')";
		}
		if (client_source + "CS" != "CS") {
			my_where = my_where + " and (CRM_client.client_source = '" + SqlText(client_source) + "')";
		}
		if (city_all_name + "CS" != "CS") {
			my_where = my_where + " and (CRM_client.city_all_name like '%" + SqlText(city_all_name) + "%')";
		}
		if (cAddress + "CS" != "CS") {
			my_where = my_where + " and (CRM_client.cAddress like '%" + SqlText(cAddress) + "%')";
		}
		if (cArea_all_code + "CS" != "CS") {
			my_where = my_where + " and (CRM_client.cArea_all_code like '" + SqlText(cArea_all_code) + "%')";
		}
		if (history_time_start + "CS" != "CS") {
			my_where = my_where + " and (CRM_client.history_time>='" + SqlText(history_time_start) + "')";
		}
		if (history_time_end + "CS" != "CS") {
			my_where = my_where + " and (CRM_client.history_time<'" + SqlText(history_time_end) + "')";
		}
		//查询条件--e
		
		//查看权限--s
	    if (popedom101724 < 1)
	    {
	        string my_position_code = (user_position_all_code + "CS" == "CS") ? "jalnevik2015" : user_position_all_code;
	        my_where = my_where + " and (CRM_client.client_protect_status='0' or (CRM_client.client_protect_status='1' and CRM_client.cUsername='" + SqlText(user_username) + "') or CRM_client.edit_username like '%," + SqlText(user_username) + ",%' or CRM_client.edit_position_code like '%," + my_position_code + ",%' or CRM_client.edit_position_code like '%," + user_assist_position_all_code + ",%' or mis_position.position_all_code like '" + my_position_code + "_%' or mis_position.position_all_code like '" + user_assist_position_all_code + "_%')";
	    }
		//查看权限--e
		
        if (my_where + "CS" != "CS") {
            // Right keeps all but the first four characters, removing the leading " and": " and
            // (x)" becomes " where  (x)".
            my_where = " where " + Right(my_where, my_where.Length - 4);
        }
        my_str = my_str + my_where + " order by CRM_client.history_time desc";

        DbConnNameSpace.DbConn my_db = new DbConnNameSpace.DbConn();
        DataSet my_ds = my_db.GetDataSet(my_str, "menuTable");

		// This check runs on the full, unpaged result set, before the pager is configured.
		if (cRead_type + "CS" == "yesCS") {
			CreateExcel(my_ds, "1", "excel_test.xls");
		}

        DataTable my_dt = my_ds.Tables["menuTable"];
        // The record count comes from the full query, and only the current page is then fetched.
        // For example, page 3 with 30 rows per page asks for 30 rows starting at offset 60.
        AspNetPager1.RecordCount = my_dt.Rows.Count;
        AspNetPager1.AlwaysShow = true;
        AspNetPager1.PageSize = list_row;
        DataSet my_dsPage = my_db.GetDataSetPage(my_str, AspNetPager1.PageSize * (AspNetPager1.CurrentPageIndex - 1), AspNetPager1.PageSize, "pageTable");
        Repeater1.DataSource = my_dsPage.Tables["pageTable"];
        Repeater1.DataBind();

        // Shows the current page, the total pages, the record count and the page size in the
        // pager.
        AspNetPager1.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", AspNetPager1.CurrentPageIndex, AspNetPager1.PageCount, AspNetPager1.RecordCount,AspNetPager1.PageSize);
    }

    /// <summary>
    /// Postback events fire after Page_Load, which has already run searchOrders once; this second
    /// call binds the page index the pager has just selected.
    /// </summary>
    protected void AspNetPager1_PageChanged(object sender, EventArgs e)
    {
        searchOrders();
    }

    //取表格显示样式---s
    private string get_p_value(string table_sort)
    {
        string my_return = "";
        // Reads at most the first matching row; without a saved layout the result stays empty and
        // the column helpers use their defaults.
        string my_str = "select m_value from scm_table_col_personal_value where table_page='" + table_sort + "' and username='" + SqlText(user_username) + "'";
        DbConnNameSpace.DbConn my_db = new DbConnNameSpace.DbConn();
        DataSet my_ds = my_db.GetDataSet(my_str, "menuTable");
        DataTable my_dt = my_ds.Tables["menuTable"];
        if (my_dt != null && my_dt.Rows.Count > 0)
        {
            my_return = my_dt.Rows[0]["m_value"].ToString();
        }
        return my_return;
    }

    /// <summary>
    /// Sums the widths of the visible columns; "a,1,100,0$b,0,80,1$c,1,120,2" gives 220. Without
    /// saved settings the width is 750.
    /// </summary>
    protected string GetTableWidth()
    {
        string value = "750";
        if (p_value + "CS" != "CS")
        {
            int total = 0;
            foreach (string item in p_value.Split(new char[] { '$' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] x_item = item.Split(',');
                if (x_item[1] + "CS" == "1CS")
                {
                    total = total + System.Convert.ToInt32(x_item[2]);
                }
            }
            value = total.ToString();
        }
        return value;
    }

    /// <summary>
    /// Returns inline CSS for one column. Saved settings for td_name override the caller's display,
    /// width and alignment defaults; align code 0 gives center, 1 gives left and any other code
    /// gives right.
    /// </summary>
    protected string table_show_no_style(string td_name, string ds_value, string dw_value, string da_value)
    {
        string value = "";
        int myNum = 0;
        if (p_value + "CS" != "CS")
        {
            foreach (string item in p_value.Split(new char[] { '$' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] x_item = item.Split(',');
                if (x_item[0] + "CS" == td_name + "CS")
                {
                    myNum = 1;
                    if (x_item[1] + "CS" == "1CS")
                    {
                        ds_value = "''";
                    }
                    else
                    {
                        ds_value = "none";
                    }
                    dw_value = x_item[2] + "px";
                    if (x_item[3] + "CS" == "0CS")
                    {
                        da_value = "center";
                    }
                    else if (x_item[3] + "CS" == "1CS")
                    {
                        da_value = "left";
                    }
                    else
                    {
                        da_value = "right";
                    }
                }
                // Rebuilt on every entry, but the overridden values persist after a match, so the
                // final string reflects the matched entry.
                value = "display:" + ds_value + ";width:" + dw_value + ";text-align:" + da_value + ";";
            }
        }
        // A column with no saved entry, or no saved layout at all, keeps the values passed in.
        if (myNum == 0)
        {
            value = "display:" + ds_value + ";width:" + dw_value + ";text-align:" + da_value + ";";
        }
        return value;
    }
    //取表格显示样式---e

    protected string border_CSS(int top_w, int bottom_w, int left_w, int right_w)
    {
        string border_CSS = "";
        // border_CSS(1,0,1,1) gives a 1px gray top, left and right border and a 0px bottom border.
        border_CSS = "border-top:" + top_w + "px solid #999999;border-bottom:" + bottom_w + "px solid #999999;border-left:" + left_w + "px solid #999999;border-right:" + right_w + "px solid #999999;";
        return border_CSS;
    }

    public static string Left(string param, int length)
    {
        //we start at 0 since we want to get the characters starting from the
        //left and with the specified lenght and assign it to a variable
        string result = param.Substring(0, length);
        //return the result of the operation
        return result;
    }

    /// <summary>
    /// Substring throws when length is negative or exceeds the string's length.
    /// </summary>
    public static string Right(string param, int length)
    {
        //start at the index based on the lenght of the sting minus
        //the specified lenght and assign it a variable
        string result = param.Substring(param.Length - length, length);
        //return the result of the operation
        return result;
    }

    private void get_cType()
    {
        // The first item has an empty value, so choosing it adds no cType condition in
        // searchOrders; both the text and the value of the loaded items are the category name.
        cType.Items.Add(new ListItem("请选择", ""));
        string my_str = "select sort_content_name from cdm_base_inf where sort_id='1002' and sort_level=2 order by sort_number asc";
        DbConnNameSpace.DbConn my_db = new DbConnNameSpace.DbConn();
        DataSet my_ds = my_db.GetDataSet(my_str, "getTable");
        DataTable my_dt = my_ds.Tables["getTable"];
        if (my_dt != null && my_dt.Rows.Count > 0)
        {
            for (int i = 0; i < my_dt.Rows.Count; i++)
            {
                cType.Items.Add(new ListItem(my_dt.Rows[i]["sort_content_name"].ToString(), my_dt.Rows[i]["sort_content_name"].ToString()));
            }
        }
    }

    private void get_cTrade()
    {
        cTrade.Items.Add(new ListItem("请选择", ""));
        string my_str = "select sort_content_name from cdm_base_inf where sort_id='1003' and sort_level=2 order by sort_number asc";
        DbConnNameSpace.DbConn my_db = new DbConnNameSpace.DbConn();
        DataSet my_ds = my_db.GetDataSet(my_str, "getTable");
        DataTable my_dt = my_ds.Tables["getTable"];
        if (my_dt != null && my_dt.Rows.Count > 0)
        {
            for (int i = 0; i < my_dt.Rows.Count; i++)
            {
                cTrade.Items.Add(new ListItem(my_dt.Rows[i]["sort_content_name"].ToString(), my_dt.Rows[i]["sort_content_name"].ToString()));
            }
        }
    }

    private void get_client_property()
    {
        client_property.Items.Add(new ListItem("请选择", ""));
        // These codes 0 to 4 are the ones Getclient_property turns back into labels.
        client_property.Items.Add(new ListItem("民营", "0"));
        client_property.Items.Add(new ListItem("个体", "1"));
        client_property.Items.Add(new ListItem("国企", "2"));
        client_property.Items.Add(new ListItem("外资", "3"));
        client_property.Items.Add(new ListItem("其它", "4"));
    }

    /// <summary>
    /// Same pattern as get_cType, but it reads sort_id 1001 into the client_source filter.
    /// </summary>
    private void get_client_source()
    {
        client_source.Items.Add(new ListItem("请选择", ""));
        string my_str = "select sort_content_name from cdm_base_inf where sort_id='1001' and sort_level=2 order by sort_number asc";
        DbConnNameSpace.DbConn my_db = new DbConnNameSpace.DbConn();
        DataSet my_ds = my_db.GetDataSet(my_str, "getTable");
        DataTable my_dt = my_ds.Tables["getTable"];
        if (my_dt != null && my_dt.Rows.Count > 0)
        {
            for (int i = 0; i < my_dt.Rows.Count; i++)
            {
                client_source.Items.Add(new ListItem(my_dt.Rows[i]["sort_content_name"].ToString(), my_dt.Rows[i]["sort_content_name"].ToString()));
            }
        }
    }

    /// <summary>
    /// An empty date is shown as a dash instead of being passed to GetDateFormat.
    /// </summary>
    protected string GetDateFormatDay(string info_time)
    {
        if (info_time + "CS" != "CS")
        {
            DateFormatNameSpace.DateFormat my_DateFormat = new DateFormatNameSpace.DateFormat();
            info_time = my_DateFormat.GetDateFormat(info_time);
        }
        else
        {
            info_time = "—";
        }
        return info_time;
    }

    /// <summary>
    /// Codes 1 to 4 get colored labels; 0, an empty value or any unknown code falls through to the
    /// plain first label.
    /// </summary>
    protected string Getclient_property(string info_time)
    {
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

    /// <summary>
    /// Codes 0 to 6 become labels; any other value is returned unchanged. Later checks cannot match
    /// once info has been replaced, because the replacements are not digit strings.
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

	//自定义函数
	public void CreateExcel(DataSet ds, string typeid, string FileName)
	{
	}
}
