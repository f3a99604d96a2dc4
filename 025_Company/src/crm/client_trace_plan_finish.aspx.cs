/*
 * Renders and processes a page that closes out one client visit plan, picked by the rId request
 * value. Page_Load checks the page permissions, loads the current user's name, department and
 * position codes into fields, then the plan's client code, and then tests whether the user may
 * view that client. It then builds the header, the visit-way dropdown and the purpose checkboxes
 * with their detail panels, and fills the form from the plan row. On postback the posted
 * submit_str value picks finishing or deleting. Finishing marks the plan done, updates the
 * client's last follow-up fields and inserts one visit record per checked purpose, notifying that
 * purpose's copy recipients by internal mail, push notice and app message. Later methods read the
 * user and client fields that earlier steps fill, so the call order in Page_Load matters.
 */
using System;
using System.Data;

using System.Text.RegularExpressions;
using System.Web.UI.WebControls;
public class MIS_crm_client_trace_plan_finish : System.Web.UI.Page 
{
    protected System.Web.UI.HtmlControls.HtmlInputText client_flow_id;
    protected System.Web.UI.HtmlControls.HtmlInputHidden cId;
    protected System.Web.UI.HtmlControls.HtmlInputText client_name;
    protected System.Web.UI.HtmlControls.HtmlInputText contact_name_list;
    protected System.Web.UI.HtmlControls.HtmlInputHidden contact_flow_id_list;
    protected System.Web.UI.WebControls.Label rDone;
    protected System.Web.UI.HtmlControls.HtmlInputText follow_up_time;
    protected System.Web.UI.HtmlControls.HtmlSelect rKind;
    protected System.Web.UI.HtmlControls.HtmlInputText rUser;
    protected System.Web.UI.HtmlControls.HtmlInputHidden rUsername;
    protected System.Web.UI.WebControls.Label rContent;
    /// <summary>
    /// Holds the plan content exactly as stored, while rContent shows it after GetHtml conversion.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlInputHidden rContent_old;
    /// <summary>
    /// Comma-separated purpose names. It is seeded from the plan's rType column and read back from
    /// the form by finish_info to decide which visit records to insert.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlInputHidden checked_rtype_list;
    /// <summary>
    /// Number of purpose rows generated by get_rType_list. finish_info uses it as the upper bound
    /// when scanning rtype_name_1 to rtype_name_N.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlInputHidden rtype_count;
    protected System.Web.UI.HtmlControls.HtmlInputHidden contact_code;
    protected System.Web.UI.HtmlControls.HtmlInputButton finish_button;
    protected System.Web.UI.HtmlControls.HtmlInputButton delete_button;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    /// <summary>
    /// Field initializers run when the page object is built, before Page_Load, so every later query
    /// uses this cookie value. It is empty when the cookie is absent.
    /// </summary>
    protected string user_username = System.Web.HttpContext.Current.Request.Cookies["oabusyusername"] == null ? "" : System.Web.HttpContext.Current.Request.Cookies["oabusyusername"].Value.ToString();
    protected string user_name = "";
    protected string user_dept = "";
    /// <summary>
    /// get_user_info puts this value back whenever the view gives an empty assist code. As a
    /// result, the assist-position LIKE tests in get_client_info_view_popedom never build the
    /// pattern '%,,%'.
    /// </summary>
    protected string user_assist_position_all_code = "jalnevik2015";
    protected string user_position_all_code = "";

    protected string index_top_content = "";
    
    protected string search_result_up_content = "";
    protected string search_result_down_content = "";
    protected string client_contact_list = "";
    /// <summary>
    /// Checkbox markup, one box per visit purpose, joined with "、" by get_rType_list.
    /// </summary>
    protected string rType_list = "";
    /// <summary>
    /// One hidden detail panel per visit purpose. The field names inside it (rtype_name_k,
    /// rtype_no_k, follow_up_effectk, follow_up_resultk) are what finish_info reads back.
    /// </summary>
    protected string div_follow_up = "";

    /// <summary>
    /// Filled by get_client_code from the plan row. It drives the view-permission check, and
    /// finish_info uses it as the client code instead of any posted value.
    /// </summary>
    protected string c_code = "";
    protected string c_name = "";

    //访问HttpApplication对应的global.asax文件，如Global.asax
    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    //用户资料
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    /// <summary>
    /// Permission levels from Get_userpopedom. A value below 1 means not granted. 101724 lets the
    /// user view protected clients, and 101730 is required to open this page at all.
    /// </summary>
    protected int popedom101724 = 0;
    protected int popedom101730 = 0;

