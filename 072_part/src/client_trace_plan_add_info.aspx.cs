/// <summary>
/// Builds a batch form for adding visit plans to one or more clients, then saves the plans when the
/// form is posted back. Page_Load reads the comma-separated client ids from check_client_id, checks
/// both permission codes and loads the current user's details. It then fills the header strings and
/// calls get_plan_content, which appends one HTML block per client to plan_content. On a postback
/// with submit_str "add", save_info reads the fields back by the same per-block index suffix, up to
/// the count stored in client_num. The order matters: search_result_up_content and
/// search_result_down_content must be filled before get_plan_content embeds them, and get_user_info
/// must run before save_info writes user_name and user_dept.
/// </summary>
public class MIS_crm_client_trace_plan_add_info : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    
    protected System.Web.UI.HtmlControls.HtmlInputHidden contact_code;
    
    protected System.Web.UI.HtmlControls.HtmlInputHidden client_num;
    
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    
    protected int popedom101724;
    
    protected int popedom101730;
    
    /// <summary>
    /// Casts the request context's profile to the default profile type.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile {
        get {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    /// <summary>
    /// Casts the request's application instance to the site's global application class.
    /// </summary>
    protected global::ASP.global_asax ApplicationInstance {
        get {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    
    protected void Page_Load(object sender, System.EventArgs e)  {
        string check_client_id;
        HtmEndNameSpace.HtmEnd myEnd = new HtmEndNameSpace.HtmEnd();
        // Holds a comma-separated list of client cid values, e.g. "12,15"; a leading or trailing
        // comma is trimmed later in get_plan_content.
        check_client_id = Request["check_client_id"];
        // Appending "CS" yields exactly "CS" only when the value is null or empty, because null
        // concatenates as an empty string; the same test is used throughout this class.
        if (check_client_id + "CS" == "CS")
        {
            myEnd.GetHtmEnd("联系人ID参数传入错误！");
        }
        UserPopedomNameSpace.UserPopedom myUserPopedom = new UserPopedomNameSpace.UserPopedom();

        //客户基本操作权限
        popedom101724 = myUserPopedom.Get_userpopedom("19.101724");
        //拜访计划权限
        popedom101730 = myUserPopedom.Get_userpopedom("19.101730");
        if (popedom101730 < 1)
        {
            myEnd.GetHtmEnd("你未被授权访问本页面，如有需要请联系你的主管领导解决！19.101730添加拜访计划");
        }
        // Fills user_name, user_dept and both position codes for the cookie user; save_info later
        // writes user_name and user_dept into the plan and log rows.
        get_user_info(user_username);
        // popedom is 1 exactly when popedom101724 is at least 1, so this check repeats the
        // client-permission test with a different message.
        int popedom = 0;
        if (popedom101724 >= 1)
        {
            popedom = 1;
        }
        else
        {
            popedom = 0;
        }
        if (popedom < 1)
        {
            myEnd.GetHtmEnd("无查看该客户权限，请先开通101724权限或取消该客户的保护状态！");
        }

        BackGroundNameSpace.BackGround myIndex = new BackGroundNameSpace.BackGround();
        // Header and result-frame fragments come from the shared BackGround helper; the
        // result-frame pieces are stored in fields because get_plan_content wraps every client
        // block with them.
        index_top_content = myIndex.Index_top("添加拜访计划", "当前位置：CRM->&nbsp;拜访管理", "8769", "", "");
        string str_function = "";
        search_result_up_content = myIndex.Search_result_up("添加计划", str_function);


        search_result_down_content = myIndex.Search_result_down();

        // Runs on both the first request and postbacks, so the form is rebuilt from the database
        // every time and is never restored from posted values.
        get_plan_content(check_client_id);

        // Saving happens only on a postback whose hidden submit_str field equals "add"; any other
        // postback just re-renders the form.
        if (IsPostBack)
        {
            string submit_str;

            submit_str = Request.Form["submit_str"];
            //提交更新
            if (submit_str == "add")
            {
                save_info();
            }
        }
    }
    
    //输出内容
    private void get_plan_content(string check_client_id)
    {
        // Strips at most one leading and one trailing comma, e.g. ",12,15," becomes "12,15," and
        // then "12,15"; the emptiness test comes first because Left and Right throw on an empty
        // string.
        if (check_client_id + "CS" != "CS" && Left(check_client_id, 1) == ",")
        {
            check_client_id = Right(check_client_id, check_client_id.Length - 1);
        }
        if (check_client_id + "CS" != "CS" && Right(check_client_id, 1) == ",")
        {
            check_client_id = Left(check_client_id, check_client_id.Length - 1);
        }
        if (check_client_id + "CS" != "CS")
        {
            DbConnNameSpace.DbConn myConn = new DbConnNameSpace.DbConn();
            // Empty items inside the list (e.g. "12,,15") are kept; such an item still produces a
            // block, filled from whatever rows match an empty cid.
            string[] check_arr = check_client_id.Split(',');
            // Stores the block count in the hidden client_num field; save_info loops over this
            // count and reads each field by the index suffix i assigned below.
            client_num.Value = check_arr.Length.ToString();
            for (int i = 0; i < check_arr.Length; i++)
            {
                string check_id = check_arr[i];
                string c_flow_id = "";
                string c_name = "";
                string client_contact_list = "";
                string client_contact_count = "0";
                string rType_list = "";
                string rUser = "";
                string rUsername = "";
                string URLValue;
                // SqlText doubles single quotes before the id is placed inside the quoted literal.
                URLValue = "select c_flow_id,cCompany,cUsername,cUser from CRM_client where cid='" + SqlText(check_id) + "'";
                System.Data.DataSet ds = myConn.GetDataSet(URLValue, "menuTable");
                System.Data.DataTable dt = ds.Tables["menuTable"];
                // If no client row is found, c_flow_id and the other values stay empty, and the
                // contact query below runs with an empty flow id.
                if (dt != null && dt.Rows.Count > 0)
                {
                    c_flow_id = dt.Rows[0]["c_flow_id"].ToString();
                    c_name = dt.Rows[0]["cCompany"].ToString();
                    rUsername = dt.Rows[0]["cUsername"].ToString();
                    rUser = dt.Rows[0]["cUser"].ToString();
                }
                //联系人
                string URLValue1;
                // Only contacts with contact_status '1' that belong to the client's c_flow_id are
                // listed.
                URLValue1 = "select contact_flow_id,contact_name,contact_nick_name,contact_email from cdm_client_contact_inf where belong_client_flow_id='" + SqlText(c_flow_id) + "' and contact_status='1'";
                System.Data.DataSet ds1 = myConn.GetDataSet(URLValue1, "contactTable");
                System.Data.DataTable dt1 = ds1.Tables["contactTable"];
                if (dt1.Rows.Count > 0)
                {
                    for (int j = 0; j < dt1.Rows.Count; j++)
                    {
                        string contact_flow_id_detail = dt1.Rows[j]["contact_flow_id"].ToString();
                        string contact_name_detail = dt1.Rows[j]["contact_name"].ToString();
                        string contact_nick_name_detail = dt1.Rows[j]["contact_nick_name"].ToString();
                        string contact_email_detail = dt1.Rows[j]["contact_email"].ToString();
                        // Each contact becomes a checkbox f_contact_i_j, with an empty value, plus
                        // hidden fields that carry its flow id and name; the click handler
                        // receives the client index i. Each entry starts with the "、" separator.
                        client_contact_list = client_contact_list + "、<input type=\"checkbox\" name=\"f_contact_" + i + "_" + j + "\" id=\"f_contact_" + i + "_" + j + "\" value=\"\" onclick=\"javascript:change_follow_up_contact_list_f('" + i + "');\" runat=\"server\"/><font color=DarkBlue>" + System.Web.HttpUtility.HtmlEncode(contact_name_detail) + "</font><font color=gray><" + System.Web.HttpUtility.HtmlEncode(contact_nick_name_detail) + "></font>" + "<input type=\"hidden\" name=\"f_contact_code_" + i + "_" + j + "\" id=\"f_contact_code_" + i + "_" + j + "\" value=\"" + contact_flow_id_detail + "\"/>" + "<input type=\"hidden\" name=\"f_contact_name_" + i + "_" + j + "\" id=\"f_contact_name_" + i + "_" + j + "\" value=\"" + System.Web.HttpUtility.HtmlEncode(contact_name_detail) + "\"/>";
                    }
                    // Removes the separator that starts the first entry, so "、A、B" renders as
                    // "A、B"; the trailing check only matters if an entry ever ends with the
                    // separator.
                    if (client_contact_list + "CS" != "CS" && Left(client_contact_list, 1) == "、")
                    {
                        client_contact_list = Right(client_contact_list, client_contact_list.Length - 1);
                    }
                    if (client_contact_list + "CS" != "CS" && Right(client_contact_list, 1) == "、")
                    {
                        client_contact_list = Left(client_contact_list, client_contact_list.Length - 1);
                    }
                }
                // The count is written even when it is zero, so the hidden contact_count_i field
                // always has a number.
                client_contact_count = dt1.Rows.Count.ToString();

                // Each client gets its own framed table, so plan_content grows by one complete
                // block per id in check_arr.
                plan_content = plan_content + search_result_up_content;
                plan_content = plan_content + "<table border=\"1\" width=\"100%\" cellspacing=\"0\" cellpadding=\"0\" bordercolorlight=\"#AAAAAA\" bordercolordark=\"#AAAAAA\" style=\"border-collapse: collapse;\" align=\"center\" bgcolor=\"#FFFFFF\">";
                plan_content = plan_content + "<tr>";
                //客户编码
                plan_content += "<td height=\"24px\" class=\"category\">客户编码：</td><td height=\"24px\" class=\"tdtext\"><input name=\"client_flow_id_" + i + "\" id=\"client_flow_id_" + i + "\" type=\"text\" class=\"Text\" value=\"" + c_flow_id + "\" style=\"width:99%;background-color:#FFFFAA;\"  Need=\"1\" runat=\"server\" maxlength=\"50\" readonly=\"readonly\"/><input name=\"cId_" + i + "\" id=\"cId_" + i + "\" type=\"hidden\" class=\"Text\" value=\"" + System.Web.HttpUtility.HtmlEncode(check_id) + "\" style=\"width:99%;background-color:#FFFFAA;\"  Need=\"1\" runat=\"server\" maxlength=\"50\" readonly=\"readonly\"/></td>";
                //客户名称
                plan_content += "<td height=\"24px\" class=\"category\">客户名称：</td><td height=\"24px\" class=\"tdtext\" colspan=\"3\"><input name=\"client_name_" + i + "\" id=\"client_name_" + i + "\" type=\"text\" class=\"Text\" value=\"" + System.Web.HttpUtility.HtmlEncode(c_name) + "\" style=\"width:99%;background-color:#FFFFAA;\"  Need=\"1\" runat=\"server\" maxlength=\"50\" readonly=\"readonly\"/></td>";
                plan_content = plan_content + "</tr>";
                plan_content = plan_content + "<tr>";
                //拜访对象
                plan_content += "<td height=\"24px\" class=\"category\">拜访对象：</td><td height=\"24px\" class=\"tdtext\" colspan=\"3\">" + client_contact_list + "<input name=\"contact_flow_id_list_" + i + "\" id=\"contact_flow_id_list_" + i + "\" type=\"hidden\" Need=\"1\" runat=\"server\" readonly=\"readonly\"/><input name=\"contact_name_list_" + i + "\" id=\"contact_name_list_" + i + "\" type=\"hidden\" Need=\"1\" runat=\"server\" readonly=\"readonly\"/><input name=\"contact_count_" + i + "\" id=\"contact_count_" + i + "\" type=\"hidden\" value=\"" + client_contact_count + "\" Need=\"1\" runat=\"server\" readonly=\"readonly\"/></td>";
                //拜访人
                plan_content += "<td height=\"24px\" class=\"category\">拜访人：</td><td height=\"24px\" class=\"tdtext\"><input name=\"rUser_" + i + "\" id=\"rUser_" + i + "\" type=\"text\" class=\"Text\" style=\"cursor:pointer;width:99%;background-color:#FFFFAA;\" Need=\"1\" value=\"" + System.Web.HttpUtility.HtmlEncode(rUser) + "\" runat=\"server\" readonly=\"readonly\" onclick=\"javascript:window.open('../function/add_user.asp?object_name=rUser_" + i + "&object_username=rUsername_" + i + "&form_name=form1','','toolbar=no,scrollbars=yes,resizable=1,menubar=no,width=450,height=350')\"/><img src=\"../images/del_12.gif\" style=\"MARGIN-TOP: 0px; MARGIN-LEFT: -16px;cursor:pointer;\" align=\"absmiddle\" onclick=\"javascript:document.getElementById('rUser_" + i + "').value='';document.getElementById('rUsername_" + i + "').value='';\" title=\"清除\" alt=\"\" /><input type=\"hidden\" name=\"rUsername_" + i + "\" id=\"rUsername_" + i + "\" value=\"" + System.Web.HttpUtility.HtmlEncode(rUsername) + "\" runat=\"server\"/></td>";
                plan_content = plan_content + "</tr>";
                //拜访方式
                string client_follow_up_way_base_inf_list = get_base_inf_detail("client_follow_up_way_base_inf_id");
                plan_content = plan_content + "<tr>";
                // The plan date defaults to today in yyyy-MM-dd form and can only be changed
                // through the date picker, because the input is read-only.
                plan_content += "<td height=\"24px\" width=\"15%\" class=\"category\">计划时间：</td><td height=\"24px\" width=\"18%\" class=\"tdtext\"><input type=\"text\" name=\"rDate_" + i + "\" id=\"rDate_" + i + "\" size=\"10\" maxlength=\"20\" value=\"" + System.DateTime.Now.ToString("yyyy-MM-dd") + "\" onclick=\"SelectDate(this);\" style=\"width:99%;background-color:#FFFFAA;\" Need=\"1\" readonly=\"readonly\" runat=\"server\" /><img src=\"../images/date_16.gif\" style=\"MARGIN-TOP: 0px; MARGIN-LEFT: -18px;cursor:pointer;\" align=\"absmiddle\" onclick=\"SelectDate(document.getElementById('rDate_" + i + "'));\" alt=\"\" /></td>";
                // The reminder days default to 2; key presses other than digits, '.' or '-' are
                // blocked, paste and drag are refused, and on change a non-numeric, empty or
                // negative value is reset to 0.
                plan_content += "<td height=\"24px\" width=\"15%\" class=\"category\">提前提醒：</td><td height=\"24px\" width=\"18%\" class=\"tdtext\"><input type=\"text\" name=\"rDay_" + i + "\" id=\"rDay_" + i + "\" style=\"width:80px;background-color:#FFFFAA;\" Need=\"1\" maxlength=\"5\" onkeypress=\"if (event.keyCode!=46 && event.keyCode!=45 && (event.keyCode<48 || event.keyCode>57)) event.returnValue=false\" onpaste=\"return false;\" ondragenter=\"return false\" datatype=\"Number\" onchange=\"if(!isnumeric(this.value,0)){this.value=0};if(this.value=='' || this.value<0){this.value=0;};\" value=\"2\" runat=\"server\"/>天提醒</td>";
                plan_content += "<td height=\"24px\" width=\"15%\" class=\"category\">拜访方式：</td><td height=\"24px\" width=\"18%\" class=\"tdtext\"><select size=\"1\" name=\"rKind_" + i + "\" id=\"rKind_" + i + "\" style=\"width:99%;background-color:#FFFFAA;\" Need=\"1\" runat=\"server\">" + client_follow_up_way_base_inf_list + "</select></td>";
                plan_content = plan_content + "</tr>";
                string URLValue2;
                // Visit types are active (state '0') second-level entries of sort 1005, listed in
                // sort_number order; unlike get_base_inf_detail, this query also filters on state.
                URLValue2 = "select sort_content_name from cdm_base_inf where state='0' and sort_id='1005' and sort_level='2' order by sort_number asc";
                System.Data.DataSet ds2 = myConn.GetDataSet(URLValue2, "rtypeTable");
                System.Data.DataTable dt2 = ds2.Tables["rtypeTable"];
                if (dt2.Rows.Count > 0)
                {
                    for (int k = 0; k < dt2.Rows.Count; k++)
                    {
                        string rtype_detail = dt2.Rows[k]["sort_content_name"].ToString();
                        // The checkbox value is the type name itself, so the selected names, not
                        // ids, end up in checked_rtype_list_i through the client script.
                        rType_list = rType_list + "、<input type=\"checkbox\" name=\"check_rtype_" + i + "_" + k + "\" id=\"check_rtype_" + i + "_" + k + "\" value=\"" + rtype_detail + "\" onclick=\"javascript:check_rtype('" + i + "');\" runat=\"server\"/><font color=DarkBlue>" + rtype_detail + "</font>";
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
                // rtype_count_i lets the client script walk the check_rtype_i_k boxes for this
                // block.
                string rtype_count = dt2.Rows.Count.ToString();

                //拜访类型
                plan_content = plan_content + "<tr>";
                // checked_rtype_list_i is the field that save_info stores in the rType column.
                plan_content += "<td height=\"24px\" class=\"category\">拜访对象：</td><td height=\"24px\" class=\"tdtext\" colspan=\"5\">" + rType_list + "<input name=\"checked_rtype_list_" + i + "\" id=\"checked_rtype_list_" + i + "\" type=\"hidden\" Need=\"1\" runat=\"server\" readonly=\"readonly\"/><input name=\"rtype_count_" + i + "\" id=\"rtype_count_" + i + "\" type=\"hidden\" runat=\"server\" value=\"" + rtype_count + "\" readonly=\"readonly\"/></td>";
                plan_content = plan_content + "</tr>";
                //内容
                plan_content = plan_content + "<tr>";
                // The plan note textarea is hidden; the editor in the iframe is pointed at
                // rContent_i through its id query parameter and holds the visible text.
                plan_content += "<td height=\"24px\" class=\"category\">计划备注：</td><td height=\"24px\" class=\"tdtext\" colspan=\"5\"><textarea class=\"textarea\" name=\"rContent_" + i + "\" id=\"rContent_" + i + "\" cols=\"0\" rows=\"0\" style=\"display:none;\" runat=\"server\"></textarea><iframe id=\"richedit_cInfo\" name=\"richedit_cInfo\" src=\"../simple_editor/editor.htm?id=rContent_" + i + "&upload=1&filepath=personal\" frameborder=\"0\" scrolling=\"no\" width=\"100%\" height=\"100px;\"></iframe></td>";
                plan_content = plan_content + "</tr>";
                plan_content = plan_content + "</table>";
                plan_content = plan_content + search_result_down_content;
            }
        }
    }
    
    //保存信息
    private void save_info()   
    {
        string submit_str;
        submit_str = Request.Form["submit_str"];
        // Repeats the "add" check from Page_Load, so the method does nothing if it is called for
        // any other submit value.
        if (submit_str == "add")
        {
            FilterWordNameSpace.FilterWord myFilter = new FilterWordNameSpace.FilterWord();
            DbConnNameSpace.DbConn myconn = new DbConnNameSpace.DbConn();
            HtmEndNameSpace.HtmEnd myend = new HtmEndNameSpace.HtmEnd();
            HtmlToNtextNameSpace.HtmlToNtext myHtml = new HtmlToNtextNameSpace.HtmlToNtext();

            int client_num_int;
            // Convert.ToInt32 returns 0 for a missing field, so nothing is saved, and it throws
            // FormatException for non-numeric text.
            client_num_int = System.Convert.ToInt32(Request.Form["client_num"]);
            for (int i = 0; i < client_num_int; i++)
            {
                string cId = "";
                cId = Request.Form["cId_" + i];
                string client_flow_id = "";
                client_flow_id = Request.Form["client_flow_id_" + i];
                string client_name = "";
                client_name = Request.Form["client_name_" + i]; 
                string contact_flow_id_list = "";
                contact_flow_id_list = Request.Form["contact_flow_id_list_" + i]; 
                string contact_name_list = "";
                contact_name_list = Request.Form["contact_name_list_" + i]; 
                string rDate = "";
                rDate = Request.Form["rDate_" + i]; 
                string rKind = "";
                rKind = Request.Form["rKind_" + i]; 
                string rType = "";
                rType = Request.Form["rType_" + i]; 
                string checked_rtype_list = "";
                checked_rtype_list = Request.Form["checked_rtype_list_" + i]; 
                string rDay = "";
                rDay = Request.Form["rDay_" + i];
                string rUser = "";
                rUser = Request.Form["rUser_" + i]; 
                string rUsername = "";
                rUsername = Request.Form["rUsername_" + i]; 
                string rContent = "";
                // The posted editor HTML is passed through GetNtext before it is stored.
                rContent = myHtml.GetNtext(Request.Form["rContent_" + i]);

                string URLValue;
                // One plan row per client block, with rDone set to '0' and the server's current
                // time as input_time; the rType column receives the checked type-name list.
                URLValue = "insert into CRM_recordsPlan (cId, client_flow_id, client_name, contact_flow_id_list, contact_name_list, rUsername, rUser, rDate, rKind, rType, rContent, rDay, rDone, input_time, inputor, inputor_name) values ('" + SqlText(cId) + "','" + SqlText(client_flow_id) + "','" + SqlText(client_name) + "','" + SqlText(contact_flow_id_list) + "','" + SqlText(contact_name_list) + "','" + SqlText(rUsername) + "','" + SqlText(rUser) + "','" + SqlText(rDate) + "','" + SqlText(rKind) + "','" + SqlText(checked_rtype_list) + "','" + rContent + "','" + SqlText(rDay) + "','0','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + SqlText(user_username) + "','" + SqlText(user_name) + "');";
                string URLValue2;
                // Sets the client's next follow-up time to the plan date, matched on the client
                // flow id posted from the read-only field.
                URLValue2 = "update CRM_client set client_next_follow_up_time='" + SqlText(rDate) + "' where  c_flow_id='" + SqlText(client_flow_id) + "';";

                // Both statements are sent in one ExecSQL call for each client, so blocks with a
                // lower index are written before later ones are attempted.
                myconn.ExecSQL(URLValue+URLValue2);
            }

            //记录日志开始
            string actionip;
            // Uses REMOTE_ADDR unless both the Via and X-Forwarded-For headers are present, in
            // which case the forwarded value is logged as it was sent.
            if (Request.ServerVariables["HTTP_VIA"] == null || Request.ServerVariables["HTTP_X_FORWARDED_FOR"] == null)
            {
                actionip = Request.ServerVariables["REMOTE_ADDR"].ToString();
            }
            else
            {
                actionip = Request.ServerVariables["HTTP_X_FORWARDED_FOR"].ToString();
            }
            string URLValue5;
            // A single log row is written for the whole batch, after the loop, no matter how many
            // clients were saved.
            URLValue5 = "insert mis_action_log (source_sort,source_id,inputor,user_dept,input_time,user_IP,description) Values('CRM操作','','"+SqlText(user_username)+"','"+SqlText(user_dept)+"','"+System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")+"','"+SqlText(actionip)+"','"+SqlText(user_name)+"批量新增拜访计划')";
            myconn.ExecSQL(URLValue5);
            //记录日志结束
            Response.Write("<script type=\"text/javascript\" language=\"javascript\">alert('拜访计划保存成功！');window.close();</script>");
        }
    }
    
    //获取用户信息
    private void get_user_info(string username)
    {
        string URLValue;
        // Looks up the user by the username taken from the cookie; if no row matches, all four
        // fields keep their initial values.
        URLValue = "select name,userdept,position_all_code,assist_position_all_code from userinf_view where username='" + SqlText(username) + "'";
        DbConnNameSpace.DbConn myconn = new DbConnNameSpace.DbConn();
        System.Data.DataSet ds = myconn.GetDataSet(URLValue, "menuTable");
        System.Data.DataTable dt = ds.Tables["menuTable"];
        if (dt != null && dt.Rows.Count > 0)
        {
            user_name = dt.Rows[0]["name"].ToString();
            user_dept = dt.Rows[0]["userdept"].ToString();
            user_position_all_code = dt.Rows[0]["position_all_code"].ToString();
            user_assist_position_all_code = dt.Rows[0]["assist_position_all_code"].ToString();
            // An empty position code is replaced with the field's initial default string, so the
            // LIKE patterns in get_client_info_view_popedom are never built from an empty code;
            // with an empty code, '_%' would match every non-empty position code.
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

    //判断客户读取权限
    private int get_client_info_view_popedom(string client_id)   
    {
        // Returns 1 when the query finds the client under any of the visibility rules below, and 0
        // otherwise.
        int reault = 0;
        //读客户信息权限（权限大小：本人相关客户查看/自己及下属相关客户查看/阶梯级权利客户查看/全局客户查看，同时高级管理人员可以查看非私有客户）
        DbConnNameSpace.DbConn myconn = new DbConnNameSpace.DbConn();
        string URLValue;
        // A client is visible if it is unprotected, protected but owned by the user, lists the
        // user in edit_username or one of the user's position codes in edit_position_code (both
        // stored comma-wrapped, e.g. ",a,b,"), or if the owner's position code extends one of the
        // user's codes by at least one character. For example, user code 0102 matches an owner
        // code of 010203 but not 0102 itself. The right outer joins keep clients whose owner has
        // no user or position row.
        URLValue = "SELECT CRM_client.cid FROM mis_position RIGHT OUTER JOIN userinf ON mis_position.inner_id = userinf.position_inner_id RIGHT OUTER JOIN CRM_client ON userinf.username = CRM_client.cUsername where CRM_client.cid='" + SqlText(client_id) + "' and (CRM_client.client_protect_status='0' or (CRM_client.client_protect_status='1' and cUsername='" + SqlText(user_username) + "') or CRM_client.edit_username like '%," + SqlText(user_username) + ",%' or CRM_client.edit_position_code like '%," + SqlText(user_position_all_code) + ",%' or CRM_client.edit_position_code like '%," + SqlText(user_assist_position_all_code) + ",%' or mis_position.position_all_code like '" + SqlText(user_position_all_code) + "_%' or mis_position.position_all_code like '" + SqlText(user_assist_position_all_code) + "_%')";
        System.Data.DataSet ds = myconn.GetDataSet(URLValue, "menuTable");
        System.Data.DataTable dt = ds.Tables["menuTable"];
        if (dt.Rows.Count > 0)
        {
            reault = 1;
        }
        return reault;

    }


    //获取基础库信息项
    private string get_base_inf_detail(string base_inf)   
    {
        // The result always starts with the "请选择" placeholder option, so the select has it even
        // when no rows are found.
        string content = "<option value=\"请选择\">请选择</option>";
        string sort_id = "";
        // Maps a base-info name to its sort_id; an unrecognised name leaves sort_id empty, and the
        // query then matches rows with an empty sort_id, usually giving just the placeholder.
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

        
        string URLValue;
        URLValue = "select sort_content_name from cdm_base_inf where sort_id='" + sort_id + "' and sort_level=2 order by sort_number asc";
        DbConnNameSpace.DbConn myconn = new DbConnNameSpace.DbConn();
        System.Data.DataSet ds = myconn.GetDataSet(URLValue, "menuTable");
        System.Data.DataTable dt = ds.Tables["menuTable"];
        if (dt != null && dt.Rows.Count > 0)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Each entry's name is used as both the option value and its text, so the posted
                // rKind value is the name.
                content = content + "<option value=\"" + dt.Rows[i]["sort_content_name"].ToString() + "\">" + dt.Rows[i]["sort_content_name"].ToString() + "</option>";
            }
        }
        return content;
    }
    /// <summary>
    /// Returns the first length characters; Substring throws if length exceeds the string length,
    /// which is why callers test for emptiness first.
    /// </summary>
    private string Left(string param, int length)   
    {
        string result = param.Substring(0, length);
        return result;
    }
    /// <summary>
    /// Returns the last length characters, e.g. Right("12,15", 4) gives "2,15"; it throws under the
    /// same conditions as Left.
    /// </summary>
    private string Right(string param, int length)   
    {
        string result = param.Substring(param.Length - length, length);
        return result;
    }

    //SQL字符串转义
    private string SqlText(string param)
    {
        // A null parameter becomes an empty string, so the SQL gets '' rather than failing on
        // null.
        if (param == null)
        {
            return "";
        }
        // Doubling each single quote keeps the value inside its quoted SQL literal, e.g. a'b
        // becomes a''b.
        return param.Replace("'", "''");
    }

    //当前用户
    protected string user_username = System.Web.HttpContext.Current.Request.Cookies["oabusyusername"] == null ? "" : System.Web.HttpContext.Current.Request.Cookies["oabusyusername"].Value;
    protected string user_name = "";
    protected string user_dept = "";
    /// <summary>
    /// Default position codes are used until get_user_info finds a non-empty value.
    /// </summary>
    protected string user_assist_position_all_code = "jalnevik2015";
    protected string user_position_all_code = "jalnevik2015";
    //页面内容
    protected string index_top_content = "";
    protected string search_result_up_content = "";
    protected string search_result_down_content = "";
    protected string client_contact_list = "";
    protected string rType_list = "";
    /// <summary>
    /// Accumulates every client block built by get_plan_content, in order.
    /// </summary>
    protected string plan_content = "";
    protected string c_code = "";
    protected string c_name = "";
}
