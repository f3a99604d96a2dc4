/*
 * Adds visit (follow-up) records for one CRM client, chosen by the client_id request value.
 * Page_Load checks the id and two permission codes, loads the client into c_code and c_name, loads
 * the current user's profile, and builds HTML fragments (contact checkboxes, purpose checkboxes
 * with hidden detail panels) into protected string fields. get_client_code and get_user_info must
 * run before get_client_info_view_popedom and get_position_username, because those read c_code and
 * the user's position fields. On a postback whose submit_str is "add", add_info builds one SQL
 * batch: it updates the client's last-follow-up columns and inserts one CRM_records row per
 * checked purpose. For each row it notifies the purpose's reviewers by internal mail, push notice
 * and app message, then runs the batch and either writes an action log or stores the failed SQL.
 */
#region
using System;
using System.Text.RegularExpressions;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Configuration;
using System.Net.Mail;
using System.Net.Sockets;
#endregion
public class MIS_crm_client_trace_log_add : System.Web.UI.Page
{
    /// <summary>
    /// Read while the page object is constructed; a missing cookie gives an empty user name, and
    /// every later user lookup and permission query uses this value.
    /// </summary>
    protected string user_username = HttpContext.Current.Request.Cookies["oabusyusername"] == null ? "" : HttpContext.Current.Request.Cookies["oabusyusername"].Value;
    protected string user_name = "";
    protected string user_dept = "";
    /// <summary>
    /// get_user_info puts this same literal back when the assist position column is empty, so the
    /// LIKE conditions in get_client_info_view_popedom search for this literal rather than an empty
    /// code.
    /// </summary>
    protected string user_assist_position_all_code = "jalnevik2015";
    protected string user_position_all_code = "";

    /// <summary>
    /// HTML fragments built during Page_Load; protected fields of a Page class can be read by its
    /// markup.
    /// </summary>
    protected string index_top_content = "";
    protected string search_result_up_content = "";
    protected string search_result_down_content = "";
    protected string client_contact_list = "";
    protected string rType_list = "";
    protected string div_follow_up = "";

    protected string c_code = "";
    protected string c_name = "";

    /// <summary>
    /// Permission levels from Get_userpopedom; this page treats any value below 1 as not granted.
    /// </summary>
    protected int popedom101724;
    protected int popedom101748;


    protected System.Web.UI.HtmlControls.HtmlInputText client_flow_id;
    protected System.Web.UI.HtmlControls.HtmlInputHidden cId;
    protected System.Web.UI.HtmlControls.HtmlInputText client_name;
    protected System.Web.UI.HtmlControls.HtmlInputHidden contact_flow_id_list;
    protected System.Web.UI.HtmlControls.HtmlInputHidden contact_name_list;
    protected System.Web.UI.HtmlControls.HtmlInputHidden contact_count;

    protected System.Web.UI.HtmlControls.HtmlInputText follow_up_time;
    protected System.Web.UI.HtmlControls.HtmlSelect rKind;

    protected System.Web.UI.HtmlControls.HtmlInputText rUser;
    protected System.Web.UI.HtmlControls.HtmlInputHidden rUsername;

    protected System.Web.UI.WebControls.Label rContent;
    protected System.Web.UI.HtmlControls.HtmlInputHidden rContent_old;

    protected System.Web.UI.HtmlControls.HtmlInputHidden checked_rtype_list;
    protected System.Web.UI.HtmlControls.HtmlInputHidden rtype_count;

