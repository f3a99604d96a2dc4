/*
 * Serves a page for viewing, editing and voiding one customer contact record, found by the
 * "contact_id" request value. Page_Load checks the id and the user's rights, loads the user's
 * profile, builds the page header and footer, and fills the form from the database row. On
 * postback, a hidden "submit_str" field chooses edit_info (rewrite every column) or delete_info
 * (set contact_status to 0). Both write an action-log row and send the browser back to this page.
 * get_contact_inf stores the row's contact_flow_id in a field, and both write paths key their
 * UPDATE on that field, so the record must be loaded before they run.
 */
using System;
using System.Data;
using System.Security.Cryptography;
using DbConnNameSpace;
using HtmEndNameSpace;
using BackGroundNameSpace;
using UserPopedomNameSpace;
using FilterWordNameSpace;
using HtmlToNtextNameSpace;

public partial class MIS_crm_client_contact_edit : System.Web.UI.Page
{
    /// <summary>
    /// Read when the page object is built; it is empty when the "oabusyusername" cookie is absent,
    /// and it is the identity used in every permission and log query below.
    /// </summary>
    protected string user_username = System.Web.HttpContext.Current.Request.Cookies["oabusyusername"] == null ? "" : System.Web.HttpContext.Current.Request.Cookies["oabusyusername"].Value;
    protected string user_name = "";
    protected string user_dept = "";
    /// <summary>
    /// Both position codes start as a fixed non-empty code. get_user_info puts that code back
    /// whenever the database value is empty, so the LIKE patterns in get_client_info_view_popedom
    /// always have a code to match.
    /// </summary>
    protected string user_assist_position_all_code = "jalnevik2015";
    protected string user_position_all_code = "jalnevik2015";

    /// <summary>
    /// HTML fragments from BackGround for the page header and the result-area frame, filled in
    /// Page_Load.
    /// </summary>
    protected string index_top_content = "";
    protected string search_result_up_content = "";
    protected string search_result_down_content = "";


    /// <summary>
    /// Empty until get_contact_inf finds the row; edit_info and delete_info rely on it to tell
    /// whether a record was loaded.
    /// </summary>
    protected string contact_flow_id = "";

    /// <summary>
    /// Permission levels from Get_userpopedom; each check below treats a value under 1 as not
    /// granted.
    /// </summary>
    protected int popedom101724 = 0;
    protected int popedom101810 = 0;
    /// <summary>
    /// The checks run in order: id, maintain right (101810), then view right. Only after that does
    /// the page load data and handle a postback, so a submit is processed only for a user who
    /// passed every check.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        new UserEfficacyNameSpace.UserEfficacy().GetUserEfficacy();
        string contact_id = Request["contact_id"];
        HtmEnd Note = new HtmEnd();
        // Adding "CS" makes a null id and an empty id both compare equal to "CS", so one test
        // rejects both.
        if (contact_id + "CS" == "CS")
        {
            Note.GetHtmEnd("" + "联系人ID参数传入错误！");
        }
        // Rejects ids longer than 20 characters; an id of 21 characters stops here before any
        // query uses it.
        if (contact_id.Length > 20)
        {
            Note.GetHtmEnd("" + "参数非法赋值！");
        }
        UserPopedom LimitPopedom = new UserPopedom();
        popedom101724 = LimitPopedom.Get_userpopedom("19.101724");//联系人查看权限
        popedom101810 = LimitPopedom.Get_userpopedom("19.101810");//客户联系人维护

        if (popedom101810 < 1)
        {
            Note.GetHtmEnd("" + "你未被授权访问本页面，如有需要请联系你的主管领导解决！19.101810维护客户联系人信息");
        }
        // Must run before get_client_info_view_popedom, which builds its filter from
        // user_position_all_code and user_assist_position_all_code set here.
        get_user_info(user_username);
        int client_info_view = 0;
        // Holders of 101724 may view every client; everyone else is checked against the contact's
        // owning client.
        if (popedom101724 < 1) //不具有查看所有客户信息的权限
        {
            client_info_view = get_client_info_view_popedom(contact_id);
        }
        else
        {
            client_info_view = 1;
        }
        if (client_info_view < 1)
        {
            Note.GetHtmEnd("" + "无查看该客户权限，请先开通101724权限或取消该客户的保护状态！");
        }

        BackGround BackGroundCall = new BackGround();
        index_top_content = BackGroundCall.Index_top("查看客户联系人信息", "当前位置：CRM->&nbsp;客户联系人管理", "8744", "", "");

