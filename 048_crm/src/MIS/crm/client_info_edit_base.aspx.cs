/*
 * Serves the edit page for one client record in CRM_client. It checks that the current user may
 * view the client and loads the form layout and custom-field counts from scm_page_setup. It then
 * builds dropdown items, generated table cells and client-side script strings, and loads the
 * client's stored values into the form controls. On postback, the posted submit_str value selects
 * edit_info, which rewrites the client row and optionally syncs scm_client_inf and the weixin
 * group templates, or delete_info, which sets client_status to '0'. Page_Load is the only entry
 * point, and its steps depend on one another through the page-level fields in a fixed order.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text.RegularExpressions;

public partial class MIS_crm_client_info_edit_base : System.Web.UI.Page
{
    /// <summary>
    /// Read from the oabusyusername cookie when the page instance is created for a request, with
    /// each single quote doubled by SqlSafe. It is empty when the cookie is absent. The value goes
    /// straight into several SQL strings and is also the user recorded as editor and log inputor.
    /// </summary>
    protected string user_username = SqlSafe(System.Web.HttpContext.Current.Request.Cookies["oabusyusername"] == null ? "" : System.Web.HttpContext.Current.Request.Cookies["oabusyusername"].Value);
    protected string user_name = "";
    protected string user_dept = "";
    /// <summary>
    /// Both position codes start as the same fixed default and keep it unless get_user_info finds
    /// the user with non-empty codes. get_client_info_view_popedom builds its LIKE patterns from
    /// these two fields, so they must be loaded before that check.
    /// </summary>
    protected string user_assist_position_all_code = "jalnevik2015";
    protected string user_position_all_code = "jalnevik2015";
    /// <summary>
    /// This field and the string fields after it are written during Page_Load and its helpers and
    /// hold generated HTML or JavaScript text; they start empty and stay empty when their step
    /// produces nothing.
    /// </summary>
    protected string table_info = "";
    protected string weixin_td_content = "";
    /// <summary>
    /// Filled by get_client_info with one try/catch statement per laid-out field. Each statement
    /// moves the content of that field's _td cell into the place of its _bak element.
    /// </summary>
    protected string replace_default_control = "";
    /// <summary>
    /// Receives generated JavaScript, one try/catch statement per required field. Page_Load builds
    /// the plain comma list in a local variable of the same name and writes the script here through
    /// this.
    /// </summary>
    protected string add_need_input_info = "";
    /// <summary>
    /// Receives generated JavaScript that turns each configured field into a read-only input
    /// opening add_row_data.asp; the raw id$sort list is kept in a same-named local in Page_Load.
    /// </summary>
    protected string repeat_data_soruce_filed = "";
    protected string page_fileds = "";
    protected string page_content = "";
    protected string main_table_display = "";
    protected string javascript_auto = "";
    protected string javascript_text = "";
    protected string javascript_submit = "";
    /// <summary>
    /// Script lines that set each custom TCS/NCS/DCS/MCS input to its stored value; filled by
    /// get_client_info.
    /// </summary>
    protected string JS_load_custum_filed_value = "";
    /// <summary>
    /// Counts of text, numeric, date and memo custom columns. Their sum, 40 with these defaults, is
    /// how many TCSnnn/NCSnnn/DCSnnn/MCSnnn columns edit_info writes and get_client_info may read.
    /// Page_Load overwrites them from scm_page_setup when a row exists.
    /// </summary>
    protected int T_max_num = 20; protected int N_max_num = 10; protected int D_max_num = 5; protected int M_max_num = 5;

    /// <summary>
    /// The sequence is: authenticate, validate client_id, check view rights, load the layout,
    /// derive the required and repeat-source scripts, fill the lists, build the generated cells,
    /// handle edit or delete on postback, then load the record. get_client_info runs last, so after
    /// an edit the form is filled from the row as just updated.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        new UserEfficacyNameSpace.UserEfficacy().GetUserEfficacy();
        DbConnNameSpace.DbConn aDbConn = new DbConnNameSpace.DbConn();
        string SQLStr = "";
        System.Data.DataSet aDataSet;
        System.Data.DataTable aDataTable;

        FilterWordNameSpace.FilterWord aFilterWord = new FilterWordNameSpace.FilterWord();
        HtmEndNameSpace.HtmEnd aHtmEnd = new HtmEndNameSpace.HtmEnd();

        // Appending "CS" is the check used throughout this file: x + "CS" == "CS" holds exactly
        // when x is null or empty, because concatenating null yields just "CS". An absent
        // client_id therefore stops the page with the parameter error.
        string client_id = aFilterWord.GetFilterWord(Request.QueryString["client_id"]);
        if (client_id + "CS" == "CS") { aHtmEnd.GetHtmEnd("客户ID参数传入错误！"); }
        // Ids longer than 20 characters stop the page with an illegal-value message before any
        // query uses them.
        if (client_id.Length > 20) { aHtmEnd.GetHtmEnd("参数非法赋值！"); }

        //取权限
        UserPopedomNameSpace.UserPopedom aUserPopedom = new UserPopedomNameSpace.UserPopedom();
        // Any value of 1 or more from this permission lookup grants viewing every client and skips
        // the per-client check below.
        int show_right = aUserPopedom.Get_userpopedom("19.101724");
        // Must run before get_client_info_view_popedom, which builds its SQL from user_username
        // and the two position codes this call loads.
        get_user_info(user_username);

        int view_popedom = 0;
        if (show_right < 1)
        {
            // Without the global right, the user may view the client only if it passes the
            // protection, editor and position-hierarchy rules in get_client_info_view_popedom.
            view_popedom = get_client_info_view_popedom(client_id);
        }
        else
        {
            view_popedom = 1;
        }
        if (view_popedom < 1) { aHtmEnd.GetHtmEnd("无查看该客户权限，请先开通101724权限或取消该客户的保护状态！"); }
        // Stores the id in the cid control so that a postback sends it back as
        // Request.Form["cid"], which delete_info and the redirect after an edit use.
        cid.Value = client_id;

        //根据页面配置的表单进行编辑表单
        string page_code = "crm_client_management";
        string page_name = "";

        // Reads the single layout row for crm_client_management. It supplies the custom-column
        // counts, the field list, optional custom HTML (page_content) and three script blocks.
        SQLStr = "SELECT top 1 id,T_max_num,N_max_num,D_max_num,M_max_num,page_name,page_fileds,page_content,javascript_auto,javascript_text,javascript_submit FROM scm_page_setup WHERE page_code='" + page_code + "'";

        aDataSet = aDbConn.GetDataSet(SQLStr, "menuTable");
        aDataTable = aDataSet.Tables["menuTable"];
        // When no layout row exists, the defaults are used for this request and a row with the
        // default field list is inserted. The next request will then take the else branch and read
        // that row.
        if (aDataTable == null || aDataTable.Rows.Count <= 0)
        {
            T_max_num = 20;
            N_max_num = 10;
            D_max_num = 5;
            M_max_num = 5;
            page_content = "";
            javascript_auto = "";
            javascript_text = "";
            javascript_submit = "";
            page_name = "添加客户信息";
            // Comma-separated layout: tr_s and tr_e open and close a table row, and each other
            // entry is id|label|number. For example, cCompany|客户全称|3 has id cCompany and number 3.
            // get_client_info uses only the id part of entries that contain a pipe.
            page_fileds = "tr_s,c_flow_id|客户编码|1,c_own_id|自定义编码|1,cCompany|客户全称|3,tr_e,tr_s,client_property|客户性质|1,industry_innerid|所在行业|1,client_size|公司规模|1,client_status|客户状态|1,tr_e,tr_s,cType|客户等级|1,client_group|客户群组|1,cUser|主业务员|1,client_protect_status|是否保护|1,tr_e,tr_s,client_source|客户来源|1,cTel|单位电话|1,cFax|单位传真|1,client_post|单位邮编|1,tr_e,tr_s,cHomepage|单位网址|1,cEmail|单位邮箱|1,area_innerid|客户区域|1,city_innerid|所属省份|1,tr_e,tr_s,client_operation|经营状况|1,client_finances|财务状况|1,cAddress|单位地址|3,tr_e,tr_s,registration_no|注册号|1,registration_capital|注册资本|1,registration_address|注册地址|3,tr_e,tr_s,registration_time|注册时间|1,registration_term|营业期限|1,registration_authority|登记机关|3,tr_e,tr_s,registration_scope|营业范围|7,tr_e,tr_s,cInfo|客户备注|7,tr_e";
            // The seeded row records page_name, table_name CRM_client and page_fileds, and leaves
            // page_content empty. The three script fields and the counts are not set here.
            aDbConn.ExecSQL("insert into scm_page_setup (page_code,page_name,table_name,page_fileds,edit_time,editor,edit_name) values ('crm_client_management','" + page_name + "','CRM_client','" + page_fileds + "',getdate(),'admin','管理员');");
        }
        else
        {
            // Convert.ToInt32 throws if a count column is DBNull, so every layout row needs all
            // four counts filled.
            T_max_num = Convert.ToInt32(aDataTable.Rows[0]["T_max_num"]);
            N_max_num = Convert.ToInt32(aDataTable.Rows[0]["N_max_num"]);
            D_max_num = Convert.ToInt32(aDataTable.Rows[0]["D_max_num"]);
            M_max_num = Convert.ToInt32(aDataTable.Rows[0]["M_max_num"]);
            page_name = aDataTable.Rows[0]["page_name"].ToString();
            page_fileds = aDataTable.Rows[0]["page_fileds"].ToString();
            page_content = aDataTable.Rows[0]["page_content"].ToString();
            javascript_auto = aDataTable.Rows[0]["javascript_auto"].ToString();
            javascript_text = aDataTable.Rows[0]["javascript_text"].ToString();
            javascript_submit = aDataTable.Rows[0]["javascript_submit"].ToString();
            // A non-empty custom page_content sets main_table_display to a display:none style.
            // With the seeded default it stays empty.
            if (page_content + "CS" != "CS") { main_table_display = "display:none;"; }
        }

        if (page_content + "CS" != "CS")
        {
            // The lazy group stops at the first '>', so every opening <table ...> tag, attributes
            // included, is replaced by the fixed bordered 100%-wide table tag. Closing tags are
            // left alone because they do not start with <table.
            Regex re2 = new Regex(@"<table((.|\n)*?)>");
            if (re2.IsMatch(page_content))
                page_content = re2.Replace(page_content, @"<table border=""1"" cellspacing=""0"" cellpadding=""0"" width=""100%"" bordercolorlight=""#AAAAAA"" bordercolordark=""#AAAAAA"" style=""border-collapse: collapse;"" bgcolor=""#ffffff"" align=""center"">");

            // These are plain text replacements across the whole HTML, so any occurrence of 95% or
            // ondblclick is changed, including inside attribute values or text.
            page_content = page_content.Replace("95%", "99%");
            page_content = page_content.Replace("ondblclick", "list");

            // Existing height="24" attributes are removed first, so rows that already had one do
            // not end up with it twice after the next line adds height="24" to every <tr opening.
            page_content = page_content.Replace(@" height=""24""", "");
            page_content = page_content.Replace("<tr", @"<tr height=""24""");
        }

        //取配置必填项目
        string add_need_input_info = "";
        string repeat_data_soruce_filed = "";
        SQLStr = "SELECT show_filed_id,filed_sort,apply_need_filed,apply_sort_id FROM scm_page_setup_filed WHERE page_code='" + page_code + "'";
        aDataSet = aDbConn.GetDataSet(SQLStr, "menuTable");
        aDataTable = aDataSet.Tables["menuTable"];
        if (aDataTable != null && aDataTable.Rows.Count > 0)
        {
            string cur_show_filed_id = "";
            string cur_filed_sort = "";
            string cur_apply_need_filed = "";
            string cur_apply_sort_id = "";
            for (int rec = 0; rec < aDataTable.Rows.Count; rec++)
            {
                cur_show_filed_id = aDataTable.Rows[rec]["show_filed_id"].ToString();
                // Field ids stored with a _bak suffix are reduced to the base id, so cTel_bak
                // becomes cTel. The CSCSCS prefix guarantees at least six characters before the
                // last four are compared.
                if (Common.Right("CSCSCS" + cur_show_filed_id, 4) == "_bak")
                {
                    cur_show_filed_id = Common.Left(cur_show_filed_id, cur_show_filed_id.Length - 4);
                }
                cur_filed_sort = aDataTable.Rows[rec]["filed_sort"].ToString();
                cur_apply_need_filed = aDataTable.Rows[rec]["apply_need_filed"].ToString();
                cur_apply_sort_id = aDataTable.Rows[rec]["apply_sort_id"].ToString();
                // A field is required only when its sort is 默认控件 and apply_need_filed is exactly
                // "1". For example, the row (cTel, 默认控件, 1, empty) adds ",cTel".
                if (cur_filed_sort + "CS" == "默认控件CS" && cur_apply_need_filed + "CS" == "1CS") { add_need_input_info = add_need_input_info + "," + cur_show_filed_id; }
                // Any non-empty apply_sort_id adds an id$sort pair. For example, show_filed_id
                // cFax_bak with apply_sort_id 12 adds ",cFax$12".
                if (cur_apply_sort_id + "CS" != "CS") { repeat_data_soruce_filed = repeat_data_soruce_filed + "," + cur_show_filed_id + "$" + cur_apply_sort_id; }
            }
        }
        // Each list is built with a leading comma, so one character is dropped: ",cTel,cFax"
        // becomes "cTel,cFax".
        if (add_need_input_info + "CS" != "CS" && Common.Left(add_need_input_info, 1) == ",") { add_need_input_info = Common.Right(add_need_input_info, add_need_input_info.Length - 1); }
        if (repeat_data_soruce_filed + "CS" != "CS" && Common.Left(repeat_data_soruce_filed, 1) == ",") { repeat_data_soruce_filed = Common.Right(repeat_data_soruce_filed, repeat_data_soruce_filed.Length - 1); }

        if (add_need_input_info + "CS" != "CS")
        {
            string[] add_need_input_array = add_need_input_info.Split(',');
            for (int add_need_input_index = 0; add_need_input_index < add_need_input_array.Length; add_need_input_index++)
            {
                // Each required id gets a Need="1" attribute and a yellow background on the
                // client. The try/catch lets the script continue when no element with that id
                // exists in the rendered page.
                this.add_need_input_info = this.add_need_input_info + "try{document.getElementById('" + add_need_input_array[add_need_input_index] + "').setAttribute('Need','1');document.getElementById('" + add_need_input_array[add_need_input_index] + "').style.backgroundColor='#FFFFAA';}catch(err){};" + Environment.NewLine;
            }
        }

        if (repeat_data_soruce_filed + "CS" != "CS")
        {
            // Every entry has the id$sort form because it was built that way above. Index 0 is the
            // element id and index 1 the sort id used in the popup URL.
            string[] repeat_data_soruce_array = repeat_data_soruce_filed.Split(',');
            foreach (string str_repeat_data_soruce in repeat_data_soruce_array)
            {
                string[] str_repeat_data_soruce_array = str_repeat_data_soruce.Split('$');
                this.repeat_data_soruce_filed = this.repeat_data_soruce_filed + "try{" + Environment.NewLine;
                // The script rebuilds the element's outerHTML with an onclick that opens
                // add_row_data.asp for this sort and field, then makes it read-only. For cFax$12
                // the popup URL is add_row_data.asp?sort_id=12&son_id=cFax.
                this.repeat_data_soruce_filed = this.repeat_data_soruce_filed + "var open_herf='/mis/workflow_management/add_row_data.asp?sort_id=" + str_repeat_data_soruce_array[1] + "&son_id=" + str_repeat_data_soruce_array[0] + "';" + Environment.NewLine;
                this.repeat_data_soruce_filed = this.repeat_data_soruce_filed + "var html_str=document.getElementById('" + str_repeat_data_soruce_array[0] + "').outerHTML;" + Environment.NewLine;
                // The onclick is inserted by replacing the literal text id="cFax" in the
                // outerHTML. If the browser serializes the id differently, nothing is replaced and
                // only the read-only flag below takes effect.
                this.repeat_data_soruce_filed = this.repeat_data_soruce_filed + "html_str=html_str.replace('id=\"" + str_repeat_data_soruce_array[0] + "\"','id=\"" + str_repeat_data_soruce_array[0] + "\" onclick=\"window.open(\\''+open_herf+'\\',\\'\\',\\'toolbar=no,scrollbars=yes,resizable=1,menubar=no,width=600,height=480\\');\"');" + Environment.NewLine;
                this.repeat_data_soruce_filed = this.repeat_data_soruce_filed + "document.getElementById('" + str_repeat_data_soruce_array[0] + "').outerHTML=html_str;" + Environment.NewLine;
                this.repeat_data_soruce_filed = this.repeat_data_soruce_filed + "document.getElementById('" + str_repeat_data_soruce_array[0] + "').readOnly=true;" + Environment.NewLine;
                this.repeat_data_soruce_filed = this.repeat_data_soruce_filed + "}catch(err){};" + Environment.NewLine;
            }
        }

        //取基础录入表信息
        string client_source_list = "";
        // Each base-info list comes back as names joined by ",,". The matching dropdown is filled
        // only when at least one name exists, so an empty list leaves that control without even
        // the placeholder item.
        client_source_list = get_base_inf_detail("client_source_base_inf_id");
        if (client_source_list + "CS" != "CS") { get_client_source(client_source_list); }

        string cType_list = "";
        cType_list = get_base_inf_detail("client_grade_base_inf_id");
        if (cType_list + "CS" != "CS") { get_client_grade(cType_list); }
        
        string client_group_list = "";
        client_group_list = get_base_inf_detail("client_group_base_inf_id");
        if (client_group_list + "CS" != "CS") { get_client_group(client_group_list); }
        // These three lists always receive a placeholder item first and are filled directly from
        // fixed sort ids, whether or not any rows exist.
        get_client_size();
        get_client_operation();
        get_client_finances();

        // The weixin group cells are built even on postback and are read before edit_info runs, so
        // they show the stored value from before the current edit.
        weixin_td_content = get_weixin_td_content(client_id);
        // Builds the extra CRM_client field cells from mis_table_field_list; see get_table_info.
        table_info = get_table_info();

        //取客户信息
        string submit_str = Request.Form["submit_str"];
        if (IsPostBack)
        {
            if (submit_str == "edit")
            {
                edit_info();
            }

            if (submit_str == "delete")
            {
                delete_info();
            }
        }
        // Called after any edit or delete so the form fields and custom-field scripts reflect the
        // database state at the end of this request.
        get_client_info(client_id);
    }

    //判断该客户是否先该用户查看该客户，规则：身份授权的上级有权查看，被授权岗位的上级有权查看，创建人和查看人有权查看
    private int get_client_info_view_popedom(string client_id)
    {
        // Returns 1 when the join finds the client under any of the allowed conditions, and 0
        // otherwise.
        int result = 0;
        // Access is granted when the client is unprotected ('0'), or protected and owned by the
        // user, or the user's name appears as ",name," in edit_username. It is also granted when
        // either position code appears as ",code," in edit_position_code, or when the owner's
        // position_all_code starts with either of the user's codes followed by at least one more
        // character. In SQL LIKE, '_' matches exactly one character and '%' any run, so the owner
        // must be strictly deeper in the position code tree.
        string sqlStr = "SELECT CRM_client.cid FROM mis_position RIGHT OUTER JOIN userinf ON mis_position.inner_id = userinf.position_inner_id RIGHT OUTER JOIN CRM_client ON userinf.username = CRM_client.cUsername where CRM_client.cid='" + client_id + "' and (CRM_client.client_protect_status='0' or (CRM_client.client_protect_status='1' and cUsername='" + user_username + "') or CRM_client.edit_username like '%," + user_username + ",%' or CRM_client.edit_position_code like '%," + user_position_all_code + ",%' or CRM_client.edit_position_code like '%," + user_assist_position_all_code + ",%' or mis_position.position_all_code like '" + user_position_all_code + "_%' or mis_position.position_all_code like '" + user_assist_position_all_code + "_%')";

        DbConnNameSpace.DbConn aDbConn = new DbConnNameSpace.DbConn();
        DataSet aDataSet = aDbConn.GetDataSet(sqlStr, "menuTable");
        DataTable aDataTable = aDataSet.Tables["menuTable"];
        // aDataTable is used without a null check here, unlike elsewhere in the file.
        if (aDataTable.Rows.Count > 0) { result = 1; }
        return result;
    }

    //获取客户来源的基础录入表介绍
    private void get_client_source(string detail_list)
    {
        // The first item has an empty value, so an unchosen list posts an empty string. The
        // following items use each name as both text and value, so the stored client_source text
        // selects directly.
        client_source.Items.Add(new ListItem("请选择", ""));
        // Splits on the ",," separator that get_base_inf_detail uses. For example, "Web,,Fair"
        // gives the two items Web and Fair.
        string[] detail_list_array = System.Text.RegularExpressions.Regex.Split(detail_list, ",,", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        for (int detail_index = 0; detail_index < detail_list_array.Length; detail_index++)
        {
            client_source.Items.Add(new ListItem(detail_list_array[detail_index], detail_list_array[detail_index]));
        }
    }

    //获取客户等级的基础录入表介绍
    private void get_client_grade(string detail_list)
    {
        // Same list building as get_client_source, filling the cType control from the grade list.
        cType.Items.Add(new ListItem("请选择", ""));
        string[] detail_list_array = System.Text.RegularExpressions.Regex.Split(detail_list, ",,", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        for (int detail_index = 0; detail_index < detail_list_array.Length; detail_index++)
        {
            cType.Items.Add(new ListItem(detail_list_array[detail_index], detail_list_array[detail_index]));
        }
    }

    //获取客户群组的基础录入表介绍
    private void get_client_group(string detail_list)
    {
        // Same list building as get_client_source, filling the client_group control from the group
        // list.
        client_group.Items.Add(new ListItem("请选择", ""));
        string[] detail_list_array = System.Text.RegularExpressions.Regex.Split(detail_list, ",,", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        for (int detail_index = 0; detail_index < detail_list_array.Length; detail_index++)
        {
            client_group.Items.Add(new ListItem(detail_list_array[detail_index], detail_list_array[detail_index]));
        }
    }

    //获取基础录入表的介绍
    private string get_base_inf_detail(string base_inf)
    {
        // Maps a key name to the sort_id of its cdm_base_inf category. An unrecognized key leaves
        // sort_id empty and queries sort_id=''.
        string result = "";
        string sort_id = "";
        if (base_inf == "client_source_base_inf_id") { sort_id = "1001"; }
        if (base_inf == "client_grade_base_inf_id") { sort_id = "1002"; }
        if (base_inf == "client_trade_base_inf_id") { sort_id = "1003"; }
        if (base_inf == "client_group_base_inf_id") { sort_id = "1008"; }
        // Only level-2, state-0 entries are returned, in sort_number order, so the dropdowns
        // follow the configured order.
        string SQLStr = "select sort_content_name from cdm_base_inf where sort_id='" + sort_id + "' and sort_level=2 and state=0 order by sort_number asc";
        DbConnNameSpace.DbConn aDbConn = new DbConnNameSpace.DbConn();
        DataSet aDataSet = aDbConn.GetDataSet(SQLStr, "menuTable");
        DataTable aDataTable = aDataSet.Tables["menuTable"];
        if (aDataTable != null && aDataTable.Rows.Count > 0)
        {
            for (int rec = 0; rec < aDataTable.Rows.Count; rec++)
            {
                // Each name is prefixed with ",,". For the names A and B the result is ",,A,,B",
                // and the next line trims it to "A,,B".
                result = result + ",," + aDataTable.Rows[rec]["sort_content_name"].ToString();
            }
            if (result + "CS" != "CS" && Left(result, 2) == ",,") { result = Right(result, result.Length - 2); }
            // The trailing check removes a final ",," that appears only when the last name is
            // itself empty.
            if (result + "CS" != "CS" && Right(result, 2) == ",,") { result = Left(result, result.Length - 2); }
        }
        return result;
    }

    //填充公司规模列表
    private void get_client_size()
    {
        // Fills the company-size list from its fixed base-info category, after an empty-valued
        // placeholder.
        client_size.Items.Add(new ListItem("请选择", ""));
        string SQLStr = "select sort_content_name from cdm_base_inf where sort_id='1014' and sort_level=2 and state=0 order by sort_number asc";
        DbConnNameSpace.DbConn aDbConn = new DbConnNameSpace.DbConn();
        DataSet aDataSet = aDbConn.GetDataSet(SQLStr, "menuTable");
        DataTable aDataTable = aDataSet.Tables["menuTable"];
        if (aDataTable != null && aDataTable.Rows.Count > 0)
        {
            for (int rec = 0; rec < aDataTable.Rows.Count; rec++)
            {
                client_size.Items.Add(new ListItem(aDataTable.Rows[rec]["sort_content_name"].ToString(), aDataTable.Rows[rec]["sort_content_name"].ToString()));
            }
        }
    }
    //填充经营状况客户列表
    private void get_client_operation()
    {
        // Same pattern as get_client_size for the operation-status list.
        client_operation.Items.Add(new ListItem("请选择", ""));
        string SQLStr = "select sort_content_name from cdm_base_inf where sort_id='1015' and sort_level=2 and state=0 order by sort_number asc";
        DbConnNameSpace.DbConn aDbConn = new DbConnNameSpace.DbConn();
        DataSet aDataSet = aDbConn.GetDataSet(SQLStr, "menuTable");
        DataTable aDataTable = aDataSet.Tables["menuTable"];
        if (aDataTable != null && aDataTable.Rows.Count > 0)
        {
            for (int rec = 0; rec < aDataTable.Rows.Count; rec++)
            {
                client_operation.Items.Add(new ListItem(aDataTable.Rows[rec]["sort_content_name"].ToString(), aDataTable.Rows[rec]["sort_content_name"].ToString()));
            }
        }
    }
    //填充财务状况客户列表
    private void get_client_finances()
    {
        // Same pattern as get_client_size for the finance-status list.
        client_finances.Items.Add(new ListItem("请选择", ""));
        string SQLStr = "select sort_content_name from cdm_base_inf where sort_id='1016' and sort_level=2 and state=0 order by sort_number asc";
        DbConnNameSpace.DbConn aDbConn = new DbConnNameSpace.DbConn();
        DataSet aDataSet = aDbConn.GetDataSet(SQLStr, "menuTable");
        DataTable aDataTable = aDataSet.Tables["menuTable"];
        if (aDataTable != null && aDataTable.Rows.Count > 0)
        {
            for (int rec = 0; rec < aDataTable.Rows.Count; rec++)
            {
                client_finances.Items.Add(new ListItem(aDataTable.Rows[rec]["sort_content_name"].ToString(), aDataTable.Rows[rec]["sort_content_name"].ToString()));
            }
        }
    }


    //生成群发群组
    private string get_weixin_td_content(string client_id)
    {
        // Returns an empty string, so no cells are rendered, unless the cell permission check
        // below returns 0.
        string result = "";
        CellPopedomNameSpace.CellPopedom aCellPopedom = new CellPopedomNameSpace.CellPopedom();
        int weixin_show = aCellPopedom.GetCell("100186", "1");
        if (weixin_show == 0)
        {
            string SQLStr = "";
            SQLStr = "SELECT weixin_group FROM crm_client where cid='" + client_id + "'";
            DbConnNameSpace.DbConn aDbConn = new DbConnNameSpace.DbConn();
            DataSet aDataSet = aDbConn.GetDataSet(SQLStr, "menuTable");
            DataTable aDataTable = aDataSet.Tables["menuTable"];

            // The label cell plus the input cell with colspan 7 fill the 8-column row width that
            // get_table_info also uses.
            result += "<td height=\"24px\" class=\"category\">所属微信群组：</td>";
            if (aDataTable != null && aDataTable.Rows.Count > 0)
            {
                string cur_weixin_group = aDataTable.Rows[0]["weixin_group"].ToString();
                // Stored groups are wrapped in commas by edit_info, so one leading and one
                // trailing comma are removed for display. For example, ",A,B," becomes "A,B".
                if (cur_weixin_group + "CS" != "CS" && Left(cur_weixin_group, 1) == ",") { cur_weixin_group = Right(cur_weixin_group, cur_weixin_group.Length - 1); }
                if (cur_weixin_group + "CS" != "CS" && Right(cur_weixin_group, 1) == ",") { cur_weixin_group = Left(cur_weixin_group, cur_weixin_group.Length - 1); }
                // The value is written into the attribute without HTML encoding, so it must not
                // contain double quotes to stay inside value="...". The clear image empties the
                // field on the client, and the click handler opens the group picker page.
                result += "<td height=\"24px\" class=\"tdtext\" colspan=\"7\"><input name=\"weixin_group\" id=\"weixin_group\" type=\"text\" onclick=\"window.open('slc_weixin_group_list.aspx?lookfor=yes','','toolbar=no,scrollbars=yes,resizable=1,menubar=no,width=450,height=350');\" style=\"width:99%;cursor:pointer;\" size=\"8\" readonly=\"readonly\" runat=\"server\" value=\"" + cur_weixin_group + "\"/><img src=\"../images/del_12.gif\" style=\"MARGIN-TOP: 0px; MARGIN-LEFT: -16px;cursor:pointer;\" align=\"absmiddle\" onclick=\"document.getElementById('weixin_group').value='';\" title=\"清除\" alt=\"\" /></td>";
            }
            else
            {
                // When no client row is found, the same input is rendered without a value
                // attribute.
                result += "<td height=\"24px\" class=\"tdtext\" colspan=\"7\"><input name=\"weixin_group\" id=\"weixin_group\" type=\"text\" onclick=\"window.open('slc_weixin_group_list.aspx?lookfor=yes','','toolbar=no,scrollbars=yes,resizable=1,menubar=no,width=450,height=350');\" style=\"width:99%;cursor:pointer;\" size=\"8\" readonly=\"readonly\" runat=\"server\"/><img src=\"../images/del_12.gif\" style=\"MARGIN-TOP: 0px; MARGIN-LEFT: -16px;cursor:pointer;\" align=\"absmiddle\" onclick=\"document.getElementById('weixin_group').value='';\" title=\"清除\" alt=\"\" /></td>";
            }
        }
        return result;
    }

    //根据表格生成页面Table
    private string get_table_info()
    {
        // Lays out every shown CRM_client field from mis_table_field_list as a label cell followed
        // by a control cell, packed into rows 8 cells wide.
        string result = "";
        string table_name = "CRM_client";

        //获取页面显示参数
        string SQLStr = "";
        // The query already keeps only rows with field_show '1', so the field_show check inside
        // the loop passes for every row returned.
        SQLStr = "SELECT * FROM mis_table_field_list where table_code='" + table_name + "' and field_show='1' ORDER BY field_sort ASC";
        DbConnNameSpace.DbConn aDbConn = new DbConnNameSpace.DbConn();
        DataSet aDataSet = aDbConn.GetDataSet(SQLStr, "menuTable");
        DataTable aDataTable = aDataSet.Tables["menuTable"];

        if (aDataTable != null && aDataTable.Rows.Count > 0)
        {
            // max_record counts the cells used in the current row: colspan_count per field,
            // covering the label plus its control. It returns to 0 whenever a row reaches a
            // multiple of 8.
            int max_record = 0;
            for (int rec = 0; rec < aDataTable.Rows.Count; rec++)
            {
                int addnum = rec + 1;

                string field_need_value_str = ""; //静态设置是否必填
                string field_need_value_color = ""; //背景颜色
                string str_bold = "";       //标题加粗
                string td_colspan = ""; //跨列
                string td_rowspan = ""; //跨行


                
                string field_name = aDataTable.Rows[rec]["field_name"].ToString(); //字段名
                string field_code = aDataTable.Rows[rec]["field_code"].ToString(); //字段标识符
                string field_type = aDataTable.Rows[rec]["field_type"].ToString(); //字段类型
                string show_type = aDataTable.Rows[rec]["show_type"].ToString();    //展示样式
                string field_length = aDataTable.Rows[rec]["field_length"].ToString();      //类型长度
                string field_default_value = aDataTable.Rows[rec]["field_default_value"].ToString();    //默认值
                string remark = aDataTable.Rows[rec]["remark"].ToString();   //备注
                string field_sort = aDataTable.Rows[rec]["field_sort"].ToString();    //字段分类
                string rowspan_count = aDataTable.Rows[rec]["rowspan_count"].ToString();  //跨行
                // Convert.ToInt32 throws on empty or non-numeric rowspan_count and colspan_count,
                // so both columns must hold integers. A rowspan attribute is written only for
                // values above 1.
                int rowspan_count_int = Convert.ToInt32(rowspan_count);
                if (rowspan_count_int > 1) { td_rowspan = " rowspan=\"" + rowspan_count_int + "\""; }
                string colspan_count = aDataTable.Rows[rec]["colspan_count"].ToString();  //跨列
                // colspan_count includes the label cell, so the control cell spans one less.
                // Values 1 and 2 give no attribute, and 4 gives colspan="3", making 4 cells in
                // total with the label.
                int colspan_count_int = Convert.ToInt32(colspan_count) - 1;
                if (colspan_count_int > 1) { td_colspan = " colspan=\"" + colspan_count_int + "\""; }
                string field_need_value = aDataTable.Rows[rec]["field_need_value"].ToString();    //静态设置是否必填
                // 是 marks a statically required field. It adds the same Need="1" attribute and
                // yellow background that the configured required-field script applies.
                if (field_need_value + "CS" == "是CS") { field_need_value_str = " Need=\"1\""; field_need_value_color = "background-color:#FFFFAA;"; }
                string field_bold = aDataTable.Rows[rec]["field_bold"].ToString();    //字段加粗
                if (field_bold + "CS" == "1CS") { str_bold = "font-weight:bold;"; }
                string field_show = aDataTable.Rows[rec]["field_show"].ToString();    //字段显示
                if (field_show + "CS" == "1CS")
                {
                    // A <tr> is opened when the row is empty. For example, four fields with
                    // colspan_count 2 fill 2, 4, 6, 8 cells, then close the row and reset.
                    if (max_record == 0 || max_record % 8 == 0) { result += "<tr>"; }//如果是一行中的首个元素或者已经够8个一行，则另起一行
                    result = result + "<td height=\"24px\" class=\"category\">" + field_name + "：</td>";
                    if (show_type == "文本框")
                    {
                        // The default value is written into value="..." unencoded, so default
                        // values must not contain double quotes.
                        result = result + "<td height=\"24px\" class=\"tdtext\" " + td_colspan + " " + td_rowspan + "><input name=\"" + field_code + "\" id=\"" + field_code + "\" type=\"text\" class=\"Text\" value=\"" + field_default_value + "\" style=\"width:99%;" + field_need_value_color + str_bold + "\" " + field_need_value_str + " /></td>";
                    }
                    if (show_type == "选择框")
                    {
                        // The remark column holds the options separated by 、. The option equal to
                        // field_default_value is marked selected.
                        string[] detail_array = remark.Split('、');
                        string options_str = "";
                        string seleced_str = "";
                        foreach (string str in detail_array)
                        {
                            seleced_str = "";
                            if (field_default_value == str.ToString()) { seleced_str = " selected"; }
                            options_str = options_str + "<option value=\"" + str.ToString() + "\"" + seleced_str + ">" + str.ToString() + "</option>";
                        }

                        result = result + "<td height=\"24px\" class=\"tdtext\" " + td_colspan + " " + td_rowspan + "><select name=\"" + field_code + "\" id=\"" + field_code + "\" class=\"Text\" style=\"width:99%;" + field_need_value_color + str_bold + "\" " + field_need_value_str + " />" + options_str + "</select></td>";
                    }
                    if (show_type == "时间")
                    {
                        // Date inputs are read-only and filled through SelectDate on the client.
                        // The calendar image opens the same picker for the input.
                        result = result + "<td height=\"24px\" class=\"tdtext\" " + td_colspan + " " + td_rowspan + "><input type=\"text\" name=\"" + field_code + "\" id=\"" + field_code + "\" size=\"10\" maxlength=\"20\" value=\"\" onclick=\"SelectDate(this);\" style=\"cursor:pointer;width:99%;" + field_need_value_color + str_bold + "\" " + field_need_value_str + " readonly=\"readonly\" /><img src=\"../images/date_16.gif\" style=\"MARGIN-TOP: 0px; MARGIN-LEFT: -18px;cursor:pointer;\" align=\"absmiddle\" onclick=\"SelectDate(document.getElementById('" + field_code + "'));\" alt=\"\" /></td>";
                    }
                    if (show_type == "富文本")
                    {
                        // Rich-text fields keep a hidden textarea named field_code, and an iframe
                        // editor receives the field id in its URL. The default value is not used
                        // for these.
                        result = result + "<td height=\"24px\" class=\"tdtext\" " + td_colspan + " " + td_rowspan + "><textarea name=\"" + field_code + "\" id=\"" + field_code + "\" cols=\"0\" rows=\"0\" style=\"display:none;\"></textarea><iframe id=\"richedit_cInfo" + field_code + "\" name=\"richedit_cInfo" + field_code + "\" src=\"../simple_editor/editor.htm?id=" + field_code + "&upload=1&filepath=personal\" frameborder=\"0\" scrolling=\"no\" width=\"100%\" height=\"100px;\"></iframe></td>";
                    }

                    // Adds the field's full colspan_count, label included, to the running row
                    // width.
                    max_record = max_record + Convert.ToInt32(colspan_count);
                    // The row is closed when it reaches a multiple of 8 cells or when this is the
                    // last row of the result. A field whose width pushes the count past 8 without
                    // landing on a multiple leaves the row open.
                    if (max_record == 0 || max_record % 8 == 0 || addnum - aDataTable.Rows.Count == 0) { result += "</tr>"; }//如果是一行中的首个元素或者已经够8个一行，则另起一行
                    // The count resets only on an exact multiple of 8. For example, widths 3, 3, 3
                    // give 9, which neither closes the row nor resets.
                    if (max_record % 8 == 0 && max_record > 0) { max_record = 0; }
                }
            }
        }

        return result;
    }

    //修改客户信息
    private void edit_info()
    {
        // Validates the posted code and company name, then writes every form field, the ten
        // custom_field columns and all TCS/NCS/DCS/MCS columns to the CRM_client row with the
        // posted c_flow_id.
        FilterWordNameSpace.FilterWord aFilterWord = new FilterWordNameSpace.FilterWord();
        int err_num = 0;
        string cid = Request.Form["cid"];

        string c_flow_id = aFilterWord.GetFilterWord(Request.Form["c_flow_id"]);
        HtmEndNameSpace.HtmEnd aHtmEnd = new HtmEndNameSpace.HtmEnd();
        // An empty client code sets err_num and shows an alert; nothing below the err_num check is
        // written.
        if (c_flow_id + "CS" == "CS") { err_num = 1; aHtmEnd.GetAlert("客户编码：“" + c_flow_id + "”不能为空！请重新修改。"); }

        string cCompany = aFilterWord.GetFilterWord(Request.Form["cCompany"]);
        //检测是否存在客户名称相同但是客户编码不同的，若存在则返回失败信息
        string SQLStr = "select top 1 cCompany from CRM_client where cCompany='" + cCompany + "' and c_flow_id<>'" + c_flow_id + "'";
        DbConnNameSpace.DbConn aDbConn = new DbConnNameSpace.DbConn();
        DataSet aDataSet = aDbConn.GetDataSet(SQLStr, "companyTable");
        DataTable aDataTable = aDataSet.Tables["companyTable"];
        // The update is refused when another client, with a different c_flow_id, already has the
        // same cCompany. Re-saving the same client under its own name passes.
        if (aDataTable != null && aDataTable.Rows.Count > 0) { err_num = 1; aHtmEnd.GetAlert("客户：“" + cCompany + "”已存在！请重新修改。"); }

        if (err_num == 0)
        {
            HtmlToNtextNameSpace.HtmlToNtext aHtmlToNtext = new HtmlToNtextNameSpace.HtmlToNtext();
            string c_own_id = aFilterWord.GetFilterWord(Request.Form["c_own_id"]);  //客户自定义编码
            // An empty custom code falls back to the client code, so c_own_id is never stored
            // empty.
            if (c_own_id + "CS" == "CS")
            {
                c_own_id = c_flow_id;
            }
            // Most values go through SqlSafe, which only doubles single quotes. The others go
            // through GetFilterWord or GetNtext, and every result is placed inside a quoted SQL
            // literal below.
            string client_property = SqlSafe(Request.Form["client_property"]);   //客户性质
            string cTrade = SqlSafe(Request.Form["cTrade"]);   //客户行业
            string client_source = SqlSafe(Request.Form["client_source"]); //客户来源
            string client_status = SqlSafe(Request.Form["client_status"]);   //客户状态
            string cType = SqlSafe(Request.Form["cType"]);   //客户等级
            string client_group = SqlSafe(Request.Form["client_group"]);	   //归属群组
            string cUser = SqlSafe(Request.Form["cUser"]);	//主业务员显示
            string cUsername = SqlSafe(Request.Form["cUsername"]);	//主业务员标识
            string client_protect_status = SqlSafe(Request.Form["client_protect_status"]);	//客户保护
            string cTel = aFilterWord.GetFilterWord(Request.Form["cTel"]);	//客户电话
            string cFax = aFilterWord.GetFilterWord(Request.Form["cFax"]);	 //客户传真
            string client_post = aFilterWord.GetFilterWord(Request.Form["client_post"]);	//客户邮编
            string cHomepage = aFilterWord.GetFilterWord(Request.Form["cHomepage"]);	//客户主页
            string cEmail = aFilterWord.GetFilterWord(Request.Form["cEmail"]);	  //客户邮箱
            string city_innerid = SqlSafe(Request.Form["city_innerid"]);	  //省份内码
            string city_all_name = SqlSafe(Request.Form["city_all_name"]);	  //省份名字详情
            string cAddress = aFilterWord.GetFilterWord(Request.Form["cAddress"]);	//客户地址
            string cInfo = aHtmlToNtext.GetNtext(Request.Form["cInfo"]);	//客户备注
            string area_all_code = SqlSafe(Request.Form["area_all_code"]); //客户区域详细编码
            string area_all_name = SqlSafe(Request.Form["area_all_name"]); //客户区域详细名字
            string area_innerid = SqlSafe(Request.Form["area_innerid"]); //客户区域内码
            string industry_all_code = SqlSafe(Request.Form["industry_all_code"]); //客户行业详细编码
            string industry_all_name = SqlSafe(Request.Form["industry_all_name"]); //客户行业详细名字
            string industry_innerid = SqlSafe(Request.Form["industry_innerid"]); //客户行业内码
            string client_size = SqlSafe(Request.Form["client_size"]);   //客户规模
            string client_operation = SqlSafe(Request.Form["client_operation"]);   //客户经营状况
            string client_finances = SqlSafe(Request.Form["client_finances"]);   //客户财务状况
            string registration_no = SqlSafe(Request.Form["registration_no"]);   //客户注册号
            string registration_capital = SqlSafe(Request.Form["registration_capital"]);   //客户注册资本
            string registration_address = SqlSafe(Request.Form["registration_address"]);   //客户注册地址
            string registration_time = SqlSafe(Request.Form["registration_time"]);   //客户注册时间
            string registration_term = SqlSafe(Request.Form["registration_term"]);   //客户营业期限
            string registration_authority = SqlSafe(Request.Form["registration_authority"]);   //客户登记机关
            string registration_scope = SqlSafe(Request.Form["registration_scope"]);   //客户营业范围
            string weixin_group = SqlSafe(Request.Form["weixin_group"]);    //所属微信群组
            // One leading and one trailing comma are removed, then the list is wrapped again. For
            // example, "A,B" and ",A,B," both become ",A,B,", and an empty value becomes ",,". The
            // result is therefore never empty, so update_template_content runs on every successful
            // edit.
            if (weixin_group + "CS" != "CS" && Left(weixin_group, 1) == ",") { weixin_group = Right(weixin_group, weixin_group.Length - 1); }
            if (weixin_group + "CS" != "CS" && Right(weixin_group, 1) == ",") { weixin_group = Left(weixin_group, weixin_group.Length - 1); }
            weixin_group = "," + weixin_group + ",";
            string custom_field_str = "";
            string cur_para_value = "";
            // custom_field_0 to custom_field_9 are all written, ten in total. 7, 8 and 9 pass
            // through GetNtext and the rest through SqlSafe. A missing form value is written as an
            // empty string, because null concatenates as empty.
            for (int i = 0; i <= 9; i++)
            {
                cur_para_value = Request.Form["custom_field_" + i];
                if (i == 7 || i == 8 || i == 9)
                {
                    cur_para_value = aHtmlToNtext.GetNtext(cur_para_value);
                }
                else
                {
                    cur_para_value = SqlSafe(cur_para_value);
                }
                custom_field_str += ",custom_field_" + i + "='" + cur_para_value + "'";
            }

            //自定义字段处理
            string cur_paraname = "";
            int rec_num = 0;
            string para_sqlstr = "";
            // Captured once, so every invalid date field in this save gets the same timestamp.
            string cur_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // rec runs from 1 to the total of the four counts and falls into one of four
            // consecutive ranges. With 20/10/5/5, rec 21 maps to NCS001, rec 31 to DCS001 and rec
            // 36 to MCS001.
            for (int rec = 1; rec <= T_max_num + N_max_num + D_max_num + M_max_num; rec++)
            {
                if (rec <= T_max_num)
                {
                    rec_num = rec;
                    // The number is zero-padded to three digits by taking the last three
                    // characters. For example, 7 gives "0007", then "007", and 12 gives "012".
                    // Numbers above 999 would keep only their last three digits.
                    cur_paraname = "TCS" + Right("000" + rec_num.ToString(), 3);
                    cur_para_value = Request.Form[cur_paraname];
                    cur_para_value = Common.FilterWord(cur_para_value);
                    // Text values are filtered first; when the value plus two characters exceeds
                    // 255, it is passed to Common.Left with 255.
                    if ((cur_para_value + "CS").Length > 255)
                    {
                        cur_para_value = Common.Left(cur_para_value, 255);
                    }
                }
                if (rec > T_max_num && rec <= T_max_num + N_max_num)
                {
                    rec_num = rec - T_max_num;
                    cur_paraname = "NCS" + Right("000" + rec_num.ToString(), 3);
                    cur_para_value = Request.Form[cur_paraname];
                    // Any value that Common.IsNumeric rejects is stored as 0.
                    if (Common.IsNumeric(cur_para_value) == false) { cur_para_value = "0"; }
                }
                if (rec > T_max_num + N_max_num && rec <= T_max_num + N_max_num + D_max_num)
                {
                    rec_num = rec - (T_max_num + N_max_num);
                    cur_paraname = "DCS" + Right("000" + rec_num.ToString(), 3);
                    cur_para_value = Request.Form[cur_paraname];
                    // Any value that Common.IsDate rejects is replaced by the current time
                    // captured above.
                    if (Common.IsDate(cur_para_value) == false) { cur_para_value = cur_time; }
                }
                if (rec > T_max_num + N_max_num + D_max_num)
                {
                    rec_num = rec - (T_max_num + N_max_num + D_max_num);
                    cur_paraname = "MCS" + Right("000" + rec_num.ToString(), 3);
                    cur_para_value = Request.Form[cur_paraname];
                    // Memo values are converted with Common.HtmlToText. get_client_info applies
                    // Common.TextToHtml when it reads them back.
                    cur_para_value = Common.HtmlToText(cur_para_value);
                }
                // Every column up to the configured counts is written, whether or not the field
                // appears in page_content, so CRM_client must have all of them.
                para_sqlstr = para_sqlstr + "," + cur_paraname + "='" + cur_para_value + "'";
            }

            // The row is selected by the posted c_flow_id, not by cid. edit_time and history_time
            // both receive the current time, and the editor fields come from the cookie user and
            // get_user_info.
            string edit_str = "update CRM_client set c_own_id='" + c_own_id + "',cCompany='" + cCompany + "',client_property='" + client_property + "',cTrade='" + cTrade + "',client_source='" + client_source + "',client_status='" + client_status + "',cType='" + cType + "',client_group='" + client_group + "',cUser='" + cUser + "',cUsername='" + cUsername + "',client_protect_status='" + client_protect_status + "',cTel='" + cTel + "',cFax='" + cFax + "',client_post='" + client_post + "',cHomepage='" + cHomepage + "',cEmail='" + cEmail + "',city_innerid='" + city_innerid + "',city_all_name='" + city_all_name + "',cAddress='" + cAddress + "',cInfo='" + cInfo + "',edit_time='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',editor='" + user_username + "',editor_name='" + SqlSafe(user_name) + "',cArea='" + area_all_name + "',cArea_all_code='" + area_all_code + "',cArea_innerid='" + area_innerid + "',industry='" + industry_all_name + "',industry_all_code='" + industry_all_code + "',industry_innerid='" + industry_innerid + "',client_size='" + client_size + "',client_operation='" + client_operation + "',client_finances='" + client_finances + "',history_time='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',registration_no='" + registration_no + "',registration_capital='" + registration_capital + "',registration_address='" + registration_address + "',registration_time='" + registration_time + "',registration_term='" + registration_term + "',registration_authority='" + registration_authority + "',registration_scope='" + registration_scope + "',weixin_group='" + weixin_group + "'" + custom_field_str + para_sqlstr + " where c_flow_id='" + c_flow_id + "'";
            int effect_rec = aDbConn.ExecSQL(edit_str);
            
            // Removes this client from every weixin group template and re-adds it to the groups in
            // weixin_group; see update_template_content.
            if (weixin_group + "CS" != "CS") { update_template_content(weixin_group, c_flow_id); }

            //判断是否需要同步ERP客户信息
            AllAroundinfoNameSpace.AllAroundinfo aAllAroundinfo = new AllAroundinfoNameSpace.AllAroundinfo();
            // The mirror table scm_client_inf is updated or inserted only when this setting
            // returns 是.
            string is_syn_erp = aAllAroundinfo.Get_allaroundinfo(100238, 0);
            if (is_syn_erp == "是")
            {
                string is_exist_erp = get_erp_client_info(c_flow_id);
                if (is_exist_erp + "CS" == "1CS")
                {
                    // client_status "3" maps to cooperating '0', and every other status maps to
                    // '1'.
                    string cooperating = "1";
                    if (client_status + "CS" == "3CS") { cooperating = "0"; }
                    string update_sqlStr = "update scm_client_inf set client_name='" + cCompany + "',client_name_for_all='" + cCompany + "',out_client_code='" + c_own_id + "',tel='" + cTel + "',fax='" + cFax + "',email='" + cEmail + "',address='" + cAddress + "',postcode='" + client_post + "',main_saler_name='" + cUser + "',main_saler='" + cUsername + "',city_innerid='" + city_innerid + "',area_innerid='" + area_innerid + "',industry_innerid='" + industry_innerid + "',cooperating='" + cooperating + "' where client_code='" + c_flow_id + "'";
                    aDbConn.ExecSQL(update_sqlStr);
                }
                else
                {
                    // When no scm_client_inf row exists for the code, one is inserted only if
                    // client_status is "3", with client_type '2' and an empty client_symbol.
                    if (client_status + "CS" == "3CS")
                    {
                        string insert_sqlStr = "insert into scm_client_inf (client_name,client_name_for_all,client_type,client_symbol,client_code,out_client_code,tel,fax,email,address,postcode,main_saler_name,main_saler,city_innerid,industry_innerid,area_innerid) values ('" + cCompany + "','" + cCompany + "','2','','" + c_flow_id + "','" + c_own_id + "','" + cTel + "','" + cFax + "','" + cEmail + "','" + cAddress + "','" + client_post + "','" + cUser + "','" + cUsername + "','" + city_innerid + "','" + industry_innerid + "','" + area_innerid + "');";
                        aDbConn.ExecSQL(insert_sqlStr);
                    }
                }
            }

            if (effect_rec == 0)
            {
                // The client IP is taken from X-Forwarded-For only when both the Via and
                // X-Forwarded-For headers are present; otherwise REMOTE_ADDR is used.
                string currentIP = Request.ServerVariables["HTTP_VIA"] != null && Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != null ? Request.ServerVariables["HTTP_X_FORWARDED_FOR"].ToString() : Request.ServerVariables["REMOTE_ADDR"].ToString();
                // The log description combines the user's name, the action text, the client code
                // and the company name without a separator.
                SQLStr = "insert mis_action_log (source_sort,source_id,inputor,user_dept,input_time,user_IP,description) Values('CRM操作','" + c_flow_id + "','" + user_username + "','" + SqlSafe(user_dept) + "',getdate(),'" + currentIP + "','" + SqlSafe(user_name) + "编辑客户基本信息：" + c_flow_id + "" + cCompany + "')";
                aDbConn.ExecSQL(SQLStr);
                aHtmEnd.GetAlertUrl("客户联系人信息编辑成功！", "client_info_edit_base.aspx?client_id=" + cid);
            }
        }
    }

    //作废客户信息
    private void delete_info()
    {
        // Marks the client as void by setting client_status to '0' for the posted cid. The posted
        // c_flow_id must be non-empty and is used only for the log entry.
        FilterWordNameSpace.FilterWord aFilterWord = new FilterWordNameSpace.FilterWord();
        int err_num = 0;
        string cid = SqlSafe(Request.Form["cid"]);

        string c_flow_id = aFilterWord.GetFilterWord(Request.Form["c_flow_id"]);
        string cCompany = aFilterWord.GetFilterWord(Request.Form["cCompany"]);

        HtmEndNameSpace.HtmEnd aHtmEnd = new HtmEndNameSpace.HtmEnd();
        if (c_flow_id + "CS" == "CS") { err_num = 1; aHtmEnd.GetAlert("客户编码：“" + c_flow_id + "”不能为空！请重新修改。"); }

        if (err_num == 0)
        {
            DbConnNameSpace.DbConn aDbConn = new DbConnNameSpace.DbConn();

            string del_str = "";
            // Only client_status changes, and the row stays in CRM_client, so get_client_info can
            // still load it afterwards.
            del_str = "update CRM_client set client_status='0' where cid='" + cid + "'";
            int effect_rec = aDbConn.ExecSQL(del_str);

            if (effect_rec == 0)
            {
                string currentIP = Request.ServerVariables["HTTP_VIA"] != null && Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != null ? Request.ServerVariables["HTTP_X_FORWARDED_FOR"].ToString() : Request.ServerVariables["REMOTE_ADDR"].ToString();
                string SQLStr = "insert mis_action_log (source_sort,source_id,inputor,user_dept,input_time,user_IP,description) Values('CRM操作','" + c_flow_id + "','" + user_username + "','" + SqlSafe(user_dept) + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + currentIP + "','" + SqlSafe(user_name) + "作废客户基本信息：" + c_flow_id + "" + cCompany + "')";
                aDbConn.ExecSQL(SQLStr);
                aHtmEnd.GetAlertUrl("客户作废成功！", "client_info_edit_base.aspx?client_id=" + cid);
            }
        }
    }

    //查询并展示客户信息
    private void get_client_info(string client_id)
    {
        // Resolves cid to c_flow_id, stops the page when either is missing, and then fills every
        // form control and builds the custom-field and layout scripts from the row.
        string cur_c_flow_id = "";
        HtmEndNameSpace.HtmEnd aHtmEnd = new HtmEndNameSpace.HtmEnd();
        if (client_id + "CS" == "CS") { aHtmEnd.GetHtmEnd("客户ID参数传入错误！"); }
        DbConnNameSpace.DbConn aDbConn = new DbConnNameSpace.DbConn();
        string SQLStr = "";
        // The id is first used to find c_flow_id. The main query below selects by that code, the
        // same key edit_info updates by.
        SQLStr = "select c_flow_id from CRM_client where cid='" + client_id + "'";
        System.Data.DataSet aDataSet = aDbConn.GetDataSet(SQLStr, "client_codeTable");
        System.Data.DataTable aDataTable = aDataSet.Tables["client_codeTable"];
        if (aDataTable != null && aDataTable.Rows.Count > 0) { cur_c_flow_id = aDataTable.Rows[0]["c_flow_id"].ToString(); }
        if (cur_c_flow_id + "CS" == "CS") { aHtmEnd.GetHtmEnd("无该客户信息！"); }

        //自定义字段处理
        string cur_paraname = "";
        int rec_num = 0;
        string para_sqlStr = "";
        // Builds the TCS/NCS/DCS/MCS names in the same order and ranges as edit_info, but keeps
        // only the names that appear in page_content.
        for (int rec = 1; rec <= T_max_num + N_max_num + D_max_num + M_max_num; rec++)
        {
            if (rec <= T_max_num)
            {
                rec_num = rec;
                cur_paraname = "TCS" + Right("000" + rec_num.ToString(), 3);
            }
            if (rec > T_max_num && rec <= T_max_num + N_max_num)
            {
                rec_num = rec - T_max_num;
                cur_paraname = "NCS" + Right("000" + rec_num.ToString(), 3);
            }
            if (rec > T_max_num + N_max_num && rec <= T_max_num + N_max_num + D_max_num)
            {
                rec_num = rec - (T_max_num + N_max_num);
                cur_paraname = "DCS" + Right("000" + rec_num.ToString(), 3);
            }
            if (rec > T_max_num + N_max_num + D_max_num)
            {
                rec_num = rec - (T_max_num + N_max_num + D_max_num);
                cur_paraname = "MCS" + Right("000" + rec_num.ToString(), 3);
            }
            // This is a substring match on the custom HTML. When page_content is empty, no custom
            // column is selected and no value script is produced.
            if (page_content.IndexOf(cur_paraname) > -1)
            {
                para_sqlStr = para_sqlStr + "," + cur_paraname;
            }
        }

        // para_sqlStr starts with a comma, so it appends directly after custom_field_9. For
        // example, ",TCS001,NCS002" adds those two columns.
        SQLStr = "select c_flow_id,c_own_id,cCompany,client_property,cTrade,client_source,client_status,cType,client_group,cUser,cUsername,first_contact_time,cTel,cFax,client_post,cHomepage,cEmail,city_innerid,city_all_name,cAddress,cInfo,client_protect_status,cArea,cArea_all_code,cArea_innerid,client_size,client_operation,client_finances,industry_all_code,industry,industry_innerid,registration_no,registration_capital,registration_address,registration_time,registration_term,registration_authority,registration_scope,custom_field_0, custom_field_1, custom_field_2, custom_field_3, custom_field_4, custom_field_5, custom_field_6, custom_field_7, custom_field_8, custom_field_9" + para_sqlStr + " from CRM_client where c_flow_id='" + cur_c_flow_id + "'";
        aDataSet = aDbConn.GetDataSet(SQLStr, "menuTable");
        aDataTable = aDataSet.Tables["menuTable"];
        if (aDataTable != null && aDataTable.Rows.Count > 0)
        {
            c_flow_id.Value = aDataTable.Rows[0]["c_flow_id"].ToString();    //客户编码
            c_own_id.Value = aDataTable.Rows[0]["c_own_id"].ToString();    //客户自定义编码
            cCompany.Value = aDataTable.Rows[0]["cCompany"].ToString();    //客户名称
            client_property.Value = aDataTable.Rows[0]["client_property"].ToString();    //客户性质
            client_source.Value = aDataTable.Rows[0]["client_source"].ToString();    //客户来源
            client_status.Value = aDataTable.Rows[0]["client_status"].ToString();    //客户状态
            cType.Value = aDataTable.Rows[0]["cType"].ToString();    //客户等级
            client_group.Value = aDataTable.Rows[0]["client_group"].ToString();    //归属群组
            cUser.Value = aDataTable.Rows[0]["cUser"].ToString();    //归属业务员姓名
            cUsername.Value = aDataTable.Rows[0]["cUsername"].ToString();    //归属业务员用户名
            client_protect_status.Value = aDataTable.Rows[0]["client_protect_status"].ToString();    //客户保护状态
            cTel.Value = aDataTable.Rows[0]["cTel"].ToString();    //客户电话
            cFax.Value = aDataTable.Rows[0]["cFax"].ToString();    //客户传真
            client_post.Value = aDataTable.Rows[0]["client_post"].ToString();    //客户邮编
            cHomepage.Value = aDataTable.Rows[0]["cHomepage"].ToString();    //客户主页
            cEmail.Value = aDataTable.Rows[0]["cEmail"].ToString();    //客户邮箱
            city_innerid.Value = aDataTable.Rows[0]["city_innerid"].ToString();    //省份内码
            city_all_name.Value = aDataTable.Rows[0]["city_all_name"].ToString();    //省份名字详情
            industry_all_code.Value = aDataTable.Rows[0]["industry_all_code"].ToString();    //客户行业编码
            industry_all_name.Value = aDataTable.Rows[0]["industry"].ToString();    //客户行业名字
            industry_innerid.Value = aDataTable.Rows[0]["industry_innerid"].ToString();    //客户行业内码
            cAddress.Value = aDataTable.Rows[0]["cAddress"].ToString();    //客户地址
            client_size.Value = aDataTable.Rows[0]["client_size"].ToString();    //客户规模
            client_operation.Value = aDataTable.Rows[0]["client_operation"].ToString();    //客户经营状况
            client_finances.Value = aDataTable.Rows[0]["client_finances"].ToString();    //客户财务状况
            HtmlToNtextNameSpace.HtmlToNtext aHtmlToNtext = new HtmlToNtextNameSpace.HtmlToNtext();
            // cInfo was stored through GetNtext in edit_info and is turned back with GetHtml for
            // the editor.
            cInfo.Value = aHtmlToNtext.GetHtml(aDataTable.Rows[0]["cInfo"].ToString());    //客户备注
            area_all_name.Value = aDataTable.Rows[0]["cArea"].ToString();    //客户区域详细名字
            area_all_code.Value = aDataTable.Rows[0]["cArea_all_code"].ToString();    //客户区域详细编码
            area_innerid.Value = aDataTable.Rows[0]["cArea_innerid"].ToString();    //客户区域内码
            registration_no.Value = aDataTable.Rows[0]["registration_no"].ToString();    //客户注册号
            registration_capital.Value = aDataTable.Rows[0]["registration_capital"].ToString();    //客户注册资本
            registration_address.Value = aDataTable.Rows[0]["registration_address"].ToString();    //客户注册地址
            registration_time.Value = aDataTable.Rows[0]["registration_time"].ToString();    //客户注册时间
            registration_term.Value = aDataTable.Rows[0]["registration_term"].ToString();    //客户营业期限
            registration_authority.Value = aDataTable.Rows[0]["registration_authority"].ToString();    //客户登记机关
            registration_scope.Value = aDataTable.Rows[0]["registration_scope"].ToString();    //客户营业范围
            // The ten custom fields are shown as label text, not as inputs, even though edit_info
            // also writes them from posted custom_field_N values.
            span_custom_field_0.Text = aDataTable.Rows[0]["custom_field_0"].ToString();    //自定义字段
            span_custom_field_1.Text = aDataTable.Rows[0]["custom_field_1"].ToString();    //自定义字段
            span_custom_field_2.Text = aDataTable.Rows[0]["custom_field_2"].ToString();    //自定义字段
            span_custom_field_3.Text = aDataTable.Rows[0]["custom_field_3"].ToString();    //自定义字段
            span_custom_field_4.Text = aDataTable.Rows[0]["custom_field_4"].ToString();    //自定义字段
            span_custom_field_5.Text = aDataTable.Rows[0]["custom_field_5"].ToString();    //自定义字段
            span_custom_field_6.Text = aDataTable.Rows[0]["custom_field_6"].ToString();    //自定义字段
            span_custom_field_7.Text = aDataTable.Rows[0]["custom_field_7"].ToString();    //自定义字段
            span_custom_field_8.Text = aDataTable.Rows[0]["custom_field_8"].ToString();    //自定义字段
            span_custom_field_9.Text = aDataTable.Rows[0]["custom_field_9"].ToString();    //自定义字段

            string cur_para_name = "";
            string cur_display_value = "";
            // Splitting the leading-comma list yields an empty first entry, which the empty check
            // skips.
            foreach (string cur_para in para_sqlStr.Split(','))
            {
                cur_para_name = cur_para;
                if (cur_para_name + "CS" != "CS")
                {
                    cur_display_value = aDataTable.Rows[0][cur_para_name].ToString();
                    if (Left(cur_para_name, 3) == "MCS")
                    {
                        cur_display_value = Common.TextToHtml(cur_display_value);
                    }
                    // JavaScriptStringEncode escapes quotes, backslashes and line breaks, so the
                    // value fits inside the single-quoted literal. The try/catch skips names
                    // without a matching element.
                    JS_load_custum_filed_value = JS_load_custum_filed_value + "try{document.getElementById('" + cur_para_name + "').value='" + HttpUtility.JavaScriptStringEncode(cur_display_value) + "'}catch(err){}" + Environment.NewLine;
                }
            }

            //隐藏当前页面不存在的默认字段
            string[] page_fileds_array = page_fileds.Split(',');
            // Entries without a pipe, namely the tr_s and tr_e row markers, are skipped.
            for (int page_filed_index = 0; page_filed_index < page_fileds_array.Length; page_filed_index++)
            {
                if (page_fileds_array[page_filed_index].IndexOf("|") > -1)
                {
                    string[] show_filed_array = page_fileds_array[page_filed_index].Split('|');
                    // For the entry cTel|单位电话|1, the script replaces the element cTel_bak with the
                    // inner HTML of cTel_td and then empties cTel_td.
                    replace_default_control = replace_default_control + "try{document.getElementById('" + show_filed_array[0] + "_bak').outerHTML=document.getElementById('" + show_filed_array[0] + "_td').innerHTML;document.getElementById('" + show_filed_array[0] + "_td').innerHTML='';}catch(err){}" + Environment.NewLine;
                }
            }
        }
    }
    //判断erp是否已生成该用户
    private string get_erp_client_info(string client_code)
    {
        // Returns the string "1" when scm_client_inf has a row with this client_code. It returns
        // "0" when there is none or when the code is empty, in which case no query runs.
        string result = "0";
        if (client_code + "CS" == "CS")
        {
            result = "0";
        }
        else
        {
            DbConnNameSpace.DbConn aDbConn = new DbConnNameSpace.DbConn();
            string SQLStr = "";
            SQLStr = "select id from scm_client_inf where client_code='"+client_code+"'";
            System.Data.DataSet aDataSet = aDbConn.GetDataSet(SQLStr, "client_codeTable");
            System.Data.DataTable aDataTable = aDataSet.Tables["client_codeTable"];
            if (aDataTable != null && aDataTable.Rows.Count > 0)
            {
                result = "1";
            }
            else
            {
                result = "0";
            }
        }
        return result;
    }

    /// <summary>
    /// Each weixin group in cdm_base_inf keeps its member codes in template_content as a
    /// comma-wrapped list. This rewrites every group's list so the client appears exactly in the
    /// groups named in weixin_group.
    /// </summary>
    private void update_template_content(string weixin_group, string c_flow_id)
    {
        if (weixin_group + "CS" != "CS" && Left(weixin_group, 1) == ",") { weixin_group = Right(weixin_group, weixin_group.Length - 1); }
        if (weixin_group + "CS" != "CS" && Right(weixin_group, 1) == ",") { weixin_group = Left(weixin_group, weixin_group.Length - 1); }
        DbConnNameSpace.DbConn aDbConn = new DbConnNameSpace.DbConn();
        // Only level-2 entries whose sort_name is 微信群发群组 are treated as groups. Each group's
        // template row is then read again by its name.
        string SQLStr = "select id,sort_content_name from cdm_base_inf where sort_name='微信群发群组' and sort_level=2 order by sort_number asc";
        DataSet aDataSet = aDbConn.GetDataSet(SQLStr, "weixin_group_allTable");
        DataTable aDataTable = aDataSet.Tables["weixin_group_allTable"];
        if (aDataTable != null && aDataTable.Rows.Count > 0)
        {
            for (int rec = 0; rec < aDataTable.Rows.Count; rec++)
            {
                // weixin_group was trimmed of one outer comma on each side above and is wrapped
                // again here for exact-name matching. The ",,"-only value from edit_info trims to
                // "" and becomes ",,", which matches no group name, so the client is removed
                // everywhere.
                string cur_weixin_group = "," + weixin_group + ",";
                string cur_sort_content_name = aDataTable.Rows[rec]["sort_content_name"].ToString(); //群组名字
                string sqlStr = "select template_content from cdm_base_inf where sort_content_name='" + cur_sort_content_name + "'";
                DataSet aDataSet_weix = aDbConn.GetDataSet(sqlStr, "menuTable");
                DataTable aDataTable_wx = aDataSet_weix.Tables["menuTable"];
                if (aDataTable_wx != null && aDataTable_wx.Rows.Count > 0)
                {
                    string template_content = "";
                    template_content = aDataTable_wx.Rows[0]["template_content"].ToString();
                    // Removes the client's existing entry. For example, ",A,B,C," with client B
                    // becomes ",A,C,".
                    template_content = template_content.Replace("," + c_flow_id + ",", ",");
                    // Membership is tested as ",name," so that a group named A does not match a
                    // group named AB.
                    if (cur_weixin_group.IndexOf("," + cur_sort_content_name + ",") > -1)
                    {
                        template_content = template_content + "," + c_flow_id + ",";
                    }
                    // Lists shorter than three characters hold no code, for example "," or ",,",
                    // and are cleared.
                    if (template_content.Length < 3)
                    {
                        template_content = "";
                    }

                    // Two passes collapse up to four commas in a row. For example, ",A," plus
                    // ",B," gives ",A,,B,", which becomes ",A,B,", and ",,,," reduces to ",," and
                    // then ",".
                    template_content = template_content.Replace(",,", ",");
                    template_content = template_content.Replace(",,", ",");

                    string update_string = "update cdm_base_inf set template_content='" + template_content + "' where sort_content_name='" + cur_sort_content_name + "';";
                    aDbConn.ExecSQL(update_string);
                }
            }
        }
    }

    //根据用户账号获取用户姓名
    private void get_user_info(string username)
    {
        // Loads the display name, department and both position codes. When no row matches, the
        // name and department stay empty and the codes keep their fixed default.
        string SQLStr = "select name,userdept,position_all_code,assist_position_all_code from userinf_view where username='" + username + "'";
        DbConnNameSpace.DbConn aDbConn = new DbConnNameSpace.DbConn();
        DataSet aDataSet = aDbConn.GetDataSet(SQLStr, "menuTable");
        DataTable aDataTable = aDataSet.Tables["menuTable"];
        if (aDataTable != null && aDataTable.Rows.Count > 0)
        {
            user_name = aDataTable.Rows[0]["name"].ToString();
            user_dept = aDataTable.Rows[0]["userdept"].ToString();
            user_position_all_code = aDataTable.Rows[0]["position_all_code"].ToString();
            user_assist_position_all_code = aDataTable.Rows[0]["assist_position_all_code"].ToString();
            // An empty position code from the view is replaced by the same fixed default the
            // fields start with, so the LIKE patterns in the view check never receive an empty
            // code.
            if (user_assist_position_all_code + "CS" == "CS") { user_assist_position_all_code = "jalnevik2015"; }
            if (user_position_all_code + "CS" == "CS") { user_position_all_code = "jalnevik2015"; }
        }
    }

    //转义SQL字符串中的单引号
    private static string SqlSafe(string value)
    {
        // Returns null unchanged. Otherwise every single quote is doubled, so "O'Neil" becomes
        // "O''Neil" inside a quoted SQL literal.
        if (value == null)
        {
            return value;
        }
        return value.Replace("'", "''");
    }

    /// <summary>
    /// Returns "" for an empty string without checking length. For a non-empty string, Substring
    /// throws when length exceeds the string length, and a null param throws on the Length check.
    /// </summary>
    private string Left(string param, int length)//截取左边length个数
    {
        string result = "";
        if (param.Length > 0)
        {
            result = param.Substring(0, length);
        }

        return result;
    }
    /// <summary>
    /// Takes the last length characters. Right(",A,B", 3) gives "A,B", which is how callers drop a
    /// first character. The same empty, null and over-length behaviour as Left applies.
    /// </summary>
    private string Right(string param, int length)//截取右边length个数
    {
        string result = "";
        if (param.Length > 0)
        {
            result = param.Substring(param.Length - length, length);
        }

        return result;
    }
}