    protected System.Web.UI.HtmlControls.HtmlInputHidden contact_code;
    protected System.Web.UI.HtmlControls.HtmlInputButton add_button;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
    }
    protected ASP.global_asax ApplicationInstance
    {
        get { return ((ASP.global_asax)(this.Context.ApplicationInstance)); }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        new UserEfficacyNameSpace.UserEfficacy().GetUserEfficacy();
        string cId = Request["client_id"];
        HtmEndNameSpace.HtmEnd htmEnd = new HtmEndNameSpace.HtmEnd();
        // Appending "CS" turns both null and "" into "CS", so this single test catches a missing
        // or empty client_id; the same idiom is used throughout the class.
        if (cId + "CS" == "CS")
        {
            htmEnd.GetHtmEnd("客户ID参数传入错误！");
        }
        // Caps the id at 20 characters before it reaches the client lookup.
        if (cId.Length > 20)
        {
            htmEnd.GetHtmEnd("参数非法赋值！");
        }

        UserPopedomNameSpace.UserPopedom user_popedom = new UserPopedomNameSpace.UserPopedom();
        popedom101724 = user_popedom.Get_userpopedom("19.101724");
        popedom101748 = user_popedom.Get_userpopedom("19.101748");
        // 101748 is needed to open the page at all, while 101724 only widens which clients may be
        // viewed.
        if (popedom101748 < 1)
        {
            htmEnd.GetHtmEnd("你未被授权访问本页面，如有需要请联系你的主管领导解决！19.101748添加拜访记录");
        }

        // Order matters: c_code must be set before the view check and the contact list, and the
        // user's position codes must be loaded before get_client_info_view_popedom reads them.
        get_client_code(cId);
        get_user_info(this.user_username);
        int view_popedom = 0;
        // Without 101724 the user needs a per-client grant; with it, every client counts as
        // viewable.
        if (popedom101724 < 1)
        {
            view_popedom = get_client_info_view_popedom(c_code);
        }
        else
        {
            view_popedom = 1;
        }

        if (view_popedom < 1)
        {
            htmEnd.GetHtmEnd("无查看该客户权限，请先开通101724权限或取消该客户的保护状态！");
        }

        BackGroundNameSpace.BackGround background = new BackGroundNameSpace.BackGround();
        this.index_top_content = background.Index_top("添加拜访记录", "当前位置：CRM->&nbsp;拜访管理", "8769", "", "");

        string search_form_content = "";
        this.search_result_up_content = background.Search_result_up("查询结果", search_form_content);
        this.search_result_down_content = background.Search_result_down();

        // Prefills the form with the client and the current user as the default visitor.
        client_flow_id.Value = c_code;
        client_name.Value = c_name;
        rUser.Value = this.user_name;
        rUsername.Value = this.user_username;

        get_client_contact_info(c_code);

        // Visit ways come back joined by ",,"; when none exist, the rKind dropdown is left with no
        // items at all, not even the prompt item.
        string client_follow_up_way = get_base_inf_detail("client_follow_up_way_base_inf_id");
        if (client_follow_up_way + "CS" != "CS")
        {
            get_rKind(client_follow_up_way);
        }
        //客户拜访信息
        follow_up_time.Value = DateTime.Now.ToString("yyyy-MM-dd");

        // Rebuilt on every request, including postbacks, so the purpose panels and rtype_count
        // still match the current purpose list after a save.
        get_rType_list();

        // Only a postback carrying submit_str "add" saves anything; other postbacks just redraw
        // the page.
        if (IsPostBack == true)
        {
            string str = Request.Form["submit_str"];
            if (str == "add")
            {

                add_info();
            }
        }


    }
    //添加拜访记录
    private void add_info()
    {
        string str = Request.Form["submit_str"];
        if (str == "add")
        {
            //过滤关键词
            FilterWordNameSpace.FilterWord filterWord = new FilterWordNameSpace.FilterWord();
            DbConnNameSpace.DbConn conn = new DbConnNameSpace.DbConn();
            HtmEndNameSpace.HtmEnd htmEnd = new HtmEndNameSpace.HtmEnd();
            HtmlToNtextNameSpace.HtmlToNtext htmlToNtext = new HtmlToNtextNameSpace.HtmlToNtext();
            ClearHtmlNamespace.ClearHtml clearHtml = new ClearHtmlNamespace.ClearHtml();
            Send_in_mailNamespace.Send_in_mail send_inMail = new Send_in_mailNamespace.Send_in_mail();
            Send_getuiNamespace.Send_getui send_getui = new Send_getuiNamespace.Send_getui();
            Save_app_messageNamespace.Save_app_message save_App_Message = new Save_app_messageNamespace.Save_app_message();
            OrderFlowIdNameSpace.OrderFlowId orderFlowId = new OrderFlowIdNameSpace.OrderFlowId();
            string mailDomain = new AllAroundinfoNameSpace.AllAroundinfo().Get_allaroundinfo(100022, 0);

            // The id is filtered and checked again, but the records use this.c_code from the
            // Page_Load lookup, not this value.
            string cid = filterWord.GetFilterWord(Request["client_id"]);
            if (cid + "CS" == "CS")
            {
                htmEnd.GetHtmEnd("客户ID参数传入错误！");
            }
            if (cid.Length > 20)
            {
                htmEnd.GetHtmEnd("参数非法赋值！");
            }

            // Comes from the server-side lookup, not from the posted client_flow_id field.
            string client_flow_id = this.c_code;
            string client_name = Request.Form["client_name"];
            string contact_flow_id_list = Request.Form["contact_flow_id_list"];
            string contact_name_list = Request.Form["contact_name_list"];

            string follow_up_time = Request.Form["follow_up_time"];
            // A blank date falls back to the current date and time, including seconds, unlike the
            // date-only default shown on the form.
            if (follow_up_time + "CS" == "CS")
            {
                follow_up_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }

            string rKind = Request.Form["rKind"];
            string checked_rtype_list = Request.Form["checked_rtype_list"].ToString();
            string rUser = Request.Form["rUser"];
            string rUsername = Request.Form["rUsername"];

            // The same comma list of checked purpose names is saved on the client as its last
            // follow-up record.
            string rDone_list = Request.Form["checked_rtype_list"].ToString();
            // Single quotes are doubled by SqlEscape; this update always runs, even when no
            // purpose is checked.
            string sql_update = "update CRM_client set history_time='" + SqlEscape(follow_up_time) + "',client_last_follow_up_time='" + SqlEscape(follow_up_time) + "',client_last_follow_up_record='" + SqlEscape(rDone_list) + "',client_last_follow_up_user='" + SqlEscape(rUsername) + "',client_last_follow_up_user_name='" + SqlEscape(rUser) + "' where c_flow_id='" + SqlEscape(client_flow_id) + "';";
            string sql_r = "";
            // With no purpose checked, only the client update is executed and no one is notified.
            if (checked_rtype_list != "")
            {
                // Each checked name is matched against every purpose panel by its posted
                // rtype_name_j. For example, with "A,B" checked, rtype_count 3 and rtype_name_2 =
                // "B", "B" produces one insert built from panel 2. A name listed twice produces
                // two inserts.
                string[] rType_Array = checked_rtype_list.Split(',');
                for (int i = 0; i < rType_Array.Length; i++)
                {
                    int rtype_count = Convert.ToInt32(Request.Form["rtype_count"].ToString());
                    for (int j = 1; j <= rtype_count; j++)
                    {
                        // Appending "CS" to both sides makes this a plain string comparison in
                        // which a null value counts as empty.
                        if (Request.Form["rtype_name_" + j].ToString() + "CS" == rType_Array[i] + "CS")
                        {
                            //拜访跟进记录

                            //跟进记录内部唯一编号
                            string record_innerid = orderFlowId.Get_flow_id(this.user_username, "CRM_records");
                            // get_rType_list writes rtype_no_j with the value j, so this index
                            // selects the same panel's name, effect and result fields.
                            string rType_no = Request.Form["rtype_no_" + j].ToString();
                            string rType = Request.Form["rtype_name_" + rType_no].ToString();
                            string follow_up_effect = Request.Form["follow_up_effect" + rType_no].ToString();
                            // The stored result is converted by GetNtext, while the mail body
                            // further down embeds the raw posted HTML.
                            string follow_up_result = htmlToNtext.GetNtext(Request.Form["follow_up_result" + rType_no].ToString());

                            string check_username = get_check_username(rType);
                            string popedom_username = check_username;
                            // Wraps the reviewer list in commas, e.g. "a,b" becomes ",a,b,", so
                            // each name is bounded by commas when stored in popedom_username.
                            if (popedom_username + "CS" != "CS" && !(Left(popedom_username, 1) == ","))
                            {
                                popedom_username = "," + popedom_username;
                            }
                            if (popedom_username + "CS" != "CS" && !(Right(popedom_username, 1) == ","))
                            {
                                popedom_username = popedom_username + ",";
                            }

                            // Statements are only collected here; the whole batch runs in one
                            // ExecSQL call after the loop.
                            sql_r = sql_r + "insert into CRM_records (client_flow_id,client_name,contact_flow_id_list,contact_name_list,rusername,ruser,rDate,rKind,rType,rResult,rContent,input_time,inputor,inputor_name,record_innerid,popedom_username) values ('" + SqlEscape(client_flow_id) + "','" + SqlEscape(client_name) + "','" + SqlEscape(contact_flow_id_list) + "','" + SqlEscape(contact_name_list) + "','" + SqlEscape(rUsername) + "','" + SqlEscape(rUser) + "','" + SqlEscape(follow_up_time) + "','" + SqlEscape(rKind) + "','" + SqlEscape(rType) + "','" + SqlEscape(follow_up_effect) + "','" + follow_up_result + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + SqlEscape(this.user_username) + "','" + SqlEscape(this.user_name) + "','" + record_innerid + "','" + SqlEscape(popedom_username) + "');";
                            string sendmail_title = client_name + "的拜访记录请尽快回复！";
                            string sendmail_message = HttpUtility.HtmlEncode(this.user_name) + "于 " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " 发布了新的客户跟进记录，需要您对其作出回复确认，请点击拜访目的查看并进行回复！<br><br>客户名称：" + HttpUtility.HtmlEncode(client_name) + "，拜访目的：<a href=\"/mis/crm/client_trace_follow_up_feedback.aspx?record_innerid=" + HttpUtility.UrlEncode(record_innerid) + "\" target=\"_blank\"><span style='color:red;font-size:12pt;font-weight:bold;'>" + HttpUtility.HtmlEncode(rType) + "</span></a><br>拜访内容：<br>" + Request.Form["follow_up_result" + rType_no].ToString() + "<br><br><P align=right>点晴MIS系统管理员<br>" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "</P><br><br><br><P align=center><font color=red><b>本信息为点晴MIS系统自动生成，请勿回复！</b></font></P>";

                            // Mail goes only when the purpose has reviewers. For example, "a,b"
                            // becomes "a,b," and then "a@" + mailDomain + ",b@" + mailDomain +
                            // ",", giving one address per reviewer.
                            if (check_username + "CS" != "CS")
                            {
                                if (check_username + "CS" != "CS" && Left(check_username, 1) == ",")
                                {
                                    check_username = Right(check_username, check_username.Length - 1);
                                }

                                if (check_username + "CS" != "CS" && Right(check_username, 1) == ",")
                                {
                                    check_username = Left(check_username, check_username.Length - 1);
                                }
                                string username_str = check_username + ",";
                                string users = username_str.Replace(",", "@" + mailDomain + ",");
                                send_inMail.Send_mail(users, sendmail_title, sendmail_message);
                            }

                            
                            // Notifications are sent while the batch is being built, before it
                            // runs, so they do not depend on whether the insert later succeeds.
                            if (check_username + "CS" != "CS")
                            {
                                if (check_username + "CS" != "CS" && Left(check_username, 1) == ",")
                                {
                                    check_username = Right(check_username, check_username.Length - 1);
                                }

                                if (check_username + "CS" != "CS" && Right(check_username, 1) == ",")
                                {
                                    check_username = Left(check_username, check_username.Length - 1);
                                }

                                string sendgetui_title = client_name + "有新的拜访记录请尽快回复！";
                                send_getui.send_notice(check_username, sendgetui_title);
                                
                                save_App_Message.Insert_crm_file_brower_log("follow_up_feedback", record_innerid, check_username);
                            }
                        }
                    }
                }

            }

            // The update and all inserts run in one call; this page treats a return of 0 as
            // success.
            int flag = conn.ExecSQL(sql_update + sql_r);

            if (flag == 0)
            {
                string ip;
                // The forwarded-for header is used only when both Via and X-Forwarded-For are
                // present; otherwise the direct remote address is logged.
                if (Request.ServerVariables["HTTP_VIA"] != null && Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != null)
                {
                    ip = Request.ServerVariables["HTTP_X_FORWARDED_FOR"].ToString();
                }
                else
                {
                    ip = Request.ServerVariables["REMOTE_ADDR"].ToString();
                }
                string sql2 = "insert mis_action_log (source_sort,source_id,inputor,user_dept,input_time,user_IP,description) Values('CRM操作','" + SqlEscape(client_flow_id) + "','" + SqlEscape(this.user_username) + "','" + SqlEscape(this.user_dept) + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + SqlEscape(ip) + "','" + SqlEscape(this.user_name) + "添加拜访记录')";
                conn.ExecSQL(sql2);

                htmEnd.GetAlert("添加拜访记录成功！");
                // After the alert, the page writes a script that closes its window.
                Response.Write("<script type=\"text/javascript\" language=\"javascript\">window.close();</script>");
            }
            else
            {
                // On failure, the complete SQL batch is saved under info_code CRM_error for the
                // current user so it can be examined later.
                string sql_test = "insert all_personal_value (info_code,username,M_value) Values ('CRM_error','" + SqlEscape(this.user_username) + "','" + SqlEscape(sql_update + sql_r) + "')";
                conn.ExecSQL(sql_test);

                htmEnd.GetAlert("添加拜访记录失败，请检查表单填写是否正确！");
            }


        }
    }
    //获取审核人
    private string get_check_username(string rType)
    {
        // Finds the reviewers for a visit purpose by its name: fixed users from template_content3
        // plus users holding the positions listed in template_content5. Only the first matching
        // row is used, and "" is returned when there is none.
        string result = "";

        string check_username = "";

        DbConnNameSpace.DbConn conn = new DbConnNameSpace.DbConn();

        string sql = "select template_content3,template_content5 from cdm_base_inf where sort_id='1005' and sort_content_name='" + SqlEscape(rType) + "'";
        DataSet ds = conn.GetDataSet(sql, "menuTable");
        DataTable dt = ds.Tables["menuTable"];
        if (dt.Rows.Count > 0)
        {
            string username_str = dt.Rows[0]["template_content3"].ToString();
            // Trims one comma at each end, then collapses doubled commas. For example, ",a,,b,"
            // becomes "a,,b" and then "a,b".
            if (username_str + "CS" != "CS" && Left(username_str, 1) == ",")
            {
                username_str = Right(username_str, username_str.Length - 1);
            }

            if (username_str + "CS" != "CS" && Right(username_str, 1) == ",")
            {
                username_str = Left(username_str, username_str.Length - 1);
            }

            check_username = username_str.Replace(",,", ",");
            string position = dt.Rows[0]["template_content5"].ToString();

            // If position users "c,d" are found, "a,b" becomes "a,b,c,d". If there are no fixed
            // users, "" + ",c" gives ",c", which the next step trims to "c".
            if (position + "CS" != "CS")
            {
                string position_username = get_position_username(position);
                if (position_username != "")
                {
                    check_username = check_username + "," + position_username;
                }

                if (check_username + "CS" != "CS" && Left(check_username, 1) == ",")
                {
                    check_username = Right(check_username, check_username.Length - 1);
                }

                if (check_username + "CS" != "CS" && Right(check_username, 1) == ",")
                {
                    check_username = Left(check_username, check_username.Length - 1);
                }
            }
        }

        result = check_username;
        return result;
    }
    //根据职位获取对应的审核人
    private string get_position_username(string position)
    {
        // Turns a comma list of position codes into a comma list of active usernames holding any
        // of those positions as main or assist position, excluding the current user.
        string result = "";
        if (position + "CS" != "CS")
        {
            // The token ",01_999999," is replaced by the current user's position code with its
            // last ten characters removed, which happens only when that code is longer than nine
            // characters. Because the token includes both commas, it is only replaced where the
            // list has a comma on each side of it.
            if (this.user_position_all_code.Length > 9)
            {
                string position_s = Left(this.user_position_all_code, this.user_position_all_code.Length - 10);
                position = position.Replace(",01_999999,", "," + position_s + ",");
            }
            if (position + "CS" != "CS" && Left(position, 1) == ",")
            {
                position = Right(position, position.Length - 1);
            }

            if (position + "CS" != "CS" && Right(position, 1) == ",")
            {
                position = Left(position, position.Length - 1);
            }

            // Each comma becomes an OR clause. For example, "p1,p2" gives position_all_code='p1'
            // or position_all_code='p2', and the same for assist_position_all_code.
            string position_s1 = SqlEscape(position).Replace(",", "' or position_all_code='");
            string position_s2 = SqlEscape(position).Replace(",", "' or assist_position_all_code='");

            DbConnNameSpace.DbConn conn = new DbConnNameSpace.DbConn();
            string sql = "select username from userinf_view where (position_all_code='" + position_s1 + "' or assist_position_all_code='" + position_s2 + "') and username<>'" + SqlEscape(this.user_username) + "' and forbid='no';";
            DataSet ds = conn.GetDataSet(sql, "positionTable");
            DataTable dt = ds.Tables["positionTable"];
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string username = dt.Rows[i]["username"].ToString();
                    // Builds ",u1,u2"; the leading comma is trimmed below.
                    result = result + "," + username;
                }
            }
        }

        if (result + "CS" != "CS" && Left(result, 1) == ",")
        {
            result = Right(result, result.Length - 1);
        }

        if (result + "CS" != "CS" && Right(result, 1) == ",")
        {
            result = Left(result, result.Length - 1);
        }

        return result;
    }

    //获取客户联系人信息
    private void get_client_contact_info(string client_code)
    {
        // Only contacts with contact_status '1' are listed. Each contact gets a checkbox and two
        // hidden fields numbered from 1, with names HTML-encoded, and entries are joined by "、".
        DbConnNameSpace.DbConn conn = new DbConnNameSpace.DbConn();
        string sql = "select contact_flow_id,contact_name,contact_nick_name,contact_email from cdm_client_contact_inf where belong_client_flow_id='" + SqlEscape(client_code) + "' and contact_status='1'";
        DataSet ds = conn.GetDataSet(sql, "menuTable");
        DataTable dt = ds.Tables["menuTable"];
        if (dt.Rows.Count > 0)
        {
            int k = 1;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string contact_flow_id = dt.Rows[i]["contact_flow_id"].ToString();
                string contact_name = dt.Rows[i]["contact_name"].ToString();
                string contact_nick_name = dt.Rows[i]["contact_nick_name"].ToString();
                string contact_email = dt.Rows[i]["contact_email"].ToString();
                this.client_contact_list = client_contact_list + "、<input type=\"checkbox\" name=\"f_contact_" + k + "\" id=\"f_contact_" + k + "\" value=\"\" onclick=\"javascript:change_follow_up_contact_list_f();\" runat=\"server\"/><font color=DarkBlue>" + HttpUtility.HtmlEncode(contact_name) + "</font><font color=gray>&lt;" + HttpUtility.HtmlEncode(contact_nick_name) + "&gt;</font><input type=\"hidden\" name=\"f_contact_code_" + k + "\" id=\"f_contact_code_" + k + "\" value=\"" + HttpUtility.HtmlEncode(contact_flow_id) + "\"/><input type=\"hidden\" name=\"f_contact_name_" + k + "\" id=\"f_contact_name_" + k + "\" value=\"" + HttpUtility.HtmlEncode(contact_name) + "\"/>";
                k = k + 1;
            }

            if (client_contact_list + "CS" != "CS" && Left(client_contact_list, 1) == "、")
            {
                client_contact_list = Right(client_contact_list, client_contact_list.Length - 1);
            }

            if (client_contact_list + "CS" != "CS" && Right(client_contact_list, 1) == "、")
            {
                client_contact_list = Left(client_contact_list, client_contact_list.Length - 1);
            }
        }

        // Set even when the client has no contacts, giving 0; it equals the highest f_contact_
        // index written above.
        contact_count.Value = dt.Rows.Count.ToString();
    }
    //获取用户信息
    private void get_user_info(string username)
    {
        // With no matching row, all four user fields keep their initial values.
        string sql = "select name,userdept,position_all_code,assist_position_all_code from userinf_view where username='" + SqlEscape(username) + "'";
        DbConnNameSpace.DbConn conn = new DbConnNameSpace.DbConn();
        DataSet ds = conn.GetDataSet(sql, "menuTable");
        DataTable dt = ds.Tables["menuTable"];
        if (dt != null && dt.Rows.Count > 0)
        {
            this.user_name = dt.Rows[0]["name"].ToString();
            this.user_dept = dt.Rows[0]["userdept"].ToString();
            this.user_position_all_code = dt.Rows[0]["position_all_code"].ToString();
            this.user_assist_position_all_code = dt.Rows[0]["assist_position_all_code"].ToString();
            if (this.user_assist_position_all_code + "CS" == "CS")
            {
                this.user_assist_position_all_code = "jalnevik2015";
            }
        }
    }
    //获取客户信息
    private void get_client_code(string cId)
    {
        // With no matching client, c_code and c_name stay empty and the later lookups run with an
        // empty code.
        string sql = "select c_flow_id,cCompany from CRM_client where cId='" + SqlEscape(cId) + "'";
        DbConnNameSpace.DbConn conn = new DbConnNameSpace.DbConn();
        DataSet ds = conn.GetDataSet(sql, "menuTable");
        DataTable dt = ds.Tables["menuTable"];
        if (dt != null && dt.Rows.Count > 0)
        {
            c_code = dt.Rows[0]["c_flow_id"].ToString();
            c_name = dt.Rows[0]["cCompany"].ToString();
        }
    }
    //判断用户是否拥有查看该客户资料的权限
    private int get_client_info_view_popedom(string client_code)
    {
        // Returns 1 when the client row meets any grant. The client may be unprotected, or
        // protected and owned by the user. The user may be in edit_username, or the user's main or
        // assist position may be in edit_position_code. Or the owner's position code may extend
        // the user's own: with LIKE, "_" matches any single character and "%" the rest, so code
        // "01_02" matches an owner code "01_02_05".
        int result = 0;
        DbConnNameSpace.DbConn conn = new DbConnNameSpace.DbConn();
        string position_code = this.user_position_all_code + "CS" == "CS" ? "jalnevik2015" : this.user_position_all_code;
        // The right outer joins keep the client row even when its owner has no userinf or position
        // record; in that case only the conditions on CRM_client can match.
        string sql = "SELECT CRM_client.cid FROM mis_position RIGHT OUTER JOIN userinf ON mis_position.inner_id = userinf.position_inner_id RIGHT OUTER JOIN CRM_client ON userinf.username = CRM_client.cUsername where CRM_client.c_flow_id='" + SqlEscape(client_code) + "' and (CRM_client.client_protect_status='0' or (CRM_client.client_protect_status='1' and cUsername='" + SqlEscape(this.user_username) + "') or CRM_client.edit_username like '%," + SqlEscape(this.user_username) + ",%' or CRM_client.edit_position_code like '%," + SqlEscape(position_code) + ",%' or CRM_client.edit_position_code like '%," + SqlEscape(this.user_assist_position_all_code) + ",%' or mis_position.position_all_code like '" + SqlEscape(position_code) + "_%' or mis_position.position_all_code like '" + SqlEscape(this.user_assist_position_all_code) + "_%')";
        DataSet ds = conn.GetDataSet(sql, "menuTable");
        DataTable dt = ds.Tables["menuTable"];
        if (dt.Rows.Count > 0)
        {
            result = 1;
        }
        return result;
    }
    //获取拜访方式下拉列表
    private void get_rKind(string detail_list)
    {
        // The first item has an empty value, so the posted rKind stays empty when nothing is
        // chosen.
        rKind.Items.Add(new ListItem("请选择", ""));
        // ",," contains no regex metacharacters, so this splits on the literal pair. For example,
        // "Phone,,Visit" gives two items.
        string[] detail_list_array = System.Text.RegularExpressions.Regex.Split(detail_list, ",,", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        for (int j = 0; j < detail_list_array.Length; j++)
        {
            rKind.Items.Add(new ListItem(detail_list_array[j], detail_list_array[j]));
        }
    }

    //拜访类型级联通用函数
    private void get_rType_list()
    {
        DbConnNameSpace.DbConn conn = new DbConnNameSpace.DbConn();
        // Only active (state '0') level-2 purposes are listed, in sort_number order. Index k ties
        // each checkbox check_rtype_k to its hidden panel div_rtype_k, and that panel holds the
        // rtype_name_k, rtype_no_k, follow_up_effectk and follow_up_resultk fields that add_info
        // reads back.
        string sql = "select sort_content_name from cdm_base_inf where state='0' and sort_id='1005' and sort_level='2' order by sort_number asc";
        DataSet ds = conn.GetDataSet(sql, "menuTable");
        DataTable dt = ds.Tables["menuTable"];
        if (dt.Rows.Count > 0)
        {
            int k = 1;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string sort_content_name = dt.Rows[i]["sort_content_name"].ToString();
                // One effect-option query runs for each purpose, because each panel needs its own
                // uniquely named select.
                string follow_up_effect = get_follow_up_effect(k);
                this.rType_list = rType_list + "、<input type=\"checkbox\" name=\"check_rtype_" + k + "\" id=\"check_rtype_" + k + "\" value=\"" + sort_content_name + "\" onclick=\"javascript:check_rtype();\" runat=\"server\"/><font color=DarkBlue>" + sort_content_name + "</font>";
                this.div_follow_up = div_follow_up + "<div name=\"div_rtype_" + k + "\" id=\"div_rtype_" + k + "\" style=\"display:none;\"><br/><table border=\"1\" width=\"100%\" cellspacing=\"0\" cellpadding=\"0\" bordercolorlight=\"#AAAAAA\" bordercolordark=\"#AAAAAA\" style=\"border-collapse: collapse;\" align=\"center\" bgcolor=\"#FFFFFF\">";

                this.div_follow_up = div_follow_up + "<tr><td height=\"24px\" class=\"category\" width=\"20%\">拜访目的：</td><td height=\"24px\" class=\"tdtext\" width=\"30%\">" + sort_content_name + "<input type=\"hidden\" name=\"rtype_name_" + k + "\" id=\"rtype_name_" + k + "\" value=\"" + sort_content_name + "\"><input type=\"hidden\" name=\"rtype_no_" + k + "\" id=\"rtype_no_" + k + "\" value=\"" + k + "\"></td><td height=\"24px\" class=\"category\" width=\"20%\">拜访成效：</td><td height=\"24px\" class=\"tdtext\" width=\"30%\">" + follow_up_effect + "</td></tr>";
                // The textarea stays hidden; the editor iframe receives its id through the query
                // string.
                this.div_follow_up = div_follow_up + "<tr><td class=\"category\">拜访结果：</td><td align=\"left\" colspan=\"3\"><textarea class=\"textarea\" name=\"follow_up_result" + k + "\" id=\"follow_up_result" + k + "\" cols=\"0\" rows=\"0\" style=\"display:none;\"></textarea><iframe id=\"richedit_cInfo\" name=\"richedit_cInfo\" src=\"../simple_editor/editor.htm?id=follow_up_result" + k + "&upload=1&filepath=personal\" frameborder=\"0\" scrolling=\"no\" width=\"100%\" height=\"200px;\"></iframe></td></tr>";
                this.div_follow_up = div_follow_up + "</table></div>";
                k = k + 1;
            }

            if (rType_list + "CS" != "CS" && Left(rType_list, 1) == "、")
            {
                rType_list = Right(rType_list, rType_list.Length - 1);
            }

            if (rType_list + "CS" != "CS" && Right(rType_list, 1) == "、")
            {
                rType_list = Left(rType_list, rType_list.Length - 1);
            }
        }
        // add_info scans panels 1 to this count when matching checked names.
        rtype_count.Value = dt.Rows.Count.ToString();
    }
    //拜访成效联动
    private string get_follow_up_effect(int no_i)
    {
        // Builds a select named follow_up_effect plus the panel number. Unlike the purposes, its
        // options are not filtered by state, and if the query returns no rows the select has no
        // options.
        string result = "<select size=\"1\" name=\"follow_up_effect" + no_i + "\" id=\"follow_up_effect" + no_i + "\" style=\"width:99%;background-color:#FFFFAA;\">";
        string sql_1 = "select sort_content_name from cdm_base_inf where sort_id='1006' and sort_level=2 order by sort_number asc";
        DbConnNameSpace.DbConn conn = new DbConnNameSpace.DbConn();
        DataSet ds_1 = conn.GetDataSet(sql_1, "menuTable");
        DataTable dt_1 = ds_1.Tables["menuTable"];
        if (dt_1 != null && dt_1.Rows.Count > 0)
        {
            for (int j = 0; j < dt_1.Rows.Count; j++)
            {
                result = result + "<option value=\"" + dt_1.Rows[j]["sort_content_name"].ToString() + "\">" + dt_1.Rows[j]["sort_content_name"].ToString() + "</option>";
            }
        }

        result = result + "</select>";
        return result;
    }

    //拜访特定的基础信息
    private string get_base_inf_detail(string base_inf)
    {
        // Maps a base-info key to its sort_id and returns the level-2 names joined by ",,". For
        // example, names A and B give ",,A,,B", which is trimmed to "A,,B".
        string result = "";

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
        string sql = "select sort_content_name from cdm_base_inf where sort_id='" + sort_id + "' and sort_level=2 order by sort_number asc";
        DbConnNameSpace.DbConn conn = new DbConnNameSpace.DbConn();
        DataSet ds = conn.GetDataSet(sql, "menuTable");
        DataTable dt = ds.Tables["menuTable"];
        if (dt != null && dt.Rows.Count > 0)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                result = result + ",," + dt.Rows[i]["sort_content_name"].ToString();
            }

            if (result + "CS" != "CS" && Left(result, 2) == ",,")
            {
                result = Right(result, result.Length - 2);
            }

            if (result + "CS" != "CS" && Right(result, 2) == ",,")
            {
                result = Left(result, result.Length - 2);
            }
        }

        return result;
    }

    //计划完成状态
    private string GetrDoneText(string info_stauts)
    {
        // Status "1" and status "4" each get their own label; any other value, including null,
        // gets the default label.
        string result = "<font color=\"blue\">未完成</font>";
        if (info_stauts + "CS" == "1CS")
        {
            result = "<font color=\"green\">已结案</font>";
        }
        if (info_stauts + "CS" == "4CS")
        {
            result = "<font color=\"gray\">作废</font>";
        }

        return result;
    }

    /// <summary>
    /// Returns the first length characters; an empty param returns "" whatever length is. Otherwise
    /// length must not exceed param.Length, or Substring throws.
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
    /// Returns the last length characters, under the same rules as Left.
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
    /// Doubles single quotes, e.g. "O'Brien" becomes "O''Brien". Null stays null, and concatenating
    /// null into the SQL adds nothing, so the column receives an empty literal.
    /// </summary>
    private string SqlEscape(string value)
    {
        return value == null ? null : value.Replace("'", "''");
    }
}
