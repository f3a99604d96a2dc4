/*
 * Serves a page that lists, adds, edits and voids the legal representative records of one CRM
 * client, which are kept in crm_client_legal_inf. Page_Load first loads the signed-in user's name,
 * department and position codes, using the username from a cookie. It then checks view rights,
 * either through permission 19.101724 or through get_client_info_view_popedom, which uses those
 * position codes. searchOrders then finds the client's c_flow_id, stores it in the
 * belong_client_flow_id hidden field and binds the active records to Repeater1. After that, a
 * post-back is passed by the submit_str value to save_info, edit_info or delete_info; each reads
 * the hidden field and writes a mis_action_log entry when its statement returns 0.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class MIS_crm_client_info_edit_legal : System.Web.UI.Page
{
    /// <summary>
    /// The username comes from the oabusyusername cookie with its single quotes doubled, and a
    /// missing cookie gives an empty string. A field initializer can call SqlQuote because SqlQuote
    /// is static.
    /// </summary>
    protected string user_username = SqlQuote(HttpContext.Current.Request.Cookies["oabusyusername"] == null ? "" : HttpContext.Current.Request.Cookies["oabusyusername"].Value);
    protected string user_name = "";
    protected string user_dept = "";
    /// <summary>
    /// Both position codes start with a fixed value, and get_user_info puts the same value back
    /// when the database returns an empty code. So the LIKE patterns built from them in
    /// get_client_info_view_popedom are never just '_%'.
    /// </summary>
    protected string user_assist_position_all_code = "jalnevik2015";
    protected string user_position_all_code = "jalnevik2015";
    protected string table_info = "";
    /// <summary>
    /// save_info sets this to the new record's flow id, which is also written as the log entry's
    /// source_id.
    /// </summary>
    protected string contact_flow_id = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        new UserEfficacyNameSpace.UserEfficacy().GetUserEfficacy();
        FilterWordNameSpace.FilterWord FilterWordClass = new FilterWordNameSpace.FilterWord();
        HtmEndNameSpace.HtmEnd HtmEndClass = new HtmEndNameSpace.HtmEnd();
        // The client id is filtered and then checked twice: an empty value and a value longer than
        // 20 characters are each passed to GetHtmEnd with their own message.
        string client_id = FilterWordClass.GetFilterWord(Request.QueryString["client_id"]);
        if (string.IsNullOrEmpty(client_id))
        {
            HtmEndClass.GetHtmEnd("客户ID参数传入错误！");
        }
        if (client_id.Length > 20)
        {
            HtmEndClass.GetHtmEnd("参数非法赋值！");
        }
        //读取用户信息
        get_user_info(user_username);
        //验证是否能够查看该客户
        UserPopedomNameSpace.UserPopedom UserPopedomClass = new UserPopedomNameSpace.UserPopedom();
        // A value of 1 or more for permission 19.101724 grants view of any client without the
        // per-client query; below 1, get_client_info_view_popedom decides.
        int search_crm_all_client_info_view_popedom_int = UserPopedomClass.Get_userpopedom("19.101724");
        int view_popedom_int = 0;
        if (search_crm_all_client_info_view_popedom_int < 1)
        {
            view_popedom_int = get_client_info_view_popedom(client_id);
        }
        else { view_popedom_int = 1; }
        if (view_popedom_int < 1)
        {
            HtmEndClass.GetHtmEnd("无查看该客户权限，请先开通101724权限或取消该客户的保护状态！");
        }
        // The cid hidden field carries the client id back on post-back, where the handlers use it
        // to build the URL for the success message.
        cid.Value = client_id;

        //检索该客户的信息：
        searchOrders(client_id);

        //表单处理
        if (IsPostBack)
        {
            // A submit_str other than add, edit or delete does nothing beyond the normal display.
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

    private int get_client_info_view_popedom(string client_id)
    {
        int result_int = 0;
        // Returns 1 when the client passes any one of these conditions: it is unprotected (status
        // '0'); it is protected and owned by this user; edit_username contains the username
        // wrapped in commas; edit_position_code contains either of the user's codes wrapped in
        // commas; or the owner's position_all_code starts with one of the user's codes followed by
        // at least one more character. For example, with a user code of 0102, an owner code of
        // 010203 matches but 0102 itself does not, because '_' needs one extra character.
        string searchString = "SELECT CRM_client.cid FROM mis_position RIGHT OUTER JOIN userinf ON mis_position.inner_id = userinf.position_inner_id RIGHT OUTER JOIN CRM_client ON userinf.username = CRM_client.cUsername where CRM_client.cid='" + client_id + "' and (CRM_client.client_protect_status='0' or (CRM_client.client_protect_status='1' and cUsername='" + user_username + "') or CRM_client.edit_username like '%," + user_username + ",%' or CRM_client.edit_position_code like '%," + user_position_all_code + ",%' or CRM_client.edit_position_code like '%," + user_assist_position_all_code + ",%' or mis_position.position_all_code like '" + user_position_all_code + "_%' or mis_position.position_all_code like '" + user_assist_position_all_code + "_%')";
        DbConnNameSpace.DbConn DbConnClass = new DbConnNameSpace.DbConn();
        DataSet objDataSet = DbConnClass.GetDataSet(searchString, "menuTable");
        DataTable objTable = objDataSet.Tables["menuTable"];
        if (objTable.Rows.Count > 0)
        {
            result_int = 1;

        }
        return result_int;
    }

    //创建法人代表的方法
    private void save_info()
    {
        // Adds a legal representative under the client loaded by searchOrders. It stops on an
        // empty client flow id, refuses a name that already has an active record under that
        // client, and otherwise inserts the fixed columns plus any filled custom fields.
        FilterWordNameSpace.FilterWord FilterWordClass = new FilterWordNameSpace.FilterWord();

        int error_id = 0;
        string form_contact_name = FilterWordClass.GetFilterWord(Request.Form["contact_name"]);
        string form_cid = Request.Form["cid"];
        // This is read from the hidden field that searchOrders already set during Page_Load in
        // this request.
        string belong_client_flow_id = SqlQuote(this.belong_client_flow_id.Value);
        HtmEndNameSpace.HtmEnd HtmEndClass = new HtmEndNameSpace.HtmEnd();
        if (string.IsNullOrEmpty(belong_client_flow_id))
        {
            HtmEndClass.GetHtmEnd("未保存客户基本信息，请先保存客户基本信息！");
        }

        //查重：
        string searchString = "select top 1 contact_name from crm_client_legal_inf where contact_name='" + form_contact_name + "' and belong_client_flow_id='" + belong_client_flow_id + "' and contact_status='1'";
        DbConnNameSpace.DbConn DbConnClass = new DbConnNameSpace.DbConn();
        DataSet objDataSet = DbConnClass.GetDataSet(searchString, "contact_nameTable");
        DataTable objTable = objDataSet.Tables["contact_nameTable"];
        if (objTable != null && objTable.Rows.Count > 0)
        {
            error_id = 1;
            HtmEndClass.GetAlert("法人代表：“" + form_contact_name + "”已存在！请重新修改。");
        }
        if (error_id == 0)
        {
            //执行添加：
            HtmlToNtextNameSpace.HtmlToNtext HtmlToNtextClass = new HtmlToNtextNameSpace.HtmlToNtext();
            OrderFlowIdNameSpace.OrderFlowId OrderFlowIdClass = new OrderFlowIdNameSpace.OrderFlowId();

            string belong_client_name = get_belong_client_name(belong_client_flow_id);
            // Get_flow_id gives the new record's key from the username and the table name. The
            // same value goes into the insert and into the log entry.
            contact_flow_id = OrderFlowIdClass.Get_flow_id(user_username, "crm_client_legal_inf");
            string form_contact_tel = FilterWordClass.GetFilterWord(Request.Form["contact_tel"]);
            string form_contact_mobile = FilterWordClass.GetFilterWord(Request.Form["contact_mobile"]);
            string form_contact_email = FilterWordClass.GetFilterWord(Request.Form["contact_email"]);
            string form_contact_qq = FilterWordClass.GetFilterWord(Request.Form["contact_qq"]);
            string form_contact_weixin = FilterWordClass.GetFilterWord(Request.Form["contact_weixin"]);
            string form_contact_note = FilterWordClass.GetFilterWord(Request.Form["contact_note"]);

            // These four values only have their quotes doubled, while the contact fields above go
            // through GetFilterWord.
            string form_contact_pic_1 = SqlQuote(Request.Form["contact_pic_1"]);
            string form_contact_pic_2 = SqlQuote(Request.Form["contact_pic_2"]);
            string form_contact_card_no = SqlQuote(Request.Form["contact_card_no"]);
            string form_contact_address = SqlQuote(Request.Form["contact_address"]);

            string insertSqlFieldName = "";
            string insertSqlFieldValue = "";
            // Up to 20 optional columns, custom_field_1 to custom_field_20, are added, each only
            // when its converted value is non-empty, and each column and value is prefixed with a
            // comma. With only fields 3 and 7 filled, the names become
            // ",custom_field_3,custom_field_7" and the values ",'x','y'".
            for (int i = 1; i <= 20; i++)
            {
                if (!string.IsNullOrEmpty(HtmlToNtextClass.GetNtext(Request.Form["custom_field_" + i])))
                {
                    insertSqlFieldName = insertSqlFieldName + "," + "custom_field_" + i;
                    insertSqlFieldValue = insertSqlFieldValue + ","+"'"+HtmlToNtextClass.GetNtext(Request.Form["custom_field_" + i])+"'";
                }
            }
            // Strips the leading comma so the list can follow the fixed column list, turning
            // ",custom_field_3,custom_field_7" into "custom_field_3,custom_field_7". The value
            // list is trimmed the same way below.
            if (insertSqlFieldName != "" && Left(insertSqlFieldName, 1) == ",")
            {
                insertSqlFieldName = Right(insertSqlFieldName, insertSqlFieldName.Length - 1);
            }
            if (insertSqlFieldName != "" && Right(insertSqlFieldName, 1) == ",")
            {
                insertSqlFieldName = Left(insertSqlFieldName, insertSqlFieldName.Length - 1);
            }
            if (insertSqlFieldValue != "" && Left(insertSqlFieldValue, 1) == ",")
            {
                insertSqlFieldValue = Right(insertSqlFieldValue, insertSqlFieldValue.Length - 1);
            }
            if (insertSqlFieldValue != "" && Right(insertSqlFieldValue, 1) == ",")
            {
                insertSqlFieldValue = Left(insertSqlFieldValue, insertSqlFieldValue.Length - 1);
            }

            //执行添加：
            string insertSql = "";

            // When no custom field is filled, the shorter insert is used, so neither list ends in
            // an extra comma.
            if (insertSqlFieldName != "")
            {
                insertSql = "insert into crm_client_legal_inf (belong_client_flow_id, belong_client_name, contact_flow_id, contact_name, contact_tel, contact_mobile, contact_email, contact_qq, contact_weixin,contact_note,contact_pic_1,contact_pic_2,contact_card_no,contact_address," + insertSqlFieldName+ ") values ('" + belong_client_flow_id + "','" + belong_client_name + "','" + contact_flow_id + "','" + form_contact_name + "','" + form_contact_tel + "','" + form_contact_mobile + "','" + form_contact_email + "','" + form_contact_qq + "','" + form_contact_weixin + "','" + form_contact_note + "','" + form_contact_pic_1 + "','" + form_contact_pic_2 + "','" + form_contact_card_no + "','" + form_contact_address + "'," + insertSqlFieldValue + ");";
                
            }
            else
            {
                insertSql = "insert into crm_client_legal_inf (belong_client_flow_id, belong_client_name, contact_flow_id, contact_name, contact_tel, contact_mobile, contact_email, contact_qq, contact_weixin,contact_note,contact_pic_1,contact_pic_2,contact_card_no,contact_address) values ('" + belong_client_flow_id + "','" + belong_client_name + "','" + contact_flow_id + "','" + form_contact_name + "','" + form_contact_tel + "','" + form_contact_mobile + "','" + form_contact_email + "','" + form_contact_qq + "','" + form_contact_weixin + "','" + form_contact_note + "','" + form_contact_pic_1 + "','" + form_contact_pic_2 + "','" + form_contact_card_no + "','" + form_contact_address + "');";
            }
            // Only a return of 0 from ExecSQL is treated as success here; any other value skips
            // both the log entry and the success message.
            int rs = DbConnClass.ExecSQL(insertSql);
            if (rs == 0)
            {
                string IP;
                // The forwarded address is logged only when both HTTP_VIA and HTTP_X_FORWARDED_FOR
                // are present; otherwise REMOTE_ADDR is used.
                if (Request.ServerVariables["HTTP_VIA"] != null && Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != null)
                {
                    IP = Request.ServerVariables["HTTP_X_FORWARDED_FOR"].ToString();
                }
                else
                {
                    IP = Request.ServerVariables["REMOTE_ADDR"].ToString();
                }
                //记录日志
                string log_str = "insert mis_action_log " +
                        "(source_sort,source_id,inputor,user_dept,input_time,user_IP,description) Values('CRM操作','" + contact_flow_id + "',";
                log_str = log_str + "'" + user_username + "',";
                log_str = log_str + "'" + SqlQuote(user_dept) + "',";
                // The time is the server's local time written as text in yyyy-MM-dd HH:mm:ss form.
                log_str = log_str + "'" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',";
                log_str = log_str + "'" + SqlQuote(IP) + "',";
                log_str = log_str + "'" + SqlQuote(user_name) + "新增法人代表：";
                // The description joins the user's name, the action text, the flow id and the
                // contact name with no separator between them.
                log_str = log_str + "" + contact_flow_id + "";
                log_str = log_str + "" + form_contact_name + "";
                log_str = log_str + "')";
                DbConnClass.ExecSQL(log_str);

                // The posted cid goes into the URL so the page loads again for the same client.
                HtmEndClass.GetAlertUrl("法人代表信息保存成功！", "client_info_edit_legal.aspx?client_id=" + form_cid);
            }
        }

    }
    //编辑法人代表的方法
    private void edit_info()
    {
        // Updates the fixed columns of one record, found by the posted contact_code; the custom
        // fields are left as they are. Both the name and the code must be non-empty, or an alert
        // is shown and nothing is written.
        FilterWordNameSpace.FilterWord FilterWordClass = new FilterWordNameSpace.FilterWord();
        //验证代码开始
        int error_id = 0;
        string form_contact_name = FilterWordClass.GetFilterWord(Request.Form["contact_name"]);
        string form_contact_code = SqlQuote(Request.Form["contact_code"]);
        string form_cid = Request.Form["cid"];
        HtmEndNameSpace.HtmEnd HtmEndClass = new HtmEndNameSpace.HtmEnd();
        if (string.IsNullOrEmpty(form_contact_name) || string.IsNullOrEmpty(form_contact_code))
        {
            error_id = 1;
            HtmEndClass.GetAlert("法人代表：“" + form_contact_name + "”不存在或参数传入错误！请重新修改。");
        }
        if (error_id == 0)
        {
            //执行修改：
            HtmlToNtextNameSpace.HtmlToNtext HtmlToNtextClass = new HtmlToNtextNameSpace.HtmlToNtext();
            string form_contact_tel = FilterWordClass.GetFilterWord(Request.Form["contact_tel"]);
            string form_contact_mobile = FilterWordClass.GetFilterWord(Request.Form["contact_mobile"]);
            string form_contact_email = FilterWordClass.GetFilterWord(Request.Form["contact_email"]);
            string form_contact_qq = FilterWordClass.GetFilterWord(Request.Form["contact_qq"]);
            string form_contact_weixin = FilterWordClass.GetFilterWord(Request.Form["contact_weixin"]);
            string form_contact_note = FilterWordClass.GetFilterWord(Request.Form["contact_note"]);

            string form_contact_pic_1 = SqlQuote(Request.Form["contact_pic_1"]);
            string form_contact_pic_2 = SqlQuote(Request.Form["contact_pic_2"]);
            string form_contact_card_no = SqlQuote(Request.Form["contact_card_no"]);
            string form_contact_address = SqlQuote(Request.Form["contact_address"]);

            //执行修改：
            string changeSql = "";

            // The where clause pairs contact_flow_id with the client flow id from the hidden
            // field, so only a record under the client loaded for this page can match. It does not
            // check contact_status.
            changeSql = "update crm_client_legal_inf" +
                " set contact_name='" + form_contact_name + "',contact_tel='" + form_contact_tel + 
                "',contact_mobile='" + form_contact_mobile + "',contact_email='" + form_contact_email +
                "',contact_qq='" + form_contact_qq + "',contact_weixin='" + form_contact_weixin +
                "',contact_note='" + form_contact_note + "',contact_pic_1='" + form_contact_pic_1 + "'" +
                ",contact_pic_2='" + form_contact_pic_2 + "',contact_card_no='" + form_contact_card_no +
                "',contact_address='" + form_contact_address + "'" +
                " where contact_flow_id='" + form_contact_code + "' and belong_client_flow_id='" + SqlQuote(this.belong_client_flow_id.Value) + "'";

            DbConnNameSpace.DbConn DbConnClass = new DbConnNameSpace.DbConn();
            int rs = DbConnClass.ExecSQL(changeSql);
            // As in save_info, a return of 0 is the only case that logs and shows the success
            // message.
            if (rs == 0)
            {
                string IP;
                if (Request.ServerVariables["HTTP_VIA"] != null && Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != null)
                {
                    IP = Request.ServerVariables["HTTP_X_FORWARDED_FOR"].ToString();
                }
                else
                {
                    IP = Request.ServerVariables["REMOTE_ADDR"].ToString();
                }
                //记录日志
                string log_str = "insert mis_action_log " +
                        "(source_sort,source_id,inputor,user_dept,input_time,user_IP,description) Values('CRM操作','" + form_contact_code + "',";
                log_str = log_str + "'" + user_username + "',";
                log_str = log_str + "'" + SqlQuote(user_dept) + "',";
                log_str = log_str + "'" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',";
                log_str = log_str + "'" + SqlQuote(IP) + "',";
                log_str = log_str + "'" + SqlQuote(user_name) + "编辑法人代表：";
                // The entry records the contact code and then the new name, joined straight onto
                // the edit text.
                log_str = log_str + "" + form_contact_code + "";
                log_str = log_str + "" + form_contact_name + "";
                log_str = log_str + "')";
                DbConnClass.ExecSQL(log_str);

                HtmEndClass.GetAlertUrl("法人代表信息编辑成功！", "client_info_edit_legal.aspx?client_id=" + form_cid);
            }
        }

    }
    //作废法人代表的方法
    private void delete_info()
    {

        //验证代码开始
        int error_id = 0;
        // Voids rather than deletes: it sets contact_status to 0, which drops the record from the
        // searchOrders list and from the duplicate check in save_info. Only contact_code must be
        // non-empty.
        string form_contact_code = SqlQuote(Request.Form["contact_code"]);
        string belong_client_flow_id = Request.Form["belong_client_flow_id"];
        string form_cid = Request.Form["cid"];
        HtmEndNameSpace.HtmEnd HtmEndClass = new HtmEndNameSpace.HtmEnd();
        if (string.IsNullOrEmpty(form_contact_code))
        {
            error_id = 1;
            HtmEndClass.GetAlert("客户：“" + form_contact_code + "”不存在或参数传入错误！请重新修改。");
        }
        if (error_id == 0)
        {
            //执行作废：
            string changeSql = "";

            // Uses the same pair of keys as edit_info: the record's flow id and the client flow id
            // from the hidden field.
            changeSql = "update crm_client_legal_inf set contact_status=0 where contact_flow_id='" + form_contact_code + "' and belong_client_flow_id='" + SqlQuote(this.belong_client_flow_id.Value) + "'";

            DbConnNameSpace.DbConn DbConnClass = new DbConnNameSpace.DbConn();
            int rs = DbConnClass.ExecSQL(changeSql);
            if (rs == 0)
            {
                string IP;
                if (Request.ServerVariables["HTTP_VIA"] != null && Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != null)
                {
                    IP = Request.ServerVariables["HTTP_X_FORWARDED_FOR"].ToString();
                }
                else
                {
                    IP = Request.ServerVariables["REMOTE_ADDR"].ToString();
                }
                //记录日志
                string log_str = "insert mis_action_log " +
                        "(source_sort,source_id,inputor,user_dept,input_time,user_IP,description) Values('CRM操作','" + form_contact_code + "',";
                log_str = log_str + "'" + user_username + "',";
                log_str = log_str + "'" + SqlQuote(user_dept) + "',";
                log_str = log_str + "'" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',";
                log_str = log_str + "'" + SqlQuote(IP) + "',";
                // Unlike the add and edit entries, this one has only the contact code after the
                // action text, with no contact name.
                log_str = log_str + "'" + SqlQuote(user_name) + "作废法人代表：";
                log_str = log_str + "" + form_contact_code + "";
                log_str = log_str + "')";
                DbConnClass.ExecSQL(log_str);

                HtmEndClass.GetAlertUrl("作废法人代表成功！", "client_info_edit_legal.aspx?client_id=" + form_cid);
            }
        }

    }

    //检索法人代表的函数：
    private void searchOrders(string client_id)
    {
        // Turns the cid into the client's c_flow_id, the key that crm_client_legal_inf uses for
        // ownership. It then lists that client's active records, sorted by contact_name in
        // descending order.
        string belong_client_flow_id = "";//本客户或本供应商的CODE
        HtmEndNameSpace.HtmEnd HtmEndClass = new HtmEndNameSpace.HtmEnd();
        if (string.IsNullOrEmpty(client_id))
        {
            HtmEndClass.GetHtmEnd("客户ID参数传入错误！");
        }

        DbConnNameSpace.DbConn DbConnClass = new DbConnNameSpace.DbConn();

        //计算客户所属的编号：
        string filterString = "select c_flow_id from CRM_client where cid='" + client_id + "'";
        DataSet objDataSet = DbConnClass.GetDataSet(filterString, "client_codeTable");
        DataTable objTable = objDataSet.Tables["client_codeTable"];
        if (objTable != null && objTable.Rows.Count > 0)
        {
            belong_client_flow_id = objTable.Rows[0]["c_flow_id"].ToString();
        }
        // An empty key, whether from no matching row or an empty column, is reported as an unknown
        // client.
        if (belong_client_flow_id == "")
        {
            HtmEndClass.GetHtmEnd("无该客户信息！");
        }
        // Stores the key in the hidden field that the add, edit and delete handlers read later in
        // the same request.
        this.belong_client_flow_id.Value = belong_client_flow_id;

        //读取该客户的信息表
        string searchString = "select * from crm_client_legal_inf where belong_client_flow_id='" + belong_client_flow_id + "' and contact_status=1 order by contact_name desc";
        DataSet objDataSet2 = DbConnClass.GetDataSet(searchString, "menuTable");
        DataTable objTable2 = objDataSet2.Tables["menuTable"];
        // tr_num passes the number of listed records to the page.
        tr_num.Value = objTable2.Rows.Count.ToString();
        Repeater1.DataSource = objTable2;
        Repeater1.DataBind();

    }

    //读取本user的信息：
    private void get_user_info(string username)
    {
        // Reads the first matching row of userinf_view. If no row matches, the name and department
        // stay empty and both position codes keep their starting values.
        string searchString = "select name,userdept,position_all_code,assist_position_all_code from userinf_view where username='" + username + "'";
        DbConnNameSpace.DbConn DbConnClass = new DbConnNameSpace.DbConn();
        DataSet objDataSet = DbConnClass.GetDataSet(searchString, "menuTable");
        DataTable objTable = objDataSet.Tables["menuTable"];
        if (objTable != null && objTable.Rows.Count > 0)
        {
            user_name = objTable.Rows[0]["name"].ToString();
            user_dept = objTable.Rows[0]["userdept"].ToString();
            user_position_all_code = objTable.Rows[0]["position_all_code"].ToString();
            user_assist_position_all_code = objTable.Rows[0]["assist_position_all_code"].ToString();

            // An empty code would make the access query's pattern '_%', which matches every owner
            // with a non-empty position code, so the fixed value is put back instead.
            if (user_assist_position_all_code == "")
            {
                user_assist_position_all_code = "jalnevik2015";
            }
            if (user_position_all_code == "")
            {
                user_position_all_code = "jalnevik2015";
            }
        }
    }

    //读取本客户或本供应商的客户名称
    private string get_belong_client_name(string client_code)
    {
        // Returns the company name for a client flow id, or an empty string when no client has
        // that id; save_info stores it with the new record.
        string client_name = "";
        string searchString = "select cCompany from CRM_client where c_flow_id='" + client_code + "'";
        DbConnNameSpace.DbConn DbConnClass = new DbConnNameSpace.DbConn();
        DataSet objDataSet = DbConnClass.GetDataSet(searchString, "menuTable");
        DataTable objTable = objDataSet.Tables["menuTable"];
        if (objTable != null && objTable.Rows.Count > 0)
        {
            client_name = objTable.Rows[0]["cCompany"].ToString();
        }
        return client_name;
    }
    protected void Repeater1_ItemDataBound(Object sender,
                   System.Web.UI.WebControls.RepeaterItemEventArgs e)
    {
        if ((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem))
        {
            Control show_inputor_td;
            show_inputor_td = e.Item.FindControl("show_inputor_td");
        }
    }

    //截取函数
    private string Left(string param, int length)
    {
        //left函数
        string result = param.Substring(0, length);
        // Left returns the first length characters: Left(",ab", 1) is ",". Substring throws when
        // length is longer than the string, and the callers avoid that by checking for an empty
        // string first.
        return result;
    }

    //截取函数
    private string Right(string param, int length)
    {
        //right函数
        string result = param.Substring(param.Length - length, length);
        // Right returns the last length characters: Right(",ab", 2) is "ab". save_info calls it
        // with the string length minus one to drop the first character.
        return result;
    }

    //转义SQL字符串中的单引号
    private static string SqlQuote(string param)
    {
        // Doubles each single quote so the text can sit inside a quoted SQL literal, so O'Neil
        // becomes O''Neil. A null input returns null, which string concatenation then treats as
        // empty.
        return param == null ? null : param.Replace("'", "''");
    }
}
