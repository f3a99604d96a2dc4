/*
 * Serves a postback page that loads and rewrites one client's rent payment record, held as up to
 * seven key/value rows in crm_client_other_inf. Page_Load reads the current user, checks that they
 * may view the client and fills the form from the database on every request. It then sends a
 * postback to the add, edit or delete handler according to the submit_str form value. The user's
 * name, department and position codes are shared instance fields, filled by get_user_info and used
 * later by the permission query and the action log. Text values are joined into SQL strings, with
 * single quotes doubled by sql_escape.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.Net.Sockets;
using System.Net.NetworkInformation;


using System.Data.OleDb;
using System.Data.SqlClient;

/// <summary>
/// 编辑
/// </summary>
public partial class MIS_crm_client_info_edit_rent_pay : System.Web.UI.Page
{
    protected HtmlInputText rent_pay_start_time;
    protected HtmlInputText rent_pay_area;
    protected HtmlInputText rent_pay_price;
    protected HtmlInputText rent_pay_deposit;
    protected HtmlInputText rent_pay_sum_price;
    protected HtmlSelect rent_pay_type;
    protected HtmlInputText rent_pay_remark;
    /// <summary>
    /// Hidden inputs that carry the client identity between requests. searchOrders fills
    /// belong_client_flow_id and belong_client_name from the database on every load.
    /// </summary>
    protected HtmlInputHidden contact_code;
    protected HtmlInputHidden tr_num;
    protected HtmlInputHidden cid;
    protected HtmlInputHidden belong_client_flow_id;
    protected HtmlInputHidden belong_client_name;
    protected HtmlForm form1;

    /// <summary>
    /// Field initializers cannot call instance members, which is why sql_escape is static. A
    /// missing oabusyusername cookie gives an empty user name rather than null.
    /// </summary>
    protected string user_username = sql_escape(System.Web.HttpContext.Current.Request.Cookies["oabusyusername"] == null ? "" : System.Web.HttpContext.Current.Request.Cookies["oabusyusername"].Value);   //息报人
    protected string user_name = "";   //息报人姓名
    protected string user_dept = "";   //用户部门
    /// <summary>
    /// Both position codes start with this fixed string. get_user_info puts the same string back
    /// when the user row has an empty code, so the LIKE tests in get_client_info_view_popedom never
    /// get an empty pattern from these fields.
    /// </summary>
    protected string user_assist_position_all_code = "jalnevik2015";   //用户职务辅助授权码
    protected string user_position_all_code = "jalnevik2015";   //用户职务完整授权码

    protected string table_info = "";   //客户服务记录信息

    protected string contact_flow_id = "";   //随机数

    /// <summary>
    /// The order matters: the user fields must be loaded before the permission query that reads
    /// them. searchOrders must run before the postback handlers, because edit_info reads
    /// belong_client_flow_id.Value, which searchOrders sets.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        new UserEfficacyNameSpace.UserEfficacy().GetUserEfficacy();
        FilterWordNameSpace.FilterWord fw = new FilterWordNameSpace.FilterWord();
        HtmEndNameSpace.HtmEnd he = new HtmEndNameSpace.HtmEnd();

        // client_id is passed through the filter and then checked for emptiness and length before
        // it is put into any query.
        string client_id = fw.GetFilterWord(Request.QueryString["client_id"]);
        // Null plus "CS" gives "CS", so this one test catches both a missing value and an empty
        // string. The same idiom is used throughout the page.
        if (client_id + "CS" == "CS")
        {
            he.GetHtmEnd("客户ID参数传入错误！");
        }
        if (client_id.Length > 20)
        {
            he.GetHtmEnd("参数非法赋值！");
        }

        //得到用户信息
        get_user_info(user_username);

        //检查用户权限
        UserPopedomNameSpace.UserPopedom up = new UserPopedomNameSpace.UserPopedom();
        // A result of 1 or more means the user holds this permission and may see any client. Below
        // 1, access is decided per client by get_client_info_view_popedom.
        int up_num_4 = up.Get_userpopedom("19.101724");
        int client_view_num = 0;
        if (up_num_4 < 1)
        {
            //检查能否查看该客户
            client_view_num = get_client_info_view_popedom(client_id);
        }
        else
        {
            client_view_num = 1;
        }
        if (client_view_num < 1)
        {
            he.GetHtmEnd("无查看该客户权限，请先开通101724权限或取消该客户的保护状态！");
        }

        // On a postback this overwrites the posted cid with the query-string value. delete_info
        // and edit_info still read Request.Form["cid"] directly.
        cid.Value = client_id;   //客户ID

        //查询租金缴纳数据
        searchOrders(client_id);

        // ASP.NET loads posted values into the controls before Page_Load. searchOrders above
        // therefore replaces the posted text boxes with database values, and the handlers read the
        // user's input from Request.Form instead.
        if (this.IsPostBack == true)
        {
            // The three tests are separate ifs, but a single submit_str value can match at most
            // one of them.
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


    /// <summary>
    /// Returns 1 when at least one row matches and 0 otherwise, so the caller only needs a
    /// greater-than-zero test.
    /// </summary>
    private int get_client_info_view_popedom(string client_id)
    {
        int click_num = 0;
        // The RIGHT OUTER JOINs keep the client row even when its owner has no user or position
        // row. A row counts if the client is unprotected ('0'), is protected and owned by this
        // user, lists the user or the user's position between commas in the edit columns, or has
        // an owner whose position code extends the user's code. The underscore in 'code_%' needs
        // at least one more character: user code "01" matches owner "0102" but not owner "01".
        string sqlList = "SELECT CRM_client.cid FROM mis_position RIGHT OUTER JOIN userinf ON mis_position.inner_id = userinf.position_inner_id RIGHT OUTER JOIN CRM_client ON userinf.username = CRM_client.cUsername where CRM_client.cid='" + client_id + "' and (CRM_client.client_protect_status='0' or (CRM_client.client_protect_status='1' and cUsername='" + user_username + "') or CRM_client.edit_username like '%," + user_username + ",%' or CRM_client.edit_position_code like '%," + user_position_all_code + ",%' or CRM_client.edit_position_code like '%," + user_assist_position_all_code + ",%' or mis_position.position_all_code like '" + user_position_all_code + "_%' or mis_position.position_all_code like '" + user_assist_position_all_code + "_%')";
        DbConnNameSpace.DbConn db = new DbConnNameSpace.DbConn();
        DataSet ds = db.GetDataSet(sqlList, "menuTable");
        DataTable myDT = ds.Tables["menuTable"];
        if (myDT.Rows.Count > 0)
        {
            click_num = 1;
        }

        return click_num;
    }


    /// <summary>
    /// 保存信息
    /// </summary>
    private void save_info()
    {

    }


    /// <summary>
    /// 编辑信息
    /// </summary>
    private void edit_info()
    {
        int check_num = 0;
        FilterWordNameSpace.FilterWord fw = new FilterWordNameSpace.FilterWord();
        HtmEndNameSpace.HtmEnd he = new HtmEndNameSpace.HtmEnd();

        // This value comes from the hidden control, which searchOrders has already set from the
        // database on this request. It is not taken from the posted form.
        string belong_client_flow_id = sql_escape(this.belong_client_flow_id.Value);   //所属客户ID
        string belong_client_name = sql_escape(Request.Form["belong_client_name"]);   //所属客户
        string client_id = Request.Form["cid"];

        if (contact_code + "CS" == "CS")
        {
            check_num = 1;
            he.GetAlert("客户：“" + belong_client_name + "”不存在或参数传入错误！请重新修改。");
        }

        if (check_num == 0)
        {
            DbConnNameSpace.DbConn dbconn = new DbConnNameSpace.DbConn();

            //编辑租金缴纳数据
            string rent_pay_start_time = sql_escape(Request.Form["rent_pay_start_time"]);   //租用开始日
            // An empty start date is saved as the current server time in yyyy-MM-dd HH:mm:ss
            // format, the same format used for input_time.
            if (rent_pay_start_time + "CS" == "CS")
            {
                rent_pay_start_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            // Each empty numeric field is stored as "0", so other_content_n always gets a value
            // for the four numeric keys.
            string rent_pay_area = fw.GetFilterWord(Request.Form["rent_pay_area"]);   //建筑面积
            if (rent_pay_area + "CS" == "CS")
            {
                rent_pay_area = "0";
            }
            string rent_pay_price = fw.GetFilterWord(Request.Form["rent_pay_price"]);   //单价
            if (rent_pay_price + "CS" == "CS")
            {
                rent_pay_price = "0";
            }
            string rent_pay_deposit = fw.GetFilterWord(Request.Form["rent_pay_deposit"]);   //保证金
            if (rent_pay_deposit + "CS" == "CS")
            {
                rent_pay_deposit = "0";
            }
            string rent_pay_sum_price = fw.GetFilterWord(Request.Form["rent_pay_sum_price"]);   //租用总价
            if (rent_pay_sum_price + "CS" == "CS")
            {
                rent_pay_sum_price = "0";
            }

            string rent_pay_type = sql_escape(Request.Form["rent_pay_type"]);   //缴纳类型
            string rent_pay_remark = fw.GetFilterWord(Request.Form["rent_pay_remark"]);   //备注

            // The old record is replaced rather than updated. All seven rent_pay keys for this
            // client are deleted in a separate call before the inserts are built.
            string sql_str = "delete from crm_client_other_inf where (other_flow_id='rent_pay_start_time' or other_flow_id='rent_pay_area' or other_flow_id='rent_pay_price' or other_flow_id='rent_pay_deposit' or other_flow_id='rent_pay_sum_price' or other_flow_id='rent_pay_type' or other_flow_id='rent_pay_remark') and belong_client_flow_id='" + belong_client_flow_id + "';";
            dbconn.ExecSQL(sql_str);

            sql_str = "";
            // One batch of statements inserts the five keys that are always written. The start
            // time goes to other_content_d and the area, price, deposit and total go to
            // other_content_n, the same columns searchOrders reads back.
            sql_str = "insert into crm_client_other_inf (belong_client_flow_id, belong_client_name, other_flow_id, other_content_d, inputor, input_name, input_time) values ('" + belong_client_flow_id + "','" + belong_client_name + "','rent_pay_start_time','" + rent_pay_start_time + "','" + user_username + "','" + sql_escape(user_name) + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "');insert into crm_client_other_inf (belong_client_flow_id, belong_client_name, other_flow_id, other_content_n, inputor, input_name, input_time) values ('" + belong_client_flow_id + "','" + belong_client_name + "','rent_pay_area','" + rent_pay_area + "','" + user_username + "','" + sql_escape(user_name) + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "');insert into crm_client_other_inf (belong_client_flow_id, belong_client_name, other_flow_id, other_content_n, inputor, input_name, input_time) values ('" + belong_client_flow_id + "','" + belong_client_name + "','rent_pay_price','" + rent_pay_price + "','" + user_username + "','" + sql_escape(user_name) + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "');insert into crm_client_other_inf (belong_client_flow_id, belong_client_name, other_flow_id, other_content_n, inputor, input_name, input_time) values ('" + belong_client_flow_id + "','" + belong_client_name + "','rent_pay_deposit','" + rent_pay_deposit + "','" + user_username + "','" + sql_escape(user_name) + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "');insert into crm_client_other_inf (belong_client_flow_id, belong_client_name, other_flow_id, other_content_n, inputor, input_name, input_time) values ('" + belong_client_flow_id + "','" + belong_client_name + "','rent_pay_sum_price','" + rent_pay_sum_price + "','" + user_username + "','" + sql_escape(user_name) + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "');";
            // Type and remark go to other_content_t and are written only when they are non-empty.
            // A save therefore leaves between five and seven rows; with a blank remark it leaves
            // six.
            if (rent_pay_type + "CS" != "CS")
            {
                sql_str = sql_str + "insert into crm_client_other_inf (belong_client_flow_id, belong_client_name, other_flow_id, other_content_t, inputor, input_name, input_time) values ('" + belong_client_flow_id + "','" + belong_client_name + "','rent_pay_type','" + rent_pay_type + "','" + user_username + "','" + sql_escape(user_name) + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "');";
            }
            if (rent_pay_remark + "CS" != "CS")
            {
                sql_str = sql_str + "insert into crm_client_other_inf (belong_client_flow_id, belong_client_name, other_flow_id, other_content_t, inputor, input_name, input_time) values ('" + belong_client_flow_id + "','" + belong_client_name + "','rent_pay_remark','" + rent_pay_remark + "','" + user_username + "','" + sql_escape(user_name) + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "');";
            }
            // The log and the success redirect below run only when ExecSQL returns 0 for the
            // insert batch.
            int sql_num = dbconn.ExecSQL(sql_str);

            if (sql_num == 0)
            {
                //写操作日志
                string user_ip;
                // X-Forwarded-For is used only when a Via header is also present. Otherwise the
                // direct REMOTE_ADDR is logged.
                if (Request.ServerVariables["HTTP_VIA"] != null && Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != null)
                {
                    user_ip = sql_escape(Request.ServerVariables["HTTP_X_FORWARDED_FOR"].ToString());
                }
                else
                {
                    user_ip = Request.ServerVariables["REMOTE_ADDR"].ToString();
                }

                string sqlCmd = "insert mis_action_log (source_sort,source_id,inputor,user_dept,input_time,user_IP,description) Values('CRM操作','" + contact_code + "','" + user_username + "','" + sql_escape(user_dept) + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + user_ip + "','" + sql_escape(user_name) + "编辑租金缴纳：" + contact_code + "')";
                int exc = dbconn.ExecSQL(sqlCmd);

                he.GetAlertUrl("租金缴纳编辑成功！", "client_info_edit_rent_pay.aspx?client_id=" + client_id);
            }
        }
    }


    /// <summary>
    /// 删除信息
    /// </summary>
    private void delete_info()
    {
        int check_num = 0;
        // Here contact_code is a local string taken from the posted form. It is not the hidden
        // control of the same name.
        string contact_code = sql_escape(Request.Form["contact_code"]);   //联系ID
        string belong_client_flow_id = Request.Form["belong_client_flow_id"];   //所属客户ID
        string client_id = Request.Form["cid"];

        HtmEndNameSpace.HtmEnd he = new HtmEndNameSpace.HtmEnd();
        // An empty or missing contact_code shows an alert and skips the update and the log.
        if (contact_code + "CS" == "CS")
        {
            check_num = 1;
            he.GetAlert("客户：“" + contact_code + "”不存在或参数传入错误！请重新修改。");
        }

        if (check_num == 0)
        {
            //编辑修改表
            string sql_str = "update crm_client_other_inf set contact_status=0 where contact_flow_id='" + contact_code + "'";
            DbConnNameSpace.DbConn dbconn = new DbConnNameSpace.DbConn();
            // The matching rows are marked with contact_status=0; no rows are removed. The log and
            // redirect follow only when ExecSQL returns 0.
            int sql_num = dbconn.ExecSQL(sql_str);

            if (sql_num == 0)
            {
                //写操作日志
                string user_ip;
                if (Request.ServerVariables["HTTP_VIA"] != null && Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != null)
                {
                    user_ip = sql_escape(Request.ServerVariables["HTTP_X_FORWARDED_FOR"].ToString());
                }
                else
                {
                    user_ip = Request.ServerVariables["REMOTE_ADDR"].ToString();
                }

                string sqlCmd = "insert mis_action_log (source_sort,source_id,inputor,user_dept,input_time,user_IP,description) Values('CRM操作','" + contact_code + "','" + user_username + "','" + sql_escape(user_dept) + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + user_ip + "','" + sql_escape(user_name) + "作废客户：" + contact_code + "')";
                int exc = dbconn.ExecSQL(sqlCmd);

                // After this action the browser is sent to client_info_edit_field.aspx with the
                // posted cid.
                he.GetAlertUrl("作废客户成功！", "client_info_edit_field.aspx?client_id=" + client_id);
            }
        }
    }


    /// <summary>
    /// Finds the client's c_flow_id and company name by cid, stores them in the hidden fields, then
    /// runs one query per rent_pay key to fill the matching form control.
    /// </summary>
    private void searchOrders(string client_id)
    {
        string belong_client_flow_id = "";
        string belong_client_name = "";

        HtmEndNameSpace.HtmEnd he = new HtmEndNameSpace.HtmEnd();
        if (client_id + "CS" == "CS")
        {
            he.GetHtmEnd("场地信息ID参数传入错误！");
        }

        //取客户数据
        DbConnNameSpace.DbConn db2 = new DbConnNameSpace.DbConn();
        // If no row matches the cid, both values stay empty and the check below reports that the
        // client does not exist.
        string client_code_sql = "select c_flow_id,cCompany from CRM_client where cid='" + client_id + "'";
        DataSet client_code_ds = db2.GetDataSet(client_code_sql, "client_codeTable");
        DataTable client_code_dt = client_code_ds.Tables["client_codeTable"];
        if (client_code_dt != null && client_code_dt.Rows.Count > 0)
        {
            belong_client_flow_id = client_code_dt.Rows[0]["c_flow_id"].ToString();
            belong_client_name = client_code_dt.Rows[0]["cCompany"].ToString();
        }
        if (belong_client_flow_id + "CS" == "CS")
        {
            he.GetHtmEnd("无该客户信息！");
        }

        // Writing these values here means the postback handlers later see the database values, not
        // whatever the browser posted in these fields.
        this.belong_client_flow_id.Value = belong_client_flow_id;
        this.belong_client_name.Value = belong_client_name;

        //取租金缴纳数据
        string field_area_sql = "select other_content_d from crm_client_other_inf where belong_client_flow_id='" + belong_client_flow_id + "' and other_flow_id='rent_pay_start_time'";
        // Each key is read with its own query, and only the first row is used. A key with no row
        // leaves its control at the value it already had.
        DataSet field_area_ds = db2.GetDataSet(field_area_sql, "field_areaTable");
        DataTable field_area_dt = field_area_ds.Tables["field_areaTable"];
        if (field_area_dt != null && field_area_dt.Rows.Count > 0)
        {
            this.rent_pay_start_time.Value = field_area_dt.Rows[0]["other_content_d"].ToString();
        }

        string field_office_sql = "select other_content_n from crm_client_other_inf where belong_client_flow_id='" + belong_client_flow_id + "' and other_flow_id='rent_pay_area'";
        DataSet field_office_ds = db2.GetDataSet(field_office_sql, "field_officeTable");
        DataTable field_office_dt = field_office_ds.Tables["field_officeTable"];
        if (field_office_dt != null && field_office_dt.Rows.Count > 0)
        {
            this.rent_pay_area.Value = field_office_dt.Rows[0]["other_content_n"].ToString();
        }

        string field_establish_time_sql = "select other_content_n from crm_client_other_inf where belong_client_flow_id='" + belong_client_flow_id + "' and other_flow_id='rent_pay_price'";
        DataSet field_establish_time_ds = db2.GetDataSet(field_establish_time_sql, "field_establish_timeTable");
        DataTable field_establish_time_dt = field_establish_time_ds.Tables["field_establish_timeTable"];
        if (field_establish_time_dt != null && field_establish_time_dt.Rows.Count > 0)
        {
            this.rent_pay_price.Value = field_establish_time_dt.Rows[0]["other_content_n"].ToString();
        }

        string field_free_days_sql = "select other_content_n from crm_client_other_inf where belong_client_flow_id='" + belong_client_flow_id + "' and other_flow_id='rent_pay_deposit'";
        DataSet field_free_days_ds = db2.GetDataSet(field_free_days_sql, "field_free_daysTable");
        DataTable field_free_days_dt = field_free_days_ds.Tables["field_free_daysTable"];
        if (field_free_days_dt != null && field_free_days_dt.Rows.Count > 0)
        {
            this.rent_pay_deposit.Value = field_free_days_dt.Rows[0]["other_content_n"].ToString();
        }

        string field_fee_time_sql = "select other_content_n from crm_client_other_inf where belong_client_flow_id='" + belong_client_flow_id + "' and other_flow_id='rent_pay_sum_price'";
        DataSet field_fee_time_ds = db2.GetDataSet(field_fee_time_sql, "field_fee_timeTable");
        DataTable field_fee_time_dt = field_fee_time_ds.Tables["field_fee_timeTable"];
        if (field_fee_time_dt != null && field_fee_time_dt.Rows.Count > 0)
        {
            this.rent_pay_sum_price.Value = field_fee_time_dt.Rows[0]["other_content_n"].ToString();
        }

        // Type and remark come from other_content_t, matching the column edit_info writes them to.
        string field_address_sql = "select other_content_t from crm_client_other_inf where belong_client_flow_id='" + belong_client_flow_id + "' and other_flow_id='rent_pay_type'";
        DataSet field_address_ds = db2.GetDataSet(field_address_sql, "field_addressTable");
        DataTable field_address_dt = field_address_ds.Tables["field_addressTable"];
        if (field_address_dt != null && field_address_dt.Rows.Count > 0)
        {
            this.rent_pay_type.Value = field_address_dt.Rows[0]["other_content_t"].ToString();
        }

        string field_remark_sql = "select other_content_t from crm_client_other_inf where belong_client_flow_id='" + belong_client_flow_id + "' and other_flow_id='rent_pay_remark'";
        DataSet field_remark_ds = db2.GetDataSet(field_remark_sql, "field_remarkTable");
        DataTable field_remark_dt = field_remark_ds.Tables["field_remarkTable"];
        if (field_remark_dt != null && field_remark_dt.Rows.Count > 0)
        {
            this.rent_pay_remark.Value = field_remark_dt.Rows[0]["other_content_t"].ToString();
        }
    }


    /// <summary>
    /// Fills the shared user_name, user_dept and position code fields. When no row is found, the
    /// name and department stay empty and both codes keep their initial value.
    /// </summary>
    private void get_user_info(string username)
    {
        string sqlList = "select name,userdept,position_all_code,assist_position_all_code from userinf_view where username='" + username + "'";
        DbConnNameSpace.DbConn db = new DbConnNameSpace.DbConn();
        DataSet ds = db.GetDataSet(sqlList, "menuTable");
        DataTable myDT = ds.Tables["menuTable"];
        // Only the first row is read. A user name matching several rows takes its details from
        // whichever row comes first.
        if (myDT != null && myDT.Rows.Count > 0)
        {
            user_name = myDT.Rows[0]["name"].ToString();
            user_dept = myDT.Rows[0]["userdept"].ToString();
            user_position_all_code = myDT.Rows[0]["position_all_code"].ToString();
            // An empty position code is replaced by the fixed fallback string, so later LIKE
            // patterns never reduce to '%,,%' or '_%'.
            if (user_position_all_code + "CS" == "CS")
            {
                user_position_all_code = "jalnevik2015";
            }
            user_assist_position_all_code = myDT.Rows[0]["assist_position_all_code"].ToString();
            if (user_assist_position_all_code + "CS" == "CS")
            {
                user_assist_position_all_code = "jalnevik2015";
            }
        }
    }

    /// <summary>
    /// Looks up the company name by c_flow_id and returns an empty string when no client matches.
    /// </summary>
    private string get_belong_client_name(string client_code)
    {
        string belong_client_name = "";

        string sqlList = "select cCompany from CRM_client where c_flow_id='" + client_code + "'";
        DbConnNameSpace.DbConn db = new DbConnNameSpace.DbConn();
        DataSet ds = db.GetDataSet(sqlList, "menuTable");
        DataTable myDT = ds.Tables["menuTable"];
        if (myDT != null && myDT.Rows.Count > 0)
        {
            belong_client_name = myDT.Rows[0]["cCompany"].ToString();
        }

        return belong_client_name;
    }


    /// <summary>
    /// Header, footer and separator rows are skipped. Only data rows and alternating rows reach the
    /// FindControl call.
    /// </summary>
    protected void Repeater1_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            e.Item.FindControl("show_inputor_td");
        }
    }

    /// <summary>
    /// Returns the first length characters. Substring throws ArgumentOutOfRangeException when
    /// length is greater than the string length; Left("abcdef", 2) gives "ab".
    /// </summary>
    private string Left(string param, int length)
    {
        string result = param.Substring(0, length);
        return result;
    }

    /// <summary>
    /// Returns the last length characters, starting at Length minus length; Right("abcdef", 2)
    /// starts at index 4 and gives "ef". A length greater than the string length throws.
    /// </summary>
    private string Right(string param, int length)
    {
        string result = param.Substring(param.Length - length, length);
        return result;
    }

    /// <summary>
    /// Doubles each single quote so a value can sit inside a quoted SQL literal; O'Neil becomes
    /// O''Neil. Null is returned unchanged, so callers that concatenate the result get an empty
    /// piece of text.
    /// </summary>
    private static string sql_escape(string value)
    {
        if (value == null)
        {
            return value;
        }
        return value.Replace("'", "''");
    }
}
