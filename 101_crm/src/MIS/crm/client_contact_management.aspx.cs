/*
 * Serves an ASP.NET page that lists client contacts joined with their client records, filtered by
 * a search form and shown one page at a time. Page_Load reads two permission values, loads the
 * current user's details, builds the header and toolbar HTML through BackGround, and reads the
 * user's saved column layout into p_value. On the first request it fills the dropdowns and the
 * date range; on every request it calls searchOrders. searchOrders turns the posted form fields
 * into a WHERE clause, adds a visibility clause for users without the wider permission, counts all
 * matches, then binds one page of rows to Repeater1 through AspNetPager1. The protected string
 * helpers format list cells and column styles from p_value.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DbConnNameSpace;
using FilterWordNameSpace;
using HtmEndNameSpace;
using BackGroundNameSpace;
using DateFormatNameSpace;
using UserPopedomNameSpace;

public class MIS_crm_client_contact_management : System.Web.UI.Page
{
	public MIS_crm_client_contact_management()
	{
	
	}
	
	protected System.Web.UI.HtmlControls.HtmlInputText c_flow_id;
	
	protected System.Web.UI.HtmlControls.HtmlInputText cCompany;
	
	protected System.Web.UI.HtmlControls.HtmlSelect cTrade;
	
	protected System.Web.UI.HtmlControls.HtmlSelect client_status;
	
	protected System.Web.UI.HtmlControls.HtmlSelect cType;
	
	protected System.Web.UI.HtmlControls.HtmlSelect client_property;
	
	protected System.Web.UI.HtmlControls.HtmlInputText cUser;
	
	protected System.Web.UI.HtmlControls.HtmlInputHidden cUsername;
	
	protected System.Web.UI.HtmlControls.HtmlSelect client_source;
	
	protected System.Web.UI.HtmlControls.HtmlInputText contact_name;
	
	protected System.Web.UI.HtmlControls.HtmlSelect contact_like_smoking;
	
	protected System.Web.UI.HtmlControls.HtmlSelect contact_like_drinking;
	
	protected System.Web.UI.HtmlControls.HtmlSelect contact_like_tea;
	
	protected System.Web.UI.HtmlControls.HtmlInputText contact_qq;
	
	protected System.Web.UI.HtmlControls.HtmlInputText contact_email;
	
	protected System.Web.UI.HtmlControls.HtmlInputText contact_mobile;
	
	protected System.Web.UI.HtmlControls.HtmlInputText contact_tel;
	
	protected System.Web.UI.HtmlControls.HtmlSelect contact_drive_license;
	
	protected System.Web.UI.HtmlControls.HtmlSelect contact_car;
	
	protected System.Web.UI.HtmlControls.HtmlSelect contact_sex;
	
	protected System.Web.UI.HtmlControls.HtmlSelect contact_status;
	
	protected System.Web.UI.HtmlControls.HtmlInputText history_time_start;
	
	protected System.Web.UI.HtmlControls.HtmlInputText history_time_end;
	
	protected System.Web.UI.HtmlControls.HtmlInputText show_row;
	
	protected System.Web.UI.WebControls.Repeater Repeater1;
	
	protected Wuqi.Webdiyer.AspNetPager AspNetPager1;
	
	protected System.Web.UI.HtmlControls.HtmlForm form1;
	
    /// <summary>
    /// Taken from the request cookie when the page object is constructed; it is an empty string
    /// when the cookie is absent, and every user-scoped query below keys on it.
    /// </summary>
    protected string user_username = HttpContext.Current.Request.Cookies["oabusyusername"] == null ? "" : HttpContext.Current.Request.Cookies["oabusyusername"].Value;
    protected string user_name = "";
    protected string user_dept = "";
    /// <summary>
    /// Fixed fallback code. It keeps the assist-position LIKE patterns in searchOrders non-empty
    /// when the user has no assist position; get_user_info restores it if the database value is
    /// empty.
    /// </summary>
    protected string user_assist_position_all_code = "jalnevik2015";
    protected string user_position_all_code = "";
    /// <summary>
    /// Permission value for seeing clients beyond the user's own scope; below 1 makes searchOrders
    /// append the visibility clause.
    /// </summary>
    protected int popedom101724;
    /// <summary>
    /// Permission value for this page itself; Page_Load compares it against 1 before anything else
    /// runs.
    /// </summary>
    protected int popedom101810;
    protected string index_top_content = "";
    protected string search_term_up_content = "";
    protected string search_term_down_content = "";
    protected string search_result_up_content = "";
    protected string search_result_down_content = "";
    /// <summary>
    /// Saved column layout for this user, as '$'-separated entries of the form
    /// "column,visible,width,align"; empty when nothing is saved, which makes the layout helpers
    /// fall back to their defaults.
    /// </summary>
    protected string p_value = "";
    /// <summary>
    /// Order matters: permissions come first, then get_user_info fills the position codes that
    /// searchOrders needs, and the dropdowns are filled only on the first request because view
    /// state keeps their items on postbacks.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        //-----读取用户权限-----
        UserPopedom up = new UserPopedom();
        //读取该栏目的权限值
        popedom101724 = up.Get_userpopedom("19.101724");//查看其它人定制的客户
        popedom101810 = up.Get_userpopedom("19.101810");

        //判断是否有权限访问该页面
        HtmEnd he = new HtmEnd();
        // Any permission value below 1 sends the denial message through HtmEnd.GetHtmEnd.
        if (popedom101810 < 1)
        {
            he.GetHtmEnd("你未被授权访问本页面，如有需要请联系你的主管领导解决！19.101810维护客户联系人信息");
        }

        // Must run before searchOrders, which reads user_position_all_code and
        // user_assist_position_all_code for the visibility clause.
        get_user_info(user_username);
        //-----读取数据模块-----
        BackGround bg = new BackGround();
        //顶部标题
        index_top_content = bg.Index_top("维护客户联系人信息", "当前位置：CRM->&nbsp;客户联系人管理", "8744", "", "");
        //查询条件上部
        search_term_up_content = bg.Search_term_up("查询条件");
        //查询条件下部
        search_term_down_content = bg.Search_term_down();

        // Toolbar HTML for the add, edit and view buttons. Each div calls a client-side function
        // and shifts its background sprite 21px on hover; Search_result_up places it in the result
        // header.
        string operate_button = "";
        operate_button = operate_button + "<div id=\"crm_add\" onclick=\"javascript:add_order();\" style=\"float:right;border:0;background:url(images/obtn_48.gif);width:48px;height:21px;line-height:21px;cursor:pointer;margin-right:1px;text-align:center;\" onmouseout = \"javascript:this.style.backgroundPosition = '0 0';\" onMouseOver=\"javascript:this.style.backgroundPosition = '0 -21px';\"><img src=\"images/mrp_add.gif\" border=\"0\" align=\"absmiddle\" title=\"新增客户联系人明细\"></div>";
        operate_button = operate_button + "<div id=\"crm_edit\" onclick=\"javascript:edit_order();\" style=\"float:right;border:0;background:url(images/obtn_48.gif);width:48px;height:21px;line-height:21px;cursor:pointer;margin-right:1px;text-align:center;\" onmouseout = \"javascript:this.style.backgroundPosition = '0 0';\" onMouseOver=\"javascript:this.style.backgroundPosition = '0 -21px';\"><img src=\"images/mrp_edit.gif\" border=\"0\" align=\"absmiddle\" title=\"编辑客户联系人明细\"></div>";
        operate_button = operate_button + "<div id=\"crm_view\" onclick=\"javascript:view_order();\" style=\"float:right;border:0;background:url(images/obtn_48.gif);width:48px;height:21px;line-height:21px;cursor:pointer;margin-right:1px;text-align:center;\" onmouseout = \"javascript:this.style.backgroundPosition = '0 0';\" onMouseOver=\"javascript:this.style.backgroundPosition = '0 -21px';\"><img src=\"images/mrp_see.gif\" border=\"0\" align=\"absmiddle\" title=\"查看客户联系人明细\"></div>";

        //查询结果上部
        search_result_up_content = bg.Search_result_up("查询结果", operate_button);
        //查询结果下部
        search_result_down_content = bg.Search_result_down();

        // The key "crm_client_contact_management" selects this page's row in the personal
        // column-settings table.
        p_value = get_p_value("crm_client_contact_management");
        if (p_value != "")
        {
            GetTableWidth();
        }
        
        // On a postback the dropdowns and date fields already hold the user's choices, so
        // refilling them would duplicate items and reset the dates.
        if (!IsPostBack)
        {
            get_frist_value();
        }
        
        // Runs on every request, including postbacks, so the list always reflects the current form
        // values.
        searchOrders();
    }
    //赋初始值
    private void get_frist_value()
    {
        // Dropdowns whose values are stored as plain codes get literal "0"/"1" options; the type
        // and source lists come from configured names joined by ",,". An empty lookup leaves those
        // two lists with no items at all, not even the "please choose" entry.
        get_cTrade();
        string basa_inf_value = get_base_inf_detail("client_grade_base_inf_id");
        if (basa_inf_value != "")
        {
            get_cType(basa_inf_value);
        }
        client_property.Items.Add(new ListItem("请选择", ""));
        client_property.Items.Add(new ListItem("企业", "0"));
        client_property.Items.Add(new ListItem("个人", "1"));
        basa_inf_value = get_base_inf_detail("client_source_base_inf_id");
        if (basa_inf_value != "")
        {
            get_client_source(basa_inf_value);
        }
        //
        contact_like_smoking.Items.Add(new ListItem("请选择", ""));
        contact_like_smoking.Items.Add(new ListItem("否", "0"));
        contact_like_smoking.Items.Add(new ListItem("是", "1"));
        contact_like_drinking.Items.Add(new ListItem("请选择", ""));
        contact_like_drinking.Items.Add(new ListItem("否", "0"));
        contact_like_drinking.Items.Add(new ListItem("是", "1"));
        contact_like_tea.Items.Add(new ListItem("请选择", ""));
        contact_like_tea.Items.Add(new ListItem("否", "0"));
        contact_like_tea.Items.Add(new ListItem("是", "1"));
        //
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
        // Preselects the "normal" entry (value "1"). On the first GET, Request.Form is empty, so
        // the initial search does not filter by status yet; the default takes effect once the form
        // is posted.
        contact_status.SelectedIndex = 1;
        
        // The default range covers the past year up to today; searchOrders pushes the end one day
        // further.
        history_time_start.Value = DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd");
        history_time_end.Value = DateTime.Now.ToString("yyyy-MM-dd");
    }
    
    //模块列表
    private void searchOrders()
    {
        //接收过滤XXS攻击和SQL注入的字符串（防跨站提交）
        FilterWord fw = new FilterWord();
        //开始搜索查询
        string c_flow_id = fw.GetFilterWord(Request.Form["c_flow_id"]);
        // These locals shadow the control fields with the same names, which is why the date
        // defaults below write through this.history_time_start and this.history_time_end.
        string cCompany = fw.GetFilterWord(Request.Form["cCompany"]);
        // Only c_flow_id and cCompany go through FilterWord; the remaining fields only have single
        // quotes doubled by SqlSafe, so O'Neil becomes O''Neil.
        string cTrade = SqlSafe(Request.Form["cTrade"]);
        string client_status = SqlSafe(Request.Form["client_status"]);
        string cType = SqlSafe(Request.Form["cType"]);
        string client_property = SqlSafe(Request.Form["client_property"]);
        string cUsername = SqlSafe(Request.Form["cUsername"]);
        string client_source = SqlSafe(Request.Form["client_source"]);
        //
        string contact_name = SqlSafe(Request.Form["contact_name"]);
        string contact_like_smoking = SqlSafe(Request.Form["contact_like_smoking"]);
        string contact_like_drinking = SqlSafe(Request.Form["contact_like_drinking"]);
        string contact_like_tea = SqlSafe(Request.Form["contact_like_tea"]);
        string history_time_start = SqlSafe(Request.Form["history_time_start"]);
        // A missing start date means one year ago, and the textbox is updated so the form shows
        // the range actually searched. The start filter is therefore always added, which excludes
        // contacts whose client row is missing, because their history_time is NULL.
        if ((history_time_start == "") || (history_time_start == null))
        {
            DateTime show_date_time = DateTime.Now;
            DateTime show_date_time_first = show_date_time.AddYears(-1);
            history_time_start = show_date_time_first.ToString("yyyy-MM-dd");
            this.history_time_start.Value = history_time_start;
        }
        string contact_drive_license = SqlSafe(Request.Form["contact_drive_license"]);
        string contact_car = SqlSafe(Request.Form["contact_car"]);
        string contact_sex = SqlSafe(Request.Form["contact_sex"]);
        string contact_status = SqlSafe(Request.Form["contact_status"]);
        string contact_mobile = SqlSafe(Request.Form["contact_mobile"]);
        string contact_tel = SqlSafe(Request.Form["contact_tel"]);
        string contact_email = SqlSafe(Request.Form["contact_email"]);
        string contact_qq = SqlSafe(Request.Form["contact_qq"]);
        //
        string history_time_end = Request.Form["history_time_end"];
        // The end bound is exclusive (history_time < end), so it is always set one day past the
        // chosen day: a chosen day D becomes D+1, which keeps every record from D. With no input
        // the bound is tomorrow, which covers all of today.
        if ((history_time_end == "") || (history_time_end == null))
        {
            DateTime show_date_time = DateTime.Now;
            DateTime show_date_time_first = show_date_time.AddDays(1);
            history_time_end = show_date_time_first.ToString("yyyy-MM-dd");
            this.history_time_end.Value = history_time_end;
        }
        else
        {
            // Convert.ToDateTime throws a FormatException when the posted text cannot be parsed as
            // a date.
            DateTime dt_end = Convert.ToDateTime(history_time_end);
            DateTime sendy_true_end_time = dt_end.AddDays(1);
            history_time_end = sendy_true_end_time.ToString("yyyy-MM-dd");
        }
        int show_row;
        // Page size falls back to 30 when the field is missing, non-numeric, zero or negative.
        if (!int.TryParse(Request.Form["show_row"], out show_row) || show_row < 1)
        {
            show_row = 30;
        }
        
        
        
        
        //建立查询语法
        string sql = "SELECT cdm_client_contact_inf.belong_client_flow_id, CRM_client.cId, CRM_client.c_flow_id, CRM_client.cCompany, CRM_client.c_own_id, CRM_client.cTrade, CRM_client.client_status, CRM_client.cType, CRM_client.client_property, CRM_client.client_group, CRM_client.cUsername, CRM_client.cUser, CRM_client.client_source, CRM_client.first_contact_time, cdm_client_contact_inf.id, cdm_client_contact_inf.contact_flow_id, cdm_client_contact_inf.contact_name, cdm_client_contact_inf.contact_nick_name, cdm_client_contact_inf.contact_position, cdm_client_contact_inf.contact_dept, cdm_client_contact_inf.contact_tel, cdm_client_contact_inf.contact_mobile, cdm_client_contact_inf.contact_email, cdm_client_contact_inf.contact_qq, cdm_client_contact_inf.contact_like_smoking, cdm_client_contact_inf.contact_like_drinking, cdm_client_contact_inf.contact_like_tea, cdm_client_contact_inf.contact_drive_license, cdm_client_contact_inf.contact_car, cdm_client_contact_inf.contact_sex, cdm_client_contact_inf.contact_status, CRM_client.history_time, cdm_client_contact_inf.contact_illness, cdm_client_contact_inf.contact_diet FROM cdm_client_contact_inf LEFT OUTER JOIN CRM_client LEFT OUTER JOIN mis_position RIGHT OUTER JOIN userinf ON mis_position.inner_id = userinf.position_inner_id ON CRM_client.cUsername = userinf.username ON cdm_client_contact_inf.belong_client_flow_id = CRM_client.c_flow_id";
        // Every clause appended below starts with " and", so the leading one is cut off when the
        // WHERE clause is assembled.
        string sql_all_str = "";
        if ((c_flow_id != "") && (c_flow_id != null))
        {
            // A flow-id search matches either the contact's client flow id or the client's own id,
            // both as substrings.
            sql_all_str = sql_all_str + " and (cdm_client_contact_inf.belong_client_flow_id like '%" + c_flow_id + "%' or CRM_client.c_own_id like '%" + c_flow_id + "%')";
        }
        if ((cCompany != "") && (cCompany != null))
        {
            sql_all_str = sql_all_str + " and (CRM_client.cCompany like '%" + cCompany + "%')";
        }
        if ((cTrade != "") && (cTrade != null))
        {
            // Prefix match rather than substring: choosing an industry code also matches every
            // code that extends it, so picking a parent industry in the indented list also finds
            // clients filed under its children.
            sql_all_str = sql_all_str + " and (CRM_client.industry_all_code like '" + cTrade + "%')";
        }
        if ((client_status != "") && (client_status != null))
        {
            sql_all_str = sql_all_str + " and (CRM_client.client_status = '" + client_status + "')";
        }
        if ((cType != "") && (cType != null))
        {
            sql_all_str = sql_all_str + " and (CRM_client.cType = '" + cType + "')";
        }
        if ((client_property != "") && (client_property != null))
        {
            sql_all_str = sql_all_str + " and (CRM_client.client_property = '" + client_property + "')";
        }
        if ((cUsername != "") && (cUsername != null))
        {
            sql_all_str = sql_all_str + " and (CRM_client.cUsername = '" + cUsername + "')";
        }
        if ((client_source != "") && (client_source != null))
        {
            sql_all_str = sql_all_str + " and (CRM_client.client_source = '" + client_source + "')";
        }
        
        
        if ((contact_name != "") && (contact_name != null))
        {
            sql_all_str = sql_all_str + " and (cdm_client_contact_inf.contact_name like '%" + contact_name + "%')";
        }
        if ((contact_mobile != "") && (contact_mobile != null))
        {
            sql_all_str = sql_all_str + " and (cdm_client_contact_inf.contact_mobile like '%" + contact_mobile + "%')";
        }
        if ((contact_qq != "") && (contact_qq != null))
        {
            sql_all_str = sql_all_str + " and (cdm_client_contact_inf.contact_qq like '%" + contact_qq + "%')";
        }
        if ((contact_tel != "") && (contact_tel != null))
        {
            sql_all_str = sql_all_str + " and (cdm_client_contact_inf.contact_tel like '%" + contact_tel + "%')";
        }
        if ((contact_email != "") && (contact_email != null))
        {
            sql_all_str = sql_all_str + " and (cdm_client_contact_inf.contact_email like '%" + contact_email + "%')";
        }
        if ((contact_like_smoking != "") && (contact_like_smoking != null))
        {
            sql_all_str = sql_all_str + " and (cdm_client_contact_inf.contact_like_smoking = '" + contact_like_smoking + "')";
        }
        if ((contact_like_drinking != "") && (contact_like_drinking != null))
        {
            sql_all_str = sql_all_str + " and (cdm_client_contact_inf.contact_like_drinking = '" + contact_like_drinking + "')";
        }
        if ((contact_like_tea != "") && (contact_like_tea != null))
        {
            sql_all_str = sql_all_str + " and (cdm_client_contact_inf.contact_like_tea = '" + contact_like_tea + "')";
        }
        if ((contact_drive_license != "") && (contact_drive_license != null))
        {
            sql_all_str = sql_all_str + " and (cdm_client_contact_inf.contact_drive_license = '" + contact_drive_license + "')";
        }
        if ((contact_car != "") && (contact_car != null))
        {
            sql_all_str = sql_all_str + " and (cdm_client_contact_inf.contact_car = '" + contact_car + "')";
        }
        if ((contact_sex != "") && (contact_sex != null))
        {
            sql_all_str = sql_all_str + " and (cdm_client_contact_inf.contact_sex = '" + contact_sex + "')";
        }
        if ((contact_status != "") && (contact_status != null))
        {
            sql_all_str = sql_all_str + " and (cdm_client_contact_inf.contact_status = '" + contact_status + "')";
        }
        
        
        if ((history_time_start != "") && (history_time_start != null))
        {
            sql_all_str = sql_all_str + " and (CRM_client.history_time>='" + history_time_start + "')";
        }
        if ((history_time_end != "") && (history_time_end != null))
        {
            sql_all_str = sql_all_str + " and (CRM_client.history_time<'" + history_time_end + "')";
        }
        
        //权限控制
        if (popedom101724 < 1)
        {
            // An empty position code is replaced by the fixed fallback, so the pattern never
            // becomes "%,,%" or "_%", which would match far more rows.
            string own_position_code = (user_position_all_code == "") ? "jalnevik2015" : user_position_all_code;
            // The list patterns need the stored values wrapped in commas, e.g. ",alice,bob,"
            // matches '%,bob,%'. In "code_%" the underscore is a LIKE wildcard for exactly one
            // character, so it matches only position codes longer than the user's own, not the
            // code itself.
            sql_all_str = sql_all_str + " and (CRM_client.client_protect_status='0' or (CRM_client.client_protect_status='1' and CRM_client.cUsername='" + SqlSafe(user_username) + "') or CRM_client.edit_username like '%," + SqlSafe(user_username) + ",%' or CRM_client.edit_position_code like '%," + own_position_code + ",%' or CRM_client.edit_position_code like '%," + user_assist_position_all_code + ",%' or CRM_client.check_username like '%," + SqlSafe(user_username) + ",%' or CRM_client.check_position_code like '%," + own_position_code + ",%' or CRM_client.check_position_code like '%," + user_assist_position_all_code + ",%' or mis_position.position_all_code like '" + own_position_code + "_%' or mis_position.position_all_code like '" + user_assist_position_all_code + "_%')";
        }
        
        //-------------------------------------------------决断条件区
        if ((sql_all_str != "") && (sql_all_str != null))
        {
            // Right keeps all but the first four characters, removing the leading " and": " and
            // (x)" becomes " (x)".
            sql = sql + " where " + Right(sql_all_str, sql_all_str.Length - 4);
        }
        sql = sql + " order by CRM_client.history_time desc";
        //----------------------------------------------数据进行分页扫描
        DbConn db = new DbConn();
        // The full query runs once only to count matches for the pager; the page of rows comes
        // from a second call that passes the row offset and page size.
        DataSet ds = db.GetDataSet(sql, "menuTable");
        DataTable dt = ds.Tables["menuTable"];
        AspNetPager1.RecordCount = dt.Rows.Count;
        AspNetPager1.AlwaysShow = true;
        AspNetPager1.PageSize = show_row;
        // Offset = PageSize × (CurrentPageIndex − 1); with 30 rows per page, page 3 starts after
        // 60 rows.
        DataSet ds_page = db.GetDataSetPage(sql, AspNetPager1.PageSize * (AspNetPager1.CurrentPageIndex - 1), AspNetPager1.PageSize, "pageTable");
        //----------------------------------------------绑定数据集
        Repeater1.DataSource = ds_page.Tables["pageTable"];
        Repeater1.DataBind();
        // Status line showing the current page, page count, total records and page size, in that
        // order.
        AspNetPager1.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", AspNetPager1.CurrentPageIndex, AspNetPager1.PageCount, AspNetPager1.RecordCount, AspNetPager1.PageSize);
    }
    //分页按钮的事件
    protected void AspNetPager1_PageChanged(object sender, EventArgs e)
    {
        // Runs the search again so the repeater binds the rows for the page index the pager has
        // just moved to.
        searchOrders();
    }
    
    //转义SQL字符串中的单引号
    private static string SqlSafe(string value)
    {
        // Null passes through unchanged, so callers can keep their null checks on the result.
        if (value == null)
        {
            return (value);
        }
        // Doubles each single quote so the value stays inside a quoted SQL string literal.
        return (value.Replace("'", "''"));
    }
    //读取用户定制的列表设置
    private string get_p_value(string table_sort)
    {
        string p_values = "";
        // At most one row is expected; only the first row's m_value is used, and no row yields an
        // empty string.
        string sql = "select m_value from scm_table_col_personal_value where table_page='" + SqlSafe(table_sort) + "' and username='" + SqlSafe(user_username) + "'";
        DbConn db = new DbConn();
        DataSet ds = db.GetDataSet(sql, "menuTable");
        DataTable dt = ds.Tables["menuTable"];
        if ((dt != null) && (dt.Rows.Count > 0))
        {
            p_values = dt.Rows[0]["m_value"].ToString();
        }
        return (p_values);
    }
    //查询用户信息
    private void get_user_info(string username)
    {
        //查询条件
        string sql_condiction = "select name,userdept,position_all_code,assist_position_all_code from userinf_view where username='" + SqlSafe(username) + "'";
        DbConn Db = new DbConn();
        DataSet ds_condiction = Db.GetDataSet(sql_condiction, "menuTable");
        DataTable tablecondiction = ds_condiction.Tables["menuTable"];
        if ((tablecondiction != null) && (tablecondiction.Rows.Count > 0))
        {
            user_name = tablecondiction.Rows[0]["name"].ToString();
            user_dept = tablecondiction.Rows[0]["userdept"].ToString();
            user_position_all_code = tablecondiction.Rows[0]["position_all_code"].ToString();
            user_assist_position_all_code = tablecondiction.Rows[0]["assist_position_all_code"].ToString();
            // An empty assist code from the database is replaced so the assist-position LIKE
            // patterns never become wildcard-only.
            if (user_assist_position_all_code == "")
            {
                user_assist_position_all_code = "jalnevik2015";
            }
        }
    }
    
    /// <summary>
    /// Sums the widths of visible columns in p_value, or returns "1010" when there is no saved
    /// layout. For "a,1,100,0$b,0,80,1$c,1,120,2" the result is "220", since b is hidden. An entry
    /// with fewer than three fields throws IndexOutOfRangeException, and a non-numeric width makes
    /// Convert.ToInt32 throw.
    /// </summary>
    protected string GetTableWidth()
    {
        string abcall = "1010";

        if (p_value != "")
        {
            int all_width = 0;
            foreach (string x in p_value.Split(new char[] { '$' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] y = x.Split(',');
                if (y[1] == "1")
                {
                    all_width = all_width + Convert.ToInt32(y[2]);
                }
            }
            abcall = all_width.ToString();
        }
        return (abcall);
    }
    //定制列表及表格宽度
    protected string table_show_no_style(string td_name, string ds_value, string dw_value, string da_value)
    {

        string abcall = "";
        int flag = 0;

        if (p_value != "")
        {
            foreach (string x in p_value.Split(new char[] { '$' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] y = x.Split(',');
                if (y[0] == td_name)
                {
                    //是否显示
                    flag = 1;
                    // Visible columns get the literal two-quote display value; hidden ones get
                    // none.
                    if (y[1] == "1")
                    {
                        ds_value = "''";
                    }
                    else
                    {
                        ds_value = "none";
                    }
                    //显示宽度
                    dw_value = y[2] + "px";
                    //对齐方式
                    if (y[3] == "0")
                    {
                        da_value = "center";
                    }
                    else if (y[3] == "1")
                    {
                        da_value = "left";
                    }
                    else
                    {
                        da_value = "right";
                    }
                }
                //获取值
                abcall = "display:" + ds_value + ";width:" + dw_value + ";text-align:" + da_value + ";";
            }
        }
        // Covers the case of an empty p_value or no matching entry; the style is then built
        // entirely from the caller's defaults.
        if (flag == 0)
        {
            //获取值
            abcall = "display:" + ds_value + ";width:" + dw_value + ";text-align:" + da_value + ";";
        }
        return abcall;
    }
    /// <summary>
    /// Each width becomes a solid grey border on that side: border_CSS(1,0,1,0) gives 1px top and
    /// left borders and 0px bottom and right.
    /// </summary>
    protected string border_CSS(int top_w, int bottom_w, int left_w, int right_w)
    {
        string abcall = "";
        abcall = abcall + "border-top:" + top_w + "px solid #999999;";
        abcall = abcall + "border-bottom:" + bottom_w + "px solid #999999;";
        abcall = abcall + "border-left:" + left_w + "px solid #999999;";
        abcall = abcall + "border-right:" + right_w + "px solid #999999;";

        return abcall;
    }
    /*=============================截取字符串公用-开始===============================*/
    ///从左边开始截取字符串
    public static string Left(string param, int length)
    {
        // Substring throws ArgumentOutOfRangeException when length is negative or longer than
        // param.
        string result = param.Substring(0, length);
        //return the result of the operation
        return result;
    }
    //从右边开始截取字符串
    public static string Right(string param, int length)
    {
        //start at the index based on the lenght of the sting minus
        //the specified lenght and assign it a variable
        string result = param.Substring(param.Length - length, length);
        //return the result of the operation
        return result;
    }
    /*=============================截取字符串公用-结束===============================*/
    /*=============================列表插入值-公用开始===============================*/
    protected string GetDateFormatDay(string info_time)
    {
        // Null or empty dates are shown as an em dash instead of being passed to DateFormat.
        if ((info_time != "") && (info_time != null))
        {
            DateFormat dtf = new DateFormat();
            info_time = dtf.GetDateFormat(info_time);
        }
        else
        {
            info_time = "—";
        }
        return (info_time);
    }
    protected string Getclient_property(string info_time)
    {
        // Only "1" is shown as personal; every other value, including empty, is shown as
        // enterprise.
        if (info_time == "1")
        {
            info_time = "<font color=\"blue\">个人</font>";
        }
        else
        {
            info_time = "企业";
        }
        return (info_time);
    }
    protected string Getclient_status(string info)
    {
        // Separate ifs rather than else-if: no replacement text equals a later code, so at most
        // one branch applies. Codes outside 0–6 are returned unchanged.
        if (info == "0")
        {
            info = "<font color=\"gray\">作废</font>";
        }
        if (info == "1")
        {
            info = "<font color=\"#55AAFF\">跟进中:暂不明了</font>";
        }
        if (info == "2")
        {
            info = "<font color=\"#0000FF\">跟进中:有意向</font>";
        }
        if (info == "3")
        {
            info = "合作中客户";
        }
        if (info == "4")
        {
            info = "<font color=\"#80FF80\">无意向:未用竞品</font>";
        }
        if (info == "5")
        {
            info = "<font color=\"#008000\">无意向:已用竞品</font>";
        }
        if (info == "6")
        {
            info = "<font color=\"#FF8080\">曾合作客户</font>";
        }
        return (info);
    }
    protected string Getcontact_status(string info)
    {
        // Codes other than "0" and "1" are returned as they came.
        if (info == "0")
        {
            info = "<font color=\"gray\">作废</font>";
        }
        if (info == "1")
        {
            info = "<font color=\"green\">正常</font>";
        }
        return (info);
    }
    protected string Get_smoking(string info)
    {
        // Same 0 = no, 1 = yes mapping as the drinking and tea helpers; other values pass through
        // unchanged.
        if (info == "0")
        {
            info = "<font color=\"green\">否</font>";
        }
        if (info == "1")
        {
            info = "<font color=\"blue\">是</font>";
        }
        return (info);
    }
    protected string Get_drinking(string info)
    {
        if (info == "0")
        {
            info = "<font color=\"green\">否</font>";
        }
        if (info == "1")
        {
            info = "<font color=\"blue\">是</font>";
        }
        return (info);
    }
    protected string Get_tea(string info)
    {
        if (info == "0")
        {
            info = "<font color=\"green\">否</font>";
        }
        if (info == "1")
        {
            info = "<font color=\"blue\">是</font>";
        }
        return (info);
    }
    /*=============================列表插入值-公用结束===============================*/
    /*=============================查询条件选项值-公用开始===============================*/
    //读取用户的某相关客户的基础设置名称
    private string get_base_inf_detail(string base_inf)
    {
        string show_content = "";
        string type_id = "";
        // Maps the caller's key to a sort_id; a key that matches none of the four leaves type_id
        // empty.
        if (base_inf == "client_source_base_inf_id")
        {
            type_id = "1001";
        }
        if (base_inf == "client_grade_base_inf_id")
        {
            type_id = "1002";
        }
        if (base_inf == "client_trade_base_inf_id")
        {
            type_id = "1003";
        }
        if (base_inf == "client_group_base_inf_id")
        {
            type_id = "1008";
        }
        // Only level-2 entries are read, in their configured order.
        string sql_all_open_area = "select sort_content_name from cdm_base_inf where sort_id='" + type_id + "' and sort_level=2 order by sort_number asc";
        DbConn Db_open_area = new DbConn();
        DataSet ds_open_area = Db_open_area.GetDataSet(sql_all_open_area, "menuTable");
        DataTable table_open_area = ds_open_area.Tables["menuTable"];
        if ((table_open_area != null) && (table_open_area.Rows.Count > 0))
        {
            for (int j = 0; j < table_open_area.Rows.Count; j++)
            {
                // Joins the names with ",," as the separator, which get_cType and
                // get_client_source split on again. Names A and B give ",,A,,B".
                show_content = show_content + ",," + table_open_area.Rows[j]["sort_content_name"].ToString();
            }
            // Strips the leading separator, so ",,A,,B" becomes "A,,B". The trailing check only
            // changes the result when the last name is itself empty.
            if ((show_content != "") && (Left(show_content, 2) == ",,"))
            {
                show_content = Right(show_content, show_content.Length - 2);
            }
            if ((show_content != "") && (Right(show_content, 2) == ",,"))
            {
                show_content = Left(show_content, show_content.Length - 2);
            }
        }
        return (show_content);
    }

    //客户行业
    private void get_cTrade()
    {
        cTrade.Items.Add(new ListItem("请选择", ""));
        string sql = "select industry_all_code,industry_short_name,industry_level from crm_industry order by industry_all_code asc";
        DbConn db = new DbConn();
        DataSet ds = db.GetDataSet(sql, "getTable");
        DataTable dt = ds.Tables["getTable"];
        if ((dt != null) && (dt.Rows.Count > 0))
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string need_more_t = "";
                // Every level above 1 adds one "——" prefix, so a level-3 industry is indented
                // twice and the list shows the hierarchy. Levels of 1 or less get no prefix.
                int industry_level = Convert.ToInt32(dt.Rows[i]["industry_level"].ToString());
                for (int j = 2; j <= industry_level; j++)
                {
                    need_more_t = need_more_t + "——";
                }

                // The option value is the full industry code, which searchOrders matches as a
                // prefix.
                cTrade.Items.Add(new ListItem(need_more_t + dt.Rows[i]["industry_short_name"].ToString(), dt.Rows[i]["industry_all_code"].ToString()));
            }
        }
    }
    //客户类型
    private void get_cType(string detail_list)
    {
        cType.Items.Add(new ListItem("请选择", ""));
        // Splits on the same ",," separator that get_base_inf_detail joins with; each name serves
        // as both the display text and the value that searchOrders compares against
        // CRM_client.cType.
        string[] arr = Regex.Split(detail_list, @",,", RegexOptions.IgnoreCase);
        //循环输出数组，把分出来的数据组合到字符串
        for (int i = 0; i < arr.Length; i++)
        {
            cType.Items.Add(new ListItem(arr[i], arr[i]));
        }
    }
    //客户来源
    private void get_client_source(string detail_list)
    {
        client_source.Items.Add(new ListItem("请选择", ""));
        // Same split as in get_cType; each source name is also the value that searchOrders
        // compares against CRM_client.client_source.
        string[] arr = Regex.Split(detail_list, @",,", RegexOptions.IgnoreCase);
        //循环输出数组，把分出来的数据组合到字符串
        for (int i = 0; i < arr.Length; i++)
        {
            client_source.Items.Add(new ListItem(arr[i], arr[i]));
        }
    }
    /*=============================查询条件选项值-公用结束===============================*/
}
