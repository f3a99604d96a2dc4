/*
 * Serves the CRM client search page. Page_Load checks the viewer's rights, builds toolbar HTML,
 * and loads the stored search-form layout and custom column definitions from the database, turning
 * them into JavaScript and SQL fragments kept in page fields. searchOrders then reads the posted
 * filters and assembles one SQL query from the fixed columns, the custom and formula columns, and
 * null padding up to 202 columns. It adds the filter and visibility conditions and binds the
 * requested page to Repeater1 through AspNetPager1. The setup must run before searchOrders,
 * because result_filed_list_str, result_sql_array_num and search_filed_list are filled there and
 * read by the search. The protected helpers format cell values and apply per-user column width and
 * visibility taken from the stored p_value string.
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

/// <summary>
/// Page class. It implements IRequiresSessionState, so session state is available on every request
/// it handles.
/// </summary>
public class MIS_crm_client_management : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Server-side form controls. Their ids are also the field names searchOrders reads from
    /// Request.Form, and it writes default dates back into history_time_start and history_time_end.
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
    protected HtmlInputHidden area_innerid;
    protected HtmlInputHidden area_all_code;
    protected HtmlInputText area_all_name;
    protected HtmlInputText city_all_name;
    protected HtmlInputText product_info;
    protected HtmlInputText cHomepage;
    protected HtmlInputText cAddress;
    protected HtmlInputText history_time_start;
    protected HtmlInputText history_time_end;
    protected HtmlInputCheckBox show_product_info;
    protected HtmlInputText show_row;
    protected HtmlInputHidden word;
    protected Repeater Repeater1;
    protected AspNetPager AspNetPager1;
    protected HtmlForm form1;
    protected HtmlGenericControl span_close_loading;

    protected int no_m = 1;
    /// <summary>
    /// Login name read from the oabusyusername cookie when the page object is built, or empty when
    /// the cookie is absent. It feeds get_user_info, get_p_value and the visibility clause in
    /// searchOrders.
    /// </summary>
    protected string user_username = System.Web.HttpContext.Current.Request.Cookies["oabusyusername"] != null ? System.Web.HttpContext.Current.Request.Cookies["oabusyusername"].Value : "";
    protected string user_name = "";
    protected string user_dept = "";
    /// <summary>
    /// get_user_info replaces this with the user's assist position code. When that code is blank,
    /// this same constant is used in its place in the LIKE patterns of searchOrders.
    /// </summary>
    protected string user_assist_position_all_code = "jalnevik2015";
    protected string user_position_all_code = "";

    /// <summary>
    /// Set to "1" by searchOrders when show_product_info was posted as "1". That switches the query
    /// to the form joined with product rows.
    /// </summary>
    protected string show_product_check = "0";

    protected string index_top_content = "";

    protected string button_client_management_weixin_group = "";
    protected string button_batch_change_cUsername = "";

    protected string search_term_up_content = "";
    protected string search_term_down_content = "";

    protected string search_result_up_content = "";
    protected string search_result_down_content = "";

    /// <summary>
    /// Per-user column settings from get_p_value: '$'-separated entries of the form
    /// column,visible,width,align. GetTableWidth and table_show_no_style read them.
    /// </summary>
    protected string p_value = "";

    /// <summary>
    /// JavaScript built in Page_Load that moves each default control into its place and swaps
    /// custom time fields for start/end date inputs.
    /// </summary>
    protected string replace_default_control = "";

    /// <summary>
    /// JavaScript that turns custom text fields that have a data source into read-only inputs which
    /// open a picker window.
    /// </summary>
    protected string repeat_data_soruce_filed = "";

    /// <summary>
    /// JavaScript function definitions, one per matching row of scm_table_col_bind_function for the
    /// functions named by custom columns.
    /// </summary>
    protected string JS_load_col_js_function = "";
    /// <summary>
    /// Accumulates " or js_name='f'" terms. Page_Load strips the first connector before running the
    /// query.
    /// </summary>
    protected string col_js_function_sql_str = "";

    protected string page_fileds = "";
    protected string page_content = "";
    protected string main_table_display = "";

    protected string javascript_auto = "";
    protected string javascript_text = "";
    protected string javascript_submit = "";

    /// <summary>
    /// Script that puts posted custom filter values back into their inputs after a search.
    /// </summary>
    protected string JS_load_custum_filed_value = "";

    /// <summary>
    /// Entries of the form ",type$id$name" for custom text and time fields that occur in
    /// page_content. They drive both the control swaps and the extra WHERE terms.
    /// </summary>
    protected string search_filed_list = "";
    /// <summary>
    /// Entries of the form ",id$name$jsfunction" for custom and formula result columns. Formula
    /// entries leave the last part empty.
    /// </summary>
    protected string result_filed_list = "";
    /// <summary>
    /// SELECT-list fragment whose parts each start with a comma. It is appended after the fixed
    /// columns.
    /// </summary>
    protected string result_filed_list_str = "";

    protected string temp_filed_id = "";
    protected string temp_filed_name = "";

    /// <summary>
    /// Permission levels from UserPopedom. Every check below treats a value under 1 as not granted.
    /// </summary>
    protected int popedom100185 = 0;
    protected int popedom101723 = 0;
    protected int popedom101724 = 0;

    /// <summary>
    /// Column counts used to pad every result to 202 columns: the fixed columns, the custom plus
    /// formula columns, and the null filler that makes up the difference.
    /// </summary>
    protected int init_sql_array_num = 0;
    protected int result_sql_array_num = 0;
    protected int supply_sql_array_num = 0;

    /// <summary>
    /// Typed accessor that casts the context's application instance to the site's global_asax type.
    /// </summary>
    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }

    /// <summary>
    /// Typed accessor that casts the context profile to DefaultProfile.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Setup runs on every request, postbacks included, because searchOrders at the end relies
        // on the custom-column strings built here.
        UserPopedomNameSpace.UserPopedom UserPopedom = new UserPopedomNameSpace.UserPopedom();
        popedom100185 = UserPopedom.Get_userpopedom("00.100185");
        popedom101723 = UserPopedom.Get_userpopedom("19.101723");
        popedom101724 = UserPopedom.Get_userpopedom("19.101724");

        //没有权限
        if (popedom101723 < 1 && popedom101724 < 1)
        {
            // Reached only when the user holds neither the maintain right nor the view-all right.
            // The denial text goes to HtmEnd.
            HtmEndNameSpace.HtmEnd HtmEnd = new HtmEndNameSpace.HtmEnd();
            HtmEnd.GetHtmEnd("你未被授权访问本页面，如有需要请联系你的主管领导解决！19.101723客户信息维护权限/19.101724查看所有客户信息");
        }

        BackGroundNameSpace.BackGround BackGround = new BackGroundNameSpace.BackGround();

        //顶部
        index_top_content = BackGround.Index_top("维护客户信息", "当前位置：CRM->&nbsp;客户管理", "8744", "", "");

        //查询结果按钮
        string search_rusult_up_content_sp1 = "";
        // The search-setup button is added only for holders of 00.100185. The result-setup button
        // that follows is always added.
        if (popedom100185 > 0)
        {
            search_rusult_up_content_sp1 = "<input type=\"button\" value=\"查询条件设置\" class=\"button_80px\" style=\"padding-left:5px;\" "
                + "onmouseout=\"this.style.backgroundPosition = '0 0';\" onmouseover=\"this.style.backgroundPosition = '0 -21px';\" "
                + "onclick=\"window.open('" + "/mis/system_setup/page_content_search_user_defined.asp?page_code=crm_client_management" + "','','"
                + "toolbar=no,scrollbars=yes,resizable=1,menubar=no,width=1000,height=600"
                + "');\"/>";
        }
        search_rusult_up_content_sp1 = search_rusult_up_content_sp1
                            + "&nbsp;<input type=\"button\" value=\"查询结果设置\" class=\"button_80px\" style=\"padding-left:5px;\" "
                            + "onmouseout=\"this.style.backgroundPosition = '0 0';\" onmouseover=\"this.style.backgroundPosition = '0 -21px';\" "
                            + "onclick=\"window.open('" + "/mis/system_setup/table_show_management.asp?table_sort=crm_client_management" + "','','"
                            + "toolbar=no,scrollbars=yes,resizable=1,menubar=no,width=1000,height=600"
                            + "');\"/>";

        //查询条件标题
        search_term_up_content = BackGround.Search_result_up("查询条件", search_rusult_up_content_sp1);

        //查询条件
        search_term_down_content = BackGround.Search_term_down();

        //查询结果
        string search_rusult_up_content_sp2 = "";

        //编辑
        search_rusult_up_content_sp2 = "<div id=\"crm_edit\" onclick=\"edit_order();\" "
       + "style=\"float:right;border:0;background:url(images/obtn_48.gif);width:48px;height:21px;line-height:21px;cursor:pointer;margin-right:1px;text-align:center;\" "
       + "onmouseout = \"this.style.backgroundPosition = '0 0';\" onMouseOver=\"this.style.backgroundPosition = '0 -21px';\""
       + "><img src=\"images/mrp_edit.gif\" border=\"0\" align=\"absmiddle\" title=\"编辑客户明细\"></div>";

        //查看
        search_rusult_up_content_sp2 = search_rusult_up_content_sp2 + "<div id=\"crm_view\" onclick=\"view_order();\" "
       + "style=\"float:right;border:0;background:url(images/obtn_48.gif);width:48px;height:21px;line-height:21px;cursor:pointer;margin-right:1px;text-align:center;\" "
       + "onmouseout = \"this.style.backgroundPosition = '0 0';\" onMouseOver=\"this.style.backgroundPosition = '0 -21px';\""
       + "><img src=\"images/mrp_see.gif\" border=\"0\" align=\"absmiddle\" title=\"查看客户明细\"></div>";

        // The result bar carries the edit and view buttons, which call edit_order and view_order
        // in the browser.
        search_result_up_content = BackGround.Search_result_up("查询结果", search_rusult_up_content_sp2);
        search_result_down_content = BackGround.Search_result_down();

        // Must run before searchOrders, because it sets user_position_all_code and
        // user_assist_position_all_code for the visibility clause.
        get_user_info(user_username);

        //当前页面宽度判断
        p_value = get_p_value("crm_client_management");

        //绑定客户群
        button_client_management_weixin_group = get_button_client_management_weixin_group();

        //销售组长对该区域客户经理的批量客户进行处理
        button_batch_change_cUsername = get_button_batch_change_cUsername();

        //页面搜索设置到参数
        DbConnNameSpace.DbConn DbConn = new DbConnNameSpace.DbConn();
        string getTopicSql = "";
        DataSet ds = null;
        DataTable dt = null;

        string page_code = "crm_client_management";

        string page_name = "";
        // Loads the stored form layout for this page code. Only the first row is read.
        getTopicSql = "SELECT top 1 id,page_name,page_fileds,page_content,javascript_auto,javascript_text,javascript_submit FROM scm_page_search_setup WHERE page_code='" + page_code + "'";
        ds = DbConn.GetDataSet(getTopicSql, "menuTable");
        dt = ds.Tables["menuTable"];
        if (dt != null && dt.Rows.Count > 0)
        {
            page_name = dt.Rows[0]["page_name"].ToString();
            page_fileds = dt.Rows[0]["page_fileds"].ToString();
            page_content = dt.Rows[0]["page_content"].ToString();

            javascript_auto = dt.Rows[0]["javascript_auto"].ToString();
            javascript_text = dt.Rows[0]["javascript_text"].ToString();
            javascript_submit = dt.Rows[0]["javascript_submit"].ToString();

            // The test x + "CS" != "CS" is true only when x is neither null nor empty, since
            // concatenating null yields just "CS"; the same test is used throughout the file.
            // Here, a stored custom layout hides the default table.
            if (page_content + "CS" != "CS")
            {
                main_table_display = "display:none;";
            }
        }
        else
        {
            // With no stored layout, a built-in field list is used and inserted into the table, so
            // later requests take the branch above.
            page_content = "";

            javascript_auto = "";
            javascript_text = "";
            javascript_submit = "";

            page_name = "查询客户信息";
            // Comma-separated entries. tr_s and tr_e mark the start and end of a row; every other
            // entry is id|label|number.
            page_fileds = "tr_s,c_flow_id|客户编号|1,cCompany|客户名称|1,cTrade|所属行业|1,client_status|客户状态|1,tr_e,"
                + "tr_s,cType|客户等级|1,client_property|客户性质|1,cUser|主业务员|1,client_source|客户来源|1,tr_e,"
                + "tr_s,area_innerid|客户区域|1,city_all_name|所属省市|1,product_info|所需产品|1,cHomepage|客户网站|1,tr_e,"
                + "tr_s,cAddress|客户地址|3,history_time|最近操作时间|3,tr_e";

            DbConn.ExecSQL("insert into scm_page_search_setup (page_code,page_name,page_fileds,edit_time,editor,edit_name) values ('crm_client_management','" + page_name + "','" + page_fileds + "',getdate(),'admin','管理员');");
        }

        // Normalises the stored HTML. Every opening table tag gets a fixed bordered style, 95%
        // becomes 99%, and ondblclick text becomes list. Each row ends with exactly one
        // height="24", because existing ones are removed before every "<tr" receives it.
        if (page_content + "CS" != "CS")
        {
            //替换表格样式
            System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(@"<table((.|\n)*?)>");
            if (reg.IsMatch(page_content))
            {
                page_content = reg.Replace(page_content, "<table border=\"1\" cellspacing=\"0\" cellpadding=\"0\" width=\"100%\" bordercolorlight=\"#AAAAAA\" bordercolordark=\"#AAAAAA\" style=\"border-collapse: collapse;\" bgcolor=\"#ffffff\" align=\"center\">");
            }
            page_content = page_content.Replace("95%", "99%");
            page_content = page_content.Replace("ondblclick", "list");
            page_content = page_content.Replace(" height=\"24\"", "");
            page_content = page_content.Replace("<tr", "<tr height=\"24\"");
        }

        //页面搜索初始化
        string[] page_fileds_fun = page_fileds.Split(',');
        // Entries without '|' (tr_s, tr_e) are skipped. For each field id, the script replaces
        // element id_bak with the contents of id_td and then empties id_td; errors from a missing
        // element are swallowed.
        for (int fli = 0; fli < page_fileds_fun.Length; fli++)
        {
            if (page_fileds_fun[fli].IndexOf("|") > -1)
            {
                string[] temp = page_fileds_fun[fli].Split('|');

                replace_default_control = replace_default_control
                    + "try{document.getElementById('" + temp[0] + "_bak').outerHTML=document.getElementById('" + temp[0] + "_td').innerHTML;document.getElementById('" + temp[0] + "_td').innerHTML='';}"
                    + "catch(err){}" + System.Environment.NewLine;
            }
        }

        //查询结果初始化

        //一个绑定调用函数全局变量
        string col_js_function_sql_str_fun = "";

        //数据源字段列表全局变量
        string repeat_data_soruce_filed_fun = "";

        //自定义字段
        string getTopicSql_fun = "";
        DataSet ds_fun = null;
        DataTable dt_fun = null;

        // Fetches the custom text, number and time columns of this page, together with any bound
        // display function. Names still beginning with the default custom-field label are
        // excluded.
        getTopicSql_fun = "SELECT scm_page_setup_filed.show_filed_id, scm_page_setup_filed.defined_filed_name, scm_page_setup_filed.apply_sort_id, "
                + " scm_page_setup_filed.filed_sort, scm_table_col_list.col_js_function FROM scm_page_setup_filed LEFT OUTER JOIN scm_table_col_list "
                + "ON scm_page_setup_filed.page_code = scm_table_col_list.table_page AND "
                + " scm_page_setup_filed.show_filed_id = scm_table_col_list.col_id WHERE scm_page_setup_filed.page_code='" + page_code + "' and (scm_page_setup_filed.filed_sort='自定义文本' or scm_page_setup_filed.filed_sort='自定义数字' "
                + "or scm_page_setup_filed.filed_sort='自定义时间') and scm_page_setup_filed.defined_filed_name not like '自定义字段%'";
        ds_fun = DbConn.GetDataSet(getTopicSql_fun, "menuTable");
        dt_fun = ds_fun.Tables["menuTable"];
        if (dt_fun != null && dt_fun.Rows.Count > 0)
        {
            string show_filed_id_fun = "";
            string defined_filed_name_fun = "";
            string apply_sort_id_fun = "";
            string filed_sort_fun = "";
            string col_js_function_fun = "";

            // Every matching row becomes a result column. Only text and time fields whose id also
            // occurs in page_content become search fields.
            for (int i = 0; i < dt_fun.Rows.Count; i++)
            {
                show_filed_id_fun = dt_fun.Rows[i]["show_filed_id"].ToString();
                defined_filed_name_fun = dt_fun.Rows[i]["defined_filed_name"].ToString();
                apply_sort_id_fun = dt_fun.Rows[i]["apply_sort_id"].ToString();
                filed_sort_fun = dt_fun.Rows[i]["filed_sort"].ToString();
                col_js_function_fun = dt_fun.Rows[i]["col_js_function"].ToString();

                result_filed_list = result_filed_list + "," + show_filed_id_fun + "$" + defined_filed_name_fun + "$" + col_js_function_fun;

                if (col_js_function_fun + "CS" != "CS")
                {
                    // Adds one " or js_name='f'" term for each column that names a function.
                    col_js_function_sql_str = col_js_function_sql_str + " or js_name='" + col_js_function_fun + "'";
                }

                result_filed_list_str = result_filed_list_str + ", CRM_client." + show_filed_id_fun;

                result_sql_array_num = result_sql_array_num + 1;

                if (filed_sort_fun == "自定义文本" || filed_sort_fun == "自定义时间")
                {
                    if (page_content.IndexOf(show_filed_id_fun) > -1)
                    {
                        search_filed_list = search_filed_list + "," + filed_sort_fun + "$" + show_filed_id_fun + "$" + defined_filed_name_fun;
                        // A custom text field with an apply_sort_id gets a picker; its id and sort
                        // id are stored as ",id$sortid".
                        if (apply_sort_id_fun + "CS" != "CS" && filed_sort_fun == "自定义文本")
                        {
                            //替换数据源字段列表

                            repeat_data_soruce_filed_fun = repeat_data_soruce_filed_fun + "," + show_filed_id_fun + "$" + apply_sort_id_fun;
                        }
                    }
                }
            }

            // Drops the leading comma, so ",a$1,b$2" becomes "a$1,b$2".
            if (repeat_data_soruce_filed_fun + "CS" != "CS")
            {
                //去掉第一个“，”号
                repeat_data_soruce_filed_fun = Common.Right(repeat_data_soruce_filed_fun, repeat_data_soruce_filed_fun.Length - 1);
            }
        }
        if (col_js_function_sql_str + "CS" != "CS")
        {
            // Right keeps all but the first 12 characters, which are exactly " or js_name=". For
            // example, " or js_name='f1' or js_name='f2'" becomes "'f1' or js_name='f2'", which
            // completes the WHERE clause.
            getTopicSql = "select * from scm_table_col_bind_function where js_name=" + Common.Right(col_js_function_sql_str, col_js_function_sql_str.Length - 12);
            ds = DbConn.GetDataSet(getTopicSql, "menuTable");
            dt = ds.Tables["menuTable"];
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Each row becomes a JavaScript function taking temp_value, with the stored
                    // body passed through Common.TextToHtml.
                    JS_load_col_js_function = JS_load_col_js_function + System.Environment.NewLine
                    + "function " + dt.Rows[i]["js_name"].ToString() + "(temp_value){" + System.Environment.NewLine
                    + Common.TextToHtml(dt.Rows[i]["js_content"].ToString()) + System.Environment.NewLine + "}";
                }
            }
        }

        // Each custom time field has its single input replaced by id_start and id_end date inputs,
        // the names searchOrders reads back.
        if (search_filed_list + "CS" != "CS")
        {
            temp_filed_name = "";
            string[] search_filed_list_al = search_filed_list.Split(',');
            for (int m = 0; m < search_filed_list_al.Length; m++)
            {
                if (search_filed_list_al[m].IndexOf("$") > -1)
                {
                    string[] temp = search_filed_list_al[m].Split('$');
                    temp_filed_name = temp[1];

                    //如果是时间，替换为两个日历控件
                    if (temp[0] == "自定义时间")
                    {
                        replace_default_control = replace_default_control
                        + "try{document.getElementById('" + temp_filed_name + "').outerHTML="
                        + "'<input type=\"text\" class=\"AUTO\" style=\"width:80px;cursor:pointer;\" name=\"" + temp_filed_name + "_start\" id=\"" + temp_filed_name + "_start\" maxlength=\"255\" onclick=\"SelectDate(this);\" readonly runat=\"server\" />"
                        + "至"
                        + "<input type=\"text\" class=\"AUTO\" style=\"width:80px;cursor:pointer;\" name=\"" + temp_filed_name + "_end\" id=\"" + temp_filed_name + "_end\" maxlength=\"255\" onclick=\"SelectDate(this);\" readonly runat=\"server\" />';"
                        + "}catch(err){}" + System.Environment.NewLine;
                    }
                }
            }
        }

        // Each "id$sortid" pair replaces the field with a read-only input. Clicking it opens
        // add_row_data.asp with sort_id and son_id taken from the pair.
        if (repeat_data_soruce_filed_fun + "CS" != "CS")
        {
            //重置数据源字段
            string[] repeat_data_soruce_filed_al = repeat_data_soruce_filed_fun.Split(',');
            foreach (string x in repeat_data_soruce_filed_al)
            {
                string[] temp = x.Split('$');

                repeat_data_soruce_filed = repeat_data_soruce_filed + "try{document.getElementById('" + temp[0] + "').outerHTML="
                 + "'<input type=\"text\" class=\"AUTO\" style=\"width:99%;cursor:pointer;\" name=\"" + temp[0] + "\" "
                 + "id=\"" + temp[0] + "\" "
                 + "maxlength=\"255\" "
                 + "onclick=\"window.open(\\'/mis/workflow_management/add_row_data.asp?sort_id=" + temp[1] + "&son_id=" + temp[0] + "\\',\\'\\',\\'toolbar=no,scrollbars=yes,resizable=1,menubar=no,width=600,height=480\\');\" "
                 + "readonly runat=\"server\" />';"
                 + "}catch(err){}" + System.Environment.NewLine;
            }
        }

        // Formula columns are those with col_type 1 and a non-empty formula. Each is selected as
        // "(formula) as col_id" and counted toward the 202-column total.
        getTopicSql = "SELECT col_id,col_nick_name,col_formula FROM scm_table_col_list WHERE col_type=1 and table_page='" + page_code + "' and not (col_formula='' or col_formula is null)";
        ds = DbConn.GetDataSet(getTopicSql, "menuTable");
        dt = ds.Tables["menuTable"];
        if (dt != null && dt.Rows.Count > 0)
        {
            string col_formula_fun = "";
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                col_formula_fun = dt.Rows[i]["col_formula"].ToString();
                if (col_formula_fun + "CS" != "CS")
                {
                    result_filed_list = result_filed_list + ","
                    + dt.Rows[i]["col_id"].ToString() + "$"
                    + dt.Rows[i]["col_nick_name"].ToString() + "$";

                    result_filed_list_str = result_filed_list_str + ", (" + col_formula_fun + ") as " + dt.Rows[i]["col_id"].ToString();

                    result_sql_array_num = result_sql_array_num + 1;
                }
            }
        }
        //搜索
        if (!IsPostBack)
        {
            //开始
            history_time_start.Value = DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd");
            // First request only: the date range defaults to one year back through today, and the
            // four dropdowns are filled.
            history_time_end.Value = DateTime.Now.ToString("yyyy-MM-dd");

            //客户等级
            get_cType();

            //所属行业
            get_cTrade();

            //客户性质
            get_client_property();

            //客户来源
            get_client_source();
        }

        // Runs on every request, including the pager's postback.
        searchOrders();
    }

    /// <summary>
    /// Builds and runs the client search from the posted form, using the strings Page_Load
    /// prepared. The locals below shadow the control fields, so the control fields are reached
    /// through this.
    /// </summary>
    private void searchOrders()
    {
        FilterWordNameSpace.FilterWord FilterWord = new FilterWordNameSpace.FilterWord();

        // Only c_flow_id and cCompany go through FilterWord. The other values are taken as posted
        // and quoted by SafeSql in the WHERE terms below.
        string word = (Request.Form["word"]);
        string c_flow_id = FilterWord.GetFilterWord(Request.Form["c_flow_id"]);
        string cCompany = FilterWord.GetFilterWord(Request.Form["cCompany"]);
        string cTrade = Request.Form["cTrade"];
        string client_status = Request.Form["client_status"];
        string cType = Request.Form["cType"];
        string client_property = Request.Form["client_property"];
        string history_time_start = Request.Form["history_time_start"];
        string cUsername = Request.Form["cUsername"];
        string client_source = Request.Form["client_source"];
        string city_all_name = Request.Form["city_all_name"];
        string cHomepage = Request.Form["cHomepage"];
        string area_all_code = Request.Form["area_all_code"];
        string cAddress = Request.Form["cAddress"];

        string product_info = Request.Form["product_info"];
        string can_show_product_info = Request.Form["show_product_info"];
        if (can_show_product_info == "1")
        {
            show_product_check = "1";
        }

        string history_time_end = Request.Form["history_time_end"];
        // Convert.ToInt32 returns 0 for a missing field and throws FormatException for text that
        // is not a number. Any value below 1 falls back to 30 rows per page.
        int selectOrders = Convert.ToInt32(Request.Form["show_row"]);

        //结束时间处理
        if (history_time_start + "CS" == "CS")
        {
            // A missing start date becomes one year before today and is also written back to the
            // control.
            history_time_start = DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd");
            this.history_time_start.Value = history_time_start;
        }
        // A missing end date becomes tomorrow. A posted end date is moved one day later because
        // the filter uses '<'. So an end of day D keeps every time on D and excludes D+1.
        if (history_time_end + "CS" == "CS")
        {
            history_time_end = DateTime.Now.AddDays(1).ToString("yyyy-MM-dd");
            this.history_time_end.Value = history_time_end;
        }
        else
        {
            // Convert.ToDateTime throws FormatException for text that is not a date.
            DateTime dtt = System.Convert.ToDateTime(history_time_end);
            dtt = dtt.AddDays(1);
            history_time_end = dtt.ToString("yyyy-MM-dd");
        }

        if (selectOrders + "CS" == "CS" || selectOrders < 1)
        {
            selectOrders = 30;
        }

        string querySql = "";
        string queryColSql = "";
        string ColSql = "";

        // With products shown, clients are joined to their product rows, so one client can appear
        // once per product. Otherwise only the owner's user and position data are joined.
        if (show_product_check == "1")
        {
            queryColSql = "CRM_client.cId, CRM_client.c_flow_id, CRM_client.c_own_id, CRM_client.client_status, "
                                            + "CRM_client.client_property, CRM_client.cCompany, CRM_client.cTrade, CRM_client.client_group, CRM_client.cUser, "
                                            + "CRM_client.cUsername, CRM_client.client_source, CRM_client.weixin_group, CRM_client.cType, CRM_client.city_innerid, "
                                            + "CRM_client.city_all_name, CRM_client.first_contact_time, CRM_client.cTel, CRM_client.cFax, CRM_client.client_post, "
                                            + "CRM_client.cHomepage, CRM_client.cEmail, CRM_client.cAddress, CRM_client.history_time, CRM_client.cArea, "
                                            + "CRM_client.client_size, CRM_client.client_operation, CRM_client.client_finances, CRM_client.industry, "
                                            + "CRM_client.input_time, CRM_client.registration_time, CRM_client.cLinkman, crm_client_product_inf.product_code, "
                                            + "crm_client_product_inf.demanded_quantity, scm_product_list.product_name";
            // The fixed list has 34 columns in this branch. With 5 custom columns, 202 - 34 - 5 =
            // 163 null columns are added, giving 202 columns in total.
            init_sql_array_num = queryColSql.Split(',').Length;

            supply_sql_array_num = 202 - init_sql_array_num - result_sql_array_num;

            if (supply_sql_array_num < 0)
            {
                // More than 202 columns requested: the message goes to Common.HtmEnd. With a
                // negative count, the padding loop below adds nothing.
                Common.HtmEnd("自定义字段数量太多，无法查询，请减少自定义字段数量！");
            }

            for (int i = 0; i < supply_sql_array_num; i++)
            {
                ColSql = ColSql
                + ", null as supply_sql_" + i;
            }

            // Joins product names onto client product rows, then right-joins the clients so that
            // clients without products remain, then attaches the owner's user and position.
            querySql = "SELECT " + queryColSql + result_filed_list_str + ColSql + " FROM crm_client_product_inf LEFT OUTER JOIN scm_product_list"
    + " ON crm_client_product_inf.product_code = scm_product_list.product_code RIGHT OUTER JOIN"
    + " CRM_client ON crm_client_product_inf.belong_client_flow_id = CRM_client.c_flow_id LEFT OUTER JOIN"
    + " mis_position RIGHT OUTER JOIN userinf ON mis_position.inner_id = userinf.position_inner_id ON"
    + " CRM_client.cUsername = userinf.username";
        }
        else
        {
            queryColSql = "CRM_client.cid,CRM_client.c_flow_id,CRM_client.c_own_id,CRM_client.client_status,CRM_client.client_property,"
                              + "CRM_client.cCompany,CRM_client.cTrade,CRM_client.client_group,CRM_client.cUser,CRM_client.cUsername,CRM_client.client_source,"
                              + "CRM_client.weixin_group,CRM_client.cType,CRM_client.city_innerid,CRM_client.city_all_name,CRM_client.first_contact_time,"
                              + "CRM_client.cTel,CRM_client.cFax,CRM_client.client_post,CRM_client.cHomepage,CRM_client.cEmail,CRM_client.cAddress,"
                              + "CRM_client.history_time,CRM_client.city_all_name,CRM_client.cArea,CRM_client.client_size,CRM_client.client_operation,"
                              + "client_finances,CRM_client.industry,CRM_client.input_time,CRM_client.registration_time,CRM_client.cLinkman";
        
            // This branch has 32 fixed columns. For example, 5 custom columns give 202 - 32 - 5 =
            // 165 null columns.
            init_sql_array_num = queryColSql.Split(',').Length;

            supply_sql_array_num = 202 - init_sql_array_num - result_sql_array_num;

            if (supply_sql_array_num < 0)
            {
                Common.HtmEnd("自定义字段数量太多，无法查询，请减少自定义字段数量！");
            }

            for (int i = 0; i < supply_sql_array_num; i++)
            {
                ColSql = ColSql
                + ", null as supply_sql_" + i;
            }

            // Clients are the preserved side of the joins. User and position fields are null for
            // clients whose cUsername has no userinf row.
            querySql = "select " + queryColSql + result_filed_list_str + ColSql + " from mis_position RIGHT OUTER JOIN userinf ON mis_position.inner_id = userinf.position_inner_id RIGHT OUTER JOIN CRM_client ON userinf.username = CRM_client.cUsername";
        }

        // Each condition is appended as " and (...)". The leading " and" is cut off later, before
        // the WHERE keyword is added.
        string where_sql = "";

        //ID
        if (c_flow_id + "CS" != "CS")
        {
            // Matches the search text anywhere in either c_flow_id or c_own_id.
            where_sql = where_sql + " and (CRM_client.c_flow_id like '%" + SafeSql(c_flow_id) + "%' or c_own_id like '%" + SafeSql(c_flow_id) + "%')";
        }

        //公司名称
        if (cCompany + "CS" != "CS")
        {
            where_sql = where_sql + " and (CRM_client.cCompany like '%" + SafeSql(cCompany) + "%')";
        }

        //所属行业
        if (cTrade + "CS" != "CS")
        {
            // Prefix match, so a selected code also matches any longer code that begins with it.
            // The area filter below works the same way.
            where_sql = where_sql + " and (CRM_client.industry_all_code like '" + SafeSql(cTrade) + "%')";
        }

        //客户状态
        if (client_status + "CS" != "CS")
        {
            where_sql = where_sql + " and (CRM_client.client_status = '" + SafeSql(client_status) + "')";
        }

        //客户等级
        if (cType + "CS" != "CS")
        {
            where_sql = where_sql + " and (CRM_client.cType = '" + SafeSql(cType) + "')";
        }
        //客户性质
        if (client_property + "CS" != "CS")
        {
            where_sql = where_sql + " and (CRM_client.client_property = '" + SafeSql(client_property) + "')";
        }
        //主业务员
        if (cUsername + "CS" != "CS")
        {
            // Exact match on the hidden cUsername value, not on the visible cUser text.
            where_sql = where_sql + " and (CRM_client.cUsername = '" + SafeSql(cUsername) + "')";
        }
        //客户来源
        if (client_source + "CS" != "CS")
        {
            where_sql = where_sql + " and (CRM_client.client_source = '" + SafeSql(client_source) + "')";
        }
        //省市
        if (city_all_name + "CS" != "CS")
        {
            where_sql = where_sql + " and (CRM_client.city_all_name like '%" + SafeSql(city_all_name) + "%')";
        }
        //客户网址
        if (cHomepage + "CS" != "CS")
        {
            where_sql = where_sql + " and (CRM_client.cHomepage like '%" + SafeSql(cHomepage) + "%')";
        }
        //地址
        if (cAddress + "CS" != "CS")
        {
            where_sql = where_sql + " and (CRM_client.cAddress like '%" + SafeSql(cAddress) + "%')";
        }
        //客户区域
        if (area_all_code + "CS" != "CS")
        {
            where_sql = where_sql + " and (CRM_client.cArea_all_code like '" + SafeSql(area_all_code) + "%')";
        }
        //开始时间
        if (history_time_start + "CS" != "CS")
        {
            where_sql = where_sql + " and (CRM_client.history_time>='" + SafeSql(history_time_start) + "')";
        }
        //结束时间
        if (history_time_end + "CS" != "CS")
        {
            // This value was rebuilt above as yyyy-MM-dd by DateTime formatting.
            where_sql = where_sql + " and (CRM_client.history_time<'" + history_time_end + "')";
        }

        string user_name = SafeSql(user_username);
        // A user without a position code gets the fixed constant in its place.
        string sub_position_code = user_position_all_code + "CS" == "CS" ? "jalnevik2015" : user_position_all_code;

        //是否需要防范权限
        if (popedom101724 < 1)
        {
            // Applies to users without the view-all right. A row is visible if it is unprotected,
            // or protected but owned by the user, or if the user's name or a position code appears
            // in the comma-wrapped edit or check lists. It is also visible if its owner's position
            // code starts with the user's main or assist code followed by at least one more
            // character, since '_' matches exactly one character in LIKE.
            where_sql = where_sql + " and (CRM_client.client_protect_status='0' or (CRM_client.client_protect_status='1' and CRM_client.cUsername='" + user_name + "') or CRM_client.edit_username like '%," + user_name + ",%' or CRM_client.edit_position_code like '%," + sub_position_code + ",%' or CRM_client.edit_position_code like '%," + user_assist_position_all_code + ",%' or CRM_client.check_username like '%," + user_name + ",%' or CRM_client.check_position_code like '%," + sub_position_code + ",%' or CRM_client.check_position_code like '%," + user_assist_position_all_code + ",%' or "
                                                                    + "mis_position.position_all_code like '" + sub_position_code + "_%' or mis_position.position_all_code like '" + user_assist_position_all_code + "_%')";
        }

        //需要搜索产品
        if (show_product_check == "1" && product_info + "CS" != "CS")
        {
            // The product text filter applies only in the product-joined query, and only to
            // product rows with bind_status 0.
            where_sql = where_sql + " and ((crm_client_product_inf.product_code like '%" + SafeSql(product_info) + "%' or scm_product_list.product_name like '%" + SafeSql(product_info) + "%') and (crm_client_product_inf.bind_status=0))";
        }

        //自定义字段搜索

        string temp_filed_sort = "";
        temp_filed_name = "";
        temp_filed_id = "";

        string temp_start_value = "";
        string temp_end_value = "";

        // Custom filters read posted values by field id, matching the inputs produced by the
        // scripts built in Page_Load.
        if (search_filed_list + "CS" != "CS")
        {
            string[] search_filed_list_al = search_filed_list.Split(',');
            for (int m = 0; m < search_filed_list_al.Length; m++)
            {
                if (search_filed_list_al[m].IndexOf("$") > -1)
                {
                    string[] temp = search_filed_list_al[m].Split('$');
                    temp_filed_name = temp[1];
                    temp_filed_sort = temp[0];

                    //文本和下拉
                    if (temp[0] == "自定义文本")
                    {
                        // Custom text is a contains-match. The value is also echoed into
                        // JS_load_custum_filed_value so the input shows it again.
                        temp_filed_id = Common.FilterWord(Request.Form[temp_filed_name]);

                        if (temp_filed_id + "CS" != "CS")
                        {
                            where_sql = where_sql + " and (CRM_client." + temp_filed_name + " like '%" + SafeSql(temp_filed_id) + "%')";

                            JS_load_custum_filed_value = JS_load_custum_filed_value + "document.getElementById('" + temp_filed_name + "').value='" + temp_filed_id + "';" + System.Environment.NewLine;
                        }
                    }
                    //时间
                    if (temp[0] == "自定义时间")
                    {
                        // Custom time: the start is inclusive from midnight, and the end is
                        // inclusive through 23:59:59 of the given day. Echoed values are
                        // JavaScript-encoded.
                        temp_start_value = Request.Form[temp_filed_name + "_start"];
                        temp_end_value = Request.Form[temp_filed_name + "_end"];
                        if (temp_start_value + "CS" != "CS")
                        {
                            where_sql = where_sql + " and (CRM_client." + temp_filed_name + ">='" + SafeSql(temp_start_value) + "')";

                            JS_load_custum_filed_value = JS_load_custum_filed_value + "document.getElementById('" + temp_filed_name + "_start').value='" + HttpUtility.JavaScriptStringEncode(temp_start_value) + "';" + System.Environment.NewLine;
                        }

                        if (temp_end_value + "CS" != "CS")
                        {
                            where_sql = where_sql + " and (CRM_client." + temp_filed_name + "<='" + SafeSql(temp_end_value) + " 23:59:59')";

                            JS_load_custum_filed_value = JS_load_custum_filed_value + "document.getElementById('" + temp_filed_name + "_end').value='" + HttpUtility.JavaScriptStringEncode(temp_end_value) + "';" + System.Environment.NewLine;
                        }
                    }
                }
            }
        }

        if (where_sql + "CS" != "CS")
        {
            // Right keeps all but 4 characters, removing the leading " and". For example, " and
            // (a) and (b)" becomes " where  (a) and (b)".
            where_sql = " where " + Right(where_sql, where_sql.Length - 4);
        }

        //执行搜索
        querySql = querySql + where_sql + " order by CRM_client.history_time desc";

        DbConnNameSpace.DbConn DbConn = new DbConnNameSpace.DbConn();
        // The full result is fetched once only to count its rows for the pager.
        DataSet ds = DbConn.GetDataSet(querySql, "menuTable");

        //遍历当前查询记录集，只有第一页置查询的集合
        DataTable dt = ds.Tables["menuTable"];
        AspNetPager1.RecordCount = dt.Rows.Count;
        AspNetPager1.AlwaysShow = true;

        AspNetPager1.PageSize = selectOrders;
        DataSet dss;
        // Fetches just the current page. The offset is PageSize times the zero-based page index;
        // for example, page 3 at 30 rows starts at row 60.
        dss = DbConn.GetDataSetPage(querySql, AspNetPager1.PageSize * (AspNetPager1.CurrentPageIndex - 1), AspNetPager1.PageSize, "pageTable");
        Repeater1.DataSource = dss.Tables["pageTable"];
        Repeater1.DataBind();

        // Shows the current page, the page count, the record count and the page size.
        AspNetPager1.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条",
                AspNetPager1.CurrentPageIndex, AspNetPager1.PageCount, AspNetPager1.RecordCount, AspNetPager1.PageSize);

        // Emits a script that calls close_loading on the top window.
        span_close_loading.InnerHtml = "<script type=\"text/javascript\">window.top.close_loading();</script>";
    }

    /// <summary>
    /// Page_Load has already run searchOrders on this request. This call binds the page index the
    /// pager now holds.
    /// </summary>
    protected void AspNetPager1_PageChanged(object sender, EventArgs e)
    {
        searchOrders();
    }

    //通过表名获取用户自定义属性
    private string get_p_value(string table_sort)
    {
        // Returns the user's stored m_value for the given page, or empty when there is no row. The
        // username is quoted through SafeSql.
        string return_str = "";
        string getTopicSql = "select m_value from scm_table_col_personal_value where table_page='" + table_sort + "' and username='" + SafeSql(user_username) + "'";
        DbConnNameSpace.DbConn DbConn = new DbConnNameSpace.DbConn();
        DataSet ds = DbConn.GetDataSet(getTopicSql, "menuTable");
        DataTable dt = ds.Tables["menuTable"];
        if (dt != null && dt.Rows.Count > 0)
        {
            return_str = dt.Rows[0]["m_value"].ToString();
        }

        return return_str;
    }

    /// <summary>
    /// Returns "750" when there are no per-user settings. Otherwise it sums the widths of entries
    /// marked visible; for example, "a,1,100,0$b,0,80,1$c,1,120,2" gives 220. An entry with fewer
    /// than three parts throws IndexOutOfRangeException.
    /// </summary>
    protected string GetTableWidth()
    {
        string return_str = "750";
        if (p_value + "CS" != "CS")
        {
            int px_value = 0;
            foreach (string temp in p_value.Split(new char[] { '$' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] filed_value = temp.Split(',');
                if (filed_value[1] + "CS" == "1CS")
                {
                    px_value = px_value + Convert.ToInt32(filed_value[2]);
                }
            }
            return_str = px_value.ToString();
        }
        return return_str;
    }

    /// <summary>
    /// Builds a CSS style for column td_name from its p_value entry. Visible "1" gives display:''
    /// and any other value gives none; align 0 gives center, 1 gives left, and anything else gives
    /// right. For example, entry "cCompany,0,150,1" yields
    /// "display:none;width:150px;text-align:left;". Without a matching entry, the caller's defaults
    /// are used.
    /// </summary>
    protected string table_show_no_style(string td_name, string ds_value, string dw_value, string da_value)
    {
        string return_copy = "";

        int nulls = 0;

        if (p_value + "CS" != "CS")
        {
            foreach (string temp in p_value.Split(new char[] { '$' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] filed_value = temp.Split(',');
                if (filed_value[0] + "CS" == td_name + "CS")
                {
                    nulls = 1;
                    if (filed_value[1] + "CS" == "1CS")
                    {
                        ds_value = "''";
                    }
                    else
                    {
                        ds_value = "none";
                    }
                    dw_value = filed_value[2] + "px";
                    if (filed_value[3] + "CS" == "0CS")
                    {
                        da_value = "center";
                    }
                    else if (filed_value[3] + "CS" == "1CS")
                    {
                        da_value = "left";
                    }
                    else
                    {
                        da_value = "right";
                    }
                }
                // Rebuilt on every pass. The inputs change only on a match, so the final string
                // carries the matched entry's values, or the defaults when nothing matched.
                return_copy = "display:" + ds_value + ";width:" + dw_value + ";text-align:" + da_value + ";";
            }
        }
        if (nulls == 0)
        {
            return_copy = "display:" + ds_value + ";width:" + dw_value + ";text-align:" + da_value + ";";
        }
        return return_copy;
    }

    /// <summary>
    /// Example: (1,0,1,0) gives a 1px top and left border and a 0px bottom and right border, all
    /// solid #999999.
    /// </summary>
    protected string border_CSS(int top_w, int bottom_w, int left_w, int right_w)
    {
        string border_str = "";
        border_str = "border-top:" + top_w + "px solid #999999;border-bottom:" + bottom_w + "px solid #999999;border-left:" + left_w + "px solid #999999;border-right:" + right_w + "px solid #999999;";
        return border_str;
    }

    /// <summary>
    /// Substring throws ArgumentOutOfRangeException when length is negative or longer than param.
    /// </summary>
    public static string Left(string param, int length)
    {
        string result = param.Substring(0, length);
        return result;
    }

    /// <summary>
    /// Returns the last length characters; for example, Right("abcde", 3) is "cde". A negative
    /// length or one longer than param throws ArgumentOutOfRangeException.
    /// </summary>
    public static string Right(string param, int length)
    {
        string result = param.Substring(param.Length - length, length);
        return result;
    }

    /// <summary>
    /// Doubles each single quote for use inside a SQL string literal, so it's becomes it''s. Null
    /// is returned unchanged.
    /// </summary>
    private static string SafeSql(string value)
    {
        if (value == null)
        {
            return value;
        }
        return value.Replace("'", "''");
    }

    /// <summary>
    /// Fills the client-grade dropdown from cdm_base_inf rows with sort_id 1002 at level 2, ordered
    /// by sort_number. Each name serves as both text and value, which searchOrders then compares
    /// exactly with CRM_client.cType.
    /// </summary>
    private void get_cType()
    {
        cType.Items.Add(new ListItem("请选择", ""));
        string getTopicSql = "select sort_content_name from cdm_base_inf where sort_id='1002' and sort_level=2 order by sort_number asc";

        DbConnNameSpace.DbConn DbConn = new DbConnNameSpace.DbConn();
        DataSet ds = DbConn.GetDataSet(getTopicSql, "getTable");
        DataTable dt = ds.Tables["getTable"];
        if (dt != null && dt.Rows.Count > 0)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                cType.Items.Add(new ListItem(dt.Rows[i]["sort_content_name"].ToString(), dt.Rows[i]["sort_content_name"].ToString()));
            }
        }
    }

    /// <summary>
    /// Fills the industry dropdown ordered by industry_all_code, with the code as the value and the
    /// short name as the text.
    /// </summary>
    private void get_cTrade()
    {
        cTrade.Items.Add(new ListItem("请选择", ""));
        string getTopicSql = "select industry_all_code,industry_short_name,industry_level from crm_industry order by industry_all_code asc";

        DbConnNameSpace.DbConn DbConn = new DbConnNameSpace.DbConn();
        DataSet ds = DbConn.GetDataSet(getTopicSql, "getTable");
        DataTable dt = ds.Tables["getTable"];
        if (dt != null && dt.Rows.Count > 0)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string preStr = "";
                // Adds one dash pair per level above 1, so level 1 has no prefix and level 3 gets
                // two pairs.
                for (int ii = 2; ii <= Convert.ToInt32(dt.Rows[i]["industry_level"].ToString()); ii++)
                {
                    preStr = preStr + "——";
                }
                cTrade.Items.Add(new ListItem(preStr + dt.Rows[i]["industry_short_name"].ToString(), dt.Rows[i]["industry_all_code"].ToString()));
            }
        }
    }

    /// <summary>
    /// Fixed choices whose values "0" and "1" are compared exactly with CRM_client.client_property.
    /// </summary>
    private void get_client_property()
    {
        client_property.Items.Add(new ListItem("请选择", ""));
        client_property.Items.Add(new ListItem("企业", "0"));
        client_property.Items.Add(new ListItem("个人", "1"));
    }

    private void get_client_source()
    {
        // Fills the client-source dropdown from cdm_base_inf rows with sort_id 1001 at level 2,
        // using each name as both text and value.
        client_source.Items.Add(new ListItem("请选择", ""));
        string getTopicSql = "select sort_content_name from cdm_base_inf where sort_id='1001' and sort_level=2 order by sort_number asc";

        DbConnNameSpace.DbConn DbConn = new DbConnNameSpace.DbConn();
        DataSet ds = DbConn.GetDataSet(getTopicSql, "getTable");
        DataTable dt = ds.Tables["getTable"];
        if (dt != null && dt.Rows.Count > 0)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                client_source.Items.Add(new ListItem(dt.Rows[i]["sort_content_name"].ToString(), dt.Rows[i]["sort_content_name"].ToString()));
            }
        }
    }

    /// <summary>
    /// Null or empty dates display as a dash; any other value goes through
    /// DateFormat.GetDateFormat.
    /// </summary>
    protected string GetDateFormatDay(string info_time)
    {
        if (info_time + "CS" != "CS")
        {
            DateFormatNameSpace.DateFormat DateFormat = new DateFormatNameSpace.DateFormat();
            info_time = DateFormat.GetDateFormat(info_time);
        }
        else
        {
            info_time = "—";
        }
        return info_time;
    }

    /// <summary>
    /// Null or empty values display as "0"; any other value goes through ZeroFormat.GetZeroFormat.
    /// </summary>
    protected string GetZeroFormatDay(string info_time)
    {
        if (info_time + "CS" != "CS")
        {
            ZeroFormatNamespace.ZeroFormat ZeroFormatNamespace = new ZeroFormatNamespace.ZeroFormat();
            info_time = ZeroFormatNamespace.GetZeroFormat(info_time);
        }
        else
        {
            info_time = "0";
        }
        return info_time;
    }

    /// <summary>
    /// Maps codes "1" to "4" to coloured labels. Any other code, including empty, gets the default
    /// label.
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
    /// Maps codes "0" to "6" to status labels, most of them coloured. Any other value is returned
    /// unchanged.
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

    public void CreateExcel(DataSet ds, string typeid,string FileName)
    {

    }

    /// <summary>
    /// Adds the batch-reassign button when the user holds 19.101727 or 00.100185. The button opens
    /// a 420 by 230 dialog through window.top.top_dilog_show.
    /// </summary>
    private string get_button_batch_change_cUsername()
    {
        string return_str = "";

        int is_sale_group = 0;
        int is_sys_m = 0;
        UserPopedomNameSpace.UserPopedom UserPopedom = new UserPopedomNameSpace.UserPopedom();
        is_sale_group = UserPopedom.Get_userpopedom("19.101727");
        is_sys_m = UserPopedom.Get_userpopedom("00.100185");

        if (is_sale_group > 0 || is_sys_m > 0)
        {
            return_str += "<input type=\"button\" value=\"批量处理业务员\" class=\"button_100px\" onmouseout=\"this.style.backgroundPosition = '0 0';\" onmouseover=\"this.style.backgroundPosition = '0 -21px';\" "
	                 + "onclick=\"window.top.top_dilog_show('批量更改业务员', '/mis/mrp/change_main_saler_name.asp', 420, 230,0);\"/>";
        }

        return return_str;
    }

    private string get_button_client_management_weixin_group()
    {
        string return_str = "";

        CellPopedomNameSpace.CellPopedom CellPopedom = new CellPopedomNameSpace.CellPopedom();
        // The group-binding button is added only when GetCell returns 0.
        int wx_group_cell = CellPopedom.GetCell("100186", "1");
        if (wx_group_cell == 0)
        {
            return_str = return_str
                + "<input type=\"button\" value=\"绑定群组\" class=\"button_60px\" onmouseout=\"this.style.backgroundPosition = '0 0';\" onmouseover=\"this.style.backgroundPosition = '0 -21px';\" "
                + "onclick=\"javascript:window.open('client_management_weixin_group.aspx','','toolbar=no,scrollbars=yes,resizable=1,menubar=no,width=800,height=510');\"/>";
        }

        return return_str;
    }

    /// <summary>
    /// Loads the user's name, department and position codes from userinf_view. When no row matches,
    /// the fields keep their initial values.
    /// </summary>
    private void get_user_info(string username)
    {
        string getTopicSql = "select name,userdept,position_all_code,assist_position_all_code from userinf_view where username='" + SafeSql(username) + "'";
        DbConnNameSpace.DbConn DbConn = new DbConnNameSpace.DbConn();
        DataSet ds = DbConn.GetDataSet(getTopicSql, "menuTable");
        DataTable dt = ds.Tables["menuTable"];
        if (dt != null && dt.Rows.Count > 0)
        {
            user_name = dt.Rows[0]["name"].ToString();
            user_dept = dt.Rows[0]["userdept"].ToString();
            user_position_all_code = dt.Rows[0]["position_all_code"].ToString();
            user_assist_position_all_code = dt.Rows[0]["assist_position_all_code"].ToString();

            // A blank assist code falls back to the same constant as the field initializer.
            if (user_assist_position_all_code + "CS" == "CS")
            {
                user_assist_position_all_code = "jalnevik2015";
            }
        }
    }
}
