/*
 * Shows one CRM visit record with its reply thread, and lets the current user post a reply or,
 * with the right permissions, close the record. Page_Load first checks the record id and three
 * permission codes. It then loads the user's profile, decides whether the user may see this record
 * and whether the close button shows, and fills hidden fields and HTML fragments from the record,
 * the attendance punches and earlier replies. On postback, save_info merges and de-duplicates the
 * posted recipient lists, writes the reply and updates the record in one SQL batch. It then sends
 * mail and push notices to the recipients other than the sender. get_user_info must run before the
 * access queries, which use the position codes it sets, and get_record_info must run before
 * save_info, which reads the rId control it fills.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Net.Mail;




public partial class MIS_crm_client_trace_follow_up_feedback : System.Web.UI.Page
{
    /// <summary>
    /// Login name from the "oabusyusername" cookie, read when the page object is built. A missing
    /// cookie gives an empty name, for which get_user_info finds no row, so the profile fields keep
    /// their initial values.
    /// </summary>
    protected string user_username = HttpContext.Current.Request.Cookies["oabusyusername"] == null ? "" : HttpContext.Current.Request.Cookies["oabusyusername"].Value;
    protected string user_name = "";
    protected string user_dept = "";
    /// <summary>
    /// Both position codes start from a fixed value, and get_user_info puts it back when the stored
    /// code is empty. This keeps the prefix patterns code + "_%" in the access queries from
    /// shrinking to "_%", which would match every non-empty position code.
    /// </summary>
    protected string user_assist_position_all_code = "jalnevik2015";
    protected string user_position_all_code = "jalnevik2015";
    //图片附件分割线
    protected string upload_img1 = "";
    /// <summary>
    /// Thumbnail link HTML for each of the record's three picture columns, left empty when the
    /// column is empty; get_record_info fills them.
    /// </summary>
    protected string upload_img2 = "";
    protected string upload_img3 = "";

    /// <summary>
    /// The visitor's attendance punches on the visit day as "time－address" items joined by "、", or
    /// a no-data message; set by get_record_info.
    /// </summary>
    protected string kaoqin_info = "";

    /// <summary>
    /// Header and result-frame HTML, produced in Page_Load by the BackGround helper.
    /// </summary>
    protected string index_top_content = "";
    protected string search_result_up_content = "";
    protected string search_result_down_content = "";

    /// <summary>
    /// Table rows of the reply thread, newest first, built by get_feedback_list.
    /// </summary>
    protected string feedback_list = "";

    protected string div_follow_up = "";
    //权限
    protected int popedom101724;
    /// <summary>
    /// Permission levels for codes 19.101724 (view every record), 19.101749 (use this page) and
    /// 19.101750 (close records), as the messages in Page_Load name them; any value below 1 is
    /// treated as not granted.
    /// </summary>
    protected int popedom101749;
    protected int popedom101750;

    protected void Page_Load(object sender, EventArgs e)
    {
        new UserEfficacyNameSpace.UserEfficacy().GetUserEfficacy();
        string record_innerid = Request["record_innerid"];
        //获取数据中心相关链接及对象        

        HtmEndNameSpace.HtmEnd HtmEnd_ns = new HtmEndNameSpace.HtmEnd();
        // Appending "CS" turns null and empty alike into "CS", so this single comparison rejects a
        // missing or blank record id. The same idiom serves as the null-or-empty test all through
        // the file.
        if (record_innerid + "CS" == "CS")
        {
            HtmEnd_ns.GetHtmEnd("联系人ID参数传入错误！");
        }
        // Ids longer than 20 characters are refused before they reach any query.
        if (record_innerid.Length > 20)
        {
            HtmEnd_ns.GetHtmEnd("参数非法赋值！");
        }
        UserPopedomNameSpace.UserPopedom UserPopedom_ns = new UserPopedomNameSpace.UserPopedom();
        popedom101724 = UserPopedom_ns.Get_userpopedom("19.101724");
        popedom101749 = UserPopedom_ns.Get_userpopedom("19.101749");
        popedom101750 = UserPopedom_ns.Get_userpopedom("19.101750");
        // Without 19.101749 the page ends with a message that names the missing code.
        if (popedom101749 < 1)
        {
            HtmEnd_ns.GetHtmEnd("你未被授权访问本页面，如有需要请联系你的主管领导解决！19.101749添加拜访跟进");
        }

        //获取用户人事信息
        get_user_info(user_username);

        // Holders of 19.101724 may see every record. Other users pass only if
        // get_client_trace_view_popedom finds a matching ownership or sharing rule, and that query
        // depends on the position codes get_user_info has just loaded.
        int client_trace_view_popedom = 0;
        if (popedom101724 < 1)
        {
            client_trace_view_popedom = get_client_trace_view_popedom(record_innerid);
        }
        else
        {
            client_trace_view_popedom = 1;
        }
        if (client_trace_view_popedom < 1)
        {
            HtmEnd_ns.GetHtmEnd("无查看该拜访记录的权限，请先开通19.101724查看所有客户信息权限！");
        }


        BackGroundNameSpace.BackGround BackGround_ns = new BackGroundNameSpace.BackGround();
        // The header gets the page title and breadcrumb; the result frame is split into an upper
        // and a lower fragment that wrap the content.
        index_top_content = BackGround_ns.Index_top("拜访记录跟进回复", "当前位置：CRM->&nbsp;拜访管理", "8769", "", "");
        string search_result_sort = "";
        search_result_up_content = BackGround_ns.Search_result_up("查询结果", search_result_sort);
        search_result_down_content = BackGround_ns.Search_result_down();


        int finish_popedom = 0;
        // finish_popedom is 1 when the visitor's position code begins with the current user's main
        // or assist code and is longer. Together with 19.101750 it decides both whether the close
        // button shows and whether a posted "finish" is carried out, so the server check does not
        // rest on the button alone.
        finish_popedom = get_finish_popedom(record_innerid);
        if (popedom101750 > 0 && finish_popedom > 0)
        {
            finish_button.Visible = true;
        }
        else
        {
            finish_button.Visible = false;
        }

        // get_record_info runs on every request, postbacks included, and before save_info. It
        // resets the server controls from the database, so save_info reads rId from the stored
        // record, while the recipient fields it needs come straight from Request.Form.
        get_record_info(record_innerid);
        if (IsPostBack)
        {
            string submit_str = Request.Form["submit_str"];
            // "feedback" saves an ordinary reply with state 2; "finish" closes the record with
            // state 1 and needs the same two checks that show the button.
            if (submit_str == "feedback")
            {
                save_info(2);
            }
            if (submit_str == "finish" && popedom101750 > 0 && finish_popedom > 0)
            {
                save_info(1);
            }
        }
    }



    /// <summary>
    /// r_state is written to record_status: 1 closes the record, 2 marks a reply. submit_str is
    /// read again so that any other posted action does nothing.
    /// </summary>
    private void save_info(int r_state)
    {
        string submit_str = Request.Form["submit_str"];
        if (submit_str == "feedback" || submit_str == "finish")
        {
            DbConnNameSpace.DbConn DbConn_ns = new DbConnNameSpace.DbConn();
            HtmEndNameSpace.HtmEnd HtmEnd_ns = new HtmEndNameSpace.HtmEnd();
            ClearHttpNameSpace.ClearHttp ClearHttp_ns = new ClearHttpNameSpace.ClearHttp();
            ClearHtmlNamespace.ClearHtml ClearHtml_ns = new ClearHtmlNamespace.ClearHtml();
            HtmlToNtextNameSpace.HtmlToNtext HtmlToNtext_ns = new HtmlToNtextNameSpace.HtmlToNtext();

            string record_innerid = Request["record_innerid"];

            string client_name = Request.Form["client_name"];
            string rId = this.rId.Value;
            string source_sort = "CDM客户信息交互";
            string feedbackor = user_name;
            string feedback_dept = user_dept;
            string feedback_user_IP;
            // The forwarded-for header is stored only when a Via header is present as well;
            // otherwise the connection's remote address is stored.
            if (Request.ServerVariables["HTTP_VIA"] != null && Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != null) feedback_user_IP = Request.ServerVariables["HTTP_X_FORWARDED_FOR"].ToString(); else feedback_user_IP = Request.ServerVariables["REMOTE_ADDR"].ToString();
            string feedback_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            string feedback_content = "";
            // Closing appends a note with the user's name, so an empty text is still accepted. A
            // plain reply whose text is empty once HTML is stripped is rejected.
            if (r_state == 1)
            {
                feedback_content = ClearHttp_ns.GetClearHttp(Request.Form["feedback_content"].ToString());
                feedback_content = feedback_content + "(" + user_name + "结案本拜访记录)";
            }
            else
            {
                feedback_content = ClearHttp_ns.GetClearHttp(Request.Form["feedback_content"].ToString());
                //反馈内容不能为空
                if (ClearHtml_ns.GetClearHtml(feedback_content) + "CS" == "CS")
                {
                    HtmEnd_ns.GetHtmEnd("请填入需要回复的内容！");
                }
            }
            //发送人，处理完之后，发送人是不包含拜访人和客户主管的ID，但包含“反馈发送至”里面的人员ID
            string popedom_username = Request.Form["popedom_username"];
            string popedom_name = Request.Form["popedom_name"];
            string zf_username_old = Request.Form["zf_username_old"];
            string zf_name_old = Request.Form["zf_name_old"];

            // send_username and send_user are parallel recipient lists taken from the form's
            // send-to fields: login names separated by "," and display names separated by "、".
            string send_username = Request.Form["send_username"];
            string send_user = Request.Form["send_user"];

            string rUsername = Request.Form["rUsername"];
            string rUser = Request.Form["rUser"];
            //处理完之后，发送人是不包含拜访人和客户主管的ID，但包含“反馈发送至”里面的人员ID
            if (rUsername + "CS" != user_username + "CS")
            {
                // The visitor is added unless the visitor is the one replying. The Replace
                // collapses the empty slot this leaves: with send_username "u2" the result is
                // ",u1,u2", with "" it is ",u1,", and with ",u2" the result ",u1,,u2" becomes
                // ",u1,u2".
                send_username = "," + rUsername + "," + send_username;
                send_user = rUser + "、" + send_user;
                // 去除重复用户
                send_username = send_username.Replace(",,", ",");
            }

            if (popedom_username + "CS" != "CS")
            {
                // The record's sharing list, posted back from the hidden field, is put in front of
                // the recipients in the same way.
                send_username = popedom_username + "," + send_username;
                send_user = popedom_name + "、" + send_user;
                // 去除重复用户
                send_username = send_username.Replace(",,", ",");
            }
            //处理完之后，发送人是包含拜访人和客户主管的ID，包含“反馈发送至”里面的人员ID
            string all_send_username = send_username;
            // all_send_username also takes in the record's earlier forward list (zf_username_old),
            // so the stored forward list keeps its earlier names. Mail and notices go only to
            // send_username.
            string all_send_user = send_user;
            if (zf_username_old + "CS" != "CS")
            {
                all_send_username = zf_username_old + "," + send_username;
                all_send_user = zf_name_old + "、" + send_user;
                // 去除重复用户
                all_send_username = all_send_username.Replace(",,", ",");
            }

            // 去除重复用户
            if (send_username + "CS" != "CS")
            {
                //office_names表示去掉重复用户的姓名列表
                string office_names = "";
                // Each token is appended only if ",kept," does not yet contain ",token,", and a
                // stray comma at either edge is trimmed after each append. Empty tokens drop out:
                // while nothing is kept, ",," is found in ",,", and a later empty token leaves a
                // trailing comma that is trimmed. Example: "a,,b,a" gives "a,b".
                string[] strSite = send_username.Split(',');
                for (int i = 0; i < strSite.Length; i++)
                {
                    string searchStr = "," + office_names + ",";
                    if (searchStr.IndexOf("," + strSite[i] + ",") <= -1)
                    {
                        office_names = office_names + "," + strSite[i];
                        if (office_names + "CS" != "CS" && Left(office_names, 1) == ",")
                        {
                            office_names = Right(office_names, office_names.Length - 1);
                        }
                        if (office_names + "CS" != "CS" && Right(office_names, 1) == ",")
                        {
                            office_names = Left(office_names, office_names.Length - 1);
                        }
                    }
                }
                send_username = office_names;
            }

            // 去除重复用户
            if (send_user + "CS" != "CS")
            {
                string office_ids = "";
                // The same de-duplication runs on the display names, split on "、". The two lists
                // are de-duplicated separately.
                string[] strSite_2 = send_user.Split('、');
                for (int i = 0; i < strSite_2.Length; i++)
                {
                    string searchStr = "、" + office_ids + "、";
                    if (searchStr.IndexOf("、" + strSite_2[i] + "、") <= -1)
                    {
                        office_ids = office_ids + "、" + strSite_2[i];
                        if (office_ids + "CS" != "CS" && Left(office_ids, 1) == "、")
                        {
                            office_ids = Right(office_ids, office_ids.Length - 1);
                        }
                        if (office_ids + "CS" != "CS" && Right(office_ids, 1) == "、")
                        {
                            office_ids = Left(office_ids, office_ids.Length - 1);
                        }
                    }
                }
                send_user = office_ids;
            }

            if (all_send_username + "CS" != "CS")
            {
                //office_names表示去掉重复用户的姓名列表
                string office_names = "";
                // The same de-duplication runs on the full login-name list that will be stored on
                // the record.
                string[] strSite = all_send_username.Split(',');
                for (int i = 0; i < strSite.Length; i++)
                {
                    string searchStr = "," + office_names + ",";
                    if (searchStr.IndexOf("," + strSite[i] + ",") <= -1)
                    {
                        office_names = office_names + "," + strSite[i];
                        if (office_names + "CS" != "CS" && Left(office_names, 1) == ",")
                        {
                            office_names = Right(office_names, office_names.Length - 1);
                        }
                        if (office_names + "CS" != "CS" && Right(office_names, 1) == ",")
                        {
                            office_names = Left(office_names, office_names.Length - 1);
                        }
                    }
                }
                // The stored list is wrapped in commas, e.g. ",a,b,", so the access query's
                // pattern like '%,user,%' also matches the first and the last name.
                office_names = "," + office_names + ",";
                all_send_username = office_names;
            }


            if (all_send_user + "CS" != "CS")
            {
                string office_ids = "";
                string[] strSite_2 = all_send_user.Split('、');
                for (int i = 0; i < strSite_2.Length; i++)
                {
                    string searchStr = "、" + office_ids + "、";
                    if (searchStr.IndexOf("、" + strSite_2[i] + "、") <= -1)
                    {
                        office_ids = office_ids + "、" + strSite_2[i];
                        if (office_ids + "CS" != "CS" && Left(office_ids, 1) == "、")
                        {
                            office_ids = Right(office_ids, office_ids.Length - 1);
                        }
                        if (office_ids + "CS" != "CS" && Right(office_ids, 1) == "、")
                        {
                            office_ids = Left(office_ids, office_ids.Length - 1);
                        }
                    }
                }
                all_send_user = office_ids;
            }
            //转发至那些回复信息里显示发送至谁
            if (send_user + "CS" != "CS")
            {
                // The note naming the forward recipients goes only into the stored text; the mail
                // below quotes the posted reply without it.
                feedback_content = feedback_content + "<br><br><font color=gray>（本回复已经转发至：" + send_user + "）</font>";
            }
            feedback_content = HtmlToNtext_ns.GetNtext(feedback_content);

            // The reply row, the record update and, when closing, the browse-log deletion go to
            // ExecSQL as one text batch; a return of 0 is treated as success.
            string sqlStr_1 = "insert into scm_feedback (source_sort,source_id,feedbackor,feedback_dept,feedback_user_IP,feedback_time,feedback_content) values ('" + source_sort + "','" + sql_safe(rId) + "','" + sql_safe(feedbackor) + "','" + sql_safe(feedback_dept) + "','" + sql_safe(feedback_user_IP) + "','" + feedback_time + "','" + feedback_content + "');";
            string sqlStr_2 = "";
            // The record keeps a copy of the latest reply with its author and time, and
            // record_status takes r_state.
            sqlStr_2 = "update CRM_records set zf_username='" + sql_safe(all_send_username) + "',zf_name='" + sql_safe(all_send_user) + "',record_status='" + r_state + "',last_feedback_content='" + feedback_content + "',last_feedback_username='" + sql_safe(user_username) + "',last_feedback_user='" + sql_safe(user_name) + "',last_feedback_time='" + feedback_time + "' where record_innerid='" + sql_safe(record_innerid) + "';";
            string sqlStr_3 = "";
            if (r_state == 1)
            {
                sqlStr_3 = "delete from crm_file_brower_log where file_id='" + sql_safe(record_innerid) + "';";
                //结案要清空附件浏览记录
            }
            int Return_int = DbConn_ns.ExecSQL(sqlStr_1 + sqlStr_2 + sqlStr_3);
            if (Return_int == 0)
            {
                //发送邮件AND发送短信
                Send_in_mailNamespace.Send_in_mail Send_in_mail_ns = new Send_in_mailNamespace.Send_in_mail();
                Send_getuiNamespace.Send_getui Send_getui_ns = new Send_getuiNamespace.Send_getui();
                Save_app_messageNamespace.Save_app_message Save_app_message_ns = new Save_app_messageNamespace.Save_app_message();
                AllAroundinfoNameSpace.AllAroundinfo AllAroundinfo_ns = new AllAroundinfoNameSpace.AllAroundinfo();
                // SITE_PATH is put after "@" on each login name to form the mail recipient list.
                string SITE_PATH = AllAroundinfo_ns.Get_allaroundinfo(100022, 0);
                // 去除当前登录人邮件发送
                string to_email_user = send_username;
                if (send_username + "CS" != "CS")
                {
                    // Edge commas are trimmed and doubled commas collapsed. The current user is
                    // then removed by deleting "user," from the list with a comma appended.
                    // Example for current user u1: "u1,u2" becomes "u1,u2,", then "u2,", which
                    // trims to "u2".
                    if (to_email_user + "CS" != "CS" && Left(to_email_user, 1) == ",")
                    {
                        to_email_user = Right(to_email_user, to_email_user.Length - 1);
                    }
                    if (to_email_user + "CS" != "CS" && Right(to_email_user, 1) == ",")
                    {
                        to_email_user = Left(to_email_user, to_email_user.Length - 1);
                    }
                    to_email_user = to_email_user.Replace(",,", ",");
                    string office_names_2 = to_email_user + ",";
                    office_names_2 = office_names_2.Replace(user_username + ",", "");
                    if (office_names_2 + "CS" != "CS" && Left(office_names_2, 1) == ",")
                    {
                        office_names_2 = Right(office_names_2, office_names_2.Length - 1);
                    }
                    if (office_names_2 + "CS" != "CS" && Right(office_names_2, 1) == ",")
                    {
                        office_names_2 = Left(office_names_2, office_names_2.Length - 1);
                    }
                    string office_names_3 = office_names_2 + ",";
                    // Every comma, including the one appended last, becomes "@" + SITE_PATH + ",".
                    // For example, "u2" gives "u2@" + SITE_PATH + ",", so every id gets the suffix
                    // and the list ends with a comma.
                    string send_loginIdlist = office_names_3.Replace(",", "@" + SITE_PATH + ",");

                    string email_title = "";
                    if (r_state == 1)
                    {
                        email_title = client_name + "的拜访记录已结案！";
                    }
                    else
                    {
                        email_title = client_name + "的最新拜访记录回复！";
                    }

                    // The mail body links back to this page for the same record and quotes the
                    // posted text after the same HTTP cleaning, passed through GetHtml.
                    string email_content = user_name + "于 " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " 对" + client_name + "的拜访记录进行了回复！<br><br>客户名称：" + client_name + "，拜访编号 ：<a href=\"/mis/crm/client_trace_follow_up_feedback.aspx?record_innerid=" + record_innerid + "\" target=\"_blank\"><span style='color:red;font-size:12pt;font-weight:bold;'>" + record_innerid + "</span></a><br>回复内容：<br>" + HtmlToNtext_ns.GetHtml(ClearHttp_ns.GetClearHttp(Request.Form["feedback_content"].ToString())) + "<br><br><P align=right>点晴MIS系统管理员<br>" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "</P><br><br><br><P align=center><font color=red><b>本信息为点晴MIS系统自动生成，请勿回复！</b></font></P>";
                    Send_in_mail_ns.Send_mail(send_loginIdlist, email_title, email_content);
                }
                //获取未读消息人员名单开始========================
                if (to_email_user + "CS" != "CS")
                {
                    //获取消息id rid, 用于定位消息
                    string message_id = "";
                    message_id = get_messageid(rId);
                    // 去除当前登录人邮件发送
                    string to_sms_username = to_email_user;
                    if (to_sms_username + "CS" != "CS")
                    {
                        // The current user is removed once more, as for mail, which gives the
                        // push-notice list.
                        string office_names_2 = to_sms_username + ",";
                        office_names_2 = office_names_2.Replace(user_username + ",", "");
                        if (office_names_2 + "CS" != "CS" && Left(office_names_2, 1) == ",")
                        {
                            office_names_2 = Right(office_names_2, office_names_2.Length - 1);
                        }
                        if (office_names_2 + "CS" != "CS" && Right(office_names_2, 1) == ",")
                        {
                            office_names_2 = Left(office_names_2, office_names_2.Length - 1);
                        }
                        to_sms_username = office_names_2;
                        if (to_sms_username + "CS" != "CS" && Left(to_sms_username, 1) == ",")
                        {
                            to_sms_username = Right(to_sms_username, to_sms_username.Length - 1);
                        }
                        if (to_sms_username + "CS" != "CS" && Right(to_sms_username, 1) == ",")
                        {
                            to_sms_username = Left(to_sms_username, to_sms_username.Length - 1);
                        }
                        to_sms_username = to_sms_username.Replace(",,", ",");
                        string email_title = "";
                        if (r_state == 1)
                        {
                            email_title = client_name + "的拜访记录已结案！";
                        }
                        else
                        {
                            email_title = client_name + "的拜访记录已有新的回复！";
                        }


                        Send_getui_ns.send_notice(to_sms_username, email_title);

                        // Turns "a,b" into "a' or username='b"; the quotes around it in the SQL
                        // then read username='a' or username='b'.
                        string get_sendidlist = sql_safe(to_sms_username).Replace(",", "' or username='");
                        string delete_sql_logstr = "";
                        // Closing clears the record's whole browse log. A reply clears only the
                        // rows of the replier and of the recipients.
                        if (r_state == 1)
                        {
                            delete_sql_logstr = "delete from crm_file_brower_log where file_id='" + sql_safe(record_innerid) + "';";
                        }
                        else
                        {
                            delete_sql_logstr = "delete from crm_file_brower_log where file_id='" + sql_safe(record_innerid) + "' and (username='" + sql_safe(user_username) + "' or username='" + get_sendidlist + "');";
                        }
                        DbConn_ns.ExecSQL(delete_sql_logstr);
                        //结案的信息，已读人员名单确认为本人，其他人都删除；非结案的话，保留已发送列表。
                        //非结案状态，附件浏览记录人员名单
                        if (r_state != 1)
                        {
                            // For a reply, the recipients are passed to Insert_crm_file_brower_log
                            // under the "follow_up_feedback" kind, together with the record id.
                            Save_app_message_ns.Insert_crm_file_brower_log("follow_up_feedback", record_innerid, to_sms_username);
                        }
                    }
                }

                // On success the response carries a script that shows an alert and closes the
                // window.
                Response.Write("<script type=\"text/javascript\" language=\"javascript\">alert('拜访记录回复成功！');window.close();</script>"); 
            }
            else
            {
                // Reached when ExecSQL returns anything other than 0.
                HtmEnd_ns.GetAlert("拜访记录回复失败，请检查表单填写是否正确！");
            }
        }
    }

    /// <summary>
    /// Loads the record by record_innerid into the page's controls, builds the picture links and
    /// the attendance text, then the reply list keyed by rid. If no row matches, none of these are
    /// filled and feedback_list stays empty.
    /// </summary>
    private void get_record_info(string record_innerid)
    {
        //获取数据中心相关链接及对象        

        HtmlToNtextNameSpace.HtmlToNtext HtmlToNtext_ns = new HtmlToNtextNameSpace.HtmlToNtext();

        DbConnNameSpace.DbConn DbConn_ns = new DbConnNameSpace.DbConn();
        //设置基本信息
        string strSql = "select rid, client_flow_id, client_name, contact_flow_id_list, contact_name_list, rUsername, rUser, rDate, rKind, rType, rResult, rContent,popedom_username,zf_username,zf_name,pic_src1,pic_src2,pic_src3 from CRM_records where record_innerid='" + sql_safe(record_innerid) + "'";
        DataSet ds = DbConn_ns.GetDataSet(strSql, "menuTable");
        DataTable myTable = ds.Tables["menuTable"];
        if (myTable.Rows.Count > 0)
        {
            string rId = myTable.Rows[0]["rid"].ToString();
            // rid is the key that save_info writes as source_id of the reply row and that the
            // reply list is read by.
            this.rId.Value = rId;
            client_flow_id.Value = myTable.Rows[0]["client_flow_id"].ToString();
            client_name.Value = myTable.Rows[0]["client_name"].ToString();

            
            contact_name_list.Value = myTable.Rows[0]["contact_name_list"].ToString();            
            follow_up_time.Value = myTable.Rows[0]["rDate"].ToString();
            rKind.Value = myTable.Rows[0]["rKind"].ToString();
            rUser.Value = myTable.Rows[0]["rUser"].ToString();
            rUsername.Value = myTable.Rows[0]["rUsername"].ToString();
            rType.Value = myTable.Rows[0]["rType"].ToString();
            rResult.Value = myTable.Rows[0]["rResult"].ToString();
            follow_up_result.Text = HtmlToNtext_ns.GetHtml(myTable.Rows[0]["rContent"].ToString());
            popedom_username.Value = myTable.Rows[0]["popedom_username"].ToString();
            // popedom_username holds a comma list of login names; get_popedom_name turns it into
            // display names for both the label and the hidden field.
            popedom_name_lable.Text = get_popedom_name(myTable.Rows[0]["popedom_username"].ToString());
            popedom_name.Value = get_popedom_name(myTable.Rows[0]["popedom_username"].ToString());
            
            // The earlier forward list is kept in hidden fields so that save_info can merge it
            // into the new one.
            zf_username_old.Value = myTable.Rows[0]["zf_username"].ToString();
            zf_name_old.Value = myTable.Rows[0]["zf_name"].ToString();

            if (myTable.Rows[0]["pic_src1"].ToString() + "CS" != "CS")
            {
                // A non-empty picture path becomes a 100x100 thumbnail that links to the full
                // image and falls back to a placeholder image if loading fails.
                upload_img1 = "<a href=" + myTable.Rows[0]["pic_src1"].ToString() + " target=\"_blank\"><img src=" + myTable.Rows[0]["pic_src1"].ToString() + " width=\"100\" height=\"100\" onerror=\"this.src='../images/notfound.gif'\"></a>";
            }
            if (myTable.Rows[0]["pic_src2"].ToString() + "CS" != "CS")
            {
                upload_img2 = "<a href=" + myTable.Rows[0]["pic_src2"].ToString() + " target=\"_blank\"><img src=" + myTable.Rows[0]["pic_src2"].ToString() + " width=\"100\" height=\"100\" onerror=\"this.src='../images/notfound.gif'\"></a>";
            }
            if (myTable.Rows[0]["pic_src3"].ToString() + "CS" != "CS")
            {
                upload_img3 = "<a href=" + myTable.Rows[0]["pic_src3"].ToString() + " target=\"_blank\"><img src=" + myTable.Rows[0]["pic_src3"].ToString() + " width=\"100\" height=\"100\" onerror=\"this.src='../images/notfound.gif'\"></a>";
            }


            // Attendance is looked up for the visitor, not the current user, on the day of the
            // visit.
            kaoqin_info = get_kaoqin_info(myTable.Rows[0]["rUsername"].ToString(), myTable.Rows[0]["rDate"].ToString());

            get_feedback_list(rId);
        }
    }

    /// <summary>
    /// Reads every reply of this record (source_sort plus source_id = rid), newest first, and
    /// appends two table rows per reply to feedback_list; with no replies it sets one placeholder
    /// pair of rows.
    /// </summary>
    private void get_feedback_list(string rid)
    {
        //获取数据中心相关链接及对象        

        HtmlToNtextNameSpace.HtmlToNtext HtmlToNtext_ns = new HtmlToNtextNameSpace.HtmlToNtext();

        DbConnNameSpace.DbConn DbConn_ns = new DbConnNameSpace.DbConn();
        //设置基本信息
        string strSql = "select * from scm_feedback where source_sort='CDM客户信息交互' and source_id='" + sql_safe(rid) + "' order by feedback_time desc";
        DataSet ds = DbConn_ns.GetDataSet(strSql, "menuTable");
        DataTable myTable = ds.Tables["menuTable"];
        if (myTable.Rows.Count > 0)
        {
            for (int i = 0; i < myTable.Rows.Count; i++)
            {
                // After GetHtml, escaped angle brackets and quotes turn back into markup so that
                // stored tags such as the gray forward note render. "Null" becomes a non-breaking
                // space, and paragraph tags become line breaks.
                string feedback_content = HtmlToNtext_ns.GetHtml(myTable.Rows[i]["feedback_content"].ToString());
                feedback_content = feedback_content.Replace("&lt;", "<");
                feedback_content = feedback_content.Replace("&gt;", ">");
                feedback_content = feedback_content.Replace("&quot;", "\"");
                feedback_content = feedback_content.Replace("Null", "&nbsp;");
                feedback_content = feedback_content.Replace("<p>", "");
                feedback_content = feedback_content.Replace("<P>", "");
                feedback_content = feedback_content.Replace("</P>", "<br>");
                feedback_content = feedback_content.Replace("</p>", "<br>");
                string feedback_dept = myTable.Rows[i]["feedback_dept"].ToString();
                string feedback_user = myTable.Rows[i]["feedbackor"].ToString();
                string feedback_time = myTable.Rows[i]["feedback_time"].ToString();
                string feedback_user_IP = myTable.Rows[i]["feedback_user_IP"].ToString();
                string remark = myTable.Rows[i]["remark"].ToString();
                feedback_list = feedback_list + "<tr bgcolor=\"#CCCCCC\"><td colspan=\"2\" height=\"22\" style='border-bottom: none;border-top:1px solid gray;border-right:1px solid gray;border-left:1px solid gray;'><span style=\"color: #444444; font-size: 10pt\">所在部门：" + feedback_dept + "，反馈人：" + feedback_user + "，反馈时间：" + feedback_time + "，IP：" + feedback_user_IP + "</span></td></tr><tr><td colspan=\"2\" height=\"20\" style=\"font-size:10pt;border-bottom:1px solid gray;border-top: none;border-right:1px solid gray;border-left:1px solid gray;word-wrap: break-word;word-break:break-all;white-space:normal;\" width=\"100%\"><br>" + feedback_content + "<br><br></td></tr>";
            }
        }
        else
        {
            feedback_list = "<tr bgcolor=\"#CCCCCC\"><td colspan=\"2\" height=\"20\" style='border-bottom: none;border-top:1px solid gray;border-right:1px solid gray;border-left:1px solid gray;'>&nbsp;</td></tr><tr><td colspan=\"2\" height=\"20\" style='border-bottom:1px solid gray;border-top: none;border-right:1px solid gray;border-left:1px solid gray;' align=center><br>暂无回复！<br><br></td></tr>";
        }
    }

    /// <summary>
    /// Finds the visitor's card number, then the punches between the start of the visit day and the
    /// start of the next day.
    /// </summary>
    private string get_kaoqin_info(string rusername,string rDate)
    {
        string kaoqin_info = "";
        string get_timecard_no_v=""; 
        //获取数据中心相关链接及对象        
        get_timecard_no_v = get_timecard_no(rusername);

        // Both the login name and the date must be non-empty; Convert.ToDateTime throws on date
        // text it cannot parse.
        if(rusername+"CS" != "CS" && rDate+"CS" != "CS")
        {
            DateTime kaoqindate = Convert.ToDateTime(rDate);
            string kaoqindates = kaoqindate.ToString("yyyy-MM-dd");
            // Formatting and parsing again drops the time of day, so the query covers the whole
            // calendar day. A visit at 14:30 gives AttendanceTime from 00:00 that day up to, but
            // not including, 00:00 the next day.
            DateTime kaoqindate2 = Convert.ToDateTime(kaoqindates);
            DateTime dateafter = kaoqindate2.AddDays(1);
            string kaoqindates2 = dateafter.ToString("yyyy-MM-dd");
            string strSql = "select AttendanceTime,address from hr_attendance_time_list where attendance_code='" + sql_safe(get_timecard_no_v) + "' and AttendanceTime>='" + kaoqindates + "' and AttendanceTime<'" + kaoqindates2 + "'";
            DbConnNameSpace.DbConn DbConn_ns = new DbConnNameSpace.DbConn();
            DataSet ds = DbConn_ns.GetDataSet(strSql, "menuTable");
            DataTable myTable = ds.Tables["menuTable"];

            if (myTable != null && myTable.Rows.Count > 0)
            {
                for (int i = 0; i < myTable.Rows.Count; i++)
                {
                    // Each punch adds "、time－address"; the leading "、" is trimmed after the loop.
                    kaoqin_info = kaoqin_info + "、" + myTable.Rows[i]["AttendanceTime"].ToString() + '－' + myTable.Rows[i]["address"].ToString();
                }
            }
            else
            {
                kaoqin_info = "无考勤信息";
            }
        }
        else
        {
            kaoqin_info = "无考勤信息";
        }
        if (kaoqin_info + "CS" != "CS" && Left(kaoqin_info, 1) == "、")
        {
            kaoqin_info = Right(kaoqin_info, kaoqin_info.Length - 1);
        }
        if (kaoqin_info + "CS" != "CS" && Right(kaoqin_info, 1) == "、")
        {
            kaoqin_info = Left(kaoqin_info, kaoqin_info.Length - 1);
        }

        
        return kaoqin_info;
    }

    //获取考勤卡号
    private string get_timecard_no(string rusername)
    {
        // Falls back to the login name itself when the user has no row or an empty card number.
        string timecard_no_inner = rusername;
        string strSql;
        strSql = "select timecard_no from userinf where username='" + sql_safe(rusername) + "'";
        //获取数据中心相关链接及对象        
        DbConnNameSpace.DbConn DbConn_ns = new DbConnNameSpace.DbConn();
        DataSet ds = DbConn_ns.GetDataSet(strSql, "contact_nameTable");
        DataTable myTable = ds.Tables["contact_nameTable"];
        if (myTable != null && myTable.Rows.Count > 0)
        {
            timecard_no_inner = myTable.Rows[0]["timecard_no"].ToString();
        }
        if (timecard_no_inner + "CS" == "CS")
        {
            timecard_no_inner = rusername;
        }
        return timecard_no_inner;
    }
    //获取人员信息
    private void get_user_info(string username)
    {
        // Fills the name, department and both position codes of the current user; with no matching
        // row all keep their initial values.
        string strSql;
        strSql = "select name,userdept,position_all_code,assist_position_all_code from userinf_view where username='" + sql_safe(username) + "'";
        //获取数据中心相关链接及对象        
        DbConnNameSpace.DbConn DbConn_ns = new DbConnNameSpace.DbConn();
        DataSet ds = DbConn_ns.GetDataSet(strSql, "menuTable");
        DataTable myTable = ds.Tables["menuTable"];
        if (myTable != null && myTable.Rows.Count > 0)
        {
            user_name = myTable.Rows[0]["name"].ToString();
            user_dept = myTable.Rows[0]["userdept"].ToString();
            user_position_all_code = myTable.Rows[0]["position_all_code"].ToString();
            user_assist_position_all_code = myTable.Rows[0]["assist_position_all_code"].ToString();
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
    /// <summary>
    /// Strips the edge commas, fetches all the names with one OR chain, and joins them with "、" in
    /// the order the query returns them; empty input gives "".
    /// </summary>
    private string get_popedom_name(string username)
    {
        string popedom_name = "";
        if (username + "CS" != "CS" && Left(username, 1) == ",")
        {
            username = Right(username, username.Length - 1);
        }
        if (username + "CS" != "CS" && Right(username, 1) == ",")
        {
            username = Left(username, username.Length - 1);
        }
        if (username + "CS" != "CS")
        {
            string get_sendidlist = sql_safe(username).Replace(",", "' or username='");
            string strSql = "select name from userinf where username='" + get_sendidlist + "'";
            DbConnNameSpace.DbConn DbConn_ns = new DbConnNameSpace.DbConn();
            DataSet ds = DbConn_ns.GetDataSet(strSql, "menuTable");
            DataTable myTable = ds.Tables["menuTable"];
            if (myTable != null && myTable.Rows.Count > 0)
            {
                for (int i = 0; i < myTable.Rows.Count; i++)
                {
                    popedom_name = popedom_name + "、" + myTable.Rows[i]["name"].ToString();
                }
            }
        }
        if (popedom_name + "CS" != "CS" && Left(popedom_name, 1) == "、")
        {
            popedom_name = Right(popedom_name, popedom_name.Length - 1);
        }
        if (popedom_name + "CS" != "CS" && Right(popedom_name, 1) == "、")
        {
            popedom_name = Left(popedom_name, popedom_name.Length - 1);
        }
        return popedom_name;
    }

    /// <summary>
    /// Returns the highest scm_feedback id for the source id as text. The aggregate yields one row,
    /// and for an empty or unknown id the result is "".
    /// </summary>
    private string get_messageid(string source_id)
    {
        string max_id = "";
        if (source_id + "CS" != "CS")
        {
            string strSql;
            strSql = "select max(id) as max_id from scm_feedback where source_id='" + sql_safe(source_id) + "'";
            //获取数据中心相关链接及对象        
            DbConnNameSpace.DbConn DbConn_ns = new DbConnNameSpace.DbConn();
            DataSet ds = DbConn_ns.GetDataSet(strSql, "menuTable");
            DataTable myTable = ds.Tables["menuTable"];
            if (myTable != null && myTable.Rows.Count > 0)
            {
                for (int i = 0; i < myTable.Rows.Count; i++)
                {
                    max_id = myTable.Rows[i]["max_id"].ToString();
                }
            }
        }
        return max_id;
    }
    /// <summary>
    /// Returns 1 when the record matches and the user is its visitor or is in its comma-wrapped
    /// sharing or forward list. It also returns 1 when the user may see the client: unprotected,
    /// protected and owned by the user, or listed by name or position code as editor or checker.
    /// Finally, it returns 1 when the visitor's position code starts with one of the user's codes
    /// and is longer. The right outer join keeps records without a client row, and then only the
    /// rules that do not involve the client can match.
    /// </summary>
    private int get_client_trace_view_popedom(string record_innerid)
    {
        int popedom_1_ok = 0;
        DbConnNameSpace.DbConn DbConn_ns = new DbConnNameSpace.DbConn();
        string safe_username = sql_safe(user_username);
        string safe_position_code = sql_safe(user_position_all_code);
        string safe_assist_position_code = sql_safe(user_assist_position_all_code);
        string strSql = "";
        strSql = "select CRM_records.rid "
        + "FROM CRM_client RIGHT OUTER JOIN CRM_records ON CRM_client.c_flow_id = CRM_records.client_flow_id"
        + " LEFT OUTER JOIN mis_position RIGHT OUTER JOIN userinf ON mis_position.inner_id = userinf.position_inner_id ON CRM_records.rusername = userinf.username "
        + "where CRM_records.record_innerid='" + sql_safe(record_innerid) + "' and (CRM_records.rusername='" + safe_username + "' or (CRM_records.popedom_username like '%," + safe_username + ",%')"
        + " or (CRM_records.zf_username like '%," + safe_username + ",%') or (CRM_client.client_protect_status='0' or (CRM_client.client_protect_status='1' and CRM_client.cUsername='" + safe_username + "')"
        + " or CRM_client.edit_username like '%," + safe_username + ",%' or CRM_client.edit_position_code like '%," + safe_position_code + ",%' or CRM_client.edit_position_code like '%," + safe_assist_position_code + ",%' or CRM_client.check_username like '%," + safe_username + ",%'"
        + " or CRM_client.check_position_code like '%," + safe_position_code + ",%' or CRM_client.check_position_code like '%," + safe_assist_position_code + ",%'"
        + " or mis_position.position_all_code like '" + safe_position_code + "_%' or mis_position.position_all_code like '" + safe_assist_position_code + "_%'))";
        if (user_username == "talbevio")
        {
            Response.Write(strSql);
        }
        DataSet ds = DbConn_ns.GetDataSet(strSql, "menuTable");
        DataTable myTable = ds.Tables["menuTable"];
        if (myTable.Rows.Count > 0)
        {
            popedom_1_ok = 1;
        }
        return popedom_1_ok;
    }

    /// <summary>
    /// Maps a field name to a category sort_id and returns that category's level-2 names in
    /// sort_number order, joined by ",,". An unknown field name leaves sort_id empty. Example: the
    /// names A and B give ",,A,,B", which is trimmed to "A,,B".
    /// </summary>
    private string get_base_inf_detail(string base_inf)
    {
        string str_detail = "";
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

        //获取数据中心相关链接及对象        
        string strSql = "select sort_content_name from cdm_base_inf where sort_id='" + sort_id + "' and sort_level=2 order by sort_number asc";
        DbConnNameSpace.DbConn DbConn_ns = new DbConnNameSpace.DbConn();
        DataSet ds = DbConn_ns.GetDataSet(strSql, "menuTable");
        DataTable myTable = ds.Tables["menuTable"];
        if (myTable != null && myTable.Rows.Count > 0)
        {
            for (int k = 0; k < myTable.Rows.Count; k++)
            {
                str_detail = str_detail + ",," + myTable.Rows[k]["sort_content_name"].ToString();
            }
            if (str_detail + "CS" != "CS" && Left(str_detail, 2) == ",,")
            {
                str_detail = Right(str_detail, str_detail.Length - 2);
            }
            if (str_detail + "CS" != "CS" && Right(str_detail, 2) == ",,")
            {
                str_detail = Left(str_detail, str_detail.Length - 2);
            }
        }
        return str_detail;
    }
    
    /// <summary>
    /// Returns 1 when the record's visitor has a position whose code starts with the current user's
    /// main or assist code and is longer. A visitor without a user or position row never matches.
    /// </summary>
    private int get_finish_popedom(string record_innerid)
    {
        int popedom_1_ok = 0;
        DbConnNameSpace.DbConn DbConn_ns = new DbConnNameSpace.DbConn();
        string strSql = "";
        strSql = "SELECT CRM_records.rId"
            + " FROM CRM_records LEFT OUTER JOIN mis_position RIGHT OUTER JOIN userinf ON mis_position.inner_id = userinf.position_inner_id ON CRM_records.rusername = userinf.username"
            + " where CRM_records.record_innerid='" + sql_safe(record_innerid) + "' and (mis_position.position_all_code like '" + sql_safe(user_position_all_code) + "_%' or mis_position.position_all_code like '" + sql_safe(user_assist_position_all_code) + "_%')";
        DataSet ds = DbConn_ns.GetDataSet(strSql, "menuTable");
        DataTable myTable = ds.Tables["menuTable"];
        if (myTable != null && myTable.Rows.Count > 0)
        {
            popedom_1_ok = 1;
        }
        return popedom_1_ok;
    }

    //SQL文本中的单引号转义
    private string sql_safe(string param)
    {
        // Doubling single quotes keeps a value inside its '...' literal, e.g. it's becomes it''s.
        // Null comes back as null and concatenates as empty text.
        if (param == null)
        {
            return null;
        }
        return param.Replace("'", "''");
    }

    /// <summary>
    /// Returns "" for an empty string and otherwise the first length characters. Substring throws
    /// if length exceeds the text, and a null param throws too, which is why callers test value +
    /// "CS" != "CS" first.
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
    /// Returns the last length characters, so Right(s, s.Length - 1) drops the first character:
    /// ",a,b" becomes "a,b".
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