        string add_content = "";


        search_result_up_content = BackGroundCall.Search_result_up("查询结果", add_content);
        search_result_down_content = BackGroundCall.Search_result_down();

        // Runs on every request, postbacks included, so contact_flow_id is set before edit_info or
        // delete_info reads it. The posted values are unaffected because those methods read
        // Request.Form directly, not the controls this resets.
        this.get_contact_inf(contact_id);

        if (IsPostBack)
        {
            // The hidden field picks the action; a value other than "edit" or "delete" only
            // redisplays the loaded record.
            string submit_str = this.Request.Form["submit_str"];
            if (submit_str == "edit")
            {
                this.edit_info();
            }
            if (submit_str == "delete")
            {
                this.delete_info();
            }
        }


    }
    /// <summary>
    /// Builds one UPDATE that rewrites every editable column of the loaded contact from the posted
    /// form, stamps the editor and edit time, then logs the change and reloads the page.
    /// </summary>
    private void edit_info()
    {
        FilterWord FilterCall = new FilterWord();
        int if_edit_continue = 0;
        string contact_name = FilterCall.GetFilterWord(this.Request.Form["contact_name"]);
        // The key comes from the row loaded by get_contact_inf, not from the posted form, so the
        // row that is updated is always the one found by the request's contact_id.
        string contact_code = contact_flow_id;
        string contact_id = Request["contact_id"];
        HtmEnd Note = new HtmEnd();
        // Stops when the posted name filters to empty or when no record was loaded
        // (contact_flow_id still empty); GetAlert shows the message and the UPDATE is skipped.
        if (contact_name + "CS" == "CS" || contact_code + "CS" == "CS")
        {
            if_edit_continue = 1;
            Note.GetAlert("" + "客户：“" + contact_name + "”不存在或参数传入错误！请重新修改。");
        }
        if (if_edit_continue == 0)
        {

            HtmlToNtext HtmlToNtextCall = new HtmlToNtext();
            string belong_client_flow_id = this.Request.Form["belong_client_flow_id"];

            string contact_nick_name = FilterCall.GetFilterWord(this.Request.Form["contact_nick_name"]);
            string contact_sex = this.Request.Form["contact_sex"];
            string contact_pic = this.Request.Form["contact_pic"];
            string contact_birthday = this.Request.Form["contact_birthday"];
            string contact_dept = FilterCall.GetFilterWord(this.Request.Form["contact_dept"]);
            string contact_position = FilterCall.GetFilterWord(this.Request.Form["contact_position"]);
            string contact_tel = FilterCall.GetFilterWord(this.Request.Form["contact_tel"]);
            string contact_mobile = FilterCall.GetFilterWord(this.Request.Form["contact_mobile"]);
            string contact_fax = FilterCall.GetFilterWord(this.Request.Form["contact_fax"]);
            string contact_email = FilterCall.GetFilterWord(this.Request.Form["contact_email"]);
            string contact_qq = FilterCall.GetFilterWord(this.Request.Form["contact_qq"]);
            string contact_weixin = FilterCall.GetFilterWord(this.Request.Form["contact_weixin"]);
            string contact_msn = FilterCall.GetFilterWord(this.Request.Form["contact_msn"]);
            string contact_region = FilterCall.GetFilterWord(this.Request.Form["city_all_name"]);
            string contact_address = FilterCall.GetFilterWord(this.Request.Form["contact_address"]);
            string contact_education = FilterCall.GetFilterWord(this.Request.Form["contact_education"]);
            string contact_specialty = FilterCall.GetFilterWord(this.Request.Form["contact_specialty"]);
            string contact_degree = FilterCall.GetFilterWord(this.Request.Form["contact_degree"]);
            string contact_graduate_school = FilterCall.GetFilterWord(this.Request.Form["contact_graduate_school"]);
            string contact_native_place = FilterCall.GetFilterWord(this.Request.Form["contact_native_place"]);
            string contact_nation = FilterCall.GetFilterWord(this.Request.Form["contact_nation"]);
            string contact_height = FilterCall.GetFilterWord(this.Request.Form["contact_height"]);
            string contact_weight = FilterCall.GetFilterWord(this.Request.Form["contact_weight"]);
            string contact_build = FilterCall.GetFilterWord(this.Request.Form["contact_build"]);
            string contact_shoe_number = FilterCall.GetFilterWord(this.Request.Form["contact_shoe_number"]);

            // Choice-type inputs (the smoking, drinking and tea flags, driving licence, sex,
            // birthday, picture, city ids, status) skip GetFilterWord and pass through sql_text
            // when the query is built.
            string contact_like_smoking = this.Request.Form["contact_like_smoking"];
            string contact_like_smoke_brand = FilterCall.GetFilterWord(this.Request.Form["contact_like_smoke_brand"]);
            string contact_like_drinking = this.Request.Form["contact_like_drinking"];
            string contact_like_wine_type = FilterCall.GetFilterWord(this.Request.Form["contact_like_wine_type"]);
            string contact_like_wine_brand = FilterCall.GetFilterWord(this.Request.Form["contact_like_wine_brand"]);
            string contact_drinking_capacity = FilterCall.GetFilterWord(this.Request.Form["contact_drinking_capacity"]);
            string contact_like_tea = this.Request.Form["contact_like_tea"];
            string contact_like_tea_type = FilterCall.GetFilterWord(this.Request.Form["contact_like_tea_type"]);
            string contact_diet = FilterCall.GetFilterWord(this.Request.Form["contact_diet"]);
            string contact_illness = FilterCall.GetFilterWord(this.Request.Form["contact_illness"]);
            string contact_drive_license = this.Request.Form["contact_drive_license"];
            string contact_car = FilterCall.GetFilterWord(this.Request.Form["contact_car"]);
            string contact_car_type = FilterCall.GetFilterWord(this.Request.Form["contact_car_type"]);
            string contact_car_number = FilterCall.GetFilterWord(this.Request.Form["contact_car_number"]);
            string contact_feature = FilterCall.GetFilterWord(this.Request.Form["contact_feature"]);
            string contact_interest_and_speciality = FilterCall.GetFilterWord(this.Request.Form["contact_interest_and_speciality"]);
            string contact_note = FilterCall.GetFilterWord(this.Request.Form["contact_note"]);
            string city_innerid = this.Request.Form["city_innerid"];
            string city_all_name = this.Request.Form["city_all_name"];
            string city_all_code = this.Request.Form["city_all_code"];
            string contact_status = this.Request.Form["contact_status"];
            string strQuery = "";


            // Values wrapped in sql_text have their single quotes doubled, so a value such as it's
            // is written as it''s. The edit time uses a 24-hour "yyyy-MM-dd HH:mm:ss" string, so
            // 9:05:03 PM is stored as 21:05:03.
            strQuery = "update cdm_client_contact_inf set contact_name='" + contact_name + "',contact_nick_name='" + contact_nick_name + "',contact_sex='" + sql_text(contact_sex) + "',contact_birthday='" + sql_text(contact_birthday) + "',contact_dept='" + contact_dept + "',contact_position='" + contact_position + "',contact_tel='" + contact_tel + "',contact_mobile='" + contact_mobile + "',contact_fax='" + contact_fax + "',contact_msn='" + contact_msn + "',contact_region='" + contact_region + "',contact_email='" + contact_email + "',contact_qq='" + contact_qq + "',contact_weixin='" + contact_weixin + "',contact_address='" + contact_address + "',contact_education='" + contact_education + "',contact_degree='" + contact_degree + "',contact_specialty='" + contact_specialty + "',contact_graduate_school='" + contact_graduate_school + "',contact_native_place='" + contact_native_place + "',contact_nation='" + contact_nation + "',contact_height='" + contact_height + "',contact_weight='" + contact_weight + "',contact_build='" + contact_build + "',contact_shoe_number='" + contact_shoe_number + "',contact_like_smoking='" + sql_text(contact_like_smoking) + "',contact_like_smoke_brand='" + contact_like_smoke_brand + "',contact_like_drinking='" + sql_text(contact_like_drinking) + "',contact_like_wine_type='" + contact_like_wine_type + "',contact_like_wine_brand='" + contact_like_wine_brand + "',contact_drinking_capacity='" + contact_drinking_capacity + "',contact_like_tea='" + sql_text(contact_like_tea) + "',contact_like_tea_type='" + contact_like_tea_type + "',contact_diet='" + contact_diet + "',contact_illness='" + contact_illness + "',contact_drive_license='" + sql_text(contact_drive_license) + "',contact_feature='" + contact_feature + "',contact_car='" + contact_car + "',contact_car_type='" + contact_car_type + "',contact_car_number='" + contact_car_number + "',contact_interest_and_speciality='" + contact_interest_and_speciality + "',contact_note='" + contact_note + "',edit_time='" + System.DateTime.Now.ToString("" + "yyyy-MM-dd HH:mm:ss") + "',editor='" + sql_text(user_username) + "',editor_name='" + sql_text(user_name) + "',city_innerid='" + sql_text(city_innerid) + "',city_all_code='" + sql_text(city_all_code) + "',city_all_name='" + sql_text(city_all_name) + "',contact_pic='" + sql_text(contact_pic) + "',contact_status='" + sql_text(contact_status) + "' where contact_flow_id='" + sql_text(contact_code) + "'";

            DbConn MyConn = new DbConn();
            int RowCounts = MyConn.ExecSQL(strQuery);
            if (RowCounts == 0)
            {
                //记录操作日志
                string UserIP = Request.ServerVariables["HTTP_VIA"] != null && Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != null ? Request.ServerVariables["HTTP_X_FORWARDED_FOR"].ToString() : Request.ServerVariables["REMOTE_ADDR"].ToString();

                // The description joins the editor's name, the action label, the contact flow id
                // and the contact name with no separator between them.
                string strLogQuery = "insert mis_action_log (source_sort,source_id,inputor,user_dept,input_time,user_IP,description) Values('" + "CRM操作" + "','" + sql_text(contact_code) + "','" + sql_text(user_username) + "','" + sql_text(user_dept) + "','" + System.DateTime.Now.ToString("" + "yyyy-MM-dd HH:mm:ss") + "','" + sql_text(UserIP) + "','" + sql_text(user_name) + "" + "编辑联系人：" + sql_text(contact_code) + contact_name + "')";
                MyConn.ExecSQL(strLogQuery);



                // Redirects to this page with the same contact_id, so the next GET reloads the
                // saved values through get_contact_inf.
                Note.GetAlertUrl("" + "客户联系人信息编辑成功！", "client_contact_edit.aspx?contact_id=" + contact_id + "");
            }
        }
    }
    /// <summary>
    /// Voids the loaded contact by setting contact_status to 0; the row stays in the table, and the
    /// method then logs the action and reloads the page.
    /// </summary>
    private void delete_info()
    {
        int if_edit_continue = 0;
        string contact_code = contact_flow_id;
        string belong_client_flow_id = this.Request.Form["belong_client_flow_id"];

        string contact_id = Request["contact_id"];
        HtmEnd Note = new HtmEnd();
        // An empty contact_flow_id means get_contact_inf found no row for this contact_id, so
        // there is nothing to void.
        if (contact_code + "CS" == "CS")
        {
            if_edit_continue = 1;
            Note.GetAlert("" + "客户：“" + contact_code + "”不存在或参数传入错误！请重新修改。");
        }
        if (if_edit_continue == 0)
        {
            string strQuery = "";
            // The same flow-id key as edit_info; only the status column changes, so every other
            // field keeps its value.
            strQuery = "update cdm_client_contact_inf set contact_status=0 where contact_flow_id='" + sql_text(contact_code) + "'";

            DbConn MyConn = new DbConn();
            int RowCounts = MyConn.ExecSQL(strQuery);
            if (RowCounts == 0)
            {
                //记录操作日志
                string UserIP = Request.ServerVariables["HTTP_VIA"] != null && Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != null ? Request.ServerVariables["HTTP_X_FORWARDED_FOR"].ToString() : Request.ServerVariables["REMOTE_ADDR"].ToString();

                // Uses the same log layout as edit_info with a different action label, and the
                // description holds only the flow id, not the contact name.
                string strLogQuery = "insert mis_action_log (source_sort,source_id,inputor,user_dept,input_time,user_IP,description) Values('" + "CRM操作" + "','" + sql_text(contact_code) + "','" + sql_text(user_username) + "','" + sql_text(user_dept) + "','" + System.DateTime.Now.ToString("" + "yyyy-MM-dd HH:mm:ss") + "','" + sql_text(UserIP) + "','" + sql_text(user_name) + "" + "作废联系人：" + sql_text(contact_code) + "')";
                MyConn.ExecSQL(strLogQuery);



                Note.GetAlertUrl("作废联系人成功！", "client_contact_edit.aspx?contact_id=" + contact_id + "");
            }
        }
    }
    /// <summary>
    /// Loads the contact by its "id" column, puts each column into the matching form control's
    /// Value, and records the row's contact_flow_id in the page field. When no row matches, the
    /// controls keep their values and contact_flow_id stays empty, which makes both write paths
    /// refuse to run.
    /// </summary>
    private void get_contact_inf(string contact_id)
    {
        string query_contact_info = "select * from cdm_client_contact_inf where id='" + sql_text(contact_id) + "'";
        DbConn Conn = new DbConn();
        DataSet ds3 = Conn.GetDataSet(query_contact_info, "menuTable");

        DataTable myTable3 = ds3.Tables["menuTable"];
        if (myTable3 != null && myTable3.Rows.Count > 0)
        {
            // Only the first row is read; if several rows shared the id, the rest would be
            // ignored.
            belong_client_flow_id.Value = myTable3.Rows[0]["belong_client_flow_id"].ToString();
            belong_client_name.Value = myTable3.Rows[0]["belong_client_name"].ToString();
            contact_status.Value = myTable3.Rows[0]["contact_status"].ToString();
            contact_name.Value = myTable3.Rows[0]["contact_name"].ToString();
            // The flow id goes both into a control for display and into the contact_flow_id field
            // that edit_info and delete_info use as their UPDATE key.
            contact_code.Value = myTable3.Rows[0]["contact_flow_id"].ToString();
            contact_flow_id = myTable3.Rows[0]["contact_flow_id"].ToString();
            contact_nick_name.Value = myTable3.Rows[0]["contact_nick_name"].ToString();
            contact_sex.Value = myTable3.Rows[0]["contact_sex"].ToString();
            contact_birthday.Value = myTable3.Rows[0]["contact_birthday"].ToString();
            contact_dept.Value = myTable3.Rows[0]["contact_dept"].ToString();
            contact_position.Value = myTable3.Rows[0]["contact_position"].ToString();
            contact_tel.Value = myTable3.Rows[0]["contact_tel"].ToString();
            contact_mobile.Value = myTable3.Rows[0]["contact_mobile"].ToString();
            contact_fax.Value = myTable3.Rows[0]["contact_fax"].ToString();
            contact_email.Value = myTable3.Rows[0]["contact_email"].ToString();
            contact_qq.Value = myTable3.Rows[0]["contact_qq"].ToString();
            contact_weixin.Value = myTable3.Rows[0]["contact_weixin"].ToString();
            contact_msn.Value = myTable3.Rows[0]["contact_msn"].ToString();
            // Only the city name is shown; city_innerid and city_all_code are written by edit_info
            // but not loaded into the form here.
            city_all_name.Value = myTable3.Rows[0]["city_all_name"].ToString();
            contact_address.Value = myTable3.Rows[0]["contact_address"].ToString();
            contact_education.Value = myTable3.Rows[0]["contact_education"].ToString();
            contact_degree.Value = myTable3.Rows[0]["contact_degree"].ToString();
            contact_specialty.Value = myTable3.Rows[0]["contact_specialty"].ToString();
            contact_graduate_school.Value = myTable3.Rows[0]["contact_graduate_school"].ToString();
            contact_native_place.Value = myTable3.Rows[0]["contact_native_place"].ToString();
            contact_nation.Value = myTable3.Rows[0]["contact_nation"].ToString();
            contact_height.Value = myTable3.Rows[0]["contact_height"].ToString();
            contact_weight.Value = myTable3.Rows[0]["contact_weight"].ToString();
            contact_build.Value = myTable3.Rows[0]["contact_build"].ToString();
            contact_shoe_number.Value = myTable3.Rows[0]["contact_shoe_number"].ToString();
            contact_like_smoking.Value = myTable3.Rows[0]["contact_like_smoking"].ToString();
            contact_like_smoke_brand.Value = myTable3.Rows[0]["contact_like_smoke_brand"].ToString();
            contact_like_drinking.Value = myTable3.Rows[0]["contact_like_drinking"].ToString();
            contact_like_wine_type.Value = myTable3.Rows[0]["contact_like_wine_type"].ToString();
            contact_like_wine_brand.Value = myTable3.Rows[0]["contact_like_wine_brand"].ToString();
            contact_drinking_capacity.Value = myTable3.Rows[0]["contact_drinking_capacity"].ToString();
            contact_like_tea.Value = myTable3.Rows[0]["contact_like_tea"].ToString();
            contact_like_tea_type.Value = myTable3.Rows[0]["contact_like_tea_type"].ToString();
            contact_diet.Value = myTable3.Rows[0]["contact_diet"].ToString();
            contact_illness.Value = myTable3.Rows[0]["contact_illness"].ToString();
            contact_drive_license.Value = myTable3.Rows[0]["contact_drive_license"].ToString();
            contact_car.Value = myTable3.Rows[0]["contact_car"].ToString();
            contact_car_type.Value = myTable3.Rows[0]["contact_car_type"].ToString();
            contact_car_number.Value = myTable3.Rows[0]["contact_car_number"].ToString();
            contact_feature.Value = myTable3.Rows[0]["contact_feature"].ToString();
            contact_interest_and_speciality.Value = myTable3.Rows[0]["contact_interest_and_speciality"].ToString();
            contact_note.Value = myTable3.Rows[0]["contact_note"].ToString();
        }
    }
    /// <summary>
    /// Fills user_name, user_dept and the two position codes from userinf_view for the cookie's
    /// username; if no row matches, all keep their initial values.
    /// </summary>
    private void get_user_info(string username)
    {
        string query_user_info = "select name,userdept,position_all_code,assist_position_all_code from userinf_view where username='" + sql_text(username) + "'";
        DbConn Conn = new DbConn();
        DataSet ds2 = Conn.GetDataSet(query_user_info, "menuTable");

        DataTable myTable2 = ds2.Tables["menuTable"];
        if (myTable2 != null && myTable2.Rows.Count > 0)
        {
            user_name = myTable2.Rows[0]["name"].ToString();
            user_dept = myTable2.Rows[0]["userdept"].ToString(); ;
            user_position_all_code = myTable2.Rows[0]["position_all_code"].ToString();
            user_assist_position_all_code = myTable2.Rows[0]["assist_position_all_code"].ToString();
            // An empty position code from the database is replaced by the fixed default, so the
            // LIKE filters in get_client_info_view_popedom are never built around an empty code.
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
    /// Returns 1 when the current user may view the client that owns this contact, else 0. It first
    /// finds the owning client's flow id, then runs one query that yields a row only if at least
    /// one access rule holds.
    /// </summary>
    private int get_client_info_view_popedom(string contact_id)
    {
        int popedom = 0;
        string belong_client_flow_id = "";
        string query = "select belong_client_flow_id from cdm_client_contact_inf where id='" + sql_text(contact_id) + "'";
        DbConn Conn = new DbConn();
        DataSet dst = Conn.GetDataSet(query, "contact_idTable");
        DataTable myTable = dst.Tables["contact_idTable"];
        // Only the first row is used; with no row, belong_client_flow_id stays as initialised for
        // the check below.
        if (myTable.Rows.Count > 0)
        {
            belong_client_flow_id = myTable.Rows[0]["belong_client_flow_id"].ToString();
        }
        // The right outer joins keep the client row even when its owner has no user or position
        // record. Access is granted when the client is unprotected ('0'), is protected ('1') but
        // owned by this user, lists the user in the comma-delimited edit_username, lists either of
        // the user's position codes in edit_position_code, or has an owner whose position_all_code
        // starts with one of the user's codes. The pattern code + "_%" needs at least one more
        // character, so for a user code "0102", an owner at "010203" matches but an owner at
        // "0102" does not.
        string query_check = "SELECT CRM_client.cid FROM mis_position RIGHT OUTER JOIN userinf "
                    + "ON mis_position.inner_id = userinf.position_inner_id RIGHT OUTER JOIN CRM_client "
                    + "ON userinf.username = CRM_client.cUsername where CRM_client.c_flow_id='" + sql_text(belong_client_flow_id) + "' and (CRM_client.client_protect_status='0' or (CRM_client.client_protect_status='1' and cUsername='" + sql_text(user_username) + "') or CRM_client.edit_username like '%," + sql_text(user_username) + ",%' or CRM_client.edit_position_code like '%," + sql_text(user_position_all_code) + ",%' or CRM_client.edit_position_code like '%," + sql_text(user_assist_position_all_code) + ",%' or mis_position.position_all_code like '" + sql_text(user_position_all_code) + "_%' or mis_position.position_all_code like '" + sql_text(user_assist_position_all_code) + "_%')";
        DataSet ds_check = Conn.GetDataSet(query_check, "menuTable");
        DataTable myTable_check = ds_check.Tables["menuTable"];
        // Any matching row is enough; the cid value itself is never read.
        if (myTable_check.Rows.Count > 0)
        {
            popedom = 1;
        }
        return popedom;
    }
    /// <summary>
    /// Makes a value fit inside a single-quoted SQL literal: null becomes an empty string and each
    /// ' becomes '', so O'Neil becomes O''Neil.
    /// </summary>
    private static string sql_text(string value)
    {
        return value == null ? "" : value.Replace("'", "''");
    }



}
