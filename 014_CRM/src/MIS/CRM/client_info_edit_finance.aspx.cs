/*
 * Shows and edits six finance entries of one CRM client, picked by the client_id query value:
 * sales, profit, tax payment, development, growth and a remark. Page_Load checks the id and loads
 * the current user's name, department and position codes from the cookie username. It then allows
 * access either through a permission code or through a per-client visibility query. searchOrders
 * fills the form from crm_client_other_inf rows keyed by the client's flow id, and on postback the
 * submit_str form value selects the add, edit or delete handler. Both write paths build SQL text
 * with SqlValue quoting and, on success, write an action log row and redirect.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data;

using DbConnNameSpace;
using UserPopedomNameSpace;
using FilterWordNameSpace;
using HtmEndNameSpace;

public class MIS_crm_client_info_edit_finance : System.Web.UI.Page
{
    protected HtmlInputText finance_sales;
    protected HtmlInputText finance_profit;
    protected HtmlInputText finance_pay_taxes;
    protected HtmlInputText finance_development;
    protected HtmlInputText finance_increase;
    protected HtmlInputText finance_remark;
    protected HtmlInputHidden contact_code;
    protected HtmlInputHidden tr_num;
    protected HtmlInputHidden cid;
    protected HtmlInputHidden belong_client_flow_id;
    protected HtmlInputHidden belong_client_name;
    protected HtmlForm form1;

    /// <summary>
    /// Read from the request cookie when the page instance is created; if the cookie is absent the
    /// username is empty, and get_user_info then looks up an empty username.
    /// </summary>
    protected string user_username = System.Web.HttpContext.Current.Request.Cookies["oabusyusername"] == null ? "" : System.Web.HttpContext.Current.Request.Cookies["oabusyusername"].Value;
    protected string user_name = "";
    protected string user_dept = "";
    /// <summary>
    /// Default position codes, kept when get_user_info finds no user row or an empty code. Because
    /// the value is non-empty, the LIKE patterns in get_client_info_view_popedom never reduce to
    /// '%,,%' or '_%', and '_%' would match any non-empty position code.
    /// </summary>
    protected string user_assist_position_all_code = "jalnevik2015";
    protected string user_position_all_code = "jalnevik2015";

    protected string table_info = "";

    protected string contact_flow_id = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        new UserEfficacyNameSpace.UserEfficacy().GetUserEfficacy();
        //-------过滤输入参数--------//
        FilterWord filterWord = new FilterWord();
        HtmEnd htmEnd = new HtmEnd();

        // FilterWord runs before the emptiness and length checks, so both checks test the filtered
        // value.
        string client_id = filterWord.GetFilterWord(Request.QueryString["client_id"]);
        // Appending "CS" and comparing is true for both null and empty, since null + "CS" and "" +
        // "CS" both give "CS". The whole class uses this as its null-or-empty test.
        if (client_id + "CS" == "CS")
        {
            htmEnd.GetHtmEnd("客户ID参数传入错误！");
        }
        // Limits client_id to 20 characters before it is placed in any SQL text.
        if (client_id.Length > 20)
        {
            htmEnd.GetHtmEnd("参数非法赋值！");
        }
        // Must run before the permission check, because get_client_info_view_popedom builds its
        // LIKE patterns from the position codes this call loads.
        get_user_info(user_username);

        //-------验证用户是否具有101724权限---------//
        UserPopedom userpopedom = new UserPopedom();

        int pop = userpopedom.Get_userpopedom("19.101724");
        int popFlag = 0;
        // A result of 1 or more for permission code 19.101724 allows every client; otherwise
        // access depends on the per-client rules queried by get_client_info_view_popedom.
        if (pop < 1)
        {
            popFlag = get_client_info_view_popedom(client_id);
        }
        else
        {
            popFlag = 1;
        }
        if (popFlag < 1)
        {
            htmEnd.GetHtmEnd("无查看该客户权限，请先开通101724权限或取消该客户的保护状态！");
        }

        // Puts the client id in the hidden cid input, so a postback sends it back for the success
        // redirect.
        cid.Value = client_id;
        // Runs on every request, postbacks included, so the inputs are refilled from the database;
        // the handlers below read Request.Form directly and so still see the submitted values.
        searchOrders(client_id);

        if (IsPostBack)
        {
            // Only the values add, edit and delete start a handler; any other value, or none,
            // leaves the postback as a plain redisplay.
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
    ///  客户信息库查看阅读权限
    /// </summary>
    /// <param name="client_id"></param>
    /// <returns></returns>
    private int get_client_info_view_popedom(string client_id){
        int popedomFlag = 0;

        // Returns the client row when any one rule holds: the client is unprotected (status '0'),
        // it is protected ('1') and owned by the user, or the user is in the comma-wrapped
        // edit_username list. It also passes when one of the user's codes is in
        // edit_position_code, or when the owner's position_all_code starts with a user code plus
        // at least one more character. For example, user code 0102 matches owner code 010203 but
        // not 0102 itself, because '_' needs one character.
        string sql = "SELECT CRM_client.cid FROM mis_position RIGHT OUTER JOIN userinf ON mis_position.inner_id = userinf.position_inner_id RIGHT OUTER JOIN CRM_client ON userinf.username = CRM_client.cUsername " 
            + "where CRM_client.cid='" + SqlValue(client_id) + "' and (CRM_client.client_protect_status='0' or (CRM_client.client_protect_status='1' and cUsername='" 
            + SqlValue(user_username) + "') or CRM_client.edit_username like '%," + SqlValue(user_username) + ",%' or CRM_client.edit_position_code like '%," + user_position_all_code + ",%' "
            + "or CRM_client.edit_position_code like '%," + user_assist_position_all_code + ",%' "
            + "or mis_position.position_all_code like '"+ user_position_all_code + "_%' or mis_position.position_all_code like '"+ user_assist_position_all_code + "_%')";
        
        DbConn myConn = new DbConn();
        // Each query names its result table, and that same name is used to read the table back.
        DataSet ds = myConn.GetDataSet(sql,"menuTable");
        DataTable dt = ds.Tables["menuTable"];
        // Only whether a row exists matters; the returned cid is never read.
        if (dt.Rows.Count > 0)
        {
            popedomFlag = 1;
        }
        return popedomFlag;
    }

    private void save_info()
    {
    }
    private void edit_info()
    {
        int errFlag = 0;
        FilterWord filterWord = new FilterWord();
        HtmEnd htmEnd = new HtmEnd();

        // Read from the hidden input that searchOrders filled on the previous render; it keys both
        // the delete and the inserts below.
        string belong_client_flow_id = SqlValue(Request.Form["belong_client_flow_id"]);
        string belong_client_name = Request.Form["belong_client_name"];
        string cid = Request.Form["cid"];

        if (contact_code + "CS" == "CS")
        {
            errFlag = 1;
            htmEnd.GetAlert("客户：“" + belong_client_name + "”不存在或参数传入错误！请重新修改。");
        }

        if (errFlag == 0)
        {
            DbConn myConn = new DbConn();
            // Each numeric entry is filtered, quote-escaped and replaced by "0" when empty, so
            // each of the five numeric rows gets a value in other_content_n.
            string finance_sales = SqlValue(filterWord.GetFilterWord(Request.Form["finance_sales"]));
            if (finance_sales + "CS" == "CS")
            {
                finance_sales = "0";
            }
            string finance_profit = SqlValue(filterWord.GetFilterWord(Request.Form["finance_profit"]));
            if (finance_profit + "CS" == "CS")
            {
                finance_profit = "0";
            }
            string finance_pay_taxes = SqlValue(filterWord.GetFilterWord(Request.Form["finance_pay_taxes"]));
            if (finance_pay_taxes + "CS" == "CS")
            {
                finance_pay_taxes = "0";
            }
            string finance_development = SqlValue(filterWord.GetFilterWord(Request.Form["finance_development"]));
            if (finance_development + "CS" == "CS")
            {
                finance_development = "0";
            }
            string finance_increase = SqlValue(filterWord.GetFilterWord(Request.Form["finance_increase"]));
            if (finance_increase + "CS" == "CS")
            {
                finance_increase = "0";
            }
            string finance_remark = SqlValue(filterWord.GetFilterWord(Request.Form["finance_remark"]));
            belong_client_name = SqlValue(belong_client_name);

            //删除之前的数据
            string suStr = "delete from crm_client_other_inf where (other_flow_id='finance_sales' or other_flow_id='finance_profit' or other_flow_id='finance_pay_taxes' or other_flow_id='finance_development' or other_flow_id='finance_increase' or other_flow_id='finance_remark') and belong_client_flow_id='" + belong_client_flow_id + "';";

            // Removes all six finance keys for this client first, so the inserts leave one row per
            // key instead of adding duplicates; a cleared remark stays removed because no remark
            // row is inserted.
            myConn.ExecSQL(suStr);

            // The five numeric inserts are joined into one SQL string and sent in a single ExecSQL
            // call. The remark joins the batch only when it is non-empty, and it goes into
            // other_content_t instead of other_content_n.
            string myStr = "";
            //添加新数据
            myStr = "insert into crm_client_other_inf (belong_client_flow_id, belong_client_name, other_flow_id, other_content_n, inputor, input_name, input_time) values ('" + belong_client_flow_id + "','" + belong_client_name + "','finance_sales','" + finance_sales + "','" + SqlValue(user_username) + "','" + SqlValue(user_name) + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "');" //销售额度
                + "insert into crm_client_other_inf (belong_client_flow_id, belong_client_name, other_flow_id, other_content_n, inputor, input_name, input_time) values ('" + belong_client_flow_id + "','" + belong_client_name + "','finance_profit','" + finance_profit + "','" + SqlValue(user_username) + "','" + SqlValue(user_name) + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "');" //利润是否盈利
                + "insert into crm_client_other_inf (belong_client_flow_id, belong_client_name, other_flow_id, other_content_n, inputor, input_name, input_time) values ('" + belong_client_flow_id + "','" + belong_client_name + "','finance_pay_taxes','" + finance_pay_taxes + "','" + SqlValue(user_username) + "','" + SqlValue(user_name) + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "');" //是否准时纳税
                + "insert into crm_client_other_inf (belong_client_flow_id, belong_client_name, other_flow_id, other_content_n, inputor, input_name, input_time) values ('" + belong_client_flow_id + "','" + belong_client_name + "','finance_development','" + finance_development + "','" + SqlValue(user_username) + "','" + SqlValue(user_name) + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "');" //持续发展潜力值
                + "insert into crm_client_other_inf (belong_client_flow_id, belong_client_name, other_flow_id, other_content_n, inputor, input_name, input_time) values ('" + belong_client_flow_id + "','" + belong_client_name + "','finance_increase','" + finance_increase + "','" + SqlValue(user_username) + "','" + SqlValue(user_name) + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "');"; //预期增长是否持续增长

            if (finance_remark + "CS" != "CS")
            {
                myStr += "insert into crm_client_other_inf (belong_client_flow_id, belong_client_name, other_flow_id, other_content_t, inputor, input_name, input_time) values ('" + belong_client_flow_id + "','" + belong_client_name + "','finance_remark','" + finance_remark + "','" + SqlValue(user_username) + "','" + SqlValue(user_name) + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "');"; //备注
            }
            int isok = myConn.ExecSQL(myStr);

            // An ExecSQL result of 0 is treated as success here; any other value skips both the
            // log row and the redirect.
            if (isok == 0)
            {
                //---------记录操作日志-------------//
                string user_ip = "";
                // Logs X-Forwarded-For only when a Via header is also present; otherwise the
                // direct connection address REMOTE_ADDR is logged.
                if (Request.ServerVariables["HTTP_VIA"] != null && Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != null)
                {
                    user_ip = SqlValue(Request.ServerVariables["HTTP_X_FORWARDED_FOR"].ToString());
                }
                else
                {
                    user_ip = SqlValue(Request.ServerVariables["REMOTE_ADDR"].ToString());
                }
                string action_str = "insert mis_action_log (source_sort,source_id,inputor,user_dept,input_time,user_IP,description) Values('CRM操作','" + contact_code + "','" + SqlValue(user_username) + "','" + SqlValue(user_dept) + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + user_ip + "','" + SqlValue(user_name) + "编辑财务状况：" + contact_code + "')";

                myConn.ExecSQL(action_str);
                
                // cid is the posted hidden value that Page_Load set from client_id, so the
                // redirect reloads this page for the same client and searchOrders shows the stored
                // values.
                htmEnd.GetAlertUrl("财务状况编辑成功！", "client_info_edit_finance.aspx?client_id=" + cid);
            }
        }
    }

    private void delete_info() 
    {
        int errFlag = 0;
        // Escaped once here, so its later uses inside SQL literals need no further quoting.
        string contact_code = SqlValue(Request.Form["contact_code"]);
        string belong_client_flow_id = Request.Form["belong_client_flow_id"];
        string cid = Request.Form["cid"];
        HtmEnd htmEnd = new HtmEnd();

        if (contact_code + "CS" == "CS")
        {
            errFlag = 1;
            htmEnd.GetAlert("客户：“" + contact_code + "”不存在或参数传入错误！请重新修改。");
        }

        if (errFlag == 0)
        {
            // Voids rather than deletes: matching rows stay in the table with contact_status set
            // to 0.
            string suStr = "update crm_client_other_inf set contact_status=0 where contact_flow_id='" + contact_code + "'";
            DbConn myConn = new DbConn();
            int isok = myConn.ExecSQL(suStr);
            if (isok == 0)
            {
                //---------记录操作日志-------------//
                string user_ip = "";
                if (Request.ServerVariables["HTTP_VIA"] != null && Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != null)
                {
                    user_ip = SqlValue(Request.ServerVariables["HTTP_X_FORWARDED_FOR"].ToString());
                }
                else
                {
                    user_ip = SqlValue(Request.ServerVariables["REMOTE_ADDR"].ToString());
                }
                string action_str = "insert mis_action_log (source_sort,source_id,inputor,user_dept,input_time,user_IP,description) Values('CRM操作','" + contact_code + "','" + SqlValue(user_username) + "','" + SqlValue(user_dept) + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + user_ip + "','" + SqlValue(user_name) + "作废客户：" + contact_code + "')";
                    
                myConn.ExecSQL(action_str);

                // On success the redirect goes to client_info_edit_field.aspx, not back to this
                // page.
                htmEnd.GetAlertUrl("作废客户成功！","client_info_edit_field.aspx?client_id=" + cid);
            }
        }
    }

    /// <summary>
    /// Resolves cid to the client's flow id and company name and stores both in hidden inputs for
    /// the postback handlers. It then runs one query per finance key and copies the first row's
    /// value into the matching input.
    /// </summary>
    private void searchOrders(string client_id)
    {
        string belong_client_flow_id = "";
        string belong_client_name = "";

        HtmEnd htmEnd = new HtmEnd();
        if (client_id + "CS" == "CS")
        {
            htmEnd.GetHtmEnd("场地信息ID参数传入错误！");
        }

        DbConn myConn = new DbConn();
        string suStr = "select c_flow_id,cCompany from CRM_client where cid='" + SqlValue(client_id) + "'";
        DataSet ds = myConn.GetDataSet(suStr, "client_codeTable");
        DataTable dt = ds.Tables["client_codeTable"];
        // The null check covers a missing table; with no row both values stay empty and the next
        // check reports the client as missing.
        if (dt != null && dt.Rows.Count > 0)
        {
            belong_client_flow_id = dt.Rows[0]["c_flow_id"].ToString();
            belong_client_name = dt.Rows[0]["cCompany"].ToString();
        }

        if (belong_client_flow_id + "CS" == "CS")
        {
            htmEnd.GetHtmEnd("无该客户信息！");
        }

        this.belong_client_flow_id.Value = belong_client_flow_id;
        this.belong_client_name.Value = belong_client_name;

        // A key with no stored row leaves its input's current value unchanged.
        string suStr_1 = "select other_content_n from crm_client_other_inf where belong_client_flow_id='" + belong_client_flow_id + "' and other_flow_id='finance_sales'";
        DataSet ds_1 = myConn.GetDataSet(suStr_1, "field_areaTable");
        DataTable dt_1 = ds_1.Tables["field_areaTable"];
        if (dt_1 != null && dt_1.Rows.Count > 0)
        {
            finance_sales.Value = dt_1.Rows[0]["other_content_n"].ToString();
        }

        string suStr_2 = "select other_content_n from crm_client_other_inf where belong_client_flow_id='" + belong_client_flow_id + "' and other_flow_id='finance_profit'";
        DataSet ds_2 = myConn.GetDataSet(suStr_2, "field_officeTable");
        DataTable dt_2 = ds_2.Tables["field_officeTable"];
        if (dt_2 != null && dt_2.Rows.Count > 0)
        {
            finance_profit.Value = dt_2.Rows[0]["other_content_n"].ToString();
        }

        string suStr_3 = "select other_content_n from crm_client_other_inf where belong_client_flow_id='" + belong_client_flow_id + "' and other_flow_id='finance_pay_taxes'";
        DataSet ds_3 = myConn.GetDataSet(suStr_3, "field_establish_timeTable");
        DataTable dt_3 = ds_3.Tables["field_establish_timeTable"];
        if (dt_3 != null && dt_3.Rows.Count > 0)
        {
            finance_pay_taxes.Value = dt_3.Rows[0]["other_content_n"].ToString();
        }

        string suStr_4 = "select other_content_n from crm_client_other_inf where belong_client_flow_id='" + belong_client_flow_id + "' and other_flow_id='finance_development'";
        DataSet ds_4 = myConn.GetDataSet(suStr_4, "field_free_daysTable");
        DataTable dt_4 = ds_4.Tables["field_free_daysTable"];
        if (dt_4 != null && dt_4.Rows.Count > 0)
        {
            finance_development.Value = dt_4.Rows[0]["other_content_n"].ToString();
        }

        string suStr_5 = "select other_content_n from crm_client_other_inf where belong_client_flow_id='" + belong_client_flow_id + "' and other_flow_id='finance_increase'";
        DataSet ds_5 = myConn.GetDataSet(suStr_5, "field_fee_timeTable");
        DataTable dt_5 = ds_5.Tables["field_fee_timeTable"];
        if (dt_5 != null && dt_5.Rows.Count > 0)
        {
            finance_increase.Value = dt_5.Rows[0]["other_content_n"].ToString();
        }

        // The remark is text, so it is read from other_content_t, the same column edit_info writes
        // it to.
        string suStr_7 = "select other_content_t from crm_client_other_inf where belong_client_flow_id='" + belong_client_flow_id + "' and other_flow_id='finance_remark'";
        DataSet ds_7 = myConn.GetDataSet(suStr_7, "field_addressTable");
        DataTable dt_7 = ds_7.Tables["field_addressTable"];
        if (dt_7 != null && dt_7.Rows.Count > 0)
        {
            finance_remark.Value = dt_7.Rows[0]["other_content_t"].ToString();
        }
    }

    /// <summary>
    /// Copies the first matching userinf_view row into the user fields; with no row, user_name and
    /// user_dept stay empty and both position codes keep their defaults.
    /// </summary>
    private void get_user_info(string username)
    {
        string suStr = "select name,userdept,position_all_code,assist_position_all_code from userinf_view where username='" + SqlValue(username) + "'";
        DbConn myConn = new DbConn();
        DataSet ds = myConn.GetDataSet(suStr, "menuTable");
        DataTable dt = ds.Tables["menuTable"];
        if (dt != null && dt.Rows.Count > 0)
        {
            user_name = dt.Rows[0]["name"].ToString();
            user_dept = dt.Rows[0]["userdept"].ToString();
            user_position_all_code = dt.Rows[0]["position_all_code"].ToString();
            user_assist_position_all_code = dt.Rows[0]["assist_position_all_code"].ToString();
            // An empty assist or main position code falls back to the same default as the field
            // initializers, which keeps the LIKE patterns narrow.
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
    /// Looks up the company name by flow id and returns an empty string when no client matches.
    /// </summary>
    private string get_belong_client_name(string client_code)
    {
        string belongClientName = "";

        string suStr = "select cCompany from CRM_client where c_flow_id='" + SqlValue(client_code) + "'";
        DbConn myConn = new DbConn();
        DataSet ds = myConn.GetDataSet(suStr, "menuTable");
        DataTable dt = ds.Tables["menuTable"];
        if (dt != null && dt.Rows.Count > 0)
        {
            belongClientName = dt.Rows[0]["cCompany"].ToString();
        }

        return belongClientName;
    }

    protected void Repeater1_ItemDataBound(Object Sender, RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            e.Item.FindControl("show_inputor_td");
        }
    }

    /// <summary>
    /// 取字符串的前length个字符
    /// </summary>
    /// <param name="param">需要截取的字符串</param>
    /// <param name="length">字符长度</param>
    /// <returns>截取后的字符串</returns>
    private string Left(string param, int length)
    {
        // Substring throws ArgumentOutOfRangeException when length is negative or larger than
        // param.Length, and a null param throws NullReferenceException; nothing is clamped.
        string result = param.Substring(0, length);

        return result;
    }
    /// <summary>
    /// 取字符串的后length个字符
    /// </summary>
    /// <param name="param">需要截取的字符串</param>
    /// <param name="length">字符长度</param>
    /// <returns>截取后的字符串</returns>
    private string Right(string param, int length)
    {
        // Starts at param.Length - length; for "abcdef" and 2 that is index 4, giving "ef". A
        // length larger than param.Length makes the start negative, and Substring throws.
        string result = param.Substring(param.Length - length, length);

        return result;
    }

    /// <summary>
    /// 转义SQL字符串中的单引号
    /// </summary>
    private string SqlValue(string value)
    {
        // Null becomes an empty string and each single quote is doubled, so a'b becomes a''b and
        // stays inside the quoted SQL literal it is placed in.
        return value == null ? "" : value.Replace("'", "''");
    }
}
