/*
 * Lets a staff user review one WeChat real-name application (drp_weixin_client_apply row named by
 * the id query parameter) and turn it into a CRM_client record. Page_Load checks the id, the
 * user's permission and whether the application is already approved, then fills the dropdowns and
 * the configurable field table. It looks for a CRM_client whose company name equals the
 * application's client name. Without a match the page is in add mode and a postback may run
 * save_info; with one it loads that client and a postback may run edit_info. The posted submit_str
 * field picks the action, and delete_info and change_info act on the application row.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Data.SqlClient;

/// <summary>
/// Server controls declared here are bound from the page markup by id; their Value or Text set on
/// the server becomes what the form shows and, on postback, what Request.Form carries back.
/// </summary>
public class MIS_new_drp_client_apply_check : System.Web.UI.Page
{
    /// <summary>
    /// Holds the client code. In add mode Page_Load fills it with the Get_max_flow_id result on
    /// every request; in edit mode get_client_info fills it from the stored record, and edit_info
    /// reads it back as the key of the row to update.
    /// </summary>
    protected HtmlInputText c_flow_id;
    protected HtmlInputText c_own_id;
    protected HtmlInputText cCompany;
    protected HtmlInputButton Button1;
    protected HtmlSelect client_property;
    protected HtmlInputHidden industry_innerid;
    protected HtmlInputHidden industry_all_code;
    protected HtmlInputText industry_all_name;
    protected HtmlSelect client_size;
    protected HtmlSelect client_status;
    protected HtmlSelect cType;
    protected HtmlSelect client_group;
    protected HtmlInputText cUser;
    protected HtmlInputHidden cUsername;
    protected HtmlSelect client_protect_status;
    protected HtmlSelect client_source;
    protected HtmlInputText cTel;
    protected HtmlInputText cFax;
    protected HtmlInputText client_post;
    protected HtmlInputText cHomepage;
    protected HtmlInputText cEmail;
    protected HtmlInputHidden area_innerid;
    protected HtmlInputHidden area_all_code;
    protected HtmlInputText area_all_name;
    protected HtmlInputHidden city_innerid;
    protected HtmlInputHidden city_all_code;
    protected HtmlInputText city_all_name;
    protected HtmlSelect client_operation;
    protected HtmlSelect client_finances;
    protected HtmlInputText cAddress;
    protected HtmlInputText registration_no;
    protected HtmlInputText registration_capital;
    protected HtmlInputText registration_address;
    protected HtmlInputText registration_time;
    protected HtmlInputText registration_term;
    protected HtmlInputText registration_authority;
    protected HtmlInputText registration_scope;
    protected HtmlTextArea cInfo;
    protected HtmlInputText contact_name;
    protected HtmlInputText contact_nick_name;
    protected HtmlInputText contact_dept;
    protected HtmlInputText contact_position;
    protected HtmlInputText contact_tel;
    protected HtmlInputText contact_mobile;
    protected HtmlInputText contact_qq;
    protected HtmlInputText contact_weixin;
    protected HtmlInputHidden contact_weixin_openid;
    protected HtmlInputText contact_address;
    /// <summary>
    /// These labels show the stored custom_field_0 to custom_field_9 values as plain text when an
    /// existing client is loaded; they are not read back on postback.
    /// </summary>
    protected Label span_custom_field_0;
    protected Label span_custom_field_1;
    protected Label span_custom_field_2;
    protected Label span_custom_field_3;
    protected Label span_custom_field_4;
    protected Label span_custom_field_5;
    protected Label span_custom_field_6;
    protected Label span_custom_field_7;
    protected Label span_custom_field_8;
    protected Label span_custom_field_9;
    protected HtmlInputButton submit_button;
    protected HtmlInputButton edit_button;
    protected HtmlInputButton delete_button;
    protected HtmlForm form1;

    /// <summary>
    /// HTML fragments built by the BackGround helper in Page_Load and written out by the page
    /// markup around the form.
    /// </summary>
    protected string index_top_content = "";
    protected string search_result_up_content = "";
    protected string search_result_down_content = "";
    /// <summary>
    /// Read once, when the page object is created, from the oabusyusername cookie; it is an empty
    /// string when the cookie is absent. Every query about the current user and every inputor,
    /// editor, checker and log column uses it.
    /// </summary>
    protected string user_username = System.Web.HttpContext.Current.Request.Cookies["oabusyusername"] != null ? System.Web.HttpContext.Current.Request.Cookies["oabusyusername"].Value : "";
    protected string user_name = "";
    protected string user_dept = "";
    /// <summary>
    /// Default assist position code; get_user_info restores this same value when the user's record
    /// has an empty assist code, so the field is never left empty after a successful lookup.
    /// </summary>
    protected string user_assist_position_all_code = "jalnevik2015";
    protected string user_position_all_code = "";
    /// <summary>
    /// The application id from the query string after GetFilterWord. save_info, edit_info,
    /// change_info and delete_info all build their WHERE clauses on drp_weixin_client_apply from
    /// this field, so Page_Load must set it before dispatching.
    /// </summary>
    protected string apply_id = "";
    protected string td_inf = "";
    /// <summary>
    /// Markup for the configurable CRM_client field rows, built by get_table_info.
    /// </summary>
    protected string table_info = "";
    protected string custom_field_0 = "";
    /// <summary>
    /// Markup for the WeChat group cell, built by get_weixin_td_content; empty when the cell
    /// permission check fails.
    /// </summary>
    protected string weixin_td_content = "";
    protected string custom_field_1 = "";
    protected string custom_field_2 = "";
    protected string custom_field_3 = "";
    protected string custom_field_4 = "";
    protected string custom_field_5 = "";
    protected string custom_field_6 = "";
    protected string custom_field_7 = "";
    protected string custom_field_8 = "";
    protected string custom_field_9 = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        // One filter helper and one page-ending helper serve the validation steps below.
        FilterWordNameSpace.FilterWord filterword_class = new FilterWordNameSpace.FilterWord();
        HtmEndNameSpace.HtmEnd html_end_class = new HtmEndNameSpace.HtmEnd();

        int check_status = 0;
        // The id is passed through GetFilterWord before any check or query uses it.
        apply_id = filterword_class.GetFilterWord(Request.QueryString["id"]);

        // The value + "CS" == "CS" test is true when the value is null or empty, because C#
        // concatenates null as an empty string; the same test recurs throughout the page to mean
        // "null or empty".
        if (apply_id + "CS" == "CS")
        {
            html_end_class.GetHtmEnd("客户ID参数传入错误！");
        }
        // Ids longer than 20 characters are rejected with an illegal-parameter message.
        if (apply_id.Length > 20)
        {
            html_end_class.GetHtmEnd("参数非法赋值！");
        }
        // Loads name, department and position codes for the cookie user into the page fields; if
        // no row is found they keep their initial values.
        get_user_info(user_username);
        /******     权限验证开始      ******/
        UserPopedomNameSpace.UserPopedom userpopedom_class = new UserPopedomNameSpace.UserPopedom();
        // The permission check passes this fixed identifier to UserPopedom.Get_userpopedom; any
        // result below 1 produces the not-authorised message, which includes the identifier.
        string inf_uid = "23.102158";
        int user_popedom = userpopedom_class.Get_userpopedom(inf_uid);
        if (user_popedom < 1)
        {
            HtmEndNameSpace.HtmEnd html_end_class1 = new HtmEndNameSpace.HtmEnd();
            html_end_class1.GetHtmEnd("你未被授权访问本页面，如有需要请联系你的主管领导解决！" + inf_uid + "微信用户实名认证");
        }
        /******     权限验证结束      ******/
        check_status = get_check_stauts(apply_id);
        // get_check_stauts returns 1 once save_info or edit_info has set check_status=1 on the
        // application; the user is then warned against reviewing it twice and a window.close
        // script is written.
        if (check_status > 0)
        {
            html_end_class.GetAlert("该实名认证已经审核，请不要重复审核！");
            HttpContext.Current.Response.Write("<script type=\"text/javascript\" language=\"javascript\">window.close();</script>");
        }
        // The page header and the blocks above and below the result area come from the BackGround
        // helper; Title_sql is reused, first as the breadcrumb text and then cleared for the
        // result header.
        BackGroundNameSpace.BackGround background_class = new BackGroundNameSpace.BackGround();
        string Title_sql = "当前位置：DRP->&nbsp;微信管理";
        index_top_content = background_class.Index_top("微信实名认证审批", Title_sql, "8744", "", "");

        Title_sql = "";
        search_result_up_content = background_class.Search_result_up("查看客户信息", Title_sql);
        search_result_down_content = background_class.Search_result_down();

        // Each of these three lists is filled only when get_base_inf_detail returns something; for
        // an empty category the dropdown gets no entries at all, not even the placeholder.
        string detail_list = get_base_inf_detail("client_source_base_inf_id");
        if (detail_list + "CS" != "CS")
        {
            get_client_source(detail_list);
        }
        detail_list = get_base_inf_detail("client_grade_base_inf_id");
        if (detail_list + "CS" != "CS")
        {
            get_client_grade(detail_list);
        }
        detail_list = get_base_inf_detail("client_group_base_inf_id");
        if (detail_list + "CS" != "CS")
        {
            get_client_group(detail_list);
        }
        // Unlike the three lists above, these always get a placeholder entry, followed by whatever
        // rows the category holds.
        get_client_size();
        get_client_operation();
        get_client_finances();
        // The dropdowns are filled before get_client_info runs further down, so that setting
        // HtmlSelect.Value there can find the matching option.
        table_info = get_table_info();
        int client_apply_status = 0;
        // client_code is empty unless a CRM_client row has cCompany equal to the application's
        // client_name, and that result alone decides between add mode and edit mode below.
        string client_code = get_client_code(apply_id);
        // Contact fields are filled from the application on every request, postbacks included.
        get_contact_info(apply_id);

        // Add mode: no client exists yet, so the submit button is enabled and the edit button
        // disabled; the else branch reverses both. client_apply_status records the mode for the
        // dispatch below.
        if (client_code + "CS" == "CS")
        {
            // Both branches make the same call; get_weixin_td_content itself renders an empty
            // input for an empty code and a prefilled one otherwise.
            weixin_td_content = get_weixin_td_content(client_code);
            submit_button.Disabled = false;
            edit_button.Disabled = true;
            client_apply_status = 0;
        }
        else
        {
            weixin_td_content = get_weixin_td_content(client_code);
            submit_button.Disabled = true;
            edit_button.Disabled = false;
            client_apply_status = 1;
        }

        // The posted submit_str value chooses the action; add mode accepts add, delete and change,
        // edit mode accepts edit, delete and change, and any other value does nothing.
        string submit_str = Request.Form["submit_str"];
        if (client_apply_status == 0)
        {
            string table_name = "CRM_client";
            OrderFlowIdNameSpace.OrderFlowId orderflowid_class = new OrderFlowIdNameSpace.OrderFlowId();
            // This number is only shown in the form; save_info does not use it as the key but asks
            // Get_flow_id for the c_flow_id it inserts.
            string c_flow_id1 = orderflowid_class.Get_max_flow_id(table_name);
            c_flow_id.Value = c_flow_id1;
            c_own_id.Value = c_flow_id1;
            // On the first GET the form is prefilled from the application; on postback the posted
            // values are processed instead, so a user's edits are not overwritten by the prefill.
            if (IsPostBack)
            {
                if (submit_str == "add")
                {
                    save_info();
                }
                if (submit_str == "delete")
                {
                    delete_info();
                }
                if (submit_str == "change")
                {
                    change_info();
                }
            }
            else
            {
                get_apply_inf(apply_id);                
            }
        }
        else
        {
            // Runs on postbacks too, before edit_info; edit_info reads Request.Form, so the values
            // loaded here do not replace what the user posted.
            get_client_info(client_code);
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
                if (submit_str == "change")
                {
                    change_info();
                }
            }
        }
    }

    /// <summary>
    /// Returns 1 if the application row exists with check_status=1, otherwise 0; a missing id row
    /// also yields 0.
    /// </summary>
    private int get_check_stauts(string id)
    {
        int check_staus = 0;

        HtmEndNameSpace.HtmEnd html_end_class = new HtmEndNameSpace.HtmEnd();
        if (id + "CS" == "CS")
        {
            html_end_class.GetHtmEnd("实名认证ID参数传入错误！");
        }
        // The id is placed in the quoted SQL literal as received from the caller.
        string sql2 = "select id from drp_weixin_client_apply where id='" + id + "' and check_status=1";
        DbConnNameSpace.DbConn dbconn_class2 = new DbConnNameSpace.DbConn();
        DataSet ds2 = dbconn_class2.GetDataSet(sql2, "menuTable");
        DataTable dt2 = ds2.Tables["menuTable"];
        if (dt2 != null && dt2.Rows.Count > 0)
        {
            check_staus = 1;
        }
        return check_staus;
    }

    /// <summary>
    /// Fills user_name, user_dept, user_position_all_code and user_assist_position_all_code from
    /// the first userinf_view row for the username; later log and audit columns use these values.
    /// </summary>
    private void get_user_info(string username)
    {
        string sql2 = "select name,userdept,position_all_code,assist_position_all_code from userinf_view where username='" + SqlText(username) + "'";
        DbConnNameSpace.DbConn dbconn_class2 = new DbConnNameSpace.DbConn();
        DataSet ds2 = dbconn_class2.GetDataSet(sql2, "menuTable");
        DataTable dt2 = ds2.Tables["menuTable"];
        if (dt2 != null && dt2.Rows.Count > 0)
        {
            user_name = dt2.Rows[0]["name"].ToString();
            user_dept = dt2.Rows[0]["userdept"].ToString();
            user_position_all_code = dt2.Rows[0]["position_all_code"].ToString();
            user_assist_position_all_code = dt2.Rows[0]["assist_position_all_code"].ToString();
            // An empty assist code is replaced by the same default the field starts with.
            if (user_assist_position_all_code + "CS" == "CS")
            {
                user_assist_position_all_code = "jalnevik2015";
            }
        }
    }

    /// <summary>
    /// Splits a ",,"-separated list from get_base_inf_detail and adds each name as both text and
    /// value after a placeholder with an empty value. Example: "A,,B" gives the options
    /// placeholder, A, B. get_client_grade and get_client_group below do the same for cType and
    /// client_group.
    /// </summary>
    private void get_client_source(string detail_list)
    {
        client_source.Items.Add(new ListItem("请选择", ""));
        // The pattern ",," has no regex metacharacters, so Regex.Split here splits on the literal
        // two-comma separator.
        System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(",,");
        string[] detail_array = reg.Split(detail_list);
        for (int i = 0; i < detail_array.Length; i++)
        {
            client_source.Items.Add(new ListItem(detail_array[i], detail_array[i]));
        }
    }

    private void get_client_grade(string detail_list)
    {
        cType.Items.Add(new ListItem("请选择", ""));
        System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(",,");
        string[] detail_array = reg.Split(detail_list);
        for (int i = 0; i < detail_array.Length; i++)
        {
            cType.Items.Add(new ListItem(detail_array[i], detail_array[i]));
        }
    }

    private void get_client_group(string detail_list)
    {
        client_group.Items.Add(new ListItem("请选择", ""));
        System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(",,");
        string[] detail_array = reg.Split(detail_list);
        for (int i = 0; i < detail_array.Length; i++)
        {
            client_group.Items.Add(new ListItem(detail_array[i], detail_array[i]));
        }
    }

    /// <summary>
    /// Fills client_size with the level-2, state 0 entries of one fixed cdm_base_inf category in
    /// sort_number order; get_client_operation and get_client_finances do the same for their own
    /// categories and dropdowns.
    /// </summary>
    private void get_client_size()
    {
        client_size.Items.Add(new ListItem("请选择", ""));
        string sql2 = "";

        sql2 = "select sort_content_name from cdm_base_inf where sort_id='1014' and sort_level=2 and state=0 order by sort_number asc";
        DbConnNameSpace.DbConn dbconn_class2 = new DbConnNameSpace.DbConn();
        DataSet ds2 = dbconn_class2.GetDataSet(sql2, "menuTable");
        DataTable dt2 = ds2.Tables["menuTable"];
        if (dt2 != null && dt2.Rows.Count > 0)
        {
            for (int m = 0; m < dt2.Rows.Count; m++)
            {
                client_size.Items.Add(new ListItem(dt2.Rows[m]["sort_content_name"].ToString(), dt2.Rows[m]["sort_content_name"].ToString()));
            }
        }
    }

    private void get_client_operation()
    {
        client_operation.Items.Add(new ListItem("请选择", ""));
        string sql2 = "";

        sql2 = "select sort_content_name from cdm_base_inf where sort_id='1015' and sort_level=2 and state=0 order by sort_number asc";
        DbConnNameSpace.DbConn dbconn_class2 = new DbConnNameSpace.DbConn();
        DataSet ds2 = dbconn_class2.GetDataSet(sql2, "menuTable");
        DataTable dt2 = ds2.Tables["menuTable"];
        if (dt2 != null && dt2.Rows.Count > 0)
        {
            for (int m = 0; m < dt2.Rows.Count; m++)
            {
                client_operation.Items.Add(new ListItem(dt2.Rows[m]["sort_content_name"].ToString(), dt2.Rows[m]["sort_content_name"].ToString()));
            }
        }
    }

    private void get_client_finances()
    {
        client_finances.Items.Add(new ListItem("请选择", ""));
        string sql2 = "";

        sql2 = "select sort_content_name from cdm_base_inf where sort_id='1016' and sort_level=2 and state=0 order by sort_number asc";
        DbConnNameSpace.DbConn dbconn_class2 = new DbConnNameSpace.DbConn();
        DataSet ds2 = dbconn_class2.GetDataSet(sql2, "menuTable");
        DataTable dt2 = ds2.Tables["menuTable"];
        if (dt2 != null && dt2.Rows.Count > 0)
        {
            for (int m = 0; m < dt2.Rows.Count; m++)
            {
                client_finances.Items.Add(new ListItem(dt2.Rows[m]["sort_content_name"].ToString(), dt2.Rows[m]["sort_content_name"].ToString()));
            }
        }
    }
    /// <summary>
    /// Maps a base_inf key to a cdm_base_inf sort_id and returns that category's level-2, state 0
    /// names joined by ",," in sort_number order, or an empty string when there are none.
    /// </summary>
    private string get_base_inf_detail(string base_inf)
    {
        string detail_list = "";
        string sort_id = "";
        // A key matching none of the four cases leaves sort_id empty, so the query then looks for
        // sort_id=''.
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
        string sql2 = "";

        sql2 = "select sort_content_name from cdm_base_inf where sort_id='" + sort_id + "' and sort_level=2 and state=0 order by sort_number asc";
        DbConnNameSpace.DbConn dbconn_class2 = new DbConnNameSpace.DbConn();
        DataSet ds2 = dbconn_class2.GetDataSet(sql2, "menuTable");
        DataTable dt2 = ds2.Tables["menuTable"];
        if (dt2 != null && dt2.Rows.Count > 0)
        {
            for (int i = 0; i < dt2.Rows.Count; i++)
            {
                // Each name is prefixed with ",,", so rows A and B give ",,A,,B".
                detail_list = detail_list + ",," + dt2.Rows[i]["sort_content_name"].ToString();
            }
            // Drops the leading separator: ",,A,,B" becomes "A,,B".
            if (detail_list + "CS" != "CS" && Left(detail_list, 2) == ",,")
            {
                detail_list = Right(detail_list, detail_list.Length - 2);
            }
            // Drops a trailing separator, which appears only when the last name is empty; example:
            // rows A and "" give ",,A,," then "A,," then "A".
            if (detail_list + "CS" != "CS" && Right(detail_list, 2) == ",,")
            {
                detail_list = Left(detail_list, detail_list.Length - 2);
            }
        }
        return detail_list;
    }

    /// <summary>
    /// Returns the two cells for the WeChat group field, or an empty string when the cell
    /// permission check does not return 0. With a client code the input is prefilled from that
    /// client's stored weixin_group.
    /// </summary>
    private string get_weixin_td_content(string client_code)
    {
        string td_content = "";

        CellPopedomNameSpace.CellPopedom cellpopedom_class = new CellPopedomNameSpace.CellPopedom();
        // GetCell is called with a fixed cell id and argument; only a result of 0 renders the
        // cells.
        int nopopedom2 = cellpopedom_class.GetCell("100186", "1");
        if (nopopedom2 == 0)
        {
            if (client_code + "CS" == "CS")
            {
                td_content = td_content + "<td height=\"24px\" class=\"category\">所属微信群组：</td>";
                td_content = td_content + "<td height=\"24px\" class=\"tdtext\" colspan=\"7\"><input name=\"weixin_group\" id=\"weixin_group\" type=\"text\" onclick=\"javascript:window.open('../crm/slc_weixin_group_list.aspx?lookfor=yes','','toolbar=no,scrollbars=yes,resizable=1,menubar=no,width=450,height=350');\" style=\"width:99%;cursor:pointer;\" size=\"8\" readonly=\"readonly\" runat=\"server\"/><img src=\"../images/del_12.gif\" style=\"MARGIN-TOP: 0px; MARGIN-LEFT: -16px;cursor:pointer;\" align=\"absmiddle\" onclick=\"javascript:document.getElementById('weixin_group').value='';\" title=\"清除\" alt=\"\" /></td>";
            }
            else
            {
                string sql8 = "";
                // Reads the client's stored group list; if no row is found the else branch below
                // renders the empty input.
                sql8 = "SELECT weixin_group FROM crm_client where c_flow_id='" + client_code + "'";
                DbConnNameSpace.DbConn dbconn_class8 = new DbConnNameSpace.DbConn();
                DataSet ds8 = dbconn_class8.GetDataSet(sql8, "menuTable");
                DataTable dt8 = ds8.Tables["menuTable"];
                td_content = td_content + "<td height=\"24px\" class=\"category\">所属微信群组：</td>";
                if (dt8 != null && dt8.Rows.Count > 0)
                {
                    string weixin_group = dt8.Rows[0]["weixin_group"].ToString();
                    // Stored lists are wrapped in commas; one leading and one trailing comma are
                    // removed for display, so ",g1,g2," shows as "g1,g2". save_info and edit_info
                    // wrap the posted value again.
                    if (weixin_group + "CS" != "CS" && Left(weixin_group, 1) == ",")
                    {
                        weixin_group = Right(weixin_group, weixin_group.Length - 1);
                    }
                    if (weixin_group + "CS" != "CS" && Right(weixin_group, 1) == ",")
                    {
                        weixin_group = Left(weixin_group, weixin_group.Length - 1);
                    }
                    // The input opens the group picker window on click, and the image next to it
                    // clears the value in the browser.
                    td_content = td_content + "<td height=\"24px\" class=\"tdtext\" colspan=\"7\"><input name=\"weixin_group\" id=\"weixin_group\" type=\"text\" onclick=\"javascript:window.open('../crm/slc_weixin_group_list.aspx?lookfor=yes','','toolbar=no,scrollbars=yes,resizable=1,menubar=no,width=450,height=350');\" style=\"width:99%;cursor:pointer;\" size=\"8\" readonly=\"readonly\" runat=\"server\" value=\"" + weixin_group + "\"/><img src=\"../images/del_12.gif\" style=\"MARGIN-TOP: 0px; MARGIN-LEFT: -16px;cursor:pointer;\" align=\"absmiddle\" onclick=\"javascript:document.getElementById('weixin_group').value='';\" title=\"清除\" alt=\"\" /></td>";
                }
                else
                {
                    td_content = td_content + "<td height=\"24px\" class=\"tdtext\" colspan=\"7\"><input name=\"weixin_group\" id=\"weixin_group\" type=\"text\" onclick=\"javascript:window.open('../crm/slc_weixin_group_list.aspx?lookfor=yes','','toolbar=no,scrollbars=yes,resizable=1,menubar=no,width=450,height=350');\" style=\"width:99%;cursor:pointer;\" size=\"8\" readonly=\"readonly\" runat=\"server\"/><img src=\"../images/del_12.gif\" style=\"MARGIN-TOP: 0px; MARGIN-LEFT: -16px;cursor:pointer;\" align=\"absmiddle\" onclick=\"javascript:document.getElementById('weixin_group').value='';\" title=\"清除\" alt=\"\" /></td>";
                }
            }
        }

        return td_content;
    }

    /// <summary>
    /// Builds table rows for every CRM_client field listed in mis_table_field_list, in field_sort
    /// order, packing label and input cells eight columns per row. The field_code of each row
    /// becomes the input's name and id, so posted values arrive in Request.Form under that code.
    /// </summary>
    private string get_table_info()
    {
        string td_content = "";
        string table_code = "CRM_client";
        string sql5 = "";
        // Only rows with field_show='1' are returned.
        sql5 = "SELECT * FROM mis_table_field_list where table_code='" + table_code + "' and field_show='1' ORDER BY field_sort ASC";
        DbConnNameSpace.DbConn dbconn_class5 = new DbConnNameSpace.DbConn();
        DataSet ds5 = dbconn_class5.GetDataSet(sql5, "menuTable");
        DataTable dt5 = ds5.Tables["menuTable"];
        if (dt5 != null && dt5.Rows.Count > 0)
        {
            // tr_total counts the columns used in the current row, each field taking a label
            // column plus its input columns.
            int tr_total = 0;
            for (int k = 0; k < dt5.Rows.Count; k++)
            {
                int rec_count = k + 1;
                string input_need = "";
                string need_back_color = "";

                string input_bold_color = "";
                string colspan_count = "";
                string row_colspan_count = "";

                string field_name = dt5.Rows[k]["field_name"].ToString();
                string field_code = dt5.Rows[k]["field_code"].ToString();
                string field_type = dt5.Rows[k]["field_type"].ToString();
                string show_type = dt5.Rows[k]["show_type"].ToString();
                string field_length = dt5.Rows[k]["field_length"].ToString();
                string field_default_value = dt5.Rows[k]["field_default_value"].ToString();
                string field_sort = dt5.Rows[k]["field_sort"].ToString();

                string rowspan_count = dt5.Rows[k]["rowspan_count"].ToString();
                // rowspan_count and colspan_count must be numeric text; an empty or non-numeric
                // value makes Convert.ToInt32 throw a FormatException.
                int rowspan = Convert.ToInt32(rowspan_count);
                if (rowspan > 1)
                {
                    row_colspan_count = " rowspan=\"" + rowspan + "\"";
                }
                string colspan = dt5.Rows[k]["colspan_count"].ToString();
                // One of the field's columns is its label, so the input cell spans colspan_count -
                // 1; the attribute is written only above 1. Example: colspan_count 4 gives a label
                // plus an input with colspan="3".
                int c_colspan = Convert.ToInt32(colspan) - 1;
                if (c_colspan > 1)
                {
                    colspan_count = " colspan=\"" + c_colspan + "\"";
                }

                string need_value = dt5.Rows[k]["field_need_value"].ToString();
                // A field_need_value of "是" (yes) marks the input as required with a Need="1"
                // attribute and a highlighted background.
                if (need_value + "CS" == "是CS")
                {
                    input_need = " Need=\"1\"";
                    need_back_color = "background-color:#FFFFAA;";
                }

                string bold_status = dt5.Rows[k]["field_bold"].ToString();
                if (bold_status + "CS" == "1CS")
                {
                    input_bold_color = "font-weight:bold;";
                }

                string show_status = dt5.Rows[k]["field_show"].ToString();
                if (show_status + "CS" == "1CS")
                {
                    // A new row opens at the start and whenever the column count sits on a
                    // multiple of eight.
                    if (tr_total == 0 || tr_total % 8 == 0)
                    {
                        td_content = td_content + "<tr>";
                    }
                    td_content = td_content + "<td height=\"24px\" class=\"category\">" + field_name + "：</td>";
                    // Text inputs get field_default_value as their initial value and carry the
                    // required and bold styling.
                    if (show_type == "文本框")
                    {
                        td_content = td_content + "<td height=\"24px\" class=\"tdtext\" " + colspan_count + " " + row_colspan_count + "><input name=\"" + field_code + "\" id=\"" + field_code + "\" type=\"text\" class=\"Text\" value=\"" + field_default_value + "\" style=\"width:99%;" + need_back_color + input_bold_color + "\" " + input_need + " /></td>";
                    }
                    if (show_type == "时间")
                    {
                        // Date fields are read-only inputs that open SelectDate when either the
                        // input or the calendar icon is clicked.
                        td_content = td_content + "<td height=\"24px\" class=\"tdtext\" " + colspan_count + " " + row_colspan_count + "><input type=\"text\" name=\"" + field_code + "\" id=\"" + field_code + "\" size=\"10\" maxlength=\"20\" value=\"\" onclick=\"SelectDate(this);\" style=\"cursor:pointer;width:99%;" + need_back_color + input_bold_color + "\" " + input_need + " readonly=\"readonly\" /><img src=\"../images/date_16.gif\" style=\"MARGIN-TOP: 0px; MARGIN-LEFT: -18px;cursor:pointer;\" align=\"absmiddle\" onclick=\"SelectDate(document.getElementById('" + field_code + "'));\" alt=\"\" /></td>";
                    }
                    if (show_type == "富文本")
                    {
                        // Rich text fields render a hidden textarea named after the field plus an
                        // editor iframe that is given the same field code in its query string.
                        td_content = td_content + "<td height=\"24px\" class=\"tdtext\" " + colspan_count + " " + row_colspan_count + "><textarea name=\"" + field_code + "\" id=\"" + field_code + "\" cols=\"0\" rows=\"0\" style=\"display:none;\"></textarea><iframe id=\"richedit_cInfo" + field_code + "\" name=\"richedit_cInfo" + field_code + "\" src=\"../simple_editor/editor.htm?id=" + field_code + "&upload=1&filepath=personal\" frameborder=\"0\" scrolling=\"no\" width=\"100%\" height=\"100px;\"></iframe></td>";
                    }

                    // Adds the full colspan_count, label included. Example: four fields with
                    // colspan_count 2 reach 8 and close the row; one field with colspan_count 4
                    // plus two with 2 also reach 8.
                    tr_total = tr_total + Convert.ToInt32(colspan);

                    // The row is closed when it is full or when this is the last returned field,
                    // so a partly filled last row is still closed.
                    if (tr_total == 0 || tr_total % 8 == 0 || rec_count - dt5.Rows.Count == 0)
                    {
                        td_content = td_content + "</tr>";
                    }
                    // Resets the count after a full row so the next field opens a new one.
                    if (tr_total % 8 == 0 && tr_total > 0)
                    {
                        tr_total = 0;
                    }
                }
            }
        }
        return td_content;
    }

    /// <summary>
    /// Add path: rejects a duplicate company name, inserts the CRM_client row, updates group
    /// membership lists, optionally adds an ERP client row, then inserts a contact, marks the
    /// application approved and adds a default address. The log entry and success message follow
    /// only when both batched ExecSQL calls return 0.
    /// </summary>
    private void save_info()
    {
        string submit_str = Request.Form["submit_str"];
        // The same submit_str test as in Page_Load, repeated here.
        if (submit_str == "add")
        {
            FilterWordNameSpace.FilterWord filterword_class = new FilterWordNameSpace.FilterWord();
            int check_status = 0;
            string cCompany = filterword_class.GetFilterWord(Request.Form["cCompany"]);

            // Duplicate check on the exact company name after GetFilterWord; a match shows an
            // alert and nothing is written.
            string sql = "select top 1 cCompany from CRM_client where cCompany='" + cCompany + "'";
            DbConnNameSpace.DbConn dbconn_class = new DbConnNameSpace.DbConn();
            HtmEndNameSpace.HtmEnd html_end_class = new HtmEndNameSpace.HtmEnd();
            DataSet ds = dbconn_class.GetDataSet(sql, "companyTable");
            DataTable dt = ds.Tables["companyTable"];
            if (dt != null && dt.Rows.Count > 0)
            {
                check_status = 1;
                html_end_class.GetAlert("客户：“" + cCompany + "”已存在！请重新修改。");
            }
            if (check_status == 0)
            {
                HtmlToNtextNameSpace.HtmlToNtext htmltontext_class = new HtmlToNtextNameSpace.HtmlToNtext();

                OrderFlowIdNameSpace.OrderFlowId orderflowid_class = new OrderFlowIdNameSpace.OrderFlowId();
                // The inserted key comes from Get_flow_id for the current user and table, not from
                // the number displayed in the form.
                string c_flow_id1 = orderflowid_class.Get_flow_id(user_username, "CRM_client");

                // When no own id is posted, the new flow id is used for it as well.
                string c_own_id1 = filterword_class.GetFilterWord(Request.Form["c_own_id"]);
                if (c_own_id1 + "CS" == "CS")
                {
                    c_own_id1 = c_flow_id1;
                }
                // Dropdown and hidden values go through SqlText, free-text contact fields through
                // GetFilterWord, and cInfo through HtmlToNtext.GetNtext, before each is quoted
                // into the insert.
                string client_property1 = SqlText(Request.Form["client_property"]);
                string cTrade1 = SqlText(Request.Form["cTrade"]);
                string client_source1 = SqlText(Request.Form["client_source"]);
                string client_status1 = SqlText(Request.Form["client_status"]);
                string cType1 = SqlText(Request.Form["cType"]);
                string client_group1 = SqlText(Request.Form["client_group"]);
                string cUser1 = SqlText(Request.Form["cUser"]);
                string cUsername1 = SqlText(Request.Form["cUsername"]);
                string client_protect_status1 = SqlText(Request.Form["client_protect_status"]);

                string cTel1 = filterword_class.GetFilterWord(Request.Form["cTel"]);
                string cFax1 = filterword_class.GetFilterWord(Request.Form["cFax"]);
                string client_post1 = filterword_class.GetFilterWord(Request.Form["client_post"]);
                string cHomepage1 = filterword_class.GetFilterWord(Request.Form["cHomepage"]);
                string cEmail1 = filterword_class.GetFilterWord(Request.Form["cEmail"]);
                string city_innerid1 = SqlText(Request.Form["city_innerid"]);
                string city_all_name1 = SqlText(Request.Form["city_all_name"]);

                string cAddress1 = filterword_class.GetFilterWord(Request.Form["cAddress"]);
                // cInfo is stored through GetNtext, and get_client_info passes the stored value
                // through GetHtml when loading it.
                string cInfo1 = htmltontext_class.GetNtext(Request.Form["cInfo"]);

                string area_all_code1 = SqlText(Request.Form["area_all_code"]);
                string area_all_name1 = SqlText(Request.Form["area_all_name"]);
                string area_innerid1 = SqlText(Request.Form["area_innerid"]);

                string industry_all_code1 = SqlText(Request.Form["industry_all_code"]);
                string industry_all_name1 = SqlText(Request.Form["industry_all_name"]);
                string industry_innerid1 = SqlText(Request.Form["industry_innerid"]);
                string client_size1 = SqlText(Request.Form["client_size"]);
                string client_operation1 = SqlText(Request.Form["client_operation"]);
                string client_finances1 = SqlText(Request.Form["client_finances"]);

                string registration_no1 = SqlText(Request.Form["registration_no"]);
                string registration_capital1 = SqlText(Request.Form["registration_capital"]);
                string registration_address1 = SqlText(Request.Form["registration_address"]);
                string registration_time1 = SqlText(Request.Form["registration_time"]);
                string registration_term1 = SqlText(Request.Form["registration_term"]);
                string registration_authority1 = SqlText(Request.Form["registration_authority"]);
                string registration_scope1 = SqlText(Request.Form["registration_scope"]);
                // The posted group list is normalised like the stored one: one leading and one
                // trailing comma are removed before it is wrapped again.
                string weixin_group = Request.Form["weixin_group"];
                if (weixin_group + "CS" != "CS" && Left(weixin_group, 1) == ",")
                {
                    weixin_group = Right(weixin_group, weixin_group.Length - 1);
                }
                if (weixin_group + "CS" != "CS" && Right(weixin_group, 1) == ",")
                {
                    weixin_group = Left(weixin_group, weixin_group.Length - 1);
                }
                // Wrapping puts every group name between commas, the form update_template_content
                // searches with ",name,". Example: "g1,g2" becomes ",g1,g2,"; a null or empty post
                // becomes ",,".
                weixin_group = "," + weixin_group + ",";
                string param = "";
                string custom_field_value = "";
                string custom_field_value1 = "";
                // Builds ",custom_field_0,...,custom_field_9" and the matching ",'v0',...,'v9'";
                // fields 5 and 6 go through SqlText and the rest through GetNtext.
                for (int i = 0; i <= 9; i++)
                {
                    param = param + ",custom_field_" + i;
                    if (i == 5 || i == 6)
                    {
                        custom_field_value1 = SqlText(Request.Form["custom_field_" + i]);
                    }
                    else
                    {
                        custom_field_value1 = htmltontext_class.GetNtext(Request.Form["custom_field_" + i]);
                    }
                    custom_field_value = custom_field_value + ",'" + custom_field_value1 + "'";
                }
                // Only the leading comma is removed from each list; param ends with a digit and
                // the value list with a quote, so the trailing checks do not match here.
                if (param + "CS" != "CS" && Left(param, 1) == ",")
                {
                    param = Right(param, param.Length - 1);
                }
                if (param + "CS" != "CS" && Right(param, 1) == ",")
                {
                    param = Left(param, param.Length - 1);
                }
                if (custom_field_value + "CS" != "CS" && Left(custom_field_value, 1) == ",")
                {
                    custom_field_value = Right(custom_field_value, custom_field_value.Length - 1);
                }
                if (custom_field_value + "CS" != "CS" && Right(custom_field_value, 1) == ",")
                {
                    custom_field_value = Left(custom_field_value, custom_field_value.Length - 1);
                }
                // 结束赋值

                string sql2 = "";
                // The columns and the quoted values must stay in the same order; the ten custom
                // fields are appended last, param supplying the names and custom_field_value the
                // values.
                sql2 = "insert into CRM_client (c_flow_id,c_own_id,cCompany,client_property,cTrade,client_source,client_status,cType,client_group,cUsername,cUser,client_protect_status,cTel,cFax,client_post,cHomepage,cEmail,city_innerid,city_all_name,cAddress,cInfo,inputor,inputor_name,input_time,cArea,cArea_all_code,cArea_innerid,client_size,client_operation,client_finances,industry_all_code,industry,industry_innerid,registration_no,registration_capital,registration_address,registration_time,registration_term,registration_authority,registration_scope,weixin_group,"
                + param + ") values ('" + c_flow_id1 + "','" + c_own_id1 + "','"
                + cCompany + "','" + client_property1 + "','" + cTrade1 + "','" + client_source1 + "','" + client_status1 + "','" + cType1 + "','" + client_group1 + "','"
                + cUsername1 + "','" + cUser1 + "','" + client_protect_status1 + "','"
                + cTel1 + "','" + cFax1 + "','" + client_post1 + "','" + cHomepage1 + "','" + cEmail1 + "','" + city_innerid1 + "','" + city_all_name1 + "','" + cAddress1 + "','"
                + cInfo1 + "','" + SqlText(user_username) + "','" + SqlText(user_name) + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + area_all_name1 + "','" + area_all_code1 + "','" + area_innerid1 + "','"
                + client_size1 + "','" + client_operation1 + "','" + client_finances1 + "','" + industry_all_code1 + "','" + industry_all_name1 + "','" + industry_innerid1 + "','"
                + registration_no1 + "','" + registration_capital1 + "','" + registration_address1 + "','" + registration_time1 + "','"
                + registration_term1 + "','" + registration_authority1 + "','" + registration_scope1 + "','" + SqlText(weixin_group) + "',"
                + custom_field_value + ");";
                // The result is kept and tested together with the second batch before logging.
                int return_value = dbconn_class.ExecSQL(sql2);
                // Because weixin_group was wrapped in commas above it is never empty here, so
                // group lists are updated whenever the add path reaches this point, whatever the
                // insert returned.
                if (weixin_group + "CS" != "CS")
                {
                    update_template_content(weixin_group, c_flow_id1);
                }

                AllAroundinfoNameSpace.AllAroundinfo allaroundinfo_class = new AllAroundinfoNameSpace.AllAroundinfo();
                // ERP sync runs only when this setting, read with fixed arguments, equals "是"
                // (yes).
                string allaround_info = allaroundinfo_class.Get_allaroundinfo(100238, 0);
                if (allaround_info == "是")
                {
                    // The existing ERP client is looked up by client_name_for_all, the company
                    // name, not by client code.
                    string erp_client_sql = "select top 1 id from scm_client_inf where client_name_for_all='" + cCompany + "'";
                    DataSet erp_client_ds = dbconn_class.GetDataSet(erp_client_sql, "erp_client_infTable");
                    DataTable erp_client_dt = erp_client_ds.Tables["erp_client_infTable"];
                    // An ERP client row is inserted only if none has this name and the client
                    // status is "3"; it is linked to the CRM client through client_code and
                    // out_client_code.
                    if ((erp_client_dt == null || erp_client_dt.Rows.Count <= 0) && (client_status1 + "CS" == "3CS"))
                    {
                        string sql3 = "insert into scm_client_inf (client_name,client_name_for_all,client_type,client_symbol,client_code,out_client_code,tel,fax,email,address,postcode,main_saler_name,main_saler,city_innerid,industry_innerid,area_innerid) values ('" + cCompany + "','" + cCompany + "','2','','" + c_flow_id1 + "','" + c_own_id1 + "','" + cTel1 + "','" + cFax1 + "','" + cEmail1 + "','" + cAddress1 + "','" + client_post1 + "','" + cUser1 + "','" + cUsername1 + "','" + city_innerid1 + "','" + industry_innerid1 + "','" + area_innerid1 + "');";
                        dbconn_class.ExecSQL(sql3);
                    }
                }
                // The contact gets its own flow id from the contact table's sequence.
                string client_man_flow_id = orderflowid_class.Get_flow_id(user_username, "cdm_client_contact_inf");

                string contact_name = SqlText(Request.Form["contact_name"]);
                string contact_nick_name = SqlText(Request.Form["contact_nick_name"]);
                string contact_dept = SqlText(Request.Form["contact_dept"]);
                string contact_position = SqlText(Request.Form["contact_position"]);
                string contact_tel = SqlText(Request.Form["contact_tel"]);
                string contact_mobile = SqlText(Request.Form["contact_mobile"]);
                string contact_qq = SqlText(Request.Form["contact_qq"]);
                string contact_weixin = SqlText(Request.Form["contact_weixin"]);
                string contact_address = SqlText(Request.Form["contact_address"]);
                string contact_weixin_openid = SqlText(Request.Form["contact_weixin_openid"]);
                sql = "";
                sql = "insert into cdm_client_contact_inf (belong_client_flow_id, belong_client_name, contact_flow_id, contact_name, contact_nick_name, contact_dept, contact_position, contact_tel, contact_mobile, contact_qq, contact_weixin,contact_address, input_time, inputor, inputor_name,contact_weixin_openid) values ('" + c_flow_id1 + "','" + cCompany + "','" + client_man_flow_id + "','" + contact_name + "','" + contact_nick_name + "','" + contact_dept + "','" + contact_position + "','" + contact_tel + "','" + contact_mobile + "','" + contact_qq + "','" + contact_weixin + "','" + contact_address + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + SqlText(user_username) + "','" + SqlText(user_name) + "','" + contact_weixin_openid + "');";

                string sql2_drp = "";
                // Setting check_status=1 is what makes get_check_stauts report the application as
                // already reviewed on later visits.
                sql2_drp = "update drp_weixin_client_apply set check_status=1,check_username='" + SqlText(user_username) + "',check_name='" + SqlText(user_name) + "',check_time='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where id='" + apply_id + "';";

                string sql3_drp = "";
                // The default address row reuses the applicant's mobile number for both tel and
                // fax and is flagged with default_status 1.
                sql3_drp = "insert into scm_client_address (client_code, client_name, tel, fax, client_qq, email, address, contact_man, state,input_time, input_name, input_username, default_status) values ('" + c_flow_id1 + "','" + cCompany + "', '" + contact_mobile + "', '" + contact_mobile + "', '', '', '" + contact_address + "', '" + contact_name + "', 0, '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "', '" + SqlText(user_name) + "', '" + SqlText(user_username) + "', 1);";

                // Contact insert, approval update and address insert are joined into one batch,
                // each statement ending in a semicolon.
                int is_success1 = dbconn_class.ExecSQL(sql + sql2_drp + sql3_drp);
                // Only when both ExecSQL calls return 0 are the log entry, the alert and the
                // window.close script written; otherwise the method ends silently.
                if (return_value == 0 && is_success1 == 0)
                {
                    //开始写入数据库操作日志
                    string remote_ip_info = "";
                    // X-Forwarded-For is logged only when both Via and X-Forwarded-For headers are
                    // present; otherwise REMOTE_ADDR is used.
                    if (Request.ServerVariables["HTTP_VIA"] != null && Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != null)
                    {
                        remote_ip_info = SqlText(Request.ServerVariables["HTTP_X_FORWARDED_FOR"].ToString());
                    }
                    else
                    {
                        remote_ip_info = Request.ServerVariables["REMOTE_ADDR"].ToString();
                    }
                    sql = "insert mis_action_log (source_sort,source_id,inputor,user_dept,input_time,user_IP,description) " +
                        "Values('CRM操作','" + c_flow_id1 + "','" + SqlText(user_username) + "','" + SqlText(user_dept) + "','" +
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + remote_ip_info + "','微信实名认证，" + SqlText(user_name) + "新增客户基本信息：" + c_flow_id1 + cCompany + "')";
                    dbconn_class.ExecSQL(sql);
                    //结束写入数据库操作日志
                    html_end_class.GetAlert("微信实名认证成功，并且客户信息添加成功！");
                    // Closes the review window after the success alert.
                    HttpContext.Current.Response.Write("<script type=\"text/javascript\" language=\"javascript\">window.close();</script>");
                }
            }
        }
    }

    /// <summary>
    /// Edit path for an application whose company already exists in CRM_client: updates that row by
    /// its posted c_flow_id, updates group lists, updates or creates the ERP client, inserts a new
    /// contact and marks the application approved. Unlike save_info it adds no address row.
    /// </summary>
    private void edit_info()
    {
        FilterWordNameSpace.FilterWord filterword_class = new FilterWordNameSpace.FilterWord();
        int check_status = 0;
        //开始赋值
        string c_flow_id1 = filterword_class.GetFilterWord(Request.Form["c_flow_id"]);

        HtmEndNameSpace.HtmEnd html_end_class = new HtmEndNameSpace.HtmEnd();
        // An empty key sets check_status, which blocks the update below after the alert.
        if (c_flow_id1 + "CS" == "CS")
        {
            check_status = 1;
            html_end_class.GetAlert("客户编码：“" + c_flow_id1 + "”不能为空！请重新修改。");
        }
        string cCompany = filterword_class.GetFilterWord(Request.Form["cCompany"]);

        // The duplicate check ignores the client being edited, so keeping the same name passes.
        string sql = "select top 1 cCompany from CRM_client where cCompany='" + cCompany + "' and c_flow_id<>'" + c_flow_id1 + "'";
        DbConnNameSpace.DbConn dbconn_class = new DbConnNameSpace.DbConn();

        DataSet ds = dbconn_class.GetDataSet(sql, "companyTable");
        DataTable dt = ds.Tables["companyTable"];
        if (dt != null && dt.Rows.Count > 0)
        {
            check_status = 1;
            html_end_class.GetAlert("客户：“" + cCompany + "”已存在！请重新修改。");
        }
        if (check_status == 0)
        {
            HtmlToNtextNameSpace.HtmlToNtext htmltontext_class = new HtmlToNtextNameSpace.HtmlToNtext();
            // An empty own id falls back to the client code, as in save_info.
            string c_own_id1 = filterword_class.GetFilterWord(Request.Form["c_own_id"]);
            if (c_own_id1 + "CS" == "CS")
            {
                c_own_id1 = c_flow_id1;
            }

            string client_property1 = SqlText(Request.Form["client_property"]);
            string cTrade1 = SqlText(Request.Form["cTrade"]);
            string client_source1 = SqlText(Request.Form["client_source"]);
            string client_status1 = SqlText(Request.Form["client_status"]);
            string cType1 = SqlText(Request.Form["cType"]);
            string client_group1 = SqlText(Request.Form["client_group"]);
            string cUser1 = SqlText(Request.Form["cUser"]);
            string cUsername1 = SqlText(Request.Form["cUsername"]);
            string client_protect_status1 = SqlText(Request.Form["client_protect_status"]);

            string cTel1 = filterword_class.GetFilterWord(Request.Form["cTel"]);
            string cFax1 = filterword_class.GetFilterWord(Request.Form["cFax"]);
            string client_post1 = filterword_class.GetFilterWord(Request.Form["client_post"]);
            string cHomepage1 = filterword_class.GetFilterWord(Request.Form["cHomepage"]);
            string cEmail1 = filterword_class.GetFilterWord(Request.Form["cEmail"]);
            string city_innerid1 = SqlText(Request.Form["city_innerid"]);
            string city_all_name1 = SqlText(Request.Form["city_all_name"]);

            string cAddress1 = filterword_class.GetFilterWord(Request.Form["cAddress"]);
            string cInfo1 = htmltontext_class.GetNtext(Request.Form["cInfo"]);

            string area_all_code1 = SqlText(Request.Form["area_all_code"]);
            string area_all_name1 = SqlText(Request.Form["area_all_name"]);
            string area_innerid1 = SqlText(Request.Form["area_innerid"]);
            string client_size1 = SqlText(Request.Form["client_size"]);
            string client_operation1 = SqlText(Request.Form["client_operation"]);
            string client_finances1 = SqlText(Request.Form["client_finances"]);
            string industry_all_code1 = SqlText(Request.Form["industry_all_code"]);
            string industry_all_name1 = SqlText(Request.Form["industry_all_name"]);
            string industry_innerid1 = SqlText(Request.Form["industry_innerid"]);

            string registration_no1 = SqlText(Request.Form["registration_no"]);
            string registration_capital1 = SqlText(Request.Form["registration_capital"]);
            string registration_address1 = SqlText(Request.Form["registration_address"]);
            string registration_time1 = SqlText(Request.Form["registration_time"]);
            string registration_term1 = SqlText(Request.Form["registration_term"]);
            string registration_authority1 = SqlText(Request.Form["registration_authority"]);
            string registration_scope1 = SqlText(Request.Form["registration_scope"]);
            string weixin_group = Request.Form["weixin_group"];
            if (weixin_group + "CS" != "CS" && Left(weixin_group, 1) == ",")
            {
                weixin_group = Right(weixin_group, weixin_group.Length - 1);
            }
            if (weixin_group + "CS" != "CS" && Right(weixin_group, 1) == ",")
            {
                weixin_group = Left(weixin_group, weixin_group.Length - 1);
            }
            weixin_group = "," + weixin_group + ",";
            string temp_str = "";

            // Here fields 7, 8 and 9 go through GetNtext and the rest through SqlText, a different
            // split from the insert in save_info.
            for (int i = 0; i <= 9; i++)
            {
                string custom_field_value = Request.Form["custom_field_" + i];
                if (i == 7 || i == 8 || i == 9)
                {
                    custom_field_value = htmltontext_class.GetNtext(custom_field_value);
                }
                else
                {
                    custom_field_value = SqlText(custom_field_value);
                }
                // Builds ",custom_field_0='v0',...,custom_field_9='v9'" for the SET clause.
                temp_str = temp_str + ",custom_field_" + i + "='" + custom_field_value + "'";
            }
            // Removes the leading comma; the string ends with a quote, so the trailing check does
            // not match.
            if (temp_str + "CS" != "CS" && Left(temp_str, 1) == ",")
            {
                temp_str = Right(temp_str, temp_str.Length - 1);
            }
            if (temp_str + "CS" != "CS" && Right(temp_str, 1) == ",")
            {
                temp_str = Left(temp_str, temp_str.Length - 1);
            }
            // 结束赋值
            string sql1 = "";
            // Both edit_time and history_time are set to the current time; the row is chosen by
            // c_flow_id.
            sql1 = "update CRM_client set c_own_id='" + c_own_id1
                + "',cCompany='" + cCompany + "',client_property='" + client_property1 + "',cTrade='" + cTrade1 + "',client_source='" + client_source1 + "',client_status='" + client_status1 + "',cType='" + cType1 + "',client_group='" + client_group1 + "',cUser='" + cUser1 + "',cUsername='" + cUsername1 + "',client_protect_status='" + client_protect_status1 + "',"
                + "cTel='" + cTel1 + "',cFax='" + cFax1 + "',client_post='" + client_post1 + "',cHomepage='" + cHomepage1 + "',cEmail='" + cEmail1 + "',city_innerid='" + city_innerid1 + "',city_all_name='" + city_all_name1
                + "',cAddress='" + cAddress1 + "',cInfo='" + cInfo1 + "',edit_time='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',editor='" + SqlText(user_username) + "',editor_name='" + SqlText(user_name) + "',cArea='" + area_all_name1 + "',cArea_all_code='" + area_all_code1 + "',cArea_innerid='" + area_innerid1 + "',industry_all_code='" + industry_all_code1 + "',industry='" + industry_all_name1 + "',industry_innerid='" + industry_innerid1
                + "',client_size='" + client_size1 + "',client_operation='" + client_operation1 + "',client_finances='" + client_finances1 + "',history_time='"
                + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',registration_no='" + registration_no1 + "',registration_capital='" + registration_capital1 + "',registration_address='" + registration_address1 + "',registration_time='" + registration_time1 + "',registration_term='" + registration_term1 + "',registration_authority='" + registration_authority1 + "',registration_scope='" + registration_scope1 + "',weixin_group='" + SqlText(weixin_group) + "',"
                + temp_str + " where c_flow_id='" + c_flow_id1 + "'";
            // The result is tested together with the second batch before logging.
            int return_value = dbconn_class.ExecSQL(sql1);
            if (weixin_group + "CS" != "CS")
            {
                update_template_content(weixin_group, c_flow_id1);
            }

            AllAroundinfoNameSpace.AllAroundinfo allaroundinfo_class = new AllAroundinfoNameSpace.AllAroundinfo();
            string allaround_info = allaroundinfo_class.Get_allaroundinfo(100238, 0);
            if (allaround_info == "是")
            {
                // "1" means an ERP client with this client_code exists, so it is updated;
                // otherwise a new one may be inserted.
                string client_return = get_erp_client_info(c_flow_id1);
                if (client_return + "CS" == "1CS")
                {
                    // cooperating is "0" for client status "3" and "1" for every other status.
                    string cooperating = "1";
                    if (client_status1 + "CS" == "3CS")
                    {
                        cooperating = "0";
                    }

                    // The ERP row is matched by client_code, unlike the name lookup in save_info.
                    string sql3 = "update scm_client_inf set client_name='" + cCompany + "',client_name_for_all='" + cCompany + "',out_client_code='" + c_own_id1 + "',tel='" + cTel1 + "',fax='" + cFax1 + "',email='" + cEmail1 + "',address='" + cAddress1 + "',postcode='" + client_post1 + "',main_saler_name='" + cUser1 + "',main_saler='" + cUsername1 + "',city_innerid='" + city_innerid1 + "',industry_innerid='" + industry_innerid1 + "',area_innerid='" + area_innerid1 + "',cooperating='" + cooperating + "' where client_code='" + c_flow_id1 + "'";
                    dbconn_class.ExecSQL(sql3);
                }
                else if (client_status1 + "CS" == "3CS")
                {
                    // Without an existing ERP row, one is created only for status "3", with the
                    // same columns as in save_info.
                    string sql3 = "insert into scm_client_inf (client_name,client_name_for_all,client_type,client_symbol,client_code,out_client_code,tel,fax,email,address,postcode,main_saler_name,main_saler,city_innerid,industry_innerid,area_innerid) values ('" + cCompany + "','" + cCompany + "','2','','" + c_flow_id1 + "','" + c_own_id1 + "','" + cTel1 + "','" + cFax1 + "','" + cEmail1 + "','" + cAddress1 + "','" + client_post1 + "','" + cUser1 + "','" + cUsername1 + "','" + city_innerid1 + "','" + industry_innerid1 + "','" + area_innerid1 + "');";
                    dbconn_class.ExecSQL(sql3);
                }
            }

            OrderFlowIdNameSpace.OrderFlowId orderflowid_class = new OrderFlowIdNameSpace.OrderFlowId();
            // Each edit inserts a new contact row with a fresh contact flow id; existing contacts
            // are left as they are.
            string client_man_flow_id = orderflowid_class.Get_flow_id(user_username, "cdm_client_contact_inf");

            string contact_name = SqlText(Request.Form["contact_name"]);
            string contact_nick_name = SqlText(Request.Form["contact_nick_name"]);
            string contact_dept = SqlText(Request.Form["contact_dept"]);
            string contact_position = SqlText(Request.Form["contact_position"]);
            string contact_tel = SqlText(Request.Form["contact_tel"]);
            string contact_mobile = SqlText(Request.Form["contact_mobile"]);
            string contact_qq = SqlText(Request.Form["contact_qq"]);
            string contact_weixin = SqlText(Request.Form["contact_weixin"]);
            string contact_address = SqlText(Request.Form["contact_address"]);
            string contact_weixin_openid = SqlText(Request.Form["contact_weixin_openid"]);
            string contact_man_sql1 = "";
            contact_man_sql1 = "insert into cdm_client_contact_inf (belong_client_flow_id, belong_client_name, contact_flow_id, contact_name, contact_nick_name, contact_dept, contact_position, contact_tel, contact_mobile, contact_qq, contact_weixin,contact_address, input_time, inputor, inputor_name,contact_weixin_openid) values ('" + c_flow_id1 + "','" + cCompany + "','" + client_man_flow_id + "','" + contact_name + "','" + contact_nick_name + "','" + contact_dept + "','" + contact_position + "','" + contact_tel + "','" + contact_mobile + "','" + contact_qq + "','" + contact_weixin + "','" + contact_address + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + SqlText(user_username) + "','" + SqlText(user_name) + "','" + contact_weixin_openid + "');";

            string sql2_drp = "";
            sql2_drp = "update drp_weixin_client_apply set check_status=1,check_username='" + SqlText(user_username) + "',check_name='" + SqlText(user_name) + "',check_time='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where id='" + apply_id + "';";

            // Contact insert and approval update run as one batch.
            int is_success1 = dbconn_class.ExecSQL(contact_man_sql1 + sql2_drp);
            // Success output and the log entry follow only when both ExecSQL calls return 0.
            if (return_value == 0 && is_success1 == 0)
            {
                //开始写入数据库操作日志
                string remote_ip_info = "";
                if (Request.ServerVariables["HTTP_VIA"] != null && Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != null)
                {
                    remote_ip_info = SqlText(Request.ServerVariables["HTTP_X_FORWARDED_FOR"].ToString());
                }
                else
                {
                    remote_ip_info = Request.ServerVariables["REMOTE_ADDR"].ToString();
                }
                sql1 = "insert mis_action_log (source_sort,source_id,inputor,user_dept,input_time,user_IP,description) " +
                    "Values('CRM操作','" + c_flow_id1 + "','" + SqlText(user_username) + "','" + SqlText(user_dept) + "','" +
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + remote_ip_info + "','微信实名认证，" + SqlText(user_name) + "编辑客户基本信息：" + c_flow_id1 + cCompany + "')";
                dbconn_class.ExecSQL(sql1);
                //结束写入数据库操作日志
                html_end_class.GetAlert("微信实名认证成功，并且客户信息编辑成功！");
                HttpContext.Current.Response.Write("<script type=\"text/javascript\" language=\"javascript\">window.close();</script>");
            }
        }
    }

    /// <summary>
    /// Loads one CRM_client row by c_flow_id into the form controls and the custom field labels;
    /// nothing is set when the row is missing.
    /// </summary>
    private void get_client_info(string client_code)
    {
        HtmEndNameSpace.HtmEnd html_end_class = new HtmEndNameSpace.HtmEnd();
        if (client_code + "CS" == "CS")
        {
            html_end_class.GetHtmEnd("客户编码参数传入错误！");
        }
        // The query selects the columns read below plus first_contact_time and cTrade, which this
        // method does not assign.
        string sql2 = "select c_flow_id,c_own_id,cCompany,client_property,cTrade,client_source,client_status,cType,client_group,cUser,cUsername,first_contact_time,cTel,cFax,client_post,cHomepage,cEmail,city_innerid,city_all_name,cAddress,cInfo,client_protect_status,cArea,cArea_all_code,cArea_innerid,client_size,client_operation,client_finances,industry_all_code,industry,industry_innerid,registration_no,registration_capital,registration_address,registration_time,registration_term,registration_authority,registration_scope,custom_field_0, custom_field_1, custom_field_2, custom_field_3, custom_field_4, custom_field_5, custom_field_6, custom_field_7, custom_field_8, custom_field_9 from CRM_client where c_flow_id='" + client_code + "'";
        DbConnNameSpace.DbConn dbconn_class2 = new DbConnNameSpace.DbConn();
        DataSet ds2 = dbconn_class2.GetDataSet(sql2, "menuTable");
        DataTable dt2 = ds2.Tables["menuTable"];
        if (dt2 != null && dt2.Rows.Count > 0)
        {
            c_flow_id.Value = dt2.Rows[0]["c_flow_id"].ToString();
            c_own_id.Value = dt2.Rows[0]["c_own_id"].ToString();
            cCompany.Value = dt2.Rows[0]["cCompany"].ToString();
            // HtmlSelect.Value selects the option with this value, so the dropdown lists must
            // already be filled, as Page_Load does before calling this.
            client_property.Value = dt2.Rows[0]["client_property"].ToString();
            client_source.Value = dt2.Rows[0]["client_source"].ToString();
            client_status.Value = dt2.Rows[0]["client_status"].ToString();
            industry_all_code.Value = dt2.Rows[0]["industry_all_code"].ToString();
            industry_innerid.Value = dt2.Rows[0]["industry_innerid"].ToString();
            industry_all_name.Value = dt2.Rows[0]["industry"].ToString();
            cType.Value = dt2.Rows[0]["cType"].ToString();
            client_group.Value = dt2.Rows[0]["client_group"].ToString();
            cUser.Value = dt2.Rows[0]["cUser"].ToString();
            cUsername.Value = dt2.Rows[0]["cUsername"].ToString();
            client_protect_status.Value = dt2.Rows[0]["client_protect_status"].ToString();
            cTel.Value = dt2.Rows[0]["cTel"].ToString();
            cFax.Value = dt2.Rows[0]["cFax"].ToString();
            client_post.Value = dt2.Rows[0]["client_post"].ToString();
            cHomepage.Value = dt2.Rows[0]["cHomepage"].ToString();
            cEmail.Value = dt2.Rows[0]["cEmail"].ToString();
            city_innerid.Value = dt2.Rows[0]["city_innerid"].ToString();
            city_all_name.Value = dt2.Rows[0]["city_all_name"].ToString();
            cAddress.Value = dt2.Rows[0]["cAddress"].ToString();
            HtmlToNtextNameSpace.HtmlToNtext htmltontext_class = new HtmlToNtextNameSpace.HtmlToNtext();
            // cInfo is passed through GetHtml before display; save and edit store it through
            // GetNtext.
            cInfo.Value = htmltontext_class.GetHtml(dt2.Rows[0]["cInfo"].ToString());
            area_all_name.Value = dt2.Rows[0]["cArea"].ToString();
            area_all_code.Value = dt2.Rows[0]["cArea_all_code"].ToString();
            area_innerid.Value = dt2.Rows[0]["cArea_innerid"].ToString();
            client_size.Value = dt2.Rows[0]["client_size"].ToString();
            client_operation.Value = dt2.Rows[0]["client_operation"].ToString();
            client_finances.Value = dt2.Rows[0]["client_finances"].ToString();
            registration_no.Value = dt2.Rows[0]["registration_no"].ToString();
            registration_capital.Value = dt2.Rows[0]["registration_capital"].ToString();
            registration_address.Value = dt2.Rows[0]["registration_address"].ToString();
            registration_time.Value = dt2.Rows[0]["registration_time"].ToString();
            registration_term.Value = dt2.Rows[0]["registration_term"].ToString();
            registration_authority.Value = dt2.Rows[0]["registration_authority"].ToString();
            registration_scope.Value = dt2.Rows[0]["registration_scope"].ToString();

            // Custom fields are shown as label text here, while the editable inputs come from the
            // table_info markup.
            span_custom_field_0.Text = dt2.Rows[0]["custom_field_0"].ToString();
            span_custom_field_1.Text = dt2.Rows[0]["custom_field_1"].ToString();
            span_custom_field_2.Text = dt2.Rows[0]["custom_field_2"].ToString();
            span_custom_field_3.Text = dt2.Rows[0]["custom_field_3"].ToString();
            span_custom_field_4.Text = dt2.Rows[0]["custom_field_4"].ToString();
            span_custom_field_5.Text = dt2.Rows[0]["custom_field_5"].ToString();
            span_custom_field_6.Text = dt2.Rows[0]["custom_field_6"].ToString();
            span_custom_field_7.Text = dt2.Rows[0]["custom_field_7"].ToString();
            span_custom_field_8.Text = dt2.Rows[0]["custom_field_8"].ToString();
            span_custom_field_9.Text = dt2.Rows[0]["custom_field_9"].ToString();
        }
    }

    /// <summary>
    /// Fills the contact inputs from the application: its contact name, phone, address and WeChat
    /// open id. The open id goes into a hidden field that is posted back as contact_weixin_openid.
    /// </summary>
    private void get_contact_info(string id)
    {
        HtmEndNameSpace.HtmEnd html_end_class = new HtmEndNameSpace.HtmEnd();
        if (id + "CS" == "CS")
        {
            html_end_class.GetHtmEnd("实名认证ID参数传入错误！");
        }
        string sql2 = "select * from drp_weixin_client_apply where id='" + id + "'";
        DbConnNameSpace.DbConn dbconn_class2 = new DbConnNameSpace.DbConn();
        DataSet ds2 = dbconn_class2.GetDataSet(sql2, "menuTable");
        DataTable dt2 = ds2.Tables["menuTable"];
        if (dt2 != null && dt2.Rows.Count > 0)
        {
            // The application's client_contract_* columns map to the contact name and mobile
            // inputs.
            contact_name.Value = dt2.Rows[0]["client_contract_name"].ToString();
            contact_mobile.Value = dt2.Rows[0]["client_contract_phone"].ToString();
            contact_address.Value = dt2.Rows[0]["client_address"].ToString();
            contact_weixin_openid.Value = dt2.Rows[0]["open_id"].ToString();
        }
    }

    /// <summary>
    /// Prefills the company, phone, address, area and registration time from the application;
    /// Page_Load calls it only on the first GET in add mode.
    /// </summary>
    private void get_apply_inf(string id)
    {
        HtmEndNameSpace.HtmEnd html_end_class = new HtmEndNameSpace.HtmEnd();
        if (id + "CS" == "CS")
        {
            html_end_class.GetHtmEnd("实名认证ID参数传入错误！");
        }
        string sql2 = "select * from drp_weixin_client_apply where id='" + id + "'";
        DbConnNameSpace.DbConn dbconn_class2 = new DbConnNameSpace.DbConn();
        DataSet ds2 = dbconn_class2.GetDataSet(sql2, "menuTable");
        DataTable dt2 = ds2.Tables["menuTable"];
        if (dt2 != null && dt2.Rows.Count > 0)
        {
            // The application's client_name becomes the company name, which save_info checks for
            // duplicates on submit.
            cCompany.Value = dt2.Rows[0]["client_name"].ToString();
            cTel.Value = dt2.Rows[0]["client_contract_phone"].ToString();
            cAddress.Value = dt2.Rows[0]["client_address"].ToString();
            area_all_name.Value = dt2.Rows[0]["area"].ToString();
            area_all_code.Value = dt2.Rows[0]["area_all_code"].ToString();
            area_innerid.Value = dt2.Rows[0]["area_innerid"].ToString();
            // The registration time input is prefilled with the application's input_time.
            registration_time.Value = dt2.Rows[0]["input_time"].ToString();
        }
    }

    /// <summary>
    /// Returns "1" when scm_client_inf holds a row with this client_code and "0" otherwise,
    /// including for an empty code, which skips the query.
    /// </summary>
    private string get_erp_client_info(string client_code)
    {
        string client_return = "0";
        if (client_code + "CS" == "CS")
        {
            client_return = "0";
        }
        else
        {

            DbConnNameSpace.DbConn dbconn_class = new DbConnNameSpace.DbConn();
            string erp_client_sql = "select id from scm_client_inf where client_code='" + client_code + "'";
            DataSet erp_client_ds = dbconn_class.GetDataSet(erp_client_sql, "client_codeTable");
            DataTable erp_client_dt = erp_client_ds.Tables["client_codeTable"];
            if (erp_client_dt != null && erp_client_dt.Rows.Count > 0)
            {
                client_return = "1";
            }
            else
            {
                client_return = "0";
            }
        }
        return client_return;
    }

    /// <summary>
    /// Rebuilds the client-id list kept in template_content for every WeChat group category: the
    /// client is removed from each group's list and added back only to the groups named in
    /// weixin_group. Lists have the form ",C1,C2,".
    /// </summary>
    private void update_template_content(string weixin_group, string c_flow_id)
    {
        // Strips the wrapping commas: ",g1,g2," becomes "g1,g2"; ",," becomes "", which selects no
        // group and removes the client from every list.
        if (weixin_group + "CS" != "CS" && Left(weixin_group, 1) == ",")
        {
            weixin_group = Right(weixin_group, weixin_group.Length - 1);
        }
        if (weixin_group + "CS" != "CS" && Right(weixin_group, 1) == ",")
        {
            weixin_group = Left(weixin_group, weixin_group.Length - 1);
        }
        DbConnNameSpace.DbConn dbconn_class = new DbConnNameSpace.DbConn();
        // Reads every level-2 entry of the WeChat group category, whatever its state, in
        // sort_number order.
        string sql2 = "select id,sort_content_name from cdm_base_inf where sort_name='微信群发群组' and sort_level=2 order by sort_number asc";
        DataSet ds2 = dbconn_class.GetDataSet(sql2, "weixin_group_allTable");
        DataTable dt2 = ds2.Tables["weixin_group_allTable"];
        if (dt2 != null && dt2.Rows.Count > 0)
        {
            for (int i = 0; i < dt2.Rows.Count; i++)
            {
                // The selection is re-wrapped so IndexOf(",name,") matches whole names only; group
                // "g1" does not match inside ",g10,".
                string select_weixin_group = "," + weixin_group + ",";
                string each_weixin_group = dt2.Rows[i]["sort_content_name"].ToString();

                // The list is read by group name alone, and only the first matching row is used.
                string sql = "select template_content from cdm_base_inf where sort_content_name='" + each_weixin_group + "'";
                DataSet ds = dbconn_class.GetDataSet(sql, "menuTable");
                DataTable dt = ds.Tables["menuTable"];
                if (dt != null && dt.Rows.Count > 0)
                {
                    string template_content = "";
                    template_content = dt.Rows[0]["template_content"].ToString();
                    // Replacing ",id," with "," removes this client. Example: ",C1,C2," without C2
                    // becomes ",C1,".
                    template_content = template_content.Replace("," + c_flow_id + ",", ",");

                    // For a selected group the id is appended: ",C1," becomes ",C1,,C2," before
                    // the cleanup below.
                    if (select_weixin_group.IndexOf("," + each_weixin_group + ",") > -1)
                    {
                        template_content = template_content + "," + c_flow_id + ",";
                    }
                    // A list shorter than three characters, such as the "," left after removing
                    // the only id, is cleared.
                    if (template_content.Length < 3)
                    {
                        template_content = "";
                    }
                    // Two passes collapse doubled commas, so ",C1,,C2," becomes ",C1,C2,"; the
                    // second pass catches runs left by the first.
                    template_content = template_content.Replace(",,", ",");
                    template_content = template_content.Replace(",,", ",");
                    string update_sql = "";
                    // Every group's list is written back, even when nothing in it changed.
                    update_sql = "update cdm_base_inf set template_content='" + template_content + "' where sort_content_name='" + each_weixin_group + "';";
                    dbconn_class.ExecSQL(update_sql);
                }
            }
        }
    }

    /// <summary>
    /// Renames the application's client_name only. Because get_client_code matches that name
    /// against CRM_client.cCompany, the reloaded page can switch between add mode and edit mode.
    /// </summary>
    private void change_info()
    {
        HtmEndNameSpace.HtmEnd html_end_class = new HtmEndNameSpace.HtmEnd();
        FilterWordNameSpace.FilterWord filterword_class = new FilterWordNameSpace.FilterWord();
        DbConnNameSpace.DbConn dbconn_class = new DbConnNameSpace.DbConn();

        string cCompany = filterword_class.GetFilterWord(Request.Form["cCompany"]);
        // An empty name shows an alert, reloads the page with the same id and stops before any
        // update.
        if (cCompany + "CS" == "CS")
        {
            html_end_class.GetAlert("客户名字不能为空！");
            HttpContext.Current.Response.Write("<script type=\"text/javascript\" language=\"javascript\">window.self.location='client_apply_check.aspx?id="+apply_id+"';</script>");
            return;
        }
        // Only the application row changes; CRM_client is not touched.
        string sql = "update drp_weixin_client_apply set client_name='" + cCompany + "'  where id='" + apply_id + "';";
        int affect = dbconn_class.ExecSQL(sql);
        // The log entry, alert and reload happen only when ExecSQL returns 0.
        if (affect == 0)
        {
            //开始写入数据库操作日志
            string remote_ip_info = "";
            if (Request.ServerVariables["HTTP_VIA"] != null && Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != null)
            {
                remote_ip_info = SqlText(Request.ServerVariables["HTTP_X_FORWARDED_FOR"].ToString());
            }
            else
            {
                remote_ip_info = Request.ServerVariables["REMOTE_ADDR"].ToString();
            }
            // The source id logged is c_flow_id.Value: the displayed Get_max_flow_id number in add
            // mode or the loaded client code in edit mode.
            sql = "insert mis_action_log (source_sort,source_id,inputor,user_dept,input_time,user_IP,description) " +
                "Values('CRM操作','" + c_flow_id.Value + "','" + SqlText(user_username) + "','" + SqlText(user_dept) + "','" +
                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + remote_ip_info + "','微信实名认证，" + SqlText(user_name) + "修改了" + apply_id + "这条申请的客户名称" + cCompany + "')";
            dbconn_class.ExecSQL(sql);
            //结束写入数据库操作日志
            html_end_class.GetAlert("修改客户名称成功！");

            // Reloads the page with the same id so the mode and prefill are recomputed from the
            // renamed application.
            HttpContext.Current.Response.Write("<script type=\"text/javascript\" language=\"javascript\">window.self.location='client_apply_check.aspx?id=" + apply_id + "';</script>");
        }
    }

    /// <summary>
    /// Deletes the application row; CRM_client, contact and ERP data are left unchanged. The log
    /// and success output follow only when ExecSQL returns 0.
    /// </summary>
    private void delete_info()
    {
        HtmEndNameSpace.HtmEnd html_end_class = new HtmEndNameSpace.HtmEnd();
        DbConnNameSpace.DbConn dbconn_class = new DbConnNameSpace.DbConn();
        string contact_name = SqlText(Request.Form["contact_name"]);
        // After this delete, reopening the page with the same id finds no application, so
        // get_client_code and the prefill methods return nothing.
        string sql = "delete from drp_weixin_client_apply where id='" + apply_id + "';";
        int affect = dbconn_class.ExecSQL(sql);
        if (affect == 0)
        {
            //开始写入数据库操作日志
            string remote_ip_info = "";
            if (Request.ServerVariables["HTTP_VIA"] != null && Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != null)
            {
                remote_ip_info = SqlText(Request.ServerVariables["HTTP_X_FORWARDED_FOR"].ToString());
            }
            else
            {
                remote_ip_info = Request.ServerVariables["REMOTE_ADDR"].ToString();
            }
            // The log names the contact from the posted form, since the application row has just
            // been deleted.
            sql="insert mis_action_log (source_sort,source_id,inputor,user_dept,input_time,user_IP,description) " +
                "Values('CRM操作','" + c_flow_id.Value + "','" + SqlText(user_username) + "','" + SqlText(user_dept) + "','" +
                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + remote_ip_info + "','微信实名认证，" + SqlText(user_name) + "删除" + contact_name + "申请的微信实名认证信息')";
            dbconn_class.ExecSQL(sql);
            //结束写入数据库操作日志
            html_end_class.GetAlert("删除微信实名认证成功！");
            HttpContext.Current.Response.Write("<script type=\"text/javascript\" language=\"javascript\">window.close();</script>");
        }
    }

    /// <summary>
    /// Returns the c_flow_id of the CRM_client whose cCompany equals the application's client_name,
    /// or an empty string when the application is missing, its name is empty or no client matches;
    /// with several matches the first returned row is used.
    /// </summary>
    private string get_client_code(string apply_id)
    {
        string client_code = "";
        DbConnNameSpace.DbConn dbconn_class2 = new DbConnNameSpace.DbConn();
        string client_name = "";
        string sql2 = "SELECT client_name FROM drp_weixin_client_apply  where id='" + apply_id + "'";
        DataSet ds2 = dbconn_class2.GetDataSet(sql2, "menuTable");
        DataTable dt2 = ds2.Tables["menuTable"];
        if (dt2 != null && dt2.Rows.Count > 0)
        {
            client_name = dt2.Rows[0]["client_name"].ToString();
        }
        if (client_name + "CS" != "CS")
        {
            // The name read from the database goes through SqlText before being quoted into the
            // second query.
            string sql = "SELECT c_flow_id FROM crm_client  where cCompany='" + SqlText(client_name) + "'";
            DataSet ds = dbconn_class2.GetDataSet(sql, "codeTable");
            DataTable dt = ds.Tables["codeTable"];
            if (dt != null && dt.Rows.Count > 0)
            {
                client_code = dt.Rows[0]["c_flow_id"].ToString();
            }
        }
        return client_code;
    }

    /// <summary>
    /// Returns the first length characters; for an empty param it returns "" without using length.
    /// Otherwise Substring requires 0 &lt;= length &lt;= param.Length or throws
    /// ArgumentOutOfRangeException, and a null param throws at param.Length. Callers here check for
    /// null or empty first. Example: Left("abc", 2) is "ab".
    /// </summary>
    private string Left(string param, int length)
    {
        string return_str = "";
        if (param.Length > 0)
        {
            return_str = param.Substring(0, length);
        }
        return return_str;
    }

    /// <summary>
    /// Returns the last length characters under the same rules as Left. The file uses Right(s,
    /// s.Length - 1) to drop the first character, so Right(",a,b", 3) is "a,b".
    /// </summary>
    private string Right(string param, int length)
    {
        string return_str = "";
        if (param.Length > 0)
        {
            return_str = param.Substring(param.Length - length, length);
        }
        return return_str;
    }

    /// <summary>
    /// Returns "" for null and otherwise doubles every apostrophe so the value can sit inside a
    /// quoted SQL literal; "O'Neil" becomes "O''Neil".
    /// </summary>
    private string SqlText(string value)
    {
        if (value == null)
        {
            return "";
        }
        return value.Replace("'", "''");
    }
}