    protected void Page_Load(object sender, System.EventArgs e)
    {
        new UserEfficacyNameSpace.UserEfficacy().GetUserEfficacy();
        string rId = Request["rId"];
        HtmEndNameSpace.HtmEnd myEndClass = new HtmEndNameSpace.HtmEnd();
        // Appending "CS" makes the test true for both null and empty. In C#, null + "CS" is "CS",
        // so a missing rId also lands here.
        if (rId + "CS" == "CS")
        {
            myEndClass.GetHtmEnd("拜访计划ID参数传入错误！");
        }
        // Plan ids longer than 20 characters are rejected before they reach any query.
        if (rId.Length > 20)
        {
            myEndClass.GetHtmEnd("参数非法赋值！");
        }
        UserPopedomNameSpace.UserPopedom myPopedom = new UserPopedomNameSpace.UserPopedom();
        popedom101724 = myPopedom.Get_userpopedom("19.101724");
        popedom101730 = myPopedom.Get_userpopedom("19.101730");
        if (popedom101730 < 1)
        {
            myEndClass.GetHtmEnd("你未被授权访问本页面，如有需要请联系你的主管领导解决！19.101730添加拜访计划");
        }
        //权限检查完成，后面的代码编写

        //取当前用户信息
        get_user_info(user_username);
        //取客户信息
        get_client_code(rId);

        //权限检查该客户是否有查看权限
        //若无查看客户保护的权限，则需要判断这个客户是否有客户们也没有设置保护的，且origin_check_popedom（所有客户保护里是否有本页面的查看权限0无，1有）
        int origin_check_popedom = 0;
        // Only a user without 101724 needs the client-level test. A user with 101724 is granted
        // view access straight away.
        if (popedom101724 < 1)
        {
            origin_check_popedom = get_client_info_view_popedom(c_code);
        }
        else
        {
            origin_check_popedom = 1;
        }
        if (origin_check_popedom < 1)
        {
            myEndClass.GetHtmEnd("无查看该客户权限，请先开通101724权限或取消该客户的保护状态！");
        }
        BackGroundNameSpace.BackGround myIndex = new BackGroundNameSpace.BackGround();
        this.index_top_content = myIndex.Index_top("结案拜访计划", "当前位置：CRM->&nbsp;拜访管理", "8769", "", "");

        String result_str = "";
        search_result_up_content = myIndex.Search_result_up("查询结果", result_str);
        search_result_down_content = myIndex.Search_result_down();


        //显示拜访方式
        string rWayDetail = get_base_inf_detail("client_follow_up_way_base_inf_id");
        // The dropdown, including its leading blank "请选择" option, is built only when visit-way
        // entries exist.
        if (rWayDetail + "CS" != "CS")
        {
            get_rKind(rWayDetail);
        }
        //显示拜访目的
        get_rType_list();

        //获取拜访计划资料
        get_plan_info(rId);



        //如果在本页面点击进行了任务结案或删除操作
        if (IsPostBack)
        {
            // Any value other than "finish" or "delete" leaves the postback as a plain re-render.
            string submit_str = Request.Form["submit_str"];
            if (submit_str == "finish")//如果有保存则产生日志记录,更新结案状态
            {
                finish_info();
            }
            if (submit_str == "delete")//如果有删除则产生日志记录
            {
                delete_info();
            }

        }
    }

    /// <summary>
    /// Copies the plan row into the form controls. The visit date defaults to today, unless a visit
    /// record already linked to this plan supplies its own date.
    /// </summary>
    private void get_plan_info(string plan_id)
    {
        HtmlToNtextNameSpace.HtmlToNtext myToNtextClass = new HtmlToNtextNameSpace.HtmlToNtext();
        //取拜访计划表格相应客户的资料
        string saveChangeSql = "select * from CRM_recordsPlan where rId='" + SqlText(plan_id) + "'";
        DbConnNameSpace.DbConn myconn = new DbConnNameSpace.DbConn();
        DataSet ds = myconn.GetDataSet(saveChangeSql, "menuTable");
        DataTable dt = ds.Tables["menuTable"];
        // With no matching row, the controls keep their empty defaults and the finish button keeps
        // whatever state the markup gives it.
        if (dt != null && dt.Rows.Count > 0)
        {
            //取拜访计划表格值 
            cId.Value = dt.Rows[0]["cId"].ToString();
            client_flow_id.Value = dt.Rows[0]["client_flow_id"].ToString();
            client_name.Value = dt.Rows[0]["client_name"].ToString();
            contact_name_list.Value = dt.Rows[0]["contact_name_list"].ToString();
            contact_flow_id_list.Value = dt.Rows[0]["contact_flow_id_list"].ToString();

            rUser.Value = dt.Rows[0]["rUser"].ToString();
            rUsername.Value = dt.Rows[0]["rUsername"].ToString();

            // Today's date in yyyy/MM/dd form. It is overwritten further down when a linked visit
            // record exists.
            follow_up_time.Value = System.DateTime.Now.ToString("yyyy/MM/dd");
            rKind.Value = dt.Rows[0]["rKind"].ToString();

            checked_rtype_list.Value = dt.Rows[0]["rType"].ToString();
            rContent.Text = myToNtextClass.GetHtml(dt.Rows[0]["rContent"].ToString());
            rContent_old.Value = dt.Rows[0]["rContent"].ToString();
            rDone.Text = GetrDoneText(dt.Rows[0]["rDone"].ToString());
            // Only an exact "0" enables finishing. For example, "1" (closed), "4" (void) or a
            // DBNull, which turns into "", all disable the button.
            if (dt.Rows[0]["rDone"].ToString() + "CS" == "0CS")
            {
                this.finish_button.Disabled = false;
            }
            else
            {
                this.finish_button.Disabled = true;
            }
            
        }

        //取拜访计划表格相应的拜访记录表，有则显示拜访时间
        string saveChangeSql2 = "select rDate,rResult,rContent from CRM_records where plan_rid='" + SqlText(plan_id) + "'";
        DataSet ds2 = myconn.GetDataSet(saveChangeSql2, "recordsTable");
        DataTable dt2 = ds2.Tables["recordsTable"];
        if (dt2 != null && dt2.Rows.Count > 0)
        {
            follow_up_time.Value = dt2.Rows[0]["rDate"].ToString();
        }
    }

