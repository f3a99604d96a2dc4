/*
 * Lists, adds, edits and soft-deletes the contact people of one CRM client, chosen by the
 * client_id query value. Page_Load checks client_id, loads the signed-in user's name, department
 * and position codes, then grants access either through permission 19.101724 or through a
 * per-client visibility query that uses those codes. It then resolves the client's c_flow_id,
 * stores it in the belong_client_flow_id control and binds the active contacts to Repeater1. Only
 * after that does it dispatch a postback, by the submit_str form value, to the add, edit or delete
 * routine. Each write builds SQL text by concatenation and, when ExecSQL returns 0, adds a row to
 * mis_action_log.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class MIS_crm_client_info_edit_contact : System.Web.UI.Page
{
    /// <summary>
    /// Read once, when the page object is built, from the oabusyusername cookie; a missing cookie
    /// gives an empty string. Every query and log row on this page identifies the user by this
    /// value.
    /// </summary>
    protected string user_username = System.Web.HttpContext.Current.Request.Cookies["oabusyusername"] == null ? "" : System.Web.HttpContext.Current.Request.Cookies["oabusyusername"].Value;
    protected string user_name = "";
    protected string user_dept = "";
    /// <summary>
    /// Default position codes used in the LIKE patterns of get_client_info_view_popedom.
    /// get_user_info overwrites both with the user's real codes and puts this default back when the
    /// looked-up code is empty, so the patterns are never built from an empty code.
    /// </summary>
    protected string user_assist_position_all_code = "jalnevik2015";
    protected string user_position_all_code = "jalnevik2015";
    protected string oabusyusername = "";
    protected string table_info = "";

    //客户流水ID
    protected string contact_flow_id = "";
    /// <summary>
    /// The order of steps matters. User info must load before the permission query, because that
    /// query reads the position codes. The contact list and the belong_client_flow_id control are
    /// filled before the postback handlers run, because those handlers read that control.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Called before any other work on every request, including postbacks; its result is not
        // read here.
        new UserEfficacyNameSpace.UserEfficacy().GetUserEfficacy();
        oabusyusername = user_username;

        //------------------------检查关键词开始--------------------
        FilterWordNameSpace.FilterWord SafeWord = new FilterWordNameSpace.FilterWord();
        //------------------------检查关键词结束--------------------

        //---------客户ID开始------------------
        string client_id = Common.FilterWord((Request.QueryString["client_id"]));
        // Appending "CS" makes a null and an empty string give the same result, so this test is
        // true exactly when client_id is null or "". The same idiom is used for emptiness checks
        // throughout the file.
        if (client_id + "CS" == "CS")
        {
            Common.HtmEnd("客户ID参数传入错误！");
        }
        //长度限制再20位内
        if (client_id.Length > 20)
        {
            // Reached when client_id is longer than 20 characters; the value is later placed
            // inside quotes in SQL text, so only short ids get that far.
            Common.HtmEnd("参数非法赋值！");
        }
        //---------客户ID结束------------------

        //-----------获取用户信息开始----------------------
        get_user_info(user_username);
        //-----------获取用户信息结束----------------------

        //-----------权限控制开始----------------------
        UserPopedomNameSpace.UserPopedom userpopedom = new UserPopedomNameSpace.UserPopedom();

        // A result below 1 means the user lacks the global permission, and visibility then depends
        // on the per-client rules.
        int popedomstr_00 = userpopedom.Get_userpopedom("19.101724");

        //客户信息空间权限，是否可以查看
        int cust_view_popedom = 0;
        // With the global permission the per-client query is skipped entirely. Example:
        // Get_userpopedom returning 1 sets cust_view_popedom to 1 at once, whatever the client's
        // protect status.
        if (popedomstr_00 < 1)
        {
            cust_view_popedom = get_client_info_view_popedom(client_id);

        }
        else
        {
            cust_view_popedom = 1;
        }

        // Both paths end in 0 or 1, so this branch is taken only when neither the permission nor
        // any per-client rule matched.
        if (cust_view_popedom < 1)
        {
            Common.HtmEnd("无查看该客户权限，请先开通101724权限或取消该客户的保护状态！");
        }
        //-----------权限控制结束----------------------

        cid.Value = client_id;
        // Runs on first load and on postback alike, before the handlers. The repeater therefore
        // holds the list as it was before any add, edit or delete in this request. Each success
        // path sends the user back to this page with the same client_id so the list is built
        // again.
        searchOrders(client_id);

        // submit_str picks the action. Any value other than "add", "edit" or "delete" (or none)
        // performs no write, and the request only shows the list.
        if (IsPostBack)
        {
            string submit_str = Request.Form["submit_str"];

            if (submit_str == "add")
            {
                save_info();
            }
            if (submit_str == "edit")
            {
                edit_info();
            }
            if (submit_str == "delete")
            {
                delete_info();
            }
            
        }
    }


    //检查客户信息查看权限
    private int get_client_info_view_popedom(string client_id)
    {
        // Returns 1 when the query finds at least one row and 0 otherwise. The caller treats 1 as
        // permission to view the client.
        int re_popedom = 0;
        string sql_str = "";
        sql_str = "SELECT CRM_client.cid ";
        sql_str += "FROM mis_position RIGHT OUTER JOIN ";
        // The RIGHT OUTER JOINs keep the CRM_client row even when its owner has no userinf or
        // mis_position row. Such a client can still match through the protect-status and edit-list
        // rules.
        sql_str += "userinf ON mis_position.inner_id = userinf.position_inner_id RIGHT OUTER JOIN ";
        sql_str += "CRM_client ON userinf.username = CRM_client.cUsername ";
        // A row matches when the client is unprotected ('0'), or is protected ('1') and owned by
        // this user, or lists this user in edit_username. The list must be stored with surrounding
        // commas: ",alice,bob," matches '%,bob,%', but "alice,bob" does not.
        sql_str += "where CRM_client.cid='" + client_id + "' and (CRM_client.client_protect_status='0' or (CRM_client.client_protect_status='1' and cUsername='" + SqlStr(user_username) + "') or CRM_client.edit_username like '%," + SqlStr(user_username) + ",%' ";
        sql_str += "or CRM_client.edit_position_code like '%," + user_position_all_code + ",%' or CRM_client.edit_position_code like '%," + user_assist_position_all_code + ",%' ";
        // In LIKE, '_' matches exactly one character, so the owner's position code must start with
        // the user's code and be at least one character longer. Example: user code "0102" matches
        // owner "010203" but not an owner whose code is "0102" itself. The assist code is checked
        // the same way on the next line.
        sql_str += "or mis_position.position_all_code like '" + user_position_all_code + "_%' ";
        sql_str += "or mis_position.position_all_code like '" + user_assist_position_all_code + "_%')";
        DbConnNameSpace.DbConn dbconn = new DbConnNameSpace.DbConn();
        System.Data.DataSet ds = dbconn.GetDataSet(sql_str, "menuTable");
        System.Data.DataTable dt = ds.Tables["menuTable"];
        // The row count is all that matters; the cid value read back is not used.
        if (dt.Rows.Count > 0)
        {
            re_popedom = 1;
        }

        return re_popedom;
    }


    //保存客户基本信息
    private void save_info()
    {
//客户名称
int is_save = 0;
        // The name is passed through Common.FilterWord only. It is used both in the duplicate
        // check and in the INSERT.
        string contact_name = Common.FilterWord((Request.Form["contact_name"]));

        // Taken from the posted form, not the query string, and used only to build the return URL.
        string cid = Request.Form["cid"];

        // Read from the control that searchOrders set earlier in this request from the client_id
        // lookup, so the new contact is always attached to the client shown on the page.
        string belong_client_flow_id = SqlStr(this.belong_client_flow_id.Value);
        if (belong_client_flow_id + "CS" == "CS")
        {
            Common.HtmEnd("未保存客户基本信息，请先保存客户基本信息！");
        }

        //检查客户名称是否已存在
        string sql_str = "";
        // The duplicate rule covers only active contacts (status '1') of the same client. A name
        // that was soft-deleted, or that belongs to another client, does not block the save.
        sql_str = "select top 1 contact_name from cdm_client_contact_inf where contact_name='" + contact_name + "' and belong_client_flow_id='" + belong_client_flow_id + "' and contact_status='1'";

        DbConnNameSpace.DbConn dbconn = new DbConnNameSpace.DbConn();
        System.Data.DataSet ds = dbconn.GetDataSet(sql_str, "contact_nameTable");
        System.Data.DataTable dt;
        dt = ds.Tables["contact_nameTable"];
        // On a duplicate, is_save becomes 1 and the insert below is skipped after the alert.
        if (dt != null && dt.Rows.Count > 0)
        {
            is_save = 1;
            Common.Alert("客户：“" + contact_name + "”已存在！请重新修改。");
        }


        if (is_save == 0)
        {

            OrderFlowIdNameSpace.OrderFlowId orderflowid = new OrderFlowIdNameSpace.OrderFlowId();

            //归属客户名称
            string belong_client_name = SqlStr(get_belong_client_name(belong_client_flow_id));

            // The new contact id comes from Get_flow_id and is stored in the contact_flow_id
            // field. The INSERT and the log row both use it.
            contact_flow_id = orderflowid.Get_flow_id(user_username, "cdm_client_contact_inf");
            string contact_nick_name = Common.FilterWord((Request.Form["contact_nick_name"]));
            string contact_sex = SqlStr(Request.Form["contact_sex"]);
            string contact_pic = SqlStr(Request.Form["contact_pic"]);
            string contact_birthday = SqlStr(Request.Form["contact_birthday"]);
            string contact_dept = Common.FilterWord((Request.Form["contact_dept"]));
            string contact_position = Common.FilterWord((Request.Form["contact_position"]));
            string contact_tel = Common.FilterWord((Request.Form["contact_tel"]));
            string contact_mobile = Common.FilterWord((Request.Form["contact_mobile"]));
            string contact_fax = Common.FilterWord((Request.Form["contact_fax"]));
            string contact_email = Common.FilterWord((Request.Form["contact_email"]));
            string contact_qq = Common.FilterWord((Request.Form["contact_qq"]));
            string contact_weixin = Common.FilterWord((Request.Form["contact_weixin"]));
            string contact_msn = Common.FilterWord((Request.Form["contact_msn"]));
            // contact_region is filled from the city_all_name form value, the same value written
            // to city_all_name on insert.
            string contact_region = Common.FilterWord((Request.Form["city_all_name"]));
            string contact_address = Common.FilterWord((Request.Form["contact_address"]));
            string contact_education = Common.FilterWord((Request.Form["contact_education"]));
            string contact_specialty = Common.FilterWord((Request.Form["contact_specialty"]));
            string contact_degree = Common.FilterWord((Request.Form["contact_degree"]));
            string contact_graduate_school = Common.FilterWord((Request.Form["contact_graduate_school"]));
            string contact_native_place = Common.FilterWord((Request.Form["contact_native_place"]));
            string contact_nation = Common.FilterWord((Request.Form["contact_nation"]));
            string contact_height = Common.FilterWord((Request.Form["contact_height"]));
            string contact_weight = Common.FilterWord((Request.Form["contact_weight"]));
            string contact_build = Common.FilterWord((Request.Form["contact_build"]));
            string contact_shoe_number = Common.FilterWord((Request.Form["contact_shoe_number"]));
            string contact_like_smoking = SqlStr(Request.Form["contact_like_smoking"]);
            string contact_like_smoke_brand = Common.FilterWord((Request.Form["contact_like_smoke_brand"]));
            string contact_like_drinking = SqlStr(Request.Form["contact_like_drinking"]);
            string contact_like_wine_type = Common.FilterWord((Request.Form["contact_like_wine_type"]));
            string contact_like_wine_brand = Common.FilterWord((Request.Form["contact_like_wine_brand"]));
            string contact_drinking_capacity = Common.FilterWord((Request.Form["contact_drinking_capacity"]));
            string contact_like_tea = SqlStr(Request.Form["contact_like_tea"]);
            string contact_like_tea_type = Common.FilterWord((Request.Form["contact_like_tea_type"]));
            string contact_diet = Common.FilterWord((Request.Form["contact_diet"]));
            string contact_illness = Common.FilterWord((Request.Form["contact_illness"]));
            string contact_drive_license = SqlStr(Request.Form["contact_drive_license"]);
            string contact_car = Common.FilterWord((Request.Form["contact_car"]));
            string contact_car_type = Common.FilterWord((Request.Form["contact_car_type"]));
            string contact_car_number = Common.FilterWord((Request.Form["contact_car_number"]));
            string contact_feature = Common.FilterWord((Request.Form["contact_feature"]));
            string contact_interest_and_speciality = Common.FilterWord((Request.Form["contact_interest_and_speciality"]));
            string contact_note = Common.FilterWord((Request.Form["contact_note"]));

            string city_innerid = SqlStr(Request.Form["city_innerid"]);
            string city_all_name = SqlStr(Request.Form["city_all_name"]);
            string city_all_code = SqlStr(Request.Form["city_all_code"]);

            //自定义字段
            //字段名
            string custom_fields = "";
            //内容
            string custom_fields_value = "";
            // Collects up to 20 optional custom fields; only non-empty ones become columns.
            // Example: if only fields 3 and 7 are filled with "a" and "b", custom_fields becomes
            // ",custom_field_3,custom_field_7" and custom_fields_value becomes ",'a','b'".
            for (int k = 1; k <= 20; k++)
            {
                // Emptiness is judged after Common.HtmlToText. A field that is empty after that
                // conversion adds no column.
                if (Common.HtmlToText(Request.Form["custom_field_" + k]) + "CS" != "CS")
                {
                    custom_fields = custom_fields + ",custom_field_" + k;
                    custom_fields_value = custom_fields_value + ",'" + SqlStr(Common.HtmlToText(Request.Form["custom_field_" + k])) + "'";
                }
            }
            // The leading comma must go: the column list below already ends with "contact_pic,"
            // and the value list with the picture value and a comma. With the example, the lists
            // end "contact_pic,custom_field_3,custom_field_7" and "…,'a','b'". Left and Right need
            // a non-empty string, which these checks ensure.
            if (custom_fields + "CS" != "CS")
            {
                if (Left(custom_fields, 1) == ",")
                {
                    custom_fields = Right(custom_fields, custom_fields.Length - 1);
                }
            }
            if (custom_fields + "CS" != "CS")
            {
                if (Right(custom_fields, 1) == ",")
                {
                    custom_fields = Left(custom_fields, custom_fields.Length - 1);
                }
            }

            if (custom_fields_value + "CS" != "CS")
            {
                if (Left(custom_fields_value, 1) == ",")
                {
                    custom_fields_value = Right(custom_fields_value, custom_fields_value.Length - 1);
                }
            }
            if (custom_fields_value + "CS" != "CS")
            {
                if (Right(custom_fields_value, 1) == ",")
                {
                    custom_fields_value = Left(custom_fields_value, custom_fields_value.Length - 1);
                }
            }

            string sql_str_insert = "";
            // Two INSERT forms exist because an empty custom_fields would leave a dangling comma
            // after contact_pic. This branch is used when at least one custom field was filled.
            if (custom_fields + "CS" != "CS")
            {
                // Column order here must match the value order below one for one. Adding or moving
                // a column means changing both lists in both branches.
                sql_str_insert = "insert into cdm_client_contact_inf ";
                sql_str_insert += "(belong_client_flow_id, ";
                sql_str_insert += "belong_client_name, ";
                sql_str_insert += "contact_flow_id, ";
                sql_str_insert += "contact_name, ";
                sql_str_insert += "contact_nick_name, ";
                sql_str_insert += "contact_sex, ";
                sql_str_insert += "contact_birthday, ";
                sql_str_insert += "contact_dept, ";
                sql_str_insert += "contact_position, ";
                sql_str_insert += "contact_tel, ";
                sql_str_insert += "contact_fax, ";
                sql_str_insert += "contact_mobile, ";
                sql_str_insert += "contact_email, ";
                sql_str_insert += "contact_qq, ";
                sql_str_insert += "contact_weixin,";
                sql_str_insert += "contact_msn, ";
                sql_str_insert += "contact_region, ";
                sql_str_insert += "contact_address, ";
                sql_str_insert += "contact_education, ";
                sql_str_insert += "contact_degree, ";
                sql_str_insert += "contact_specialty, ";
                sql_str_insert += "contact_graduate_school, ";
                sql_str_insert += "contact_native_place, ";
                sql_str_insert += "contact_nation, ";
                sql_str_insert += "contact_height, ";
                sql_str_insert += "contact_weight, ";
                sql_str_insert += "contact_build, ";
                sql_str_insert += "contact_shoe_number, ";
                sql_str_insert += "contact_like_smoking, ";
                sql_str_insert += "contact_like_smoke_brand, ";
                sql_str_insert += "contact_like_drinking, ";
                sql_str_insert += "contact_like_wine_type, ";
                sql_str_insert += "contact_like_wine_brand, ";
                sql_str_insert += "contact_drinking_capacity, ";
                sql_str_insert += "contact_like_tea, ";
                sql_str_insert += "contact_like_tea_type, ";
                sql_str_insert += "contact_diet, ";
                sql_str_insert += "contact_illness, ";
                sql_str_insert += "contact_drive_license, ";
                sql_str_insert += "contact_car, ";
                sql_str_insert += "contact_car_type, ";
                sql_str_insert += "contact_car_number, ";
                sql_str_insert += "contact_feature, ";
                sql_str_insert += "contact_interest_and_speciality, ";
                sql_str_insert += "contact_note, ";
                sql_str_insert += "input_time, ";
                sql_str_insert += "inputor, ";
                sql_str_insert += "inputor_name, ";

                sql_str_insert += "city_innerid, ";
                sql_str_insert += "city_all_code, ";
                sql_str_insert += "city_all_name, ";
                sql_str_insert += "contact_pic,";
                sql_str_insert += "" + custom_fields + ") values (";
                sql_str_insert += "'" + belong_client_flow_id + "',";
                sql_str_insert += "'" + belong_client_name + "',";
                sql_str_insert += "'" + contact_flow_id + "',";
                sql_str_insert += "'" + contact_name + "',";
                sql_str_insert += "'" + contact_nick_name + "',";
                sql_str_insert += "'" + contact_sex + "',";
                sql_str_insert += "'" + contact_birthday + "',";
                sql_str_insert += "'" + contact_dept + "',";
                sql_str_insert += "'" + contact_position + "',";
                sql_str_insert += "'" + contact_tel + "',";
                sql_str_insert += "'" + contact_fax + "',";
                sql_str_insert += "'" + contact_mobile + "',";
                sql_str_insert += "'" + contact_email + "',";
                sql_str_insert += "'" + contact_qq + "',";
                sql_str_insert += "'" + contact_weixin + "',";
                sql_str_insert += "'" + contact_msn + "',";
                sql_str_insert += "'" + contact_region + "',";
                sql_str_insert += "'" + contact_address + "',";
                sql_str_insert += "'" + contact_education + "',";
                sql_str_insert += "'" + contact_degree + "',";
                sql_str_insert += "'" + contact_specialty + "',";
                sql_str_insert += "'" + contact_graduate_school + "',";
                sql_str_insert += "'" + contact_native_place + "',";
                sql_str_insert += "'" + contact_nation + "',";
                sql_str_insert += "'" + contact_height + "',";
                sql_str_insert += "'" + contact_weight + "',";
                sql_str_insert += "'" + contact_build + "',";
                sql_str_insert += "'" + contact_shoe_number + "',";
                sql_str_insert += "'" + contact_like_smoking + "',";
                sql_str_insert += "'" + contact_like_smoke_brand + "',";
                sql_str_insert += "'" + contact_like_drinking + "',";
                sql_str_insert += "'" + contact_like_wine_type + "',";
                sql_str_insert += "'" + contact_like_wine_brand + "',";
                sql_str_insert += "'" + contact_drinking_capacity + "',";
                sql_str_insert += "'" + contact_like_tea + "',";
                sql_str_insert += "'" + contact_like_tea_type + "',";
                sql_str_insert += "'" + contact_diet + "',";
                sql_str_insert += "'" + contact_illness + "',";
                sql_str_insert += "'" + contact_drive_license + "',";
                sql_str_insert += "'" + contact_car + "',";
                sql_str_insert += "'" + contact_car_type + "',";
                sql_str_insert += "'" + contact_car_number + "',";
                sql_str_insert += "'" + contact_feature + "',";
                sql_str_insert += "'" + contact_interest_and_speciality + "',";
                sql_str_insert += "'" + contact_note + "',";
                // In this branch input_time comes from the web server's clock as a formatted
                // string. The branch without custom fields uses the database's getdate() instead.
                sql_str_insert += "'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',";
                sql_str_insert += "'" + SqlStr(user_username) + "',";
                sql_str_insert += "'" + SqlStr(user_name) + "',";
                sql_str_insert += "'" + city_innerid + "',";
                sql_str_insert += "'" + city_all_code + "',";
                sql_str_insert += "'" + city_all_name + "',";
                sql_str_insert += "'" + contact_pic + "',";
                sql_str_insert += "" + custom_fields_value + ");";
            }
            else
            {
                // Same columns and order as the branch above, ending at contact_pic with no custom
                // columns.
                sql_str_insert = "insert into cdm_client_contact_inf ";
                sql_str_insert += "(belong_client_flow_id, ";
                sql_str_insert += "belong_client_name, ";
                sql_str_insert += "contact_flow_id, ";
                sql_str_insert += "contact_name, ";
                sql_str_insert += "contact_nick_name, ";
                sql_str_insert += "contact_sex, ";
                sql_str_insert += "contact_birthday, ";
                sql_str_insert += "contact_dept, ";
                sql_str_insert += "contact_position, ";
                sql_str_insert += "contact_tel, ";
                sql_str_insert += "contact_fax, ";
                sql_str_insert += "contact_mobile, ";
                sql_str_insert += "contact_email, ";
                sql_str_insert += "contact_qq, ";
                sql_str_insert += "contact_weixin,";
                sql_str_insert += "contact_msn, ";
                sql_str_insert += "contact_region, ";
                sql_str_insert += "contact_address, ";
                sql_str_insert += "contact_education, ";
                sql_str_insert += "contact_degree, ";
                sql_str_insert += "contact_specialty, ";
                sql_str_insert += "contact_graduate_school, ";
                sql_str_insert += "contact_native_place, ";
                sql_str_insert += "contact_nation, ";
                sql_str_insert += "contact_height, ";
                sql_str_insert += "contact_weight, ";
                sql_str_insert += "contact_build, ";
                sql_str_insert += "contact_shoe_number, ";
                sql_str_insert += "contact_like_smoking, ";
                sql_str_insert += "contact_like_smoke_brand, ";
                sql_str_insert += "contact_like_drinking, ";
                sql_str_insert += "contact_like_wine_type, ";
                sql_str_insert += "contact_like_wine_brand, ";
                sql_str_insert += "contact_drinking_capacity, ";
                sql_str_insert += "contact_like_tea, ";
                sql_str_insert += "contact_like_tea_type, ";
                sql_str_insert += "contact_diet, ";
                sql_str_insert += "contact_illness, ";
                sql_str_insert += "contact_drive_license, ";
                sql_str_insert += "contact_car, ";
                sql_str_insert += "contact_car_type, ";
                sql_str_insert += "contact_car_number, ";
                sql_str_insert += "contact_feature, ";
                sql_str_insert += "contact_interest_and_speciality, ";
                sql_str_insert += "contact_note, ";
                sql_str_insert += "input_time, ";
                sql_str_insert += "inputor, ";
                sql_str_insert += "inputor_name, ";

                sql_str_insert += "city_innerid, ";
                sql_str_insert += "city_all_code, ";
                sql_str_insert += "city_all_name, ";
                sql_str_insert += "contact_pic";

                sql_str_insert += ") values (";
                sql_str_insert += "'" + belong_client_flow_id + "',";
                sql_str_insert += "'" + belong_client_name + "',";
                sql_str_insert += "'" + contact_flow_id + "',";
                sql_str_insert += "'" + contact_name + "',";
                sql_str_insert += "'" + contact_nick_name + "',";
                sql_str_insert += "'" + contact_sex + "',";
                sql_str_insert += "'" + contact_birthday + "',";
                sql_str_insert += "'" + contact_dept + "',";
                sql_str_insert += "'" + contact_position + "',";
                sql_str_insert += "'" + contact_tel + "',";
                sql_str_insert += "'" + contact_fax + "',";
                sql_str_insert += "'" + contact_mobile + "',";
                sql_str_insert += "'" + contact_email + "',";
                sql_str_insert += "'" + contact_qq + "',";
                sql_str_insert += "'" + contact_weixin + "',";
                sql_str_insert += "'" + contact_msn + "',";
                sql_str_insert += "'" + contact_region + "',";
                sql_str_insert += "'" + contact_address + "',";
                sql_str_insert += "'" + contact_education + "',";
                sql_str_insert += "'" + contact_degree + "',";
                sql_str_insert += "'" + contact_specialty + "',";
                sql_str_insert += "'" + contact_graduate_school + "',";
                sql_str_insert += "'" + contact_native_place + "',";
                sql_str_insert += "'" + contact_nation + "',";
                sql_str_insert += "'" + contact_height + "',";
                sql_str_insert += "'" + contact_weight + "',";
                sql_str_insert += "'" + contact_build + "',";
                sql_str_insert += "'" + contact_shoe_number + "',";
                sql_str_insert += "'" + contact_like_smoking + "',";
                sql_str_insert += "'" + contact_like_smoke_brand + "',";
                sql_str_insert += "'" + contact_like_drinking + "',";
                sql_str_insert += "'" + contact_like_wine_type + "',";
                sql_str_insert += "'" + contact_like_wine_brand + "',";
                sql_str_insert += "'" + contact_drinking_capacity + "',";
                sql_str_insert += "'" + contact_like_tea + "',";
                sql_str_insert += "'" + contact_like_tea_type + "',";
                sql_str_insert += "'" + contact_diet + "',";
                sql_str_insert += "'" + contact_illness + "',";
                sql_str_insert += "'" + contact_drive_license + "',";
                sql_str_insert += "'" + contact_car + "',";
                sql_str_insert += "'" + contact_car_type + "',";
                sql_str_insert += "'" + contact_car_number + "',";
                sql_str_insert += "'" + contact_feature + "',";
                sql_str_insert += "'" + contact_interest_and_speciality + "',";
                sql_str_insert += "'" + contact_note + "',";
                // getdate() sets input_time from the database clock, followed by the user's login
                // and display name.
                sql_str_insert += "getdate(),'" + SqlStr(user_username) + "','" + SqlStr(user_name) + "',";
                sql_str_insert += "'" + city_innerid + "',";
                sql_str_insert += "'" + city_all_code + "',";
                sql_str_insert += "'" + city_all_name + "',";
                sql_str_insert += "'" + contact_pic + "');";
            }


            // Only a return of 0 is treated as success; any other value skips the log row and the
            // success message, with no other message shown.
            int re_int = dbconn.ExecSQL(sql_str_insert);

            if (re_int == 0)
            {

                //操作流水表信息录入开始
                string ip2 = "";
                // The forwarded-for header is used only when HTTP_VIA is also present. Otherwise
                // the direct peer address from REMOTE_ADDR is logged. The same rule is repeated in
                // edit_info and delete_info.
                if (Request.ServerVariables["HTTP_VIA"] != null && Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != null)
                {
                    ip2 = Request.ServerVariables["HTTP_X_FORWARDED_FOR"].ToString(); //获取代理的ip地址
                }
                else
                {
                    ip2 = Request.ServerVariables["REMOTE_ADDR"].ToString();
                }
                // One log row per successful add. source_id holds the new contact id, and the
                // description joins the user's name, the id and the contact name.
                string sql_log = "insert mis_action_log (source_sort,source_id,inputor,user_dept,input_time,user_IP,description) Values(";
                sql_log += "'CRM操作','" + contact_flow_id + "','" + SqlStr(user_username) + "','" + SqlStr(user_dept) + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',";
                sql_log += "'" + SqlStr(ip2) + "','" + SqlStr(user_name) + "新增联系人：" + contact_flow_id + contact_name + "')";

                dbconn.ExecSQL(sql_log);
                //操作流水表信息录入结束

                Common.AlertUrl("客户联系人信息保存成功！", "client_info_edit_contact.aspx?client_id=" + cid);
            }
        }
    }




    //编辑客户基本信息
    private void edit_info()
    {
        //客户名称
        int is_save = 0;
        // The edit is keyed by contact_code, the posted contact id, not by name. A name change
        // updates the existing row instead of creating a new one.
        string contact_name = Common.FilterWord((Request.Form["contact_name"]));
        string contact_code = SqlStr(Request.Form["contact_code"]);
        string cid = Request.Form["cid"];

        // Both the name and the id are required. If either is null or empty, an alert is shown and
        // no update is made.
        if (contact_name + "CS" == "CS" || contact_code + "CS" == "CS")
        {
            is_save = 1;
            Common.Alert("客户：“" + contact_name + "”不存在或参数传入错误！请重新修改。");
        }


        if (is_save == 0)
        {
            // This posted value is read but not used in the UPDATE, which takes the client id from
            // the control instead.
            string belong_client_flow_id = Request.Form["belong_client_flow_id"];

            string contact_nick_name = Common.FilterWord((Request.Form["contact_nick_name"]));
            string contact_sex = SqlStr(Request.Form["contact_sex"]);
            string contact_pic = SqlStr(Request.Form["contact_pic"]);
            string contact_birthday = SqlStr(Request.Form["contact_birthday"]);
            string contact_dept = Common.FilterWord((Request.Form["contact_dept"]));
            string contact_position = Common.FilterWord((Request.Form["contact_position"]));
            string contact_tel = Common.FilterWord((Request.Form["contact_tel"]));
            string contact_mobile = Common.FilterWord((Request.Form["contact_mobile"]));
            string contact_fax = Common.FilterWord((Request.Form["contact_fax"]));
            string contact_email = Common.FilterWord((Request.Form["contact_email"]));
            string contact_qq = Common.FilterWord((Request.Form["contact_qq"]));
            string contact_weixin = Common.FilterWord((Request.Form["contact_weixin"]));
            string contact_msn = Common.FilterWord((Request.Form["contact_msn"]));
            string contact_region = Common.FilterWord((Request.Form["city_all_name"]));
            string contact_address = Common.FilterWord((Request.Form["contact_address"]));
            string contact_education = Common.FilterWord((Request.Form["contact_education"]));
            string contact_specialty = Common.FilterWord((Request.Form["contact_specialty"]));
            string contact_degree = Common.FilterWord((Request.Form["contact_degree"]));
            string contact_graduate_school = Common.FilterWord((Request.Form["contact_graduate_school"]));
            string contact_native_place = Common.FilterWord((Request.Form["contact_native_place"]));
            string contact_nation = Common.FilterWord((Request.Form["contact_nation"]));
            string contact_height = Common.FilterWord((Request.Form["contact_height"]));
            string contact_weight = Common.FilterWord((Request.Form["contact_weight"]));
            string contact_build = Common.FilterWord((Request.Form["contact_build"]));
            string contact_shoe_number = Common.FilterWord((Request.Form["contact_shoe_number"]));
            string contact_like_smoking = SqlStr(Request.Form["contact_like_smoking"]);
            string contact_like_smoke_brand = Common.FilterWord((Request.Form["contact_like_smoke_brand"]));
            string contact_like_drinking = SqlStr(Request.Form["contact_like_drinking"]);
            string contact_like_wine_type = Common.FilterWord((Request.Form["contact_like_wine_type"]));
            string contact_like_wine_brand = Common.FilterWord((Request.Form["contact_like_wine_brand"]));
            string contact_drinking_capacity = Common.FilterWord((Request.Form["contact_drinking_capacity"]));
            string contact_like_tea = SqlStr(Request.Form["contact_like_tea"]);
            string contact_like_tea_type = Common.FilterWord((Request.Form["contact_like_tea_type"]));
            string contact_diet = Common.FilterWord((Request.Form["contact_diet"]));
            string contact_illness = Common.FilterWord((Request.Form["contact_illness"]));
            string contact_drive_license = SqlStr(Request.Form["contact_drive_license"]);
            string contact_car = Common.FilterWord((Request.Form["contact_car"]));
            string contact_car_type = Common.FilterWord((Request.Form["contact_car_type"]));
            string contact_car_number = Common.FilterWord((Request.Form["contact_car_number"]));
            string contact_feature = Common.FilterWord((Request.Form["contact_feature"]));
            string contact_interest_and_speciality = Common.FilterWord((Request.Form["contact_interest_and_speciality"]));
            string contact_note = Common.FilterWord((Request.Form["contact_note"]));

            string city_innerid = SqlStr(Request.Form["city_innerid"]);
            string city_all_name = SqlStr(Request.Form["city_all_name"]);
            string city_all_code = SqlStr(Request.Form["city_all_code"]);

            // Every listed column is overwritten with the posted value, so a field left empty in
            // the form becomes an empty string. Custom fields and contact_status are not touched
            // here, and edit_time comes from getdate().
            string contact_update = "";
            contact_update = "update cdm_client_contact_inf set contact_name='" + contact_name + "',contact_nick_name='" + contact_nick_name + "',contact_sex='" + contact_sex + "',";
            contact_update += "contact_birthday='" + contact_birthday + "',contact_dept='" + contact_dept + "',contact_position='" + contact_position + "',";
            contact_update += "contact_tel='" + contact_tel + "',contact_mobile='" + contact_mobile + "',contact_fax='" + contact_fax + "',contact_msn='" + contact_msn + "',";
            contact_update += "contact_region='" + contact_region + "',contact_email='" + contact_email + "',contact_qq='" + contact_qq + "',";
            contact_update += "contact_weixin='" + contact_weixin + "',contact_address='" + contact_address + "',contact_education='" + contact_education + "',";
            contact_update += "contact_degree='" + contact_degree + "',contact_specialty='" + contact_specialty + "',contact_graduate_school='" + contact_graduate_school + "',";
            contact_update += "contact_native_place='" + contact_native_place + "',contact_nation='" + contact_nation + "',contact_height='" + contact_height + "',";
            contact_update += "contact_weight='" + contact_weight + "',contact_build='" + contact_build + "',contact_shoe_number='" + contact_shoe_number + "',";
            contact_update += "contact_like_smoking='" + contact_like_smoking + "',contact_like_smoke_brand='" + contact_like_smoke_brand + "',";
            contact_update += "contact_like_drinking='" + contact_like_drinking + "',contact_like_wine_type='" + contact_like_wine_type + "',";
            contact_update += "contact_like_wine_brand='" + contact_like_wine_brand + "',contact_drinking_capacity='" + contact_drinking_capacity + "',";
            contact_update += "contact_like_tea='" + contact_like_tea + "',contact_like_tea_type='" + contact_like_tea_type + "',";
            contact_update += "contact_diet='" + contact_diet + "',contact_illness='" + contact_illness + "',";
            contact_update += "contact_drive_license='" + contact_drive_license + "',contact_feature='" + contact_feature + "',contact_car='" + contact_car + "',";
            contact_update += "contact_car_type='" + contact_car_type + "',contact_car_number='" + contact_car_number + "',";
            contact_update += "contact_interest_and_speciality='" + contact_interest_and_speciality + "',contact_note='" + contact_note + "',";
            contact_update += "edit_time=getdate(),editor='" + SqlStr(user_username) + "',editor_name='" + SqlStr(user_name) + "',";

            contact_update += "city_innerid='" + city_innerid + "',";
            contact_update += "city_all_code='" + city_all_code + "',";
            contact_update += "city_all_name='" + city_all_name + "',";
            // The WHERE clause needs both the contact id and the client id that searchOrders set
            // from client_id. A posted contact_code belonging to another client matches no row.
            contact_update += "contact_pic='" + contact_pic + "' where contact_flow_id='" + contact_code + "' and belong_client_flow_id='" + SqlStr(this.belong_client_flow_id.Value) + "'";

            DbConnNameSpace.DbConn dbconn = new DbConnNameSpace.DbConn();

            // As in save_info, 0 is the only return value that leads to logging and the success
            // message.
            int re_int = dbconn.ExecSQL(contact_update);

            if (re_int == 0)
            {

                //操作流水表信息录入开始
                string ip2 = "";
                if (Request.ServerVariables["HTTP_VIA"] != null && Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != null)
                {
                    ip2 = Request.ServerVariables["HTTP_X_FORWARDED_FOR"].ToString(); //获取代理的ip地址
                }
                else
                {
                    ip2 = Request.ServerVariables["REMOTE_ADDR"].ToString();
                }
                string sql_log = "insert mis_action_log (source_sort,source_id,inputor,user_dept,input_time,user_IP,description) Values(";
                sql_log += "'CRM操作','" + contact_code + "','" + SqlStr(user_username) + "','" + SqlStr(user_dept) + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',";
                sql_log += "'" + SqlStr(ip2) + "','" + SqlStr(user_name) + "编辑联系人：" + contact_code + contact_name + "')";

                dbconn.ExecSQL(sql_log);
                //操作流水表信息录入结束

                Common.AlertUrl("客户联系人信息编辑成功！", "client_info_edit_contact.aspx?client_id=" + cid);
            }
        }
    }

    //作废客户基本信息
    private void delete_info()
    {
        int is_save = 0;

        // Only the contact id is needed; the client scope comes from the belong_client_flow_id
        // control, as in edit_info.
        string contact_code = SqlStr(Request.Form["contact_code"]);
        string belong_client_flow_id = Request.Form["belong_client_flow_id"];

        string cid = Request.Form["cid"];
        // An empty contact_code stops the delete after an alert that echoes the empty value.
        if (contact_code + "CS" == "CS")
        {
            is_save = 1;
            Common.Alert("客户：“" + contact_code + "”不存在或参数传入错误！请重新修改。");
        }


        if (is_save == 0)
        {
            // This is a soft delete: contact_status is set to 0 and the row stays. searchOrders
            // lists only status 1 and save_info checks duplicates only against status '1', so the
            // contact leaves the list and its name can be used again.
            string contact_delete = "update cdm_client_contact_inf set contact_status=0 where contact_flow_id='" + contact_code + "' and belong_client_flow_id='" + SqlStr(this.belong_client_flow_id.Value) + "'";

            DbConnNameSpace.DbConn dbconn = new DbConnNameSpace.DbConn();

            // A zero return leads to the log row and the success message.
            int re_int = dbconn.ExecSQL(contact_delete);

            if (re_int == 0)
            {

                //操作流水表信息录入开始
                string ip2 = "";
                if (Request.ServerVariables["HTTP_VIA"] != null && Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != null)
                {
                    ip2 = Request.ServerVariables["HTTP_X_FORWARDED_FOR"].ToString(); //获取代理的ip地址
                }
                else
                {
                    ip2 = Request.ServerVariables["REMOTE_ADDR"].ToString();
                }
                string sql_log = "insert mis_action_log (source_sort,source_id,inputor,user_dept,input_time,user_IP,description) Values(";
                // Unlike the add and edit logs, this row takes input_time from the database's
                // getdate(), not the web server's clock.
                sql_log += "'CRM操作','" + contact_code + "','" + SqlStr(user_username) + "','" + SqlStr(user_dept) + "',getdate(),";
                sql_log += "'" + SqlStr(ip2) + "','" + SqlStr(user_name) + "作废联系人：" + contact_code + "')";

                dbconn.ExecSQL(sql_log);
                //操作流水表信息录入结束


                Common.AlertUrl("客户联系人信息删除成功！", "client_info_edit_contact.aspx?client_id=" + cid);

            }
        }
    }
    /// <summary>
    /// Resolves the client's internal id from cid, stores it in the belong_client_flow_id control
    /// for the handlers, and binds the client's active contacts to Repeater1.
    /// </summary>
    private void searchOrders(string client_id)
    {
        string belong_client_flow_id = "";

        // Repeats the empty check from Page_Load, so this method also rejects a null or empty id
        // when called on its own.
        if (client_id + "CS" == "CS")
        {
            Common.HtmEnd("客户ID参数传入错误！");
        }

        DbConnNameSpace.DbConn dbconn = new DbConnNameSpace.DbConn();
        // Only the first matching row is used if cid is not unique.
        string sql_str_client_code = "select c_flow_id from CRM_client where cid='" + client_id + "'";
        System.Data.DataSet ds_client_code = dbconn.GetDataSet(sql_str_client_code, "client_codeTable");
        System.Data.DataTable dt;
        dt = ds_client_code.Tables["client_codeTable"];
        if (dt != null && dt.Rows.Count > 0)
        {
            belong_client_flow_id = dt.Rows[0]["c_flow_id"].ToString();

        }

        // An unknown cid, or one whose c_flow_id is empty, reaches Common.HtmEnd here. The list
        // query below then runs with an empty id, which the WHERE clause compares as ''.
        if (belong_client_flow_id + "CS" == "CS")
        {

            Common.HtmEnd("无该客户信息！");

        }

        // save_info, edit_info and delete_info read this control in the same request, so it always
        // holds the id for the query-string client.
        this.belong_client_flow_id.Value = belong_client_flow_id;

        // Only active contacts (contact_status=1) are listed. Rows with a higher contact_main
        // value come first.
        string sql_str = "select * from cdm_client_contact_inf where belong_client_flow_id='" + belong_client_flow_id + "' and contact_status=1 order by contact_main desc";

        System.Data.DataSet ds_List = dbconn.GetDataSet(sql_str, "menuTable");
        System.Data.DataTable dt_List = ds_List.Tables["menuTable"];

        // The row count goes into tr_num; an empty client gives "0".
        tr_num.Value = dt_List.Rows.Count.ToString();

        this.Repeater1.DataSource = dt_List;
        this.Repeater1.DataBind();
    }
    //获取登陆用户信息
    private void get_user_info(string username)
    {
        // Reads four columns for the cookie user from userinf_view. No row leaves the name and
        // department empty and the position codes at their defaults.
        string sql_str_user = "select name,userdept,position_all_code,assist_position_all_code from userinf_view where username='" + SqlStr(username) + "'";

        DbConnNameSpace.DbConn dbconn = new DbConnNameSpace.DbConn();
        System.Data.DataSet ds_user = dbconn.GetDataSet(sql_str_user, "menuTable");
        System.Data.DataTable dt_user;
        dt_user = ds_user.Tables["menuTable"];
        // Only the first row is used if the view returns several for the same username.
        if (dt_user != null && dt_user.Rows.Count > 0)
        {

            user_name = dt_user.Rows[0]["name"].ToString();
            user_dept = dt_user.Rows[0]["userdept"].ToString();
            user_position_all_code = dt_user.Rows[0]["position_all_code"].ToString();
            // An empty position code is replaced by the field's default, so the LIKE patterns in
            // the permission query never become '%,,%' or '_%', which would match far more rows.
            if (user_position_all_code + "CS" == "CS")
            {
                user_position_all_code = "jalnevik2015";
            }
            user_assist_position_all_code = dt_user.Rows[0]["assist_position_all_code"].ToString();
            if (user_assist_position_all_code + "CS" == "CS")
            {
                user_assist_position_all_code = "jalnevik2015";
            }
        }
    }

    //获取归属客户名称
    private string get_belong_client_name(string client_code)
    {
        // A one-element list holds the result, starting as "". An unknown client id therefore
        // returns an empty name rather than null.
        System.Collections.ArrayList belong_client_name = new System.Collections.ArrayList();

        belong_client_name.Add("");
        DbConnNameSpace.DbConn dbconn = new DbConnNameSpace.DbConn();
        string sql_str_client_code = "select cCompany from CRM_client where c_flow_id='" + client_code + "'";
        System.Data.DataSet ds_client_code = dbconn.GetDataSet(sql_str_client_code, "menuTable");
        System.Data.DataTable dt;
        dt = ds_client_code.Tables["menuTable"];
        if (dt != null && dt.Rows.Count > 0)
        {
            // Only the first matching row's cCompany is kept.
            belong_client_name[0] = dt.Rows[0]["cCompany"].ToString();

        }
        return belong_client_name[0].ToString();

    }

    /// <summary>
    /// Called by Repeater1 for each item it creates while data binding in searchOrders.
    /// </summary>
    protected void Repeater1_ItemDataBound(object sender, System.Web.UI.WebControls.RepeaterItemEventArgs e)
    {
        // Header, footer and separator items fail this test; only data rows (Item and
        // AlternatingItem) go on.
        if (((e.Item.ItemType == System.Web.UI.WebControls.ListItemType.Item) || (e.Item.ItemType == System.Web.UI.WebControls.ListItemType.AlternatingItem)))
        {
            e.Item.FindControl("show_inputor_td");
        }

    }


    #region 替代VB函数
    // left  函数 
    //param: param 为要截取的串,length为截取的长度 
    private string Left(string param, int length)
    {
        // Returns the first length characters. Example: Left(",a,b", 1) is ",". A length longer
        // than param, or a negative one, makes Substring throw ArgumentOutOfRangeException, and a
        // null param throws NullReferenceException.
        string result = param.Substring(0, length);
        return result;
    }

    //right   函数 
    //<param name="param">param   为要截取的串 </param>
    //<param name="length">length   为截取的长度 </param>
    private string Right(string param, int length)
    {
        // Returns the last length characters, starting at param.Length - length. Example:
        // Right(",a,b", 3) is "a,b", which is how save_info drops a leading comma. The same range
        // and null rules as Left apply.
        string result = param.Substring(param.Length - length, length);
        return result;
    }
    #endregion

    //SQL字符串转义
    private string SqlStr(string param)
    {
        // Null passes through as null. In string concatenation it then adds nothing, the same as
        // an empty value.
        if (param == null)
            return null;
        // Doubles each single quote so the value can sit inside a quoted SQL literal. Example:
        // O'Neil becomes O''Neil.
        return param.Replace("'", "''");
    }
}
