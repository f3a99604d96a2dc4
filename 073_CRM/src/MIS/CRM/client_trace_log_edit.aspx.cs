/*
 * Serves an ASP.NET page for editing one CRM visit record, chosen by the record_innerid request
 * value. Page_Load checks the id and two permission values, loads the current user's profile into
 * page fields, and lets in only holders of 19.101724 or the owner of a record whose record_status
 * is 0. On first load it fills the three dropdowns from cdm_base_inf and then copies the stored
 * record and the client's contact checkboxes into the form. On a postback with submit_str "edit",
 * edit_info writes the form back to CRM_records and CRM_client in one batch and logs the action
 * using the user fields that get_user_info set earlier.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class MIS_crm_client_trace_log_edit : System.Web.UI.Page
{
    /// <summary>
    /// Read in a field initializer, so it is set from the oabusyusername cookie before Page_Load
    /// runs; a missing cookie gives "" rather than null.
    /// </summary>
    protected String user_username = System.Web.HttpContext.Current.Request.Cookies["oabusyusername"] == null ? "" : System.Web.HttpContext.Current.Request.Cookies["oabusyusername"].Value;
    protected string user_name = "";
    protected string user_dept = "";
    /// <summary>
    /// get_user_info puts this same value back when the user's row has an empty assist code, so a
    /// found user never leaves this field empty.
    /// </summary>
    protected string user_assist_position_all_code = "jalnevik2015";
    /// <summary>
    /// get_position_username uses this code only when it is longer than 9 characters, taking all
    /// but its last 10 characters as a department code.
    /// </summary>
    protected string user_position_all_code = "";
    /// <summary>
    /// Permission 19.101724 lets a user edit any record without the ownership check; 19.101748 is
    /// required to open the page at all.
    /// </summary>
    protected int popedom101724 = 0;
    protected int popedom101748 = 0;

    protected string  index_top_content = "";
    protected string search_result_up_content = "";
    protected string search_result_down_content = "";
    /// <summary>
    /// Checkbox markup built by get_client_contact_info and written into the page markup.
    /// </summary>
    protected string client_contact_list = "";
    protected string rType_list = "";
    protected string div_follow_up = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        // Request[] searches the query string, form, cookies and server variables in turn and
        // gives null when the name is absent; appending "" below turns null into "" for the empty
        // check.
        string record_innerid = Request["record_innerid"];

        HtmEndNameSpace.HtmEnd HtmEnd_class = new HtmEndNameSpace.HtmEnd();
        if ((record_innerid + "") == "")
        {
            HtmEnd_class.GetHtmEnd("拜访记录ID参数传入错误！");
        }
        // Ids longer than 40 characters are refused before any query uses them.
        if (record_innerid.Length > 40)
        {
            HtmEnd_class.GetHtmEnd("参数非法赋值！");
        }
        UserPopedomNameSpace.UserPopedom UserPopedom_class = new UserPopedomNameSpace.UserPopedom();
        popedom101724 = UserPopedom_class.Get_userpopedom("19.101724");
        popedom101748 = UserPopedom_class.Get_userpopedom("19.101748");
        if (popedom101748 < 1)
        {
            HtmEnd_class.GetHtmEnd("你未被授权访问本页面，如有需要请联系你的主管领导解决！19.101748添加拜访记录");
        }
        // Must run before edit_info, which writes user_name and user_dept into the action log.
        get_user_info(user_username);
        int info_view_popedom = 0;
        // Only users without 19.101724 go through the ownership query; holders of it get 1
        // directly.
        if (popedom101724 < 1)
        {
            info_view_popedom = get_client_info_view_popedom(record_innerid);
        }
        else
        {
            info_view_popedom = 1;
        }
       
        if (info_view_popedom < 1)
        {
            // Reached when get_client_info_view_popedom found no record owned by this user with
            // record_status 0, which the message reports as no right or already followed up.
            HtmEnd_class.GetHtmEnd("无权限编辑该拜访记录或该拜访记录已经被跟进中不允许再编辑！");
        }
        //填充查询结果框加入css样式替换查询结果名称，实现换肤
        BackGroundNameSpace.BackGround BackGround_class = new BackGroundNameSpace.BackGround();
        // Builds the page header and breadcrumb HTML through the shared skin helper; the same
        // helper builds the result box frames below.
        index_top_content = BackGround_class.Index_top("编辑拜访记录", "当前位置：CRM->&nbsp;拜访管理", "8769", "", "");
        string search_result_name = "";

        search_result_up_content = BackGround_class.Search_result_up("查询结果", search_result_name);
        search_result_down_content = BackGround_class.Search_result_down();

        // Dropdown options and record values are loaded only on first display; a postback goes
        // straight to saving.
        if (IsPostBack)
        {
            string submit_str = Request.Form["submit_str"];
            if (submit_str == "edit")
            {
                edit_info();
            }

        }
        else
        {

            // Options are added before get_record_inf so that assigning the stored text to each
            // control's Value can pick an existing option.
            get_rType();
            get_rKind();
            get_rResult();
            get_record_inf(record_innerid);

        }

    }
    /// <summary>
    /// Doubles single quotes so a value fits inside a '...' SQL literal, for example O'Neil becomes
    /// O''Neil; null stays null, which string concatenation then treats as empty.
    /// </summary>
    private string get_sql_str(string str)
    {
        if (str == null)
        {
            return null;
        }
        return str.Replace("'", "''");
    }
    /// <summary>
    /// Loads one CRM_records row into the form controls; when no row matches, the controls stay
    /// empty and no contacts are listed.
    /// </summary>
    private void get_record_inf(string record_innerid)
    {
        DbConnNameSpace.DbConn DbConn_class = new DbConnNameSpace.DbConn();
        string cmdText = "select cId,client_flow_id,client_name ,contact_flow_id_list, contact_name_list, rusername, ruser, rDate, rKind, rType, rResult, rContent from CRM_records where record_innerid='" + get_sql_str(record_innerid) + "'";
        DataSet ds = DbConn_class.GetDataSet(cmdText, "menuTable");
        DataTable menuTable = ds.Tables["menuTable"];
        if (menuTable.Rows.Count > 0)
        {
            this.cId.Value = menuTable.Rows[0]["cId"].ToString();
            this.client_flow_id.Value = menuTable.Rows[0]["client_flow_id"].ToString();
            this.client_name.Value = menuTable.Rows[0]["client_name"].ToString();
            // The client's flow id doubles as the key for looking up its contacts.
            string client_code = menuTable.Rows[0]["client_flow_id"].ToString();


            string contact_flow_id_list_old = menuTable.Rows[0]["contact_flow_id_list"].ToString();
            this.contact_flow_id_list.Value = contact_flow_id_list_old;
            string contact_name_list_old = menuTable.Rows[0]["contact_name_list"].ToString();
            this.contact_name_list.Value = contact_name_list_old;
            // Contact checkboxes are built only when the record names a client.
            if (client_code + "" != "")
            {
                get_client_contact_info(client_code, contact_flow_id_list_old);
            }
            string rDate = menuTable.Rows[0]["rDate"].ToString();
            this.follow_up_time.Value = rDate;
            string rUser = menuTable.Rows[0]["rUser"].ToString();
            this.rUser.Value = rUser;
            string rUsername = menuTable.Rows[0]["rUsername"].ToString();
            this.rUsername.Value = rUsername;
            string rKind_old = menuTable.Rows[0]["rKind"].ToString();
            this.rKind.Value = rKind_old;
            string rType_old = menuTable.Rows[0]["rType"].ToString();
            this.rType.Value = rType_old;
            string rResult_old = menuTable.Rows[0]["rResult"].ToString();
            this.rResult.Value = rResult_old;
            HtmlToNtextNameSpace.HtmlToNtext HtmlToNtext_class = new HtmlToNtextNameSpace.HtmlToNtext();
            // The stored content passes through the same helper class whose GetNtext edit_info
            // applies before saving, so the editor receives it in GetHtml's form.
            string rContent_old = HtmlToNtext_class.GetHtml(menuTable.Rows[0]["rContent"].ToString());
            this.rContent.Value = rContent_old;
        }

    }
    /// <summary>
    /// Emits one checkbox plus two hidden inputs per active contact (contact_status '1') of the
    /// client, numbered from 1, and stores the row count in contact_count so client script can walk
    /// f_contact_1 to f_contact_n.
    /// </summary>
    private void get_client_contact_info(string client_code, string contact_flow_id_list_old)
    {


        DbConnNameSpace.DbConn DbConn_class = new DbConnNameSpace.DbConn();
        string cmdText = "select contact_flow_id,contact_name,contact_nick_name,contact_email from cdm_client_contact_inf where belong_client_flow_id='" + get_sql_str(client_code) + "' and contact_status='1'";
        DataSet ds = DbConn_class.GetDataSet(cmdText, "menuTable");
        DataTable menuTable = ds.Tables["menuTable"];
        if (menuTable.Rows.Count > 0)
        {
            int j = 1;
            for (int i = 0; i < menuTable.Rows.Count; i++)
            {
                string contact_checked = "";
                // Wrapping the saved list in commas makes the match exact: for "12,5" the text
                // becomes ",12,5,", so contact 5 is checked while contact 1 is not matched inside
                // 12.
                string tmp_str = "," + contact_flow_id_list_old + ",";
                string contact_flow_id = menuTable.Rows[i]["contact_flow_id"].ToString();
                string contact_name = menuTable.Rows[i]["contact_name"].ToString();
                string contact_nick_name = menuTable.Rows[i]["contact_nick_name"].ToString();
                string contact_email = menuTable.Rows[i]["contact_email"].ToString();
                if (tmp_str.IndexOf("," + contact_flow_id + ",") > -1)
                {
                    contact_checked = " checked";
                }
                // Names are HTML-encoded for display, and each entry starts with the "、" separator
                // that is trimmed from the front afterwards.
                client_contact_list = client_contact_list + "、<input type=\"checkbox\" name=\"f_contact_" + j + "\" id=\"f_contact_" + j + "\" value=\"\" onclick=\"javascript:change_follow_up_contact_list_f();\" " + contact_checked + " runat=\"server\"/><font color=DarkBlue>" + HttpUtility.HtmlEncode(contact_name) + "</font><font color=gray><" + HttpUtility.HtmlEncode(contact_nick_name) + "></font>";

                // The hidden id and name inputs carry the same number j as their checkbox, which
                // is how a checked box is paired with its contact.
                client_contact_list = client_contact_list + "<input type=\"hidden\" name=\"f_contact_code_" + j + "\" id=\"f_contact_code_" + j + "\" value=\"" + HttpUtility.HtmlAttributeEncode(contact_flow_id) + "\"/>";

                client_contact_list = client_contact_list + "<input type=\"hidden\" name=\"f_contact_name_" + j + "\" id=\"f_contact_name_" + j + "\" value=\"" + HttpUtility.HtmlAttributeEncode(contact_name) + "\"/>";
                j++;
            }
            if (client_contact_list + "" != "" && client_contact_list.Substring(0, 1) == "、")
            {
                client_contact_list = client_contact_list.Substring(1, client_contact_list.Length - 1);
            }
            if (client_contact_list + "" != "" && client_contact_list.Substring(client_contact_list.Length - 1, 1) == "、")
            {
                client_contact_list = client_contact_list.Substring(0, client_contact_list.Length - 1);
            }
        }
        // Set even when the client has no active contacts, giving "0".
        contact_count.Value = menuTable.Rows.Count.ToString();
    }
    /// <summary>
    /// Saves the posted form; it repeats the submit_str and id checks from Page_Load and here also
    /// filters the id through FilterWord.
    /// </summary>
    private void edit_info()
    {
        string submit_str = Request.Form["submit_str"];
        if (submit_str == "edit")
        {
            FilterWordNameSpace.FilterWord FilterWord_class = new FilterWordNameSpace.FilterWord();

            DbConnNameSpace.DbConn DbConn_class = new DbConnNameSpace.DbConn();
            HtmEndNameSpace.HtmEnd HtmEnd_class = new HtmEndNameSpace.HtmEnd();
            HtmlToNtextNameSpace.HtmlToNtext HtmlToNtext_class = new HtmlToNtextNameSpace.HtmlToNtext();
            ClearHtmlNamespace.ClearHtml ClearHtml_class = new ClearHtmlNamespace.ClearHtml();
            Send_in_mailNamespace.Send_in_mail Send_in_mail_class = new Send_in_mailNamespace.Send_in_mail();
            Send_getuiNamespace.Send_getui Send_getui_class = new Send_getuiNamespace.Send_getui();
            Save_app_messageNamespace.Save_app_message Save_app_message_class = new Save_app_messageNamespace.Save_app_message();
            OrderFlowIdNameSpace.OrderFlowId OrderFlowId_class = new OrderFlowIdNameSpace.OrderFlowId();
            AllAroundinfoNameSpace.AllAroundinfo AllAroundinfo_class = new AllAroundinfoNameSpace.AllAroundinfo();
            AllAroundinfo_class.Get_allaroundinfo(100022, 0);

            string record_innerid = FilterWord_class.GetFilterWord(Request["record_innerid"]);


            if ((record_innerid + "") == "")
            {
                HtmEnd_class.GetHtmEnd("拜访记录ID参数传入错误！");
            }
            if (record_innerid.Length > 40)
            {
                HtmEnd_class.GetHtmEnd("参数非法赋值！");
            }
            // Request.Form gives null for absent fields; get_sql_str keeps null and the
            // concatenation writes it as an empty value.
            string client_flow_id = Request.Form["client_flow_id"];
            string client_name = Request.Form["client_name"];
            string contact_flow_id_list = Request.Form["contact_flow_id_list"];
            string contact_name_list = Request.Form["contact_name_list"];
            string follow_up_time = Request.Form["follow_up_time"];
            string rKind = Request.Form["rKind"];
            // rType, rResult and rContent must be in the post, since ToString is called on them
            // and throws on a missing field.
            string rType = Request.Form["rType"].ToString();
            string rUser = Request.Form["rUser"];
            string rUsername = Request.Form["rUsername"];
            string rType_new = Request.Form["rType"].ToString();
            string rResult = Request.Form["rResult"].ToString();
            string rContent = HtmlToNtext_class.GetNtext(Request.Form["rContent"].ToString());
            // Stamps the client with the current server time as both history and last follow-up
            // time, and records the visit purpose (rType) and visitor as the last follow-up.
            string get_crm_sql = "update CRM_client set history_time='" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',client_last_follow_up_time='" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',client_last_follow_up_record='" + get_sql_str(rType_new) + "',client_last_follow_up_user='" + get_sql_str(rUsername) + "',client_last_follow_up_user_name='" + get_sql_str(rUser) + "' where c_flow_id='" + get_sql_str(client_flow_id) + "';";

            string cmdText = "update CRM_records set contact_flow_id_list='" + get_sql_str(contact_flow_id_list) + "',contact_name_list='" + get_sql_str(contact_name_list) + "',rDate='" + get_sql_str(follow_up_time) + "',rKind='" + get_sql_str(rKind) + "',rType='" + get_sql_str(rType) + "',rUser='" + get_sql_str(rUser) + "',rUsername='" + get_sql_str(rUsername) + "',rResult='" + get_sql_str(rResult) + "',rContent='" + rContent + "' where record_innerid='" + get_sql_str(record_innerid) + "';";

            // Both UPDATE statements end in ';' and run as one batch in a single ExecSQL call; the
            // code takes a return of 0 as success.
            int Recordset1 = DbConn_class.ExecSQL(get_crm_sql + cmdText);
            if (Recordset1 == 0)
            {
                string client_ip;
                // The forwarded address is used only when both Via and X-Forwarded-For headers are
                // present; otherwise REMOTE_ADDR is logged.
                if (Request.ServerVariables["HTTP_VIA"] != null && Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != null)
                {
                    client_ip = Request.ServerVariables["HTTP_X_FORWARDED_FOR"].ToString();
                }
                else
                {
                    client_ip = Request.ServerVariables["REMOTE_ADDR"].ToString();
                }
                // The description is the editor's display name followed by the text for editing a
                // visit record, and the client flow id is the source id.
                string log_sql = "insert mis_action_log (source_sort,source_id,inputor,user_dept,input_time,user_IP,description) Values('CRM操作','" + get_sql_str(client_flow_id) + "','" + get_sql_str(user_username) + "','" + get_sql_str(user_dept) + "','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + get_sql_str(client_ip) + "','" + get_sql_str(user_name) + "编辑拜访记录')";
                DbConn_class.ExecSQL(log_sql);
                HtmEnd_class.GetAlert("编辑拜访记录成功！");
                // After the success alert, the script closes the browser window that holds the
                // form.
                Response.Write("<script type=\"text/javascript\" language=\"javascript\">window.close();</script>");
            }
            else
            {
                HtmEnd_class.GetAlert("编辑拜访记录失败，请检查表单填写是否正确！");
            }
        }
    }
    /// <summary>
    /// Builds a comma list of usernames for the visit purpose rType: template_content3 of its sort
    /// 1005 row with outer commas trimmed and ",," collapsed, for example ",a,,b," gives "a,b",
    /// plus the users found by get_position_username for template_content5.
    /// </summary>
    private string get_check_username(string rType)
    {
        string username = "";
        string template_content = "";
        DbConnNameSpace.DbConn DbConn_class = new DbConnNameSpace.DbConn();
        string cmdText = "select template_content3,template_content5 from cdm_base_inf where sort_id='1005' and sort_content_name='" + get_sql_str(rType) + "'";
        DataSet ds = DbConn_class.GetDataSet(cmdText, "menuTable");
        DataTable menuTable = ds.Tables["menuTable"];
        if (menuTable.Rows.Count > 0)
        {
            string template_content3 = menuTable.Rows[0]["template_content3"].ToString();
            if (template_content3 + "" != "" && template_content3.Substring(0, 1) == ",")
            {
                template_content3 = template_content3.Substring(1, template_content3.Length - 1);
            }
            if (template_content3 + "" != "" && template_content3.Substring(template_content3.Length - 1, 1) == ",")
            {
                template_content3 = template_content3.Substring(0, template_content3.Length - 1);
            }
            // Replace works left to right without overlap, so a run of three commas becomes two
            // rather than one.
            template_content = template_content3.Replace(",,", ",");
            string template_content5 = menuTable.Rows[0]["template_content5"].ToString();
            if (template_content5 + "" != "")
            {
                string username_str = get_position_username(template_content5);
                if (username_str != "")
                {
                    // When template_content3 was empty this leaves a leading comma, which the next
                    // check removes.
                    template_content = template_content + "," + username_str;
                }
                if (template_content + "" != "" && template_content.Substring(0, 1) == ",")
                {
                    template_content = template_content.Substring(1, template_content.Length - 1);
                }
                if (template_content + "" != "" && template_content.Substring(template_content.Length - 1, 1) == ",")
                {
                    template_content = template_content.Substring(0, template_content.Length - 1);
                }
            }
        }
        username = template_content;
        return username;
    }
    /// <summary>
    /// Returns a comma list of usernames holding any of the given position codes as main or assist
    /// position, leaving out the current user; empty input gives "".
    /// </summary>
    private string get_position_username(string position)
    {
        string position_name_all = "";

        if (position + "" != "")
        {
            if (user_position_all_code.Length > 9)
            {
                // For a 14-character position code this keeps the first 4 characters; a code of
                // exactly 10 characters gives an empty department code.
                string user_position_dept_code = user_position_all_code.Substring(0, user_position_all_code.Length - 10);
                // The token matches only with a comma on both sides, so this runs before the outer
                // commas are trimmed; a comma-wrapped input such as ",01_999999," is replaced.
                position = position.Replace(",01_999999,", "," + user_position_dept_code + ",");
            }
            if (position + "" != "" && position.Substring(0, 1) == ",")
            {
                position = position.Substring(1, position.Length - 1);
            }
            if (position + "" != "" && position.Substring(position.Length - 1, 1) == ",")
            {
                position = position.Substring(0, position.Length - 1);
            }
            // Turns "A,B" into A' or position_all_code='B so that, inside the quotes added below,
            // each code becomes its own equality test; the second string does the same for
            // assist_position_all_code.
            string position_replace = position.Replace(",", "' or position_all_code='");
            string position_replace2 = position.Replace(",", "' or assist_position_all_code='");
            DbConnNameSpace.DbConn DbConn_class = new DbConnNameSpace.DbConn();
            string cmdText = "select username from userinf_view where (position_all_code='" + position_replace + "' or assist_position_all_code='" + position_replace2 + "') and username<>'" + get_sql_str(user_username) + "'";
            DataSet ds = DbConn_class.GetDataSet(cmdText, "positionTable");
            DataTable positionTable = ds.Tables["positionTable"];
            if (positionTable.Rows.Count > 0)
            {
                for (int i = 0; i < positionTable.Rows.Count; i++)
                {
                    position_name_all = position_name_all + "," + positionTable.Rows[i]["username"].ToString();
                }
            }
        }

        if (position_name_all + "" != "" && position_name_all.Substring(0, 1) == ",")
        {
            position_name_all = position_name_all.Substring(1, position_name_all.Length - 1);
        }
        if (position_name_all + "" != "" && position_name_all.Substring(position_name_all.Length - 1, 1) == ",")
        {
            position_name_all = position_name_all.Substring(0, position_name_all.Length - 1);
        }
        return position_name_all;
    }
    /// <summary>
    /// Fills user_name, user_dept and both position codes from userinf_view; if no row is found the
    /// fields keep their initial values.
    /// </summary>
    private void get_user_info(string username)
    {
        string cmdText = "select name,userdept,position_all_code,assist_position_all_code from userinf_view where username='" + get_sql_str(username) + "'";
        DbConnNameSpace.DbConn DbConn_class = new DbConnNameSpace.DbConn();
        DataSet ds = DbConn_class.GetDataSet(cmdText, "menuTable");
        DataTable menuTable = ds.Tables["menuTable"];
        if (menuTable != null && menuTable.Rows.Count > 0)
        {
            user_name = menuTable.Rows[0]["name"].ToString();
            user_dept = menuTable.Rows[0]["userdept"].ToString();
            user_position_all_code = menuTable.Rows[0]["position_all_code"].ToString();
            user_assist_position_all_code = menuTable.Rows[0]["assist_position_all_code"].ToString();
            if (user_assist_position_all_code + "" == "")
            {
                user_assist_position_all_code = "jalnevik2015";
            }
        }
    }
    /// <summary>
    /// Returns 1 only when the record exists, belongs to the cookie user (rusername) and has
    /// record_status 0, otherwise 0.
    /// </summary>
    private int get_client_info_view_popedom(string record_innerid)
    {
        int info_view_popedom = 0;
        DbConnNameSpace.DbConn DbConn_class = new DbConnNameSpace.DbConn();
        string cmdText = "select rid from CRM_records where record_innerid='" + get_sql_str(record_innerid) + "' and rusername='" + get_sql_str(user_username) + "' and record_status=0";
        DataSet ds = DbConn_class.GetDataSet(cmdText, "menuTable");
        DataTable menuTable = ds.Tables["menuTable"];
        if (menuTable.Rows.Count > 0)
        {
            info_view_popedom = 1;
        }
        return info_view_popedom;
    }
    /// <summary>
    /// Fills the visit-way dropdown from sort 1004, level-2 entries with state '0' in sort_number
    /// order, after a first "please choose" option with an empty value.
    /// </summary>
    private void get_rKind()
    {
        rKind.Items.Add(new ListItem("请选择", ""));
        DbConnNameSpace.DbConn DbConn_class = new DbConnNameSpace.DbConn();
        string cmdText = "select sort_content_name from cdm_base_inf where state='0' and sort_id='1004' and sort_level='2' order by sort_number asc";
        DataSet ds = DbConn_class.GetDataSet(cmdText, "menuTable");
        DataTable menuTable = ds.Tables["menuTable"];
        if (menuTable.Rows.Count > 0)
        {
            for (int i = 0; i < menuTable.Rows.Count; i++)
            {
                // Text and value are the same name, so the saved column holds the option's display
                // text and get_record_inf can select it back by that text.
                rKind.Items.Add(new ListItem(menuTable.Rows[i]["sort_content_name"].ToString(), menuTable.Rows[i]["sort_content_name"].ToString()));
            }
        }
    }
    /// <summary>
    /// Same pattern for the visit-purpose dropdown, from sort 1005.
    /// </summary>
    private void get_rType()
    {
        rType.Items.Add(new ListItem("请选择", ""));
        DbConnNameSpace.DbConn DbConn_class = new DbConnNameSpace.DbConn();
        string cmdText = "select sort_content_name from cdm_base_inf where state='0' and sort_id='1005' and sort_level='2' order by sort_number asc";
        DataSet ds = DbConn_class.GetDataSet(cmdText, "menuTable");
        DataTable menuTable = ds.Tables["menuTable"];
        if (menuTable.Rows.Count > 0)
        {
            for (int i = 0; i < menuTable.Rows.Count; i++)
            {
                rType.Items.Add(new ListItem(menuTable.Rows[i]["sort_content_name"].ToString(), menuTable.Rows[i]["sort_content_name"].ToString()));
            }
        }
    }
    /// <summary>
    /// Same pattern for the visit-result dropdown, from sort 1006.
    /// </summary>
    private void get_rResult()
    {
        rResult.Items.Add(new ListItem("请选择", ""));
        DbConnNameSpace.DbConn DbConn_class = new DbConnNameSpace.DbConn();
        string cmdText = "select sort_content_name from cdm_base_inf where state='0' and sort_id='1006' and sort_level='2' order by sort_number asc";

        DataSet ds = DbConn_class.GetDataSet(cmdText, "menuTable");
        DataTable menuTable = ds.Tables["menuTable"];
        if (menuTable.Rows.Count > 0)
        {
            for (int i = 0; i < menuTable.Rows.Count; i++)
            {
                rResult.Items.Add(new ListItem(menuTable.Rows[i]["sort_content_name"].ToString(), menuTable.Rows[i]["sort_content_name"].ToString()));
            }
        }
    }
    /// <summary>
    /// Maps a field name to its cdm_base_inf sort id and returns that sort's level-2 names joined
    /// by ",,", for example A and B give "A,,B"; unlike the dropdown loaders it does not filter on
    /// state.
    /// </summary>
    private string get_base_inf_detail(string base_inf)
    {
        string infoStr = "";
        string sort_id = "";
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
        if (base_inf == "client_follow_up_purpose_base_inf_id")
        {
            sort_id = "1005";
        }
        if (base_inf == "client_follow_up_way_base_inf_id")
        {
            sort_id = "1004";
        }
        if (base_inf == "client_follow_up_effect_base_inf_id")
        {
            sort_id = "1006";
        }
        // An unrecognised field name leaves sort_id as "", so the query asks for sort_id=''.
        string cmdText = "select sort_content_name from cdm_base_inf where sort_id='" + sort_id + "' and sort_level=2 order by sort_number asc";



        DbConnNameSpace.DbConn DbConn_class = new DbConnNameSpace.DbConn();
        DataSet ds = DbConn_class.GetDataSet(cmdText, "menuTable");
        DataTable menuTable = ds.Tables["menuTable"];
        if (menuTable != null && menuTable.Rows.Count > 0)
        {
            for (int i = 0; i < menuTable.Rows.Count; i++)
            {
                infoStr = infoStr + ",," + menuTable.Rows[i]["sort_content_name"].ToString();
            }
            if (infoStr + "" != "" && infoStr.Substring(0, 2) == ",,")
            {
                infoStr = infoStr.Substring(2, infoStr.Length - 2);
            }
            if (infoStr + "" != "" && infoStr.Substring(infoStr.Length - 2, 2) == ",,")
            {
                infoStr = infoStr.Substring(0, infoStr.Length - 2);
            }
        }
        return infoStr;
    }
    /// <summary>
    /// Status "1" shows green closed, "4" gray voided, and any other value, null included, blue
    /// unfinished.
    /// </summary>
    private string GetrDoneText(string info_stauts)
    {
        string result_str = "<font color=\"blue\">未完成</font>";
        if (info_stauts + "" == "1")
        {
            result_str = "<font color=\"green\">已结案</font>";
        }
        if (info_stauts + "" == "4")
        {
            result_str = "<font color=\"gray\">作废</font>";
        }
        return result_str;
    }

    /// <summary>
    /// Left("abcdef", 3) gives "abc"; an empty string gives "", while a length beyond the string
    /// makes Substring throw ArgumentOutOfRangeException.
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
    /// Right("abcdef", 2) gives "ef"; an empty string gives "", and a length beyond the string
    /// makes Substring throw.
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
}