    /// <summary>
    /// Builds one SQL batch: the plan update, then the client update, then one insert per matched
    /// purpose. It runs the batch in a single ExecSQL call and treats a result of 0 as success.
    /// Mails and notices are sent while the batch is being built, before ExecSQL runs.
    /// </summary>
    private void finish_info()
    {
        string submit_str = Request.Form["submit_str"];
        if (submit_str == "finish")//如果有保存则产生日志记录
        {
            FilterWordNameSpace.FilterWord myFilterWordClass = new FilterWordNameSpace.FilterWord();
            DbConnNameSpace.DbConn myconn = new DbConnNameSpace.DbConn();
            HtmEndNameSpace.HtmEnd myEndClass = new HtmEndNameSpace.HtmEnd();
            HtmlToNtextNameSpace.HtmlToNtext myToNtextClass = new HtmlToNtextNameSpace.HtmlToNtext();
            ClearHtmlNamespace.ClearHtml myClearHtmlClass = new ClearHtmlNamespace.ClearHtml();
            Send_in_mailNamespace.Send_in_mail myInMailClass = new Send_in_mailNamespace.Send_in_mail();
            Send_getuiNamespace.Send_getui myGetuiClass = new Send_getuiNamespace.Send_getui();
            Save_app_messageNamespace.Save_app_message mySaveAppMessage = new Save_app_messageNamespace.Save_app_message();
            
            OrderFlowIdNameSpace.OrderFlowId myOrderFlowId = new OrderFlowIdNameSpace.OrderFlowId();
            AllAroundinfoNameSpace.AllAroundinfo myAllAroundinfo = new AllAroundinfoNameSpace.AllAroundinfo();
            // This value is appended after "@" to each recipient name when the mail address list
            // is built below.
            string mis_admin = myAllAroundinfo.Get_allaroundinfo(100022, 0);
        
            string rId = Request["rId"];
            string cId = Request.Form["cId"];

            // The client code comes from the plan row loaded on the server, not from the posted
            // client_flow_id field.
            string client_flow_id = c_code;
            string client_name = Request.Form["client_name"];
            string contact_flow_id_list = Request.Form["contact_flow_id_list"];
            string contact_name_list = Request.Form["contact_name_list"];
            
            string follow_up_time = Request.Form["follow_up_time"];//拜访时间
            string rKind = Request.Form["rKind"];
            string rType = Request.Form["checked_rtype_list"].ToString();
            string rDay = Request.Form["rDay"];

            string rUser = Request.Form["rUser"];
            string rUsername = Request.Form["rUsername"];
            //更新拜访计划为完成状态，
            string updateSql = "update CRM_recordsPlan set rDone='1',rUser='" + SqlText(rUser) + "',rUsername='" + SqlText(rUsername) + "',rKind='" + SqlText(rKind) + "' where rId='" + SqlText(rId) + "';";

            //添加拜访记录
            string checked_rtype_list = Request.Form["checked_rtype_list"].ToString();
            //添加新的客户记录
            string changeInsertSql = "";
            //更新客户表格最近跟进记录
            string updateClientSql = "update CRM_client set history_time='" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',client_last_follow_up_time='" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',client_last_follow_up_record='" + SqlText(checked_rtype_list) + "',client_last_follow_up_user='" + SqlText(rUsername) + "',client_last_follow_up_user_name='" + SqlText(rUser) + "' where c_flow_id='" + SqlText(client_flow_id) + "';";

            //取新的拜访目的数据
            if (checked_rtype_list != "")
            {
                string[] rType_list;
                rType_list = checked_rtype_list.Split(',');
                // Checked names are matched against the posted rtype_name_j fields. For example,
                // checked "A,B" with rows 1:A, 2:C, 3:B inserts records for rows 1 and 3. A name
                // checked twice, or matching two rows, produces one record per match.
                for (int i = 0; i < rType_list.Length; i++)
                {
                    // Parsed on every inner pass. Convert.ToInt32 throws if the posted count is
                    // not numeric.
                    int rtype_count = System.Convert.ToInt32(Request.Form["rtype_count"].ToString());
                    for (int j = 1; j <= rtype_count; j++)
                    {
                        if (Request.Form["rtype_name_" + j].ToString() + "CS" == rType_list[i] + "CS")
                        {
                            // A fresh id for each record. It links the insert, the feedback URL in
                            // the mail and the app message entry.
                            string record_innerid = myOrderFlowId.Get_flow_id(user_username, "CRM_records");
                            string rtype_no = Request.Form["rtype_no_" + j].ToString();
                            // get_rType_list writes rtype_no_k with the value k, so rtype_no
                            // equals j and these fields come from the same panel as the matched
                            // name.
                            string follow_up_type = Request.Form["rtype_name_" + rtype_no].ToString();    
                            string follow_up_effect = Request.Form["follow_up_effect" + rtype_no].ToString();
                            // The stored result goes through GetNtext, while the mail body below
                            // uses the raw posted text.
                            string follow_up_result = myToNtextClass.GetNtext(Request.Form["follow_up_result" + rtype_no].ToString());

                            string check_username = get_check_username(follow_up_type);
                            string rPopedom_username = check_username;
                            // Wraps the recipient list in commas, for example "u1,u2" becomes
                            // ",u1,u2,". This matches the ',name,' form that LIKE '%,name,%' tests
                            // look for. An empty list stays empty.
                            if (rPopedom_username + "CS" != "CS" && Left(rPopedom_username, 1) != ",")
                            {
                                rPopedom_username = "," + rPopedom_username;
                            }
                            if (rPopedom_username + "CS" != "CS" && Right(rPopedom_username, 1) != ",")
                            {
                                rPopedom_username = rPopedom_username + ",";
                            }

                            // Statements are chained with ";" so that all inserts travel in the
                            // one ExecSQL call.
                            changeInsertSql = changeInsertSql + "insert into CRM_records (client_flow_id,client_name,contact_flow_id_list,contact_name_list,rusername,ruser,rDate,rKind,rType,rResult,rContent,input_time,inputor,inputor_name,record_innerid,popedom_username,plan_rid) values ('" + SqlText(client_flow_id) + "','" + SqlText(client_name) + "','" + SqlText(contact_flow_id_list) + "','" + SqlText(contact_name_list) + "','" + SqlText(rUsername) + "','" + SqlText(rUser) + "','" + SqlText(follow_up_time) + "','" + SqlText(rKind) + "','" + SqlText(follow_up_type) + "','" + SqlText(follow_up_effect) + "','" + follow_up_result + "','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + SqlText(user_username) + "','" + SqlText(user_name) + "','" + SqlText(record_innerid) + "','" + SqlText(rPopedom_username) + "','" + SqlText(rId) + "');";
                            //发送反馈内部短信给被抄送人，邮件抄送

                            //邮件发送
                            string SendMailTitle = client_name + "有新的拜访记录请回复！";
                            // The HTML body links to the feedback page for this record_innerid and
                            // shows the purpose name in red.
                            string SendMailContent = user_name + "于 " + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " 发布了新的客户跟进记录，需要您对其作出回复确认，请点击拜访目的查看并进行回复！<br><br>客户名称：" + client_name + "，拜访目的："
                                                                        + "<a href=\"/mis/crm/client_trace_follow_up_feedback.aspx?record_innerid=" + record_innerid + "\" target=\"_blank\"><span style='color:red;font-size:12pt;font-weight:bold;'>" + follow_up_type + "</span></a>"
                                                                        + "<br>拜访内容：<br>" + Request.Form["follow_up_result" + rtype_no].ToString() + "<br><br>"
                                                                        + "<P align=right>示例MIS系统管理员<br>" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "</P><br><br><br><P align=center><font color=red><b>本信息为示例MIS系统自动生成，请勿回复！</b></font></P>";
                            if (check_username + "CS" != "CS")
                            {
                                // get_check_username already strips edge commas, so these trims
                                // normally change nothing.
                                if (check_username + "CS" != "CS" && Left(check_username, 1) == ",")
                                {
                                    check_username = Right(check_username, check_username.Length - 1);
                                }
                                if (check_username + "CS" != "CS" && Right(check_username, 1) == ",")
                                {
                                    check_username = Left(check_username, check_username.Length - 1);
                                }
                                string SendMailto = check_username + ",";
                                // For example, "u1,u2" becomes "u1,u2," and then "u1@X,u2@X,"
                                // where X is mis_admin. The trailing comma comes from the added
                                // separator.
                                string MailTo = SendMailto.Replace(",", "@" + mis_admin + ",");

                                myInMailClass.Send_mail(MailTo, SendMailTitle, SendMailContent);
                            }
                            //个推消息发送与app消息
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
                                string send_message = client_name + "有新的拜访记录请回复！";
                                //个推消息发送
                                myGetuiClass.send_notice(check_username, send_message);
                                //数据写进app消息
                                mySaveAppMessage.Insert_crm_file_brower_log("follow_up_feedback", record_innerid, check_username);
                            }
                        }
                    }
                }
            }//end of if(checked_rtype_list != "")

            // The plan update and client update run even when no purpose matched, because
            // changeInsertSql then stays empty.
            int exeresult = myconn.ExecSQL(updateSql + updateClientSql + changeInsertSql);

            if (exeresult == 0)
            {
                //产生日志信息
                string user_IP = Request.ServerVariables.Get("HTTP_VIA") != null && Request.ServerVariables.Get("HTTP_X_FORWARDED_FOR") != null ? Request.ServerVariables.Get("HTTP_X_FORWARDED_FOR").ToString() : Request.ServerVariables.Get("REMOTE_ADDR").ToString();
                // The log entry's source id is the client code, not the plan id.
                String changelogSql = "insert mis_action_log (source_sort,source_id,inputor,user_dept,input_time,user_IP,description) Values('CRM操作','" + SqlText(client_flow_id) + "','" + SqlText(user_username) + "','" + SqlText(user_dept) + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + SqlText(user_IP) + "','" + SqlText(user_name) + "结案拜访计划" + "')";
                myconn.ExecSQL(changelogSql);
                myEndClass.GetAlert("拜访计划结案成功！" );
                // Written after the alert so that the popup window closes once the plan is closed.
                Response.Write("<script type=\"text/javascript\" language=\"javascript\">window.close();</script>");
            }
            else
            {
                // On failure nothing is logged and the window stays open.
                myEndClass.GetAlert("拜访计划结案失败，请检查表单填写是否正确！");
            }

        }
    }


    /// <summary>
    /// Deletes only the plan row. Visit records whose plan_rid points at it are left as they are.
    /// Unlike finishing, it does not look at rDone, and it takes the client code for the log from
    /// the posted form.
    /// </summary>
    private void delete_info()
    {
        string submit_str = Request.Form["submit_str"];
        if (submit_str == "delete")//如果有删除则产生日志记录
        {
            FilterWordNameSpace.FilterWord myFilterWordClass = new FilterWordNameSpace.FilterWord();
            DbConnNameSpace.DbConn myconn = new DbConnNameSpace.DbConn();
            HtmEndNameSpace.HtmEnd myEndClass = new HtmEndNameSpace.HtmEnd();

            // The plan id passes through GetFilterWord here and then through SqlText inside the
            // statement.
            string rId = myFilterWordClass.GetFilterWord(Request["rId"]);
            string client_flow_id = Request.Form["client_flow_id"];
            string client_name = Request.Form["client_name"];
            //删除拜访计划
            string saveChangeSql = "delete from CRM_recordsPlan where rId='" + SqlText(rId) + "'";

            // As in finish_info, a result of 0 counts as success.
            int exeresult = myconn.ExecSQL(saveChangeSql);
            if (exeresult == 0)
            {
                //产生日志信息
                string user_IP = Request.ServerVariables.Get("HTTP_VIA") != null && Request.ServerVariables.Get("HTTP_X_FORWARDED_FOR") != null ? Request.ServerVariables.Get("HTTP_X_FORWARDED_FOR").ToString() : Request.ServerVariables.Get("REMOTE_ADDR").ToString();
                String changelogSql = "insert mis_action_log (source_sort,source_id,inputor,user_dept,input_time,user_IP,description) Values('CRM操作','" + SqlText(client_flow_id) + "','" + SqlText(user_username) + "','" + SqlText(user_dept) + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + SqlText(user_IP) + "','" + SqlText(user_name) + "删除了" + SqlText(client_name) + "的拜访计划" + "')";
                myconn.ExecSQL(changelogSql);
                myEndClass.GetAlert("拜访计划删除成功！");
                Response.Write("<script type=\"text/javascript\" language=\"javascript\">window.close();</script>");
            }
            else
            {
                myEndClass.GetAlert("拜访计划删除失败，请检查表单填写是否正确！");
            }

        }
    }
    //取当前用户自身以及所属部门的信息
    private void get_user_info(string username)
    {
        // If the view returns no row, the user fields keep their initial values, including the
        // default assist code.
        string selectSql = "select name,userdept,position_all_code,assist_position_all_code from userinf_view where username='" + SqlText(username) + "'";
        DbConnNameSpace.DbConn myconn = new DbConnNameSpace.DbConn();
        DataSet ds = myconn.GetDataSet(selectSql, "menuTable");
        DataTable dt = ds.Tables["menuTable"];
        if (dt != null && dt.Rows.Count > 0)
        {
            user_name = dt.Rows[0]["name"].ToString();
            user_dept = dt.Rows[0]["userdept"].ToString();
            user_position_all_code = dt.Rows[0]["position_all_code"].ToString();
            user_assist_position_all_code = dt.Rows[0]["assist_position_all_code"].ToString();
            if (user_assist_position_all_code + "CS" == "CS")
            {
                user_assist_position_all_code = "jalnevik2015";
            }
        }
    }

    //取拜访目的对应的抄送人username集合
    private string get_check_username(string rType)
    {
        string check_username = "";
        string default_username = "";
        DbConnNameSpace.DbConn myconn = new DbConnNameSpace.DbConn();
        string selectSql = "select template_content3,template_content5 from cdm_base_inf where sort_id='1005' and sort_content_name='" + SqlText(rType) + "'";
        DataSet ds = myconn.GetDataSet(selectSql, "menuTable");
        DataTable dt = ds.Tables["menuTable"];
        if (dt.Rows.Count > 0)
        {
            //查看cdm_base_inf基础信息权限模块
            string site_popedom_username = dt.Rows[0]["template_content3"].ToString();
            // Only one comma is removed at each end. For example, ",u1,,u2," becomes "u1,,u2", and
            // the Replace below then gives "u1,u2".
            if (site_popedom_username + "CS" != "CS" && Left(site_popedom_username, 1) == ",")
            {
                site_popedom_username = Right(site_popedom_username, site_popedom_username.Length - 1);
            }
            if (site_popedom_username + "CS" != "CS" && Right(site_popedom_username, 1) == ",")
            {
                site_popedom_username = Left(site_popedom_username, site_popedom_username.Length - 1);
            }
            default_username = site_popedom_username.Replace(",,", ",");
            
            string site_popedom_position_code = dt.Rows[0]["template_content5"].ToString();
            if (site_popedom_position_code + "CS" != "CS")
            {
                //计算，连到数据表中，算出它们的username
                string position_username = get_position_username(site_popedom_position_code);
                if (position_username != "")
                {
                    // For example, "u1,u2" plus "u3" gives "u1,u2,u3". With no explicit users, the
                    // result is ",u3", and the trim below turns it into "u3".
                    default_username = default_username + "," + position_username;
                }
                if (default_username + "CS" != "CS" && Left(default_username, 1) == ",")
                {
                    default_username = Right(default_username, default_username.Length - 1);
                }
                if (default_username + "CS" != "CS" && Right(default_username, 1) == ",")
                {
                    default_username = Left(default_username, default_username.Length - 1);
                }
            }
        }
        // When template_content5 is empty, the position lookup and the second trim are skipped,
        // and the list from template_content3 is returned as cleaned above.
        check_username = default_username;
        return check_username;
    }

    //根据职位代码字符串找到属员的username集合
    private string get_position_username(string position)
    {
        string positon_username = "";
        if (position + "CS" != "CS")
        {
            //代入当前用户层级职位，便于进行层级检查
            string up_position = "";
            // up_position drops the last 10 characters of the user's own code; for example, a
            // 25-character code keeps its first 15. The token ",01_999999," is replaced before the
            // edge commas are trimmed, so it is replaced only where a comma sits on both sides.
            if (user_position_all_code.Length > 9)
            {
                up_position = Left(user_position_all_code, user_position_all_code.Length - 10);
                position = position.Replace(",01_999999,", "," + up_position + ",");
            }
            //最终的职位分组情况
            if (position + "CS" != "CS" && Left(position, 1) == ",")
            {
                position = Right(position, position.Length - 1);
            }
            if (position + "CS" != "CS" && Right(position, 1) == ",")
            {
                position = Left(position, position.Length - 1);
            }
            // Turns "P1,P2" into "P1' or position_all_code='P2". Once placed between the quotes in
            // the query, this becomes one equality test per code.
            string position2 = position.Replace(",", "' or position_all_code='");
            string assist_position = position.Replace(",", "' or assist_position_all_code='");
            //取职位表里拥有该职位或辅助职位的那些username
            DbConnNameSpace.DbConn myconn = new DbConnNameSpace.DbConn();
            string positionSql = "select username from userinf_view where (position_all_code='" + position2 + "' or assist_position_all_code='" + assist_position + "') and username<>'" + SqlText(user_username)
                                        + "' and forbid='no';";
            DataSet ds = myconn.GetDataSet(positionSql, "positionTable");
            DataTable dt = ds.Tables["positionTable"];
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Every name is prefixed with a comma. The leading comma is removed by the
                    // check below.
                    positon_username = positon_username + "," + dt.Rows[i]["username"].ToString();
                }
            }
        }
        //检查最后是否,开头和结尾
        if (positon_username + "CS" != "CS" && Left(positon_username, 1) == ",")
        {
            positon_username = Right(positon_username, positon_username.Length - 1);
        }
        if (positon_username + "CS" != "CS" && Right(positon_username, 1) == ",")
        {
            positon_username = Left(positon_username, positon_username.Length - 1);
        }
        return positon_username;
    }

    /// <summary>
    /// Reads the client code and name from the plan row into c_code and c_name. When no row
    /// matches, both stay empty.
    /// </summary>
    private void get_client_code(string rId)
    {
        //取客户信息
        string selectSql = "select client_flow_id,client_name from CRM_recordsPlan where rId='" + SqlText(rId) + "'";
        DbConnNameSpace.DbConn myconn = new DbConnNameSpace.DbConn();
        DataSet ds = myconn.GetDataSet(selectSql, "menuTable");
        DataTable dt = ds.Tables["menuTable"];
        if (dt != null && dt.Rows.Count > 0)
        {
            c_code = dt.Rows[0]["client_flow_id"].ToString();
            c_name = dt.Rows[0]["client_name"].ToString();
        }
    }

    //若无查看客户保护的权限，则需要判断这个客户是否有客户们也没有设置保护的，且origin_check_popedom（所有客户保护里是否有本页面的查看权限0无，1有）
    private int get_client_info_view_popedom(string client_code)
    {
        int origin_check_popedom = 0;
        DbConnNameSpace.DbConn myconn = new DbConnNameSpace.DbConn();
        string saveChangeSql = "select cid from CRM_client where c_flow_id='" + SqlText(client_code) + "' and (client_protect_status='0' or (client_protect_status='1' and cUsername='" + SqlText(user_username)
                                  + "') or edit_username like '%," + SqlText(user_username) + ",%' or edit_position_code like '%," + SqlText(user_position_all_code) + ",%' or edit_position_code like '%,"
                                  + SqlText(user_assist_position_all_code) + ",%' or check_username like '%," + SqlText(user_username) + ",%' or check_position_code like '%," + SqlText(user_position_all_code)
                                  + ",%' or check_position_code like '%," + SqlText(user_assist_position_all_code) + ",%')";
        DataSet ds = myconn.GetDataSet(saveChangeSql, "menuTable");
        DataTable dt = ds.Tables["menuTable"];
        if (dt.Rows.Count > 0)
        {
            origin_check_popedom = 1;
        }
        return origin_check_popedom;
    }

    /// <summary>
    /// Fills the visit-way dropdown from a ",,"-joined list. For example, "Phone,,Visit" gives the
    /// blank "请选择" option followed by two items whose text and value are the same.
    /// </summary>
    private void get_rKind(string detail_list)
    {
        rKind.Items.Add(new ListItem("请选择", ""));
        string[] rKind_list;
        rKind_list = Regex.Split(detail_list, ",,", RegexOptions.IgnoreCase);
        for (int j = 0; j < rKind_list.Length; j++)
        {
            this.rKind.Items.Add(new ListItem(rKind_list[j], rKind_list[j]));
        }
    }
    
    /// <summary>
    /// Builds one checkbox and one hidden detail panel per active level-2 visit purpose, numbered k
    /// from 1 in sort_number order. The checkbox value is the purpose name, which is what
    /// finish_info compares with rtype_name_k.
    /// </summary>
    private void get_rType_list()
    {
        DbConnNameSpace.DbConn myconn = new DbConnNameSpace.DbConn();
        string selectSql = "select sort_content_name from cdm_base_inf where state='0' and sort_id='1005' and sort_level='2' order by sort_number asc";
        DataSet ds = myconn.GetDataSet(selectSql, "menuTable");
        DataTable dt = ds.Tables["menuTable"];
        if (dt.Rows.Count > 0)
        {
            int k = 1;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string rType_list_data_name = dt.Rows[i]["sort_content_name"].ToString();
                // Runs one query per purpose row to build that row's effect dropdown.
                string rType_list_data_select = get_follow_up_effect(k);
                this.rType_list = this.rType_list + "、<input type=\"checkbox\" name=\"check_rtype_" + k + "\" id=\"check_rtype_" + k + "\" value=\"" + rType_list_data_name + "\" onclick=\"javascript:check_rtype();\" runat=\"server\"/><font color=DarkBlue>" + rType_list_data_name + "</font>";
                this.div_follow_up = this.div_follow_up + "<div name=\"div_rtype_" + k + "\" id=\"div_rtype_" + k + "\" style=\"display:none;\"><br/><table border=\"1\" width=\"100%\" cellspacing=\"0\" cellpadding=\"0\" bordercolorlight=\"#AAAAAA\" bordercolordark=\"#AAAAAA\" style=\"border-collapse: collapse;\" align=\"center\" bgcolor=\"#FFFFFF\">" +
                                                                        "<tr>" +
	                                                                    "<td height=\"24px\" class=\"category\" width=\"20%\">拜访目的：</td>" +
                                                                        "<td height=\"24px\" class=\"tdtext\" width=\"30%\">" + rType_list_data_name + "<input type=\"hidden\" name=\"rtype_name_" + k + "\" id=\"rtype_name_" + k + "\" value=\"" + rType_list_data_name + "\">"+
                                                                            "<input type=\"hidden\" name=\"rtype_no_" + k + "\" id=\"rtype_no_" + k + "\" value=\"" + k + "\"></td>" +
                                                                        "<td height=\"24px\" class=\"category\" width=\"20%\">拜访成效：</td>" +
                                                                        "<td height=\"24px\" class=\"tdtext\" width=\"30%\">" + rType_list_data_select + "</td>" +
                                                                    "</tr>" +
                                                                    "<tr>"+
                                                                        "<td class=\"category\">拜访结果：</td>" +
                                                                        "<td align=\"left\" colspan=\"3\"><textarea class=\"textarea\" name=\"follow_up_result" + k + "\" id=\"follow_up_result" + k + "\" cols=\"0\" rows=\"0\" style=\"display:none;\"></textarea>" +
                                                                        "<iframe id=\"richedit_cInfo\" name=\"richedit_cInfo\" src=\"../simple_editor/editor.htm?id=follow_up_result" + k + "&upload=1&filepath=personal\" frameborder=\"0\" scrolling=\"no\" width=\"100%\" height=\"100px;\"></iframe></td>" +
                                                                    "</tr>";
                this.div_follow_up = this.div_follow_up + "</table></div>";
                k = k + 1;
            }
            // Removes the "、" that the loop puts in front of the first checkbox.
            if (rType_list + "CS" != "CS" && Left(rType_list, 1) == "、")
            {
                rType_list = Right(rType_list, rType_list.Length - 1);
            }
            if (rType_list + "CS" != "CS" && Right(rType_list, 1) == "、")
            {
                rType_list = Left(rType_list, rType_list.Length - 1);
            }
        }
        // Set even when no purposes exist. In that case "0" makes finish_info's inner loop do
        // nothing.
        rtype_count.Value = dt.Rows.Count.ToString();
    }

    /// <summary>
    /// Builds the effect dropdown named follow_up_effect plus the row number, with the level-2
    /// entries of sort_id 1006 in sort_number order. There is no blank option, so the browser
    /// preselects the first entry.
    /// </summary>
    private string get_follow_up_effect(int no_i)
    {
        string rData = "<select size=\"1\" name=\"follow_up_effect" + no_i + "\" id=\"follow_up_effect" + no_i + "\" style=\"width:99%;background-color:#FFFFAA;\">";

        string selectSql = "select sort_content_name from cdm_base_inf where sort_id='1006' and sort_level=2 order by sort_number asc";
        DbConnNameSpace.DbConn myconn = new DbConnNameSpace.DbConn();
        DataSet selectSqlds = myconn.GetDataSet(selectSql, "menuTable");
        DataTable dt = selectSqlds.Tables["menuTable"];
        if (dt != null && dt.Rows.Count > 0)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                rData = rData +"<option value=\"" + dt.Rows[i]["sort_content_name"].ToString() + "\">" + dt.Rows[i]["sort_content_name"].ToString() + "</option>";
            }
        }
        rData = rData + "</select>";
        return rData;
    }
    
    //取基础数据选项转换
    private string get_base_inf_detail(string base_inf)
    {
        string base_inf_detail = "";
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
        string selectSql = "select sort_content_name from cdm_base_inf where sort_id='" + sort_id + "' and sort_level=2 order by sort_number asc";
        DbConnNameSpace.DbConn myconn = new DbConnNameSpace.DbConn();
        DataSet ds = myconn.GetDataSet(selectSql, "menuTable");
        DataTable dt = ds.Tables["menuTable"];
        if (dt != null && dt.Rows.Count > 0)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                base_inf_detail = base_inf_detail + ",," + dt.Rows[i]["sort_content_name"].ToString();
            }
            if (base_inf_detail + "CS" != "CS" && Left(base_inf_detail, 2) == ",,")
            {
                base_inf_detail = Right(base_inf_detail, base_inf_detail.Length - 2);
            }
            if (base_inf_detail + "CS" != "CS" && Right(base_inf_detail, 2) == ",,")
            {
                base_inf_detail = Left(base_inf_detail, base_inf_detail.Length - 2);
            }
        }

        return base_inf_detail;
    }
    //取登记状态显示颜色
    private string GetrDoneText(string info_stauts)
    {
        string info_stauts_text = "<font color=\"blue\">未完成</font>";
        if (info_stauts + "CS" == "1CS")
        {
            info_stauts_text = "<font color=\"green\">已结案</font>";
        }
        if (info_stauts + "CS" == "4CS")
        {
            info_stauts_text = "<font color=\"gray\">作废</font>";
        }
        return info_stauts_text;
    }
    //截取首字符
    private string Left(string param, int length)
    {
        string result = "";
        if (param.Length > 0)
        {
            result = param.Substring(0, length);//首字母开始
        }
        return result;
    }
    //截取尾字符
    private string Right(string param, int length)
    {
        string result = "";
        if (param.Length > 0)
        {
            result = param.Substring(param.Length - length, length);//尾字母开始
        }
        return result;
    }
    //转义SQL字符串中的单引号
    private string SqlText(string value)
    {
        return value == null ? null : value.Replace("'", "''");
    }
}
