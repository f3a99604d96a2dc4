/*
 * Handles the page that lists, adds, edits and voids the contacts of one CRM client, keyed by the
 * client_code query value. Page_Load checks that a client code is present and that the user holds
 * the permission point. It then loads the user's name and department and binds the client's active
 * contacts to Repeater1. On postback it dispatches the form field submit_str to save_info,
 * edit_info or delete_info. Each of these builds SQL text from form values, runs it through
 * DbConn, writes a row to mis_action_log with the user and IP, and passes a URL back to this page
 * for the same client.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using HtmlToNtextNameSpace;
using OrderFlowIdNameSpace;
using DbConnNameSpace;
using HtmEndNameSpace;
using UserPopedomNameSpace;
using FilterWordNameSpace;

public partial class MIS_crm_client_info_add_contact : System.Web.UI.Page
{
    //页面权限传入变量
    protected string user_username = System.Web.HttpContext.Current.Request.Cookies["oabusyusername"] == null ? "" : System.Web.HttpContext.Current.Request.Cookies["oabusyusername"].Value;
    /// <summary>
    /// Display name and department of the current user, filled by get_user_info from userinf; they
    /// stay "" when no row matches, and the log rows and the inputor_name and editor_name columns
    /// then get "".
    /// </summary>
    protected string user_name = "";
    protected string user_dept = "";
	protected string table_info = "";
    /// <summary>
    /// Flow id of a newly added contact, assigned only in save_info from OrderFlowId.Get_flow_id
    /// and reused as source_id in its log row.
    /// </summary>
    protected string contact_flow_id = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        //权限验证
        var ogrp_id = Request["client_code"];
        HtmEnd HtmEnd1 = new HtmEnd();
        // Appending "CS" folds null and "" into one test, since concatenating null in C# yields
        // "": both give "CS", while "A01" gives "A01CS". The same idiom is used for every
        // emptiness check in this class.
        if (ogrp_id + "CS" == "CS")
        {
            // Nothing here returns from Page_Load, so whether the rest of the method runs after
            // this message depends on GetHtmEnd.
            HtmEnd1.GetHtmEnd("未保存客户基本信息，请先保存客户基本信息！");
        }
        // Stores the client key in the belong_client_flow_id control so the form posts it back;
        // save_info reads it again from Request.Form.
        belong_client_flow_id.Value = ogrp_id;
        UserPopedom UserPopedom1 = new UserPopedom();
        int AppGetPopedomInt = UserPopedom1.AppGet_userpopedom(user_username, "19.101722");//权限点19.101722 为添加联系人权限
        // Any value below 1 from AppGet_userpopedom counts as no access to this page.
        if (AppGetPopedomInt < 1)
        {
            HtmEnd1.GetHtmEnd("你未被授权访问本页面，如有需要请联系你的主管领导解决！19.101722");
        }
        //权限验证
        get_user_info(user_username);
        // Binds the list before the action runs, so the grid rendered by this request shows the
        // contacts as they were before the add, edit or delete.
        searchOrders(ogrp_id);
        if (IsPostBack)
        {
            // Only the exact strings "add", "edit" and "delete" trigger an action; any other
            // value, or a missing field, just re-renders the list.
            string sAction = Request.Form["submit_str"];
            if (sAction == "add") { save_info(); }
            if (sAction == "edit") { edit_info(); }
            if (sAction == "delete") { delete_info(); }
        }
    }

    /// <summary>
    /// 添加联系人
    /// </summary>
	private void save_info()
    {
        // Inserts one contact row for the client posted in belong_client_flow_id, unless a contact
        // with the same name already exists under that client.
        FilterWord FilterWord1 = new FilterWord();
        int error_no = 0;
        string contact_name = FilterWord1.GetFilterWord(Request.Form["contact_name"]);
        string belong_client_flow_id = SqlSafe(Request.Form["belong_client_flow_id"]);
        HtmEnd HtmEnd1 = new HtmEnd();
        // Same null-or-empty test as in Page_Load, this time on the posted hidden field.
        if (belong_client_flow_id + "CS" == "CS")
        {
            HtmEnd1.GetHtmEnd("未保存客户基本信息，请先保存客户基本信息！");
        }
        // The duplicate check compares the name after GetFilterWord, which is also the value later
        // inserted, so check and insert see the same text.
        string strcheck_alert = "select top 1 contact_name from cdm_client_contact_inf where contact_name='" + contact_name + "' and belong_client_flow_id='" + belong_client_flow_id + "'";
        DbConn DbConn1 = new DbConn();
        DataSet DataSet1 = DbConn1.GetDataSet(strcheck_alert, "contact_nameTable");
        DataTable DataTable10 = DataSet1.Tables["contact_nameTable"];
        if (DataTable10 != null && DataTable10.Rows.Count > 0)
        {
            // error_no set to 1 keeps the insert block below from running even though GetAlert
            // does not return from the method.
            error_no = 1;
            HtmEnd1.GetAlert("客户：“" + contact_name + "”已存在！请重新修改。");
        }
        if (error_no == 0)
        {
            HtmlToNtext HtmlToNtext1 = new HtmlToNtext();
            OrderFlowId OrderFlowId = new OrderFlowId();
            // An unknown client yields "" from get_belong_client_name, and the row is still
            // inserted with an empty belong_client_name.
            string belong_client_name = get_belong_client_name(belong_client_flow_id);
            // The new contact key is obtained from OrderFlowId for the table
            // cdm_client_contact_inf and the current user before any column values are read.
            contact_flow_id = OrderFlowId.Get_flow_id(user_username, "cdm_client_contact_inf");
            string contact_nick_name = FilterWord1.GetFilterWord(Request.Form["contact_nick_name"]);
            string contact_sex = SqlSafe(Request.Form["contact_sex"]);
            string contact_pic = SqlSafe(Request.Form["contact_pic"]);
            string contact_birthday = SqlSafe(Request.Form["contact_birthday"]);
            string contact_dept = FilterWord1.GetFilterWord(Request.Form["contact_dept"]);
            string contact_position = FilterWord1.GetFilterWord(Request.Form["contact_position"]);
            string contact_tel = FilterWord1.GetFilterWord(Request.Form["contact_tel"]);
            string contact_mobile = FilterWord1.GetFilterWord(Request.Form["contact_mobile"]);
            string contact_fax = FilterWord1.GetFilterWord(Request.Form["contact_fax"]);
            string contact_email = FilterWord1.GetFilterWord(Request.Form["contact_email"]);
            string contact_qq = FilterWord1.GetFilterWord(Request.Form["contact_qq"]);
            string contact_weixin = FilterWord1.GetFilterWord(Request.Form["contact_weixin"]);
            string contact_msn = FilterWord1.GetFilterWord(Request.Form["contact_msn"]);
            // contact_region and city_all_name further down both read the form field
            // city_all_name, one through GetFilterWord and one through SqlSafe, so both columns
            // get text from that single field.
            string contact_region = FilterWord1.GetFilterWord(Request.Form["city_all_name"]);
            string contact_address = FilterWord1.GetFilterWord(Request.Form["contact_address"]);
            string contact_education = FilterWord1.GetFilterWord(Request.Form["contact_education"]);

            string contact_specialty = FilterWord1.GetFilterWord(Request.Form["contact_specialty"]);
            string contact_degree = FilterWord1.GetFilterWord(Request.Form["contact_degree"]);
            string contact_graduate_school = FilterWord1.GetFilterWord(Request.Form["contact_graduate_school"]);
            string contact_native_place = FilterWord1.GetFilterWord(Request.Form["contact_native_place"]);
            string contact_nation = FilterWord1.GetFilterWord(Request.Form["contact_nation"]);

            string contact_height = FilterWord1.GetFilterWord(Request.Form["contact_height"]);
            string contact_weight = FilterWord1.GetFilterWord(Request.Form["contact_weight"]);
            string contact_build = FilterWord1.GetFilterWord(Request.Form["contact_build"]);
            string contact_shoe_number = FilterWord1.GetFilterWord(Request.Form["contact_shoe_number"]);
            string contact_like_smoking = SqlSafe(Request.Form["contact_like_smoking"]);

            string contact_like_smoke_brand = FilterWord1.GetFilterWord(Request.Form["contact_like_smoke_brand"]);
            string contact_like_drinking = SqlSafe(Request.Form["contact_like_drinking"]);
            string contact_like_wine_type = FilterWord1.GetFilterWord(Request.Form["contact_like_wine_type"]);
            string contact_like_wine_brand = FilterWord1.GetFilterWord(Request.Form["contact_like_wine_brand"]);
            string contact_drinking_capacity = FilterWord1.GetFilterWord(Request.Form["contact_drinking_capacity"]);

            string contact_like_tea = SqlSafe(Request.Form["contact_like_tea"]);

            string contact_like_tea_type = FilterWord1.GetFilterWord(Request.Form["contact_like_tea_type"]);
            string contact_diet = FilterWord1.GetFilterWord(Request.Form["contact_diet"]);
            string contact_illness = FilterWord1.GetFilterWord(Request.Form["contact_illness"]);
            string contact_drive_license = SqlSafe(Request.Form["contact_drive_license"]);

            string contact_car = FilterWord1.GetFilterWord(Request.Form["contact_car"]);
            string contact_car_type = FilterWord1.GetFilterWord(Request.Form["contact_car_type"]);
            string contact_car_number = FilterWord1.GetFilterWord(Request.Form["contact_car_number"]);
            string contact_feature = FilterWord1.GetFilterWord(Request.Form["contact_feature"]);
            string contact_interest_and_speciality = FilterWord1.GetFilterWord(Request.Form["contact_interest_and_speciality"]);

            string contact_note = FilterWord1.GetFilterWord(Request.Form["contact_note"]);
            string city_innerid = SqlSafe(Request.Form["city_innerid"]);
            string city_all_name = SqlSafe(Request.Form["city_all_name"]);
            string city_all_code = SqlSafe(Request.Form["city_all_code"]);

            // fieldhtml collects the column names and filedvalue the quoted values of the optional
            // custom_field_1 to custom_field_20 inputs, so only fields with content take part in
            // the insert.
            string fieldhtml = "";
            string filedvalue = "";
            for (int i = 1; i <= 20; i++)
            {
                // A field is included only when its GetNtext result is non-empty; a blank or
                // missing custom field adds nothing to either list.
                if (HtmlToNtext1.GetNtext(Request.Form["custom_field_"+i]) + "CS" != "CS")
                {
                    // Each hit prepends a comma. With fields 3 and 7 filled, fieldhtml becomes
                    // ",custom_field_3,custom_field_7" and filedvalue becomes ",'x','y'".
                    fieldhtml = fieldhtml + ",custom_field_" + i;
                    filedvalue = filedvalue + ",'" + HtmlToNtext1.GetNtext(Request.Form["custom_field_" + i]) + "'";
                }
            }
            // Drops the leading comma by keeping the last Length-1 characters:
            // ",custom_field_3,custom_field_7" turns into "custom_field_3,custom_field_7". The
            // non-empty test comes first because Left and Right would throw on an empty string.
            if (fieldhtml + "CS" != "CS" && Left(fieldhtml, 1) == ",") { fieldhtml = Right(fieldhtml, fieldhtml.Length - 1); }
            // A trailing comma, if present, is cut the same way by keeping the first Length-1
            // characters.
            if (fieldhtml + "CS" != "CS" && Right(fieldhtml, 1) == ",") { fieldhtml = Left(fieldhtml, fieldhtml.Length - 1); }

            // The value list is trimmed the same way, so it lines up one to one with the column
            // list.
            if (filedvalue + "CS" != "CS" && Left(filedvalue, 1) == ",") { filedvalue = Right(filedvalue, filedvalue.Length - 1); }
            if (filedvalue + "CS" != "CS" && Right(filedvalue, 1) == ",") { filedvalue = Left(filedvalue, filedvalue.Length - 1); }
            
            string strinsert = "";
            // Two statement shapes exist because a trailing ",'" + empty list would leave a
            // dangling comma; with no custom fields the second form omits them entirely.
            if (fieldhtml + "CS" != "CS")
            {
                // The column order here must match the value order below item by item; moving or
                // adding a column means editing both lists and the else branch identically.
                strinsert = "insert into cdm_client_contact_inf (belong_client_flow_id, belong_client_name, contact_flow_id, contact_name, contact_nick_name, contact_sex, contact_birthday, contact_dept, contact_position, contact_tel, contact_fax, contact_mobile, contact_email, contact_qq, contact_weixin,contact_msn, contact_region, contact_address, contact_education, contact_degree, contact_specialty, contact_graduate_school, contact_native_place, contact_nation, contact_height, contact_weight, contact_build, contact_shoe_number, contact_like_smoking, contact_like_smoke_brand, contact_like_drinking, contact_like_wine_type, contact_like_wine_brand, contact_drinking_capacity, contact_like_tea, contact_like_tea_type, contact_diet, contact_illness, contact_drive_license, contact_car, contact_car_type, contact_car_number, contact_feature, contact_interest_and_speciality, contact_note, input_time, inputor, inputor_name, city_innerid, city_all_code, city_all_name, contact_pic," + fieldhtml
                + ") values ('" + belong_client_flow_id + "','" + belong_client_name + "','" + contact_flow_id + "','" + contact_name + "','" + contact_nick_name + "','" + contact_sex + "','" + contact_birthday + "','" + contact_dept
                + "','" + contact_position + "','" + contact_tel + "','" + contact_fax + "','" + contact_mobile + "','" + contact_email + "','" + contact_qq + "','" + contact_weixin + "','" + contact_msn + "','" + contact_region + "','" + contact_address + "','" + contact_education + "','" + contact_degree + "','" + contact_specialty
                + "','" + contact_graduate_school + "','" + contact_native_place + "','" + contact_nation + "','" + contact_height + "','" + contact_weight + "','" + contact_build + "','" + contact_shoe_number + "','" + contact_like_smoking + "','" + contact_like_smoke_brand + "','" + contact_like_drinking + "','" + contact_like_wine_type
                + "','" + contact_like_wine_brand + "','" + contact_drinking_capacity + "','" + contact_like_tea + "','" + contact_like_tea_type + "','" + contact_diet + "','" + contact_illness + "','" + contact_drive_license + "','"
                + contact_car + "','" + contact_car_type + "','" + contact_car_number + "','" + contact_feature + "','" + contact_interest_and_speciality + "','" + contact_note + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','"
                + SqlSafe(user_username) + "','" + SqlSafe(user_name) + "','" + city_innerid + "','" + city_all_code + "','" + city_all_name + "','" + contact_pic + "'," + filedvalue + ");";
            }
            else
            {
                // Same statement as above without custom columns; any change to the fixed columns
                // has to be made in both branches.
                strinsert = "insert into cdm_client_contact_inf (belong_client_flow_id, belong_client_name, contact_flow_id, contact_name, contact_nick_name, contact_sex, contact_birthday, contact_dept, contact_position, contact_tel, contact_fax, contact_mobile, contact_email, contact_qq, contact_weixin,contact_msn, contact_region, contact_address, contact_education, contact_degree, contact_specialty, contact_graduate_school, contact_native_place, contact_nation, contact_height, contact_weight, contact_build, contact_shoe_number, contact_like_smoking, contact_like_smoke_brand, contact_like_drinking, contact_like_wine_type, contact_like_wine_brand, contact_drinking_capacity, contact_like_tea, contact_like_tea_type, contact_diet, contact_illness, contact_drive_license, contact_car, contact_car_type, contact_car_number, contact_feature, contact_interest_and_speciality, contact_note, input_time, inputor, inputor_name, city_innerid, city_all_code, city_all_name, contact_pic"
                + ") values ('" + belong_client_flow_id + "','" + belong_client_name + "','" + contact_flow_id + "','" + contact_name + "','" + contact_nick_name + "','" + contact_sex + "','" + contact_birthday + "','" + contact_dept
                + "','" + contact_position + "','" + contact_tel + "','" + contact_fax + "','" + contact_mobile + "','" + contact_email + "','" + contact_qq + "','" + contact_weixin + "','" + contact_msn + "','" + contact_region + "','" + contact_address + "','" + contact_education + "','" + contact_degree + "','" + contact_specialty
                + "','" + contact_graduate_school + "','" + contact_native_place + "','" + contact_nation + "','" + contact_height + "','" + contact_weight + "','" + contact_build + "','" + contact_shoe_number + "','" + contact_like_smoking + "','" + contact_like_smoke_brand + "','" + contact_like_drinking + "','" + contact_like_wine_type
                + "','" + contact_like_wine_brand + "','" + contact_drinking_capacity + "','" + contact_like_tea + "','" + contact_like_tea_type + "','" + contact_diet + "','" + contact_illness + "','" + contact_drive_license + "','"
                + contact_car + "','" + contact_car_type + "','" + contact_car_number + "','" + contact_feature + "','" + contact_interest_and_speciality + "','" + contact_note + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','"
                + SqlSafe(user_username) + "','" + SqlSafe(user_name) + "','" + city_innerid + "','" + city_all_code + "','" + city_all_name + "','" + contact_pic + "');";
            }
            // Only when ExecSQL returns 0 does the method write the log row and send the success
            // alert; any other return value ends the method silently.
            int AppExecCnt1 = DbConn1.ExecSQL(strinsert);
            if (AppExecCnt1 == 0)
            {
                string remoteIP1;
                // The forwarded address is used only when both HTTP_VIA and HTTP_X_FORWARDED_FOR
                // are present; otherwise REMOTE_ADDR is taken. This rule is repeated in edit_info
                // and delete_info.
                if (Request.ServerVariables["HTTP_VIA"] != null && Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != null)
                {
                    remoteIP1 = Request.ServerVariables["HTTP_X_FORWARDED_FOR"].ToString();
                }
                else
                {
                    remoteIP1 = Request.ServerVariables["REMOTE_ADDR"].ToString();
                }
                // The description joins the user's name, a fixed Chinese verb phrase, the new flow
                // id and the contact name with no separator.
                string strlog = "insert mis_action_log (source_sort,source_id,inputor,user_dept,input_time,user_IP,description) Values('CRM操作','" + contact_flow_id + "','" + SqlSafe(user_username) + "','" + SqlSafe(user_dept) + "','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + SqlSafe(remoteIP1) + "','" + SqlSafe(user_name) + "新增联系人：" + contact_flow_id + contact_name + "')";
                DbConn1.ExecSQL(strlog);
                // The return URL carries the same client_code so the reloaded page lists this
                // client's contacts again.
                HtmEnd1.GetAlertUrl("客户联系人信息保存成功！", "client_info_add_contact.aspx?client_code=" + belong_client_flow_id);
            }
        }
	}

    /// <summary>
    /// 编写联系人
    /// </summary>
    private void edit_info()
    {
        // Updates an existing contact, identified by the posted contact_code, with every fixed
        // field from the form.
        FilterWord FilterWord1 = new FilterWord();
        int error_no = 0;
        string contact_name = FilterWord1.GetFilterWord(Request.Form["contact_name"]);
        string contact_code = SqlSafe(Request.Form["contact_code"]);
        HtmEnd HtmEnd1 = new HtmEnd();
        // Both the contact name and the contact key must be non-empty; either one missing stops
        // the update.
        if (contact_name + "CS" == "CS" || contact_code + "CS" == "CS")
        {
            error_no = 1;
            HtmEnd1.GetAlert("客户：“" + contact_name + "”不存在或参数传入错误！请重新修改。");
        }
        if (error_no == 0)
        {
            HtmlToNtext HtmlToNtext1 = new HtmlToNtext();
            // The posted client key is used only to build the return URL; the update leaves
            // belong_client_flow_id and belong_client_name in the row unchanged.
            string belong_client_flow_id = Request.Form["belong_client_flow_id"];
            string contact_nick_name = FilterWord1.GetFilterWord(Request.Form["contact_nick_name"]);
            string contact_sex = SqlSafe(Request.Form["contact_sex"]);
            string contact_pic = SqlSafe(Request.Form["contact_pic"]);
            string contact_birthday = SqlSafe(Request.Form["contact_birthday"]);
            string contact_dept = FilterWord1.GetFilterWord(Request.Form["contact_dept"]);
            string contact_position = FilterWord1.GetFilterWord(Request.Form["contact_position"]);
            string contact_tel = FilterWord1.GetFilterWord(Request.Form["contact_tel"]);
            string contact_mobile = FilterWord1.GetFilterWord(Request.Form["contact_mobile"]);
            string contact_fax = FilterWord1.GetFilterWord(Request.Form["contact_fax"]);
            string contact_email = FilterWord1.GetFilterWord(Request.Form["contact_email"]);
            string contact_qq = FilterWord1.GetFilterWord(Request.Form["contact_qq"]);
            string contact_weixin = FilterWord1.GetFilterWord(Request.Form["contact_weixin"]);
            string contact_msn = FilterWord1.GetFilterWord(Request.Form["contact_msn"]);
            string contact_region = FilterWord1.GetFilterWord(Request.Form["city_all_name"]);
            string contact_address = FilterWord1.GetFilterWord(Request.Form["contact_address"]);
            string contact_education = FilterWord1.GetFilterWord(Request.Form["contact_education"]);

            string contact_specialty = FilterWord1.GetFilterWord(Request.Form["contact_specialty"]);
            string contact_degree = FilterWord1.GetFilterWord(Request.Form["contact_degree"]);
            string contact_graduate_school = FilterWord1.GetFilterWord(Request.Form["contact_graduate_school"]);
            string contact_native_place = FilterWord1.GetFilterWord(Request.Form["contact_native_place"]);
            string contact_nation = FilterWord1.GetFilterWord(Request.Form["contact_nation"]);

            string contact_height = FilterWord1.GetFilterWord(Request.Form["contact_height"]);
            string contact_weight = FilterWord1.GetFilterWord(Request.Form["contact_weight"]);
            string contact_build = FilterWord1.GetFilterWord(Request.Form["contact_build"]);
            string contact_shoe_number = FilterWord1.GetFilterWord(Request.Form["contact_shoe_number"]);
            string contact_like_smoking = SqlSafe(Request.Form["contact_like_smoking"]);

            string contact_like_smoke_brand = FilterWord1.GetFilterWord(Request.Form["contact_like_smoke_brand"]);
            string contact_like_drinking = SqlSafe(Request.Form["contact_like_drinking"]);
            string contact_like_wine_type = FilterWord1.GetFilterWord(Request.Form["contact_like_wine_type"]);
            string contact_like_wine_brand = FilterWord1.GetFilterWord(Request.Form["contact_like_wine_brand"]);
            string contact_drinking_capacity = FilterWord1.GetFilterWord(Request.Form["contact_drinking_capacity"]);

            string contact_like_tea = SqlSafe(Request.Form["contact_like_tea"]);

            string contact_like_tea_type = FilterWord1.GetFilterWord(Request.Form["contact_like_tea_type"]);
            string contact_diet = FilterWord1.GetFilterWord(Request.Form["contact_diet"]);
            string contact_illness = FilterWord1.GetFilterWord(Request.Form["contact_illness"]);
            string contact_drive_license = SqlSafe(Request.Form["contact_drive_license"]);

            string contact_car = FilterWord1.GetFilterWord(Request.Form["contact_car"]);
            string contact_car_type = FilterWord1.GetFilterWord(Request.Form["contact_car_type"]);
            string contact_car_number = FilterWord1.GetFilterWord(Request.Form["contact_car_number"]);
            string contact_feature = FilterWord1.GetFilterWord(Request.Form["contact_feature"]);
            string contact_interest_and_speciality = FilterWord1.GetFilterWord(Request.Form["contact_interest_and_speciality"]);

            string contact_note = FilterWord1.GetFilterWord(Request.Form["contact_note"]);
            string city_innerid = SqlSafe(Request.Form["city_innerid"]);
            string city_all_name = SqlSafe(Request.Form["city_all_name"]);
            string city_all_code = SqlSafe(Request.Form["city_all_code"]);

            string strinsert = "";
            // The update rewrites every fixed column, so a field left empty on the form clears the
            // stored value; custom_field columns and input_time, inputor and inputor_name are not
            // touched here, while edit_time, editor and editor_name record this change.
            strinsert = "update cdm_client_contact_inf set contact_name='" + contact_name + "',contact_nick_name='" + contact_nick_name
                + "',contact_sex='" + contact_sex + "',contact_birthday='" + contact_birthday + "',contact_dept='" + contact_dept + "',contact_position='" + contact_position
                + "',contact_tel='" + contact_tel + "',contact_mobile='" + contact_mobile + "',contact_fax='" + contact_fax + "',contact_msn='" + contact_msn + "',contact_region='" + contact_region
                + "',contact_email='" + contact_email + "',contact_qq='" + contact_qq + "',contact_weixin='" + contact_weixin + "',contact_address='" + contact_address
                + "',contact_education='" + contact_education + "',contact_degree='" + contact_degree + "',contact_specialty='" + contact_specialty + "',contact_graduate_school='" + contact_graduate_school
                + "',contact_native_place='" + contact_native_place + "',contact_nation='" + contact_nation + "',contact_height='" + contact_height + "',contact_weight='" + contact_weight
                + "',contact_build='" + contact_build + "',contact_shoe_number='" + contact_shoe_number + "',contact_like_smoking='" + contact_like_smoking + "',contact_like_smoke_brand='" + contact_like_smoke_brand
                + "',contact_like_drinking='" + contact_like_drinking + "',contact_like_wine_type='" + contact_like_wine_type + "',contact_like_wine_brand='" + contact_like_wine_brand + "',contact_drinking_capacity='" + contact_drinking_capacity + "',contact_like_tea='" + contact_like_tea
                + "',contact_like_tea_type='" + contact_like_tea_type + "',contact_diet='" + contact_diet + "',contact_illness='" + contact_illness + "',contact_drive_license='" + contact_drive_license
                + "',contact_feature='" + contact_feature + "',contact_car='" + contact_car + "',contact_car_type='" + contact_car_type + "',contact_car_number='" + contact_car_number + "',contact_interest_and_speciality='" + contact_interest_and_speciality
                + "',contact_note='" + contact_note + "',edit_time='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
                + "',editor='" + SqlSafe(user_username) + "',editor_name='" + SqlSafe(user_name) + "',city_innerid='" + city_innerid + "',city_all_code='" + city_all_code
                + "',city_all_name='" + city_all_name + "',contact_pic='" + contact_pic + "' where contact_flow_id='" + contact_code + "'";

            DbConn DbConn1 = new DbConn();
            // As in save_info, the log row and success alert follow only a return of 0 from
            // ExecSQL.
            int AppExecCnt1 = DbConn1.ExecSQL(strinsert);
            if (AppExecCnt1 == 0)
            {
                string remoteIP1;
                if (Request.ServerVariables["HTTP_VIA"] != null && Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != null)
                {
                    remoteIP1 = Request.ServerVariables["HTTP_X_FORWARDED_FOR"].ToString();
                }
                else
                {
                    remoteIP1 = Request.ServerVariables["REMOTE_ADDR"].ToString();
                }
                string strlog = "insert mis_action_log (source_sort,source_id,inputor,user_dept,input_time,user_IP,description) Values('CRM操作','" + contact_code + "','" + SqlSafe(user_username) + "','" + SqlSafe(user_dept) + "','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + SqlSafe(remoteIP1) + "','" + SqlSafe(user_name) + "编辑联系人：" + contact_code + contact_name + "')";
                DbConn1.ExecSQL(strlog);
                // Returns to the client named in the form's belong_client_flow_id, not to a client
                // looked up from the contact row.
                HtmEnd1.GetAlertUrl("客户联系人信息编辑成功！", "client_info_add_contact.aspx?client_code=" + belong_client_flow_id);        
            }
        }
    }

    /// <summary>
    /// 删除联系人
    /// </summary>
    private void delete_info()
    {
        // Voids a contact by setting contact_status to 0 instead of removing the row; searchOrders
        // lists only status 1, so the contact drops out of the list while the row remains.
        int error_no = 0;
        string contact_code = SqlSafe(Request.Form["contact_code"]);
        string belong_client_flow_id = Request.Form["belong_client_flow_id"];
        HtmEnd HtmEnd1 = new HtmEnd();
        // An empty contact_code stops the action; the alert then shows an empty name between the
        // quotes.
        if (contact_code + "CS" == "CS")
        {
            error_no = 1;
            HtmEnd1.GetAlert("客户：“" + contact_code + "”不存在或参数传入错误！请重新修改。");
        }
        if (error_no == 0)
        {
            // The where clause matches on contact_flow_id alone, so the voided row is found by its
            // own key without checking which client it belongs to.
            string strdelete_client = "update cdm_client_contact_inf set contact_status=0 where contact_flow_id='" + contact_code + "'";
            DbConn DbConn1 = new DbConn();
            int AppExecCnt1 = DbConn1.ExecSQL(strdelete_client);
            if (AppExecCnt1 == 0)
            {
                string remoteIP1;
                if (Request.ServerVariables["HTTP_VIA"] != null && Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != null)
                {
                    remoteIP1 = Request.ServerVariables["HTTP_X_FORWARDED_FOR"].ToString();
                }
                else
                {
                    remoteIP1 = Request.ServerVariables["REMOTE_ADDR"].ToString();
                }
                string strlog = "insert mis_action_log (source_sort,source_id,inputor,user_dept,input_time,user_IP,description) Values('CRM操作','" + contact_code + "','" + SqlSafe(user_username) + "','" + SqlSafe(user_dept) + "','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + SqlSafe(remoteIP1) + "','" + SqlSafe(user_name) + "作废联系人：" + contact_code + "')";
                DbConn1.ExecSQL(strlog);
                // As in the other actions, the alert and log follow only a return of 0 from
                // ExecSQL.
                HtmEnd1.GetAlertUrl("客户联系人信息删除成功！", "client_info_add_contact.aspx?client_code=" + belong_client_flow_id);  
            }
        }
    }

    /// <summary>
    /// 查找该客户所包含的联系人信息
    /// </summary>
    private void searchOrders(string client_code)
    {
        // Loads the active contacts of one client into Repeater1 and writes their count to the
        // tr_num control.
        HtmEnd HtmEnd1 = new HtmEnd();
        // Repeats the empty-key check from Page_Load, so the method behaves the same if called
        // from elsewhere.
        if (client_code + "CS" == "CS")
        {
            HtmEnd1.GetHtmEnd("未保存客户基本信息，请先保存客户基本信息！");
        }
        // contact_status=1 hides voided contacts, and ordering by contact_main descending puts
        // rows with the larger contact_main value first.
        string strsql = "select * from cdm_client_contact_inf where belong_client_flow_id='" + SqlSafe(client_code) + "' and contact_status=1 order by contact_main desc";
        DbConn DbConn1 = new DbConn();
        DataSet DataSet1 = DbConn1.GetDataSet(strsql, "menuTable");
        DataTable DataTable1 = DataSet1.Tables["menuTable"];
        // The row count is exposed through tr_num; zero contacts give "0" and an empty repeater.
        tr_num.Value = DataTable1.Rows.Count.ToString();
        Repeater1.DataSource = DataTable1;
        Repeater1.DataBind();
    }

    /// <summary>
    /// 取出该信息的操作人及拥有者相关信息
    /// </summary>
    /// <param name="username"></param>
    private void get_user_info(string username)
    {
        // Fills user_name and user_dept from the first userinf row for the login name; with no
        // match both fields keep their earlier values.
        string strsql = "select name,userdept from userinf where username='" + SqlSafe(username) + "'";
        DbConn DbConn1 = new DbConn();
        DataSet DataSet1 = DbConn1.GetDataSet(strsql, "menuTable");
        DataTable DataTable1 = DataSet1.Tables["menuTable"];
        if (DataTable1 != null && DataTable1.Rows.Count > 0)
        {
            user_name = DataTable1.Rows[0]["name"].ToString();
            user_dept = DataTable1.Rows[0]["userdept"].ToString();
        }
    }

    /// <summary>
    /// 根据客户主键取得客户名称
    /// </summary>
    /// <param name="client_code"></param>
    /// <returns></returns>
    private string get_belong_client_name(string client_code)
    {
        // Returns the cCompany value of the first CRM_client row whose c_flow_id matches, or ""
        // when there is none.
        string belong_client_name = "";
        string strsql = "select cCompany from CRM_client where c_flow_id='" + SqlSafe(client_code) + "'";
        DbConn DbConn1 = new DbConn();
        DataSet DataSet1 = DbConn1.GetDataSet(strsql, "menuTable");
        DataTable DataTable1 = DataSet1.Tables["menuTable"];
        if (DataTable1 != null && DataTable1.Rows.Count > 0)
        {
            belong_client_name = DataTable1.Rows[0]["cCompany"].ToString();
        }
        return belong_client_name;
    }

    protected void Repeater1_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        // Only data rows, normal and alternating, reach the body; header, footer and separator
        // items are skipped.
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            e.Item.FindControl("show_inputor_td");
        }
    }

    /// <summary>
    /// Returns the first length characters; Substring throws ArgumentOutOfRangeException when
    /// length is negative or longer than the string, so callers test for emptiness first.
    /// </summary>
    private string Left(string param, int length)//截取字符串前面的一部分
    {
        string result = param.Substring(0, length); //截取字符串前面的一部分
        return result;
    }
    /// <summary>
    /// Returns the last length characters by starting at Length-length: Right("abc", 2) gives "bc",
    /// and a length longer than the string throws.
    /// </summary>
    private string Right(string param, int length)//截取字符串后面的一部分
    {
        string result = param.Substring(param.Length - length, length);//截取后 length 位字符
        return result;
    }

    /// <summary>
    /// Doubles each single quote so the value can sit inside a quoted SQL literal: O'Brien becomes
    /// O''Brien. A null input comes back as null, which concatenates as "" in the statements above.
    /// </summary>
    private string SqlSafe(string value)//转义单引号
    {
        return value == null ? null : value.Replace("'", "''");
    }
}
