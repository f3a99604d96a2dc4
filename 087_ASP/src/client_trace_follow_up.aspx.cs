/*
 * Serves a CRM visit follow-up list page. Page_Load checks the user's permission levels, loads the
 * user's name, department and position codes, builds the header and toolbar HTML, and reads the
 * user's saved column layout into p_value before it calls searchOrders. searchOrders turns the
 * posted filter fields into a SQL WHERE clause and adds a visibility filter when the user lacks
 * 101724. It then binds one page of results to Repeater1 through AspNetPager1. Dropdowns and the
 * default dates are filled only on the first request. The protected helpers format row values and
 * build column styles from p_value.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.Web.SessionState;

public class MIS_crm_client_trace_follow_up : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
	/// <summary>
	/// Server-side handles for the filter inputs. searchOrders reads the same names from
	/// Request.Form instead, and writes back only the two date boxes when it supplies a default.
	/// </summary>
	protected HtmlInputText c_flow_id;
	protected HtmlInputText cCompany;
	protected HtmlInputText contact_name_list;
	protected HtmlInputText cUse;
	protected HtmlInputHidden cUsername;
	protected HtmlSelect rKind;
	protected HtmlSelect rType;
	protected HtmlSelect rResult;
	protected HtmlSelect record_status;
	protected HtmlInputText rDate_start;
	protected HtmlInputText rDate_end;
	protected HtmlInputText show_row;
	protected Repeater Repeater1;
	/// <summary>
	/// Holds the total count, page size and current index that searchOrders uses to fetch a single
	/// page.
	/// </summary>
	protected Wuqi.Webdiyer.AspNetPager AspNetPager1;
	protected HtmlForm form1;

	//session控制cookies
	protected string user_username = System.Web.HttpContext.Current.Request.Cookies["oabusyusername"] == null ? "" : System.Web.HttpContext.Current.Request.Cookies["oabusyusername"].Value;
    protected string user_name = "";
    protected string user_dept = "";
    /// <summary>
    /// Position codes used by the visibility filter in searchOrders. This starting value stays in
    /// place when get_user_info finds no user row.
    /// </summary>
    protected string user_assist_position_all_code = "jalnevik2015";
    protected string user_position_all_code = "jalnevik2015";
	protected string index_top_content="";
	protected string search_term_up_content="";
	protected string search_term_down_content="";
	protected string search_result_up_content="";
	protected string search_result_down_content="";
	/// <summary>
	/// The user's saved column layout for this page: a "$"-separated list of
	/// "name,shown,width,align" entries, or "" when none is saved. GetTableWidth and
	/// table_show_no_style read it, so it is set before Repeater1 is bound.
	/// </summary>
	protected string p_value="";
	/// <summary>
	/// Levels from Get_userpopedom. A 101749 level below 1 brings up the refusal text, and a 101724
	/// level above 0 lifts the per-user visibility filter in searchOrders.
	/// </summary>
	protected int popedom101749;
	protected int popedom101724;
	protected int popedom101750;


    protected void Page_Load(object sender, EventArgs e)
    {
        new UserEfficacyNameSpace.UserEfficacy().GetUserEfficacy();
		UserPopedomNameSpace.UserPopedom UserPopedom_ob = new UserPopedomNameSpace.UserPopedom();
		popedom101749=UserPopedom_ob.Get_userpopedom("19.101749");
		popedom101724=UserPopedom_ob.Get_userpopedom("19.101724");
		popedom101750=UserPopedom_ob.Get_userpopedom("19.101750");

		HtmEndNameSpace.HtmEnd HtmEnd_ob=new HtmEndNameSpace.HtmEnd();
		// A user below level 1 for 101749 gets the refusal text through HtmEnd; the message names
		// both 101749 and 101724.
		if (popedom101749<1)
			HtmEnd_ob.GetHtmEnd("你未被授权访问本页面，如有需要请联系你的主管领导解决！101749拜访跟进/101724查看所有客户信息");

        //获得所有用户数据
        get_user_info(user_username);

        //获得界面顶部和搜索条件1
        BackGroundNameSpace.BackGround gz = new BackGroundNameSpace.BackGround();
        index_top_content = gz.Index_top("拜访跟进", "当前位置：CRM->&nbsp;拜访管理", "8923", "", "");
        search_term_up_content = gz.Search_term_up("查询条件");
        search_term_down_content = gz.Search_term_down();

        //查询结果上部按钮
        string hideIcon = "";
        // Toolbar HTML handed to Search_result_up. This button calls feedback_order() on click and
        // swaps sprite halves on hover by shifting the background 21px.
        hideIcon += "<div id=\"crm_feedback\" onclick=\"javascript:feedback_order();\" style=\"float:right;border:0;background:url(images/obtn_48.gif);width:48px;height:21px;line-height:21px;cursor:pointer;margin-right:1px;text-align:center;\" onmouseout = \"javascript:this.style.backgroundPosition = '0 0';\" onMouseOver=\"javascript:this.style.backgroundPosition = '0 -21px';\"><img src=\"images/crm_feedback.gif\" border=\"0\" align=\"absmiddle\" title=\"回复跟进拜访记录\"></div>";

        // The edit button starts with display:none, while its disabled twin, which has no onclick,
        // is shown in its place.
        hideIcon += "<div id=\"crm_edit\" onclick=\"javascript:edit_order();\" style=\"display:none;float:right;border:0;background:url(images/obtn_48.gif);width:48px;height:21px;line-height:21px;cursor:pointer;margin-right:1px;text-align:center;\" onmouseout = \"javascript:this.style.backgroundPosition = '0 0';\" onMouseOver=\"javascript:this.style.backgroundPosition = '0 -21px';\"><img src=\"images/mrp_edit.gif\" border=\"0\" align=\"absmiddle\" title=\"编辑拜访记录\"></div><div id=\"crm_edit_disabled\" style=\"float:right;border:0;background:url(images/obtn_48_disabled.gif);width:48px;height:21px;line-height:21px;margin-right:1px;text-align:center;\"><img src=\"images/mrp_edit_disabled.gif\" border=\"0\" align=\"absmiddle\"></div>";

        search_result_up_content = gz.Search_result_up("查询结果", hideIcon);
        search_result_down_content = gz.Search_result_down();

        //获得自定义参数
        p_value = get_p_value("crm_client_management");
     
        //绑定数据

        if (!IsPostBack)
        {
            //获得拜访详情
            string client_follow_up_way_list = get_base_inf_detail("client_follow_up_way_base_inf_id");
            // The value + "CS" != "CS" test used throughout is true only for a non-empty string,
            // because a null string concatenates as empty. A category with no rows therefore
            // leaves its dropdown without even the placeholder item.
            if (client_follow_up_way_list + "CS" != "CS") { get_rKind(client_follow_up_way_list); }
            string client_follow_up_purpose_list = get_base_inf_detail("client_follow_up_purpose_base_inf_id");
            if (client_follow_up_purpose_list + "CS" != "CS") { get_rType(client_follow_up_purpose_list); }
            string client_follow_up_result_list = get_base_inf_detail("client_follow_up_result_base_inf_id");
            if (client_follow_up_result_list + "CS" != "CS") { get_rResult(client_follow_up_result_list); }

            //回放默认查询参数1
            rDate_start.Value = DateTime.Now.AddMonths(-3).ToString("yyyy-MM-dd");
            // First-load defaults: the three months up to today, and record_status on its second
            // option.
            rDate_end.Value = DateTime.Now.ToString("yyyy-MM-dd");
            record_status.SelectedIndex = 1;
        }
        
        // Runs on every request, first load and postback alike. By this point p_value and the
        // user's position codes are set, since they feed the bound rows and the query.
        searchOrders();

    }


    /// <summary>
    /// Builds the search SQL from the posted form, loads every match to size the pager, then
    /// fetches only the current page into Repeater1. On a first request the form fields are absent,
    /// so the text filters are skipped and the status and date defaults below apply.
    /// </summary>
    private void searchOrders()
    {
        FilterWordNameSpace.FilterWord FilterWord_ob = new FilterWordNameSpace.FilterWord();


        //获取客户查询参数，并加以判断
        string lookfor=Request.Form["lookfor"];
        // Free-text filters go through FilterWord, while exact-match values go through sql_text,
        // which doubles single quotes.
        string c_flow_id = FilterWord_ob.GetFilterWord(Request.Form["c_flow_id"]);
        string cCompany = FilterWord_ob.GetFilterWord(Request.Form["cCompany"]);
        string cUsername = FilterWord_ob.GetFilterWord(Request.Form["cUsername"]);
        string contact_name_list = FilterWord_ob.GetFilterWord(Request.Form["contact_name_list"]);
        string rKind = sql_text(Request.Form["rKind"]);
        string rType = sql_text(Request.Form["rType"]);
        string rResult = sql_text(Request.Form["rResult"]);
		string record_status=sql_text(Request.Form["record_status"]);
        // With neither a status nor lookfor posted, the status becomes "99", which the WHERE step
        // expands to status 0 or 2. An empty status posted together with lookfor applies no status
        // filter at all.
        if (record_status + "CS" == "CS" && lookfor + "CS" == "CS")
        {
            record_status = "99";
        }

        string rDate_start=sql_text(Request.Form["rDate_start"]);
        // An empty start date falls back to three months before now and is written back to the
        // input, so the form shows the range actually used.
        if (rDate_start + "CS" == "CS") { DateTime dtimeEnd = System.DateTime.Now; DateTime dtimeStart = dtimeEnd.AddMonths(-3); rDate_start = dtimeStart.ToString("yyyy-MM-dd"); this.rDate_start.Value = rDate_start; }
        string rDate_end=Request.Form["rDate_end"];
        // The end bound becomes the next day and is used with "<". An end of the 10th turns into
        // the 11th, so records at any time on the 10th match. Convert.ToDateTime throws on text it
        // cannot parse.
        if (rDate_end + "CS" == "CS") { DateTime dtimeEnd = System.DateTime.Now; DateTime dtimeStarttmp = dtimeEnd.AddDays(1); rDate_end = dtimeStarttmp.ToString("yyyy-MM-dd"); this.rDate_end.Value = rDate_end; }
        else { DateTime dtimeEnd = Convert.ToDateTime(rDate_end); DateTime dtimeStarttmp = dtimeEnd.AddDays(1); rDate_end = dtimeStarttmp.ToString("yyyy-MM-dd"); }

        //读取表格最大显示条数		
        int show_row = Convert.ToInt32(Request.Form["show_row"]); if (show_row + "CS" == "CS" || show_row < 1) { show_row = 30; }//默认30条

		
        //SQL语句加载
		string getSearchResult_sql = "SELECT CRM_records.rId, CRM_client.cId, CRM_records.client_flow_id, CRM_records.client_name, CRM_records.contact_flow_id_list, CRM_records.contact_name_list, CRM_records.rusername, CRM_records.ruser, CRM_records.rDate, CRM_records.rKind, CRM_records.rType, CRM_records.rResult, CRM_records.rContent, CRM_records.email_code, CRM_records.input_time, CRM_records.inputor, CRM_records.inputor_name, CRM_records.system_input_time, CRM_records.plan_rid, CRM_records.record_innerid, CRM_records.templet_innerid, CRM_records.record_status, CRM_records.last_feedback_user, CRM_records.last_feedback_content FROM CRM_client RIGHT OUTER JOIN CRM_records ON CRM_client.c_flow_id = CRM_records.client_flow_id LEFT OUTER JOIN mis_position RIGHT OUTER JOIN userinf ON mis_position.inner_id = userinf.position_inner_id ON CRM_records.rusername = userinf.username";
        // Every clause below starts with " and". Later, Right(where, where.Length - 4) drops the
        // first four characters and " where " is prepended, so " and (a) and (b)" becomes " where
        // (a) and (b)".
        string where = "";

        // Matches the filter as a substring of either the record's client flow id or the client's
        // own id.
        if (c_flow_id + "CS" != "CS") { where = where + " and (CRM_records.client_flow_id like '%" + c_flow_id + "%' or CRM_client.c_own_id like '%" + c_flow_id + "%')"; }
        if (cCompany + "CS" != "CS") { where = where + " and (CRM_records.client_name like '%" + cCompany + "%')"; }
        if (cUsername + "CS" != "CS") { where = where + " and (CRM_records.rusername = '" + cUsername + "')"; }
        if (contact_name_list + "CS" != "CS") { where = where + " and (CRM_records.contact_name_list like '%" + contact_name_list + "%')"; }
        if (rKind + "CS" != "CS") { where = where + " and (CRM_records.rKind = '" + rKind + "')"; }
        if (rType + "CS" != "CS") { where = where + " and (CRM_records.rType = '" + rType + "')"; }
        if (rResult + "CS" != "CS") { where = where + " and (CRM_records.rResult = '" + rResult + "')"; }
		// "99" widens to status 0 or 2; any other non-empty value is matched exactly.
		if (record_status + "CS" != "CS")
        { if (record_status + "CS" == "99CS") { where = where + " and (CRM_records.record_status='0' or CRM_records.record_status='2')"; } else { where = where + " and (CRM_records.record_status='" + record_status + "')"; } }
        if (rDate_start + "CS" != "CS") { where = where + " and (CRM_records.rDate>='" + rDate_start + "')"; }
        if (rDate_end + "CS" != "CS") { where = where + " and (CRM_records.rDate<'" + rDate_end + "')"; }
        //设计权限控制
        string user_username_sql = sql_text(user_username);
        // Without 101724, the user sees only: records they own as rusername; records whose popedom
        // or zf lists contain them; records of clients that are unprotected, protected but owned
        // by them, or that list them or their position codes as editor or checker; and records by
        // users whose position code extends theirs. The pattern code + "_%" requires at least one
        // more character.
        if (popedom101724 <= 0){where = where + " and (rusername='" + user_username_sql + "' or (popedom_username like ',%" + user_username_sql + "%,') or (zf_username like ',%" + user_username_sql + "%,') or (CRM_client.client_protect_status='0' or (CRM_client.client_protect_status='1' and CRM_client.cUsername='" + user_username_sql + "') or CRM_client.edit_username like '%," + user_username_sql + ",%' or CRM_client.edit_position_code like '%," + user_position_all_code + ",%' or CRM_client.edit_position_code like '%," + user_assist_position_all_code + ",%' or CRM_client.check_username like '%," + user_username_sql + ",%' or CRM_client.check_position_code like '%," + user_position_all_code + ",%' or CRM_client.check_position_code like '%," + user_assist_position_all_code + ",%' or mis_position.position_all_code like '" + user_position_all_code + "_%' or mis_position.position_all_code like '" + user_assist_position_all_code + "_%'))";}
		
		//sql变换
        if (where + "CS" != "CS") { where = " where " + Right(where, where.Length - 4); }
        // Orders by newest rDate, then rid descending. The paged fetch reuses this exact string,
        // so the count and the page share the same filter and order.
        getSearchResult_sql = getSearchResult_sql + where + " order by CRM_records.rDate desc,CRM_records.rid desc";
		
		//建立数据库连接
        DbConnNameSpace.DbConn DbConn_ob = new DbConnNameSpace.DbConn();

        // 可以通过DataAdapter类读数据到DataSet里
        DataSet menuTable_ds = DbConn_ob.GetDataSet(getSearchResult_sql, "menuTable");
        // The full result is loaded here only so its row count can size the pager.
        DataTable menuTable = menuTable_ds.Tables["menuTable"];

        //以下是分页部分，上面是跟数据库交互部分
        //设置数据集的记录总数
        AspNetPager1.RecordCount = menuTable.Rows.Count;
        AspNetPager1.AlwaysShow = true;
        // show_row comes from Convert.ToInt32 on the form value, which gives 0 for a missing
        // field, so an absent or non-positive value falls back to 30 rows a page.
        AspNetPager1.PageSize = show_row;

        // 全部数据集truncate到当前页面数据集中
        DataSet pageTable_ds = DbConn_ob.GetDataSetPage(getSearchResult_sql, AspNetPager1.PageSize * (AspNetPager1.CurrentPageIndex - 1), AspNetPager1.PageSize, "pageTable");
        // 绑定数据
        Repeater1.DataSource = pageTable_ds.Tables["pageTable"];
        Repeater1.DataBind();

        //注入aspNetPager参数
        AspNetPager1.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", AspNetPager1.CurrentPageIndex, AspNetPager1.PageCount, AspNetPager1.RecordCount, AspNetPager1.PageSize);

    }
	/// <summary>
	/// Reruns the whole search so Repeater1 shows the rows at the new CurrentPageIndex with the
	/// same posted filters.
	/// </summary>
	protected void AspNetPager1_PageChanged(object sender, EventArgs e)
	{
        searchOrders();
	}

	//转义SQL字符串中的单引号
	private string sql_text(string value)
	{
		// Null passes through as null, so the callers' "+ "CS"" emptiness tests still treat it as
		// empty.
		if (value == null) { return null; }
		return value.Replace("'", "''");
	}

	//获得个性化设置信息值
	private string get_p_value(string table_sort)
	{
		// Stays "" when the user has no saved row for this table_page. The layout readers treat ""
		// as no layout.
		string p_value="";
		//SQL语句合并
		string sql="select m_value from scm_table_col_personal_value where table_page='"+table_sort+"' and username='"+sql_text(user_username)+"'";

		//建立数据库连接
        DbConnNameSpace.DbConn DbConn_ob = new DbConnNameSpace.DbConn();

        // 可以通过DataAdapter类读数据到DataSet里
        DataSet menuTable_ds = DbConn_ob.GetDataSet(sql, "menuTable");
        DataTable menuTable = menuTable_ds.Tables["menuTable"];

        //检索表格现实表头表尾信息,信息格式：$aa,1,100,4$bb,0,100,1$cc,0,100,0$dd,0,100,0$ee,0,100,0
        if (menuTable!=null && menuTable.Rows.Count>0)
        {    
			// Only the first returned row is used.
			p_value=menuTable.Rows[0]["m_value"].ToString();
        }

		return p_value;
	}

	//获得表格宽度width
	protected string GetTableWidth()
	{
		// 750 is the width when no layout is saved. Otherwise the result sums the width field of
		// each entry whose shown flag is 1, so "$aa,1,100,4$bb,0,100,1$cc,1,80,0" gives 180.
		string return_value="750";
		if (p_value+"CS"!="CS")
		{
			int w=0;
			string [] v=p_value.Split(new char[] { '$' }, StringSplitOptions.RemoveEmptyEntries);
			foreach(string v_v in v)
			{
				string [] v_v_v=v_v.Split(',');
				if (v_v_v[1]+"CS"=="1CS"){w=w+Convert.ToInt32(v_v_v[2]);}				
			}

			return_value=w.ToString();
		}
		
		return return_value;
	}

	//表格show隐藏判断文字
	protected string table_show_no_style(string td_name, string ds_value, string dw_value, string da_value)
	{
		// Builds an inline style for column td_name. The caller's ds, dw and da values are the
		// defaults, used when the layout is empty or has no entry with that name.
		string return_value="";
		int search_check=0;
		if (p_value+"CS"!="CS")
		{
				string [] v=p_value.Split(new char[] { '$' }, StringSplitOptions.RemoveEmptyEntries);
				foreach(string v_v in v)
				{
					string [] v_v_v=v_v.Split(',');
					if (v_v_v[0]+"CS"==td_name+"CS")
					{
						search_check=1;
						// A shown flag of 1 becomes display:'' and anything else display:none.
						// Align code 0 is center, 1 is left, and any other value is right.
						if (v_v_v[1]+"CS"=="1CS"){ds_value="''";}else {ds_value="none";}						
						dw_value=v_v_v[2]+"px";
						if (v_v_v[3]+"CS"=="0CS"){da_value="center";}else if (v_v_v[3]+"CS"=="1CS"){da_value="left";}else {da_value="right";}
					}

					// Rebuilt after each entry. Once the matching entry has overwritten the three
					// values, later entries leave them alone; "bb,0,100,1" for td_name "bb" gives
					// "display:none;width:100px;text-align:left;". If names repeat, the last match
					// wins.
					return_value="display:"+ds_value+";width:"+dw_value+";text-align:"+da_value+";";
				}

		}
		if (search_check==0){return_value="display:"+ds_value+";width:"+dw_value+";text-align:"+da_value+";";}
	 
		return return_value;
	
	}

	/// <summary>
	/// Solid #999999 borders, with each side's width in pixels given separately.
	/// </summary>
	protected string border_CSS(int top_w, int bottom_w, int left_w, int right_w)
	{
		string return_value="";
 
		return_value="border-top:"+top_w+"px solid #999999;border-bottom:"+bottom_w+"px solid #999999;border-left:"+left_w+"px solid #999999;border-right:"+right_w+"px solid #999999;";
	 
		return return_value;
	
	}

	//时间格式化函数
	protected string GetDateFormatDay(string info_time)
	{
		// Empty or null values show as an em dash; other values go through DateFormat.
		if (info_time+"CS"!="CS")
		{
			DateFormatNameSpace.DateFormat DateFormat_ob=new DateFormatNameSpace.DateFormat();
			info_time=DateFormat_ob.GetDateFormat(info_time);
		}else 
		{info_time="—";}
		return info_time;
	}

	//客户属性替换
	protected string Getclient_property(string info_time)
	{
		// "1" maps to the blue individual label; any other value, including empty, maps to the
		// enterprise label.
		if (info_time+"CS"=="1CS"){info_time="<font color=\"blue\">个人</font>";}else {info_time="企业";}
		return info_time;
	}

	//客户状态描述替换
	protected string Getclient_status(string info)
	{
		// Codes "0" to "6" become status labels; any other value is returned unchanged.
		if (info+"CS"=="0CS"){info="<font color=\"gray\">作废</font>";}
		if (info+"CS"=="1CS"){info="<font color=\"#55AAFF\">跟进中:暂不明了</font>";}
		if (info+"CS"=="2CS"){info="<font color=\"#0000FF\">跟进中:有意向</font>";}
		if (info+"CS"=="3CS"){info="合作中客户";}
		if (info+"CS"=="4CS"){info="<font color=\"#80FF80\">无意向:未用竞品</font>";}
		if (info+"CS"=="5CS"){info="<font color=\"#008000\">无意向:已用竞品</font>";}
		if (info+"CS"=="6CS"){info="<font color=\"#FF8080\">曾合作客户</font>";}
		return info;
	}


	//返回查询参数1
	private void get_rKind(string detail_list)
	{		
		// The first item has an empty value, so leaving it selected posts an empty filter and
		// searchOrders skips that condition. The other items come from splitting on the ",," that
		// get_base_inf_detail joins with, and each label doubles as its value.
		rKind.Items.Add(new ListItem("请选择",""));
		string [] r = Regex.Split(detail_list, ",,", RegexOptions.IgnoreCase);
		for(int i=0;i<r.Length;i++)
		{			
			rKind.Items.Add(new ListItem(r[i],r[i]));
		}
	}
	private void get_rType(string detail_list)
	{		
		rType.Items.Add(new ListItem("请选择",""));
		string [] r = Regex.Split(detail_list, ",,", RegexOptions.IgnoreCase);
		for(int i=0;i<r.Length;i++)
		{			
			rType.Items.Add(new ListItem(r[i],r[i]));
		}
	}
	private void get_rResult(string detail_list)
	{		
		rResult.Items.Add(new ListItem("请选择",""));
		string [] r = Regex.Split(detail_list, ",,", RegexOptions.IgnoreCase);
		for(int i=0;i<r.Length;i++)
		{			
			rResult.Items.Add(new ListItem(r[i],r[i]));
		}
	}

	//返回基础设置值详情
	private string get_base_inf_detail(string base_inf)
	{
		// Maps a category key to its sort_id in cdm_base_inf. Page_Load asks only for the way
		// (1004), purpose (1005) and result (1006) keys, and an unknown key leaves sort_id empty.
		string return_value_list = "";
		string sort_id="";
		if (base_inf=="client_source_base_inf_id"){sort_id="1001";}
		if (base_inf=="client_grade_base_inf_id"){sort_id="1002";}
		if (base_inf=="client_trade_base_inf_id"){sort_id="1003";}
        if (base_inf == "client_group_base_inf_id") { sort_id = "1008"; }
		if (base_inf=="client_follow_up_purpose_base_inf_id"){sort_id="1005";}
		if (base_inf=="client_follow_up_way_base_inf_id"){sort_id="1004";}
		if (base_inf=="client_follow_up_result_base_inf_id"){sort_id="1006";}

		//SQL语句合并
		string sql="select sort_content_name from cdm_base_inf where sort_id='"+sort_id+"' and sort_level=2 order by sort_number asc";

		//建立数据库连接
        DbConnNameSpace.DbConn DbConn_ob = new DbConnNameSpace.DbConn();

        // 可以通过DataAdapter类读数据到DataSet里
        DataSet menuTable_ds = DbConn_ob.GetDataSet(sql, "menuTable");
        DataTable menuTable = menuTable_ds.Tables["menuTable"];

        if (menuTable!=null && menuTable.Rows.Count>0)
        {    
			for(int i=0;i<menuTable.Rows.Count;i++)
			{
				// Each name gets a ",," prefix, so rows "phone" and "visit" build
				// ",,phone,,visit". The trims below drop the leading pair, and a trailing pair if
				// the last name was empty, leaving "phone,,visit".
				return_value_list = return_value_list + ",,"+menuTable.Rows[i]["sort_content_name"].ToString();
			}

			if (return_value_list+"CS"!="CS" && Left(return_value_list,2)==",,"){return_value_list=Right(return_value_list,return_value_list.Length-2);}
			if (return_value_list+"CS"!="CS" && Right(return_value_list,2)==",,"){return_value_list=Left(return_value_list,return_value_list.Length-2);}

        }

		// Returns "" when no level-2 rows exist for the category, and Page_Load then leaves that
		// dropdown unfilled.
		return return_value_list;
	}

	//包含左起
    protected string Left(string param, int length)
    {
        // Returns "" for an empty param. Otherwise length must lie between 0 and param.Length, or
        // Substring throws.
        string result = "";
        if (param.Length > 0)
        {
            result = param.Substring(0, length);
        }
        return result;
    }

    //包含右起
    protected string Right(string param, int length)
    {
        string result = "";
        if (param.Length > 0)
        {
            // Takes the last length characters, under the same range rule as Left.
            result = param.Substring(param.Length - length, length);
        }
        return result;
    }

	//清理HTML
	protected string clear_html(string html)
	{
		string return_value_list="";
	
			// An empty string stays empty; other text is passed to ClearHtml.
			if (html.Length>0)
			{
				ClearHtmlNamespace.ClearHtml ClearHtml_ob=new ClearHtmlNamespace.ClearHtml();
				return_value_list=ClearHtml_ob.GetClearHtml(html);				
			}
	
		return return_value_list;
	}

	//清理HTML为NTEXT
	protected string htmltonext(string html)
	{
		string return_value_list="";
			// An empty string stays empty; other text is passed to HtmlToNtext.
			if (html.Length>0)
			{
				HtmlToNtextNameSpace.HtmlToNtext HtmlToNtext_ob = new HtmlToNtextNameSpace.HtmlToNtext();				
				return_value_list=HtmlToNtext_ob.GetHtml(html);				
			}
	
		return return_value_list;
	}

	/// <summary>
	/// "1" shows green closed and "2" shows blue in progress; every other value, including empty,
	/// shows the red not-followed-up label.
	/// </summary>
	protected string Getrecord_status(string html)
	{
		string return_value_list="<font color=red>未跟进</font>";

		if (html+"CS"=="1CS"){return_value_list="<font color=green>已结案</font>";}
		if (html+"CS"=="2CS"){return_value_list="<font color=blue>跟进中</font>";}
		return return_value_list;
	}



	//获得用户信息
	private void get_user_info(string username)
	{ 
		//SQL语句合并
		string sql="select name,userdept,position_all_code,assist_position_all_code from userinf_view where username='"+sql_text(username)+"'";

		//建立数据库连接
        DbConnNameSpace.DbConn DbConn_ob = new DbConnNameSpace.DbConn();

        // 可以通过DataAdapter类读数据到DataSet里
        DataSet menuTable_ds = DbConn_ob.GetDataSet(sql, "menuTable");
        // Looks up userinf_view by the cookie username. With no row, user_name and user_dept stay
        // "" and the position codes keep their starting value.
        DataTable menuTable = menuTable_ds.Tables["menuTable"];

        if (menuTable!=null && menuTable.Rows.Count>0)
        {
			user_name=menuTable.Rows[0]["name"].ToString();
			user_dept=menuTable.Rows[0]["userdept"].ToString();
			user_position_all_code=menuTable.Rows[0]["position_all_code"].ToString();
			user_assist_position_all_code = menuTable.Rows[0]["assist_position_all_code"].ToString();
			// Empty codes fall back to the starting value, so the LIKE patterns in searchOrders
			// never get an empty code.
			if (user_assist_position_all_code+"CS"=="CS"){user_assist_position_all_code="jalnevik2015";} 
			if (user_position_all_code+"CS"=="CS"){user_position_all_code="jalnevik2015";} 
        }
	
	}
}
