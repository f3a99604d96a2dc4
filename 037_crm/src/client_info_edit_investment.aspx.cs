/// <summary>
/// Shows and maintains the investment and financing records of one CRM client, identified by the
/// client_id query value. Page_Load validates client_id, loads the current user's name, department
/// and position codes, and then grants access through permission 19.101724 or, failing that,
/// through the per-client rule in get_client_info_view_popedom. searchOrders next resolves the
/// client's c_flow_id, stores it in the belong_client_flow_id hidden input and binds the records
/// whose investment_status is 1 to Repeater1. Only after that does a postback run save_info,
/// edit_info or delete_info according to submit_str, so each of them works against the flow id just
/// set. A successful change writes a row to mis_action_log and sends the browser back to this page.
/// </summary>
public class MIS_crm_client_info_edit_investment : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    protected System.Web.UI.WebControls.Repeater Repeater1;
    protected System.Web.UI.HtmlControls.HtmlInputText investment_organization;
    protected System.Web.UI.HtmlControls.HtmlInputText investment_type;
    protected System.Web.UI.HtmlControls.HtmlInputText investment_price;
    protected System.Web.UI.HtmlControls.HtmlInputText investment_remark;
    protected System.Web.UI.HtmlControls.HtmlInputHidden investment_code;
    /// <summary>
    /// Set by searchOrders to the number of records bound to Repeater1.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlInputHidden tr_num;
    protected System.Web.UI.HtmlControls.HtmlInputHidden cid;
    /// <summary>
    /// Set by searchOrders to the client's c_flow_id; save_info, edit_info and delete_info read it
    /// from here.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlInputHidden belong_client_flow_id;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    /// <summary>
    /// Typed accessors over the request's profile and application instance.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile {
        get {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    protected ASP.global_asax ApplicationInstance {
        get {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    
    protected void Page_Load(object sender, System.EventArgs e) {
        new UserEfficacyNameSpace.UserEfficacy().GetUserEfficacy();
        FilterWordNameSpace.FilterWord fw = new FilterWordNameSpace.FilterWord();
        HtmEndNameSpace.HtmEnd he = new HtmEndNameSpace.HtmEnd();
        string client_id = fw.GetFilterWord(Request.QueryString["client_id"]);
        // The x + "CS" == "CS" test is true only for null or empty strings, since null
        // concatenates as empty; here it rejects a missing client_id.
        if ((client_id + "CS")=="CS") {
            he.GetHtmEnd("客户ID参数传入错误！");
        }
        // Ids longer than 20 characters, counted after filtering, are rejected.
        if ((client_id.Length>20)) {
            he.GetHtmEnd("参数非法赋值！");
        }
        // Must run before the per-client check, which matches on the position codes this loads.
        this.get_user_info(this.user_username);
        UserPopedomNameSpace.UserPopedom up = new UserPopedomNameSpace.UserPopedom();
        int db_res = up.Get_userpopedom("19.101724");
        int view_popedom = 0;
        // Holders of 19.101724 may see every client; others need a row from
        // get_client_info_view_popedom.
        if ((db_res<1)) {
            view_popedom = this.get_client_info_view_popedom(client_id);
        }
        else {
            view_popedom = 1;
        }
        if ((view_popedom<1)) {
            he.GetHtmEnd("无查看该客户权限，请先开通101724权限或取消该客户的保护状态！");
        }
        // cid is posted back with the form, and the success redirects use that posted value to
        // reload the same client.
        this.cid.Value = client_id;
        // Runs before the postback handlers so belong_client_flow_id is filled from the database
        // for this request before they read it.
        this.searchOrders(client_id);
        if (this.IsPostBack) {
            // Values other than "add", "edit" and "delete" only redisplay the list.
            string submit_type = Request.Form["submit_str"];
            if ((submit_type=="add")) {
                this.save_info();
            }
            if ((submit_type=="edit")) {
                this.edit_info();
            }
            if ((submit_type=="delete")) {
                this.delete_info();
            }
        }
    }
    
    /// <summary>
    /// Returns 1 when the client query yields a row, otherwise 0. A client is visible if it is
    /// unprotected (status '0'), protected but owned by the user, names the user in edit_username,
    /// names either user position code in edit_position_code, or has an owner whose position code
    /// starts with either user code plus at least one more character.
    /// </summary>
    private int get_client_info_view_popedom(string client_id) {
        int view_popedom = 0;
        // In LIKE, '_' needs one character and '%' any more, so user code "01" matches an owner
        // code "0105" but not "01" itself; the ",x," patterns need the value between commas, e.g.
        // ",u1," inside ",u0,u1,". Keeping the assist code non-empty stops its half from becoming
        // '_%', which would match any owner that has a position code.
        string strSql_user = "SELECT CRM_client.cid FROM mis_position RIGHT OUTER JOIN userinf ON " +
            "mis_position.inner_id = userinf.position_inner_id RIGHT OUTER JOIN CRM_client ON use" +
            "rinf.username = CRM_client.cUsername where CRM_client.cid=\'" + this.SqlText(client_id) + "\' and (CRM_client.c" +
            "lient_protect_status=\'0\' or (CRM_client.client_protect_status=\'1\' and cUsername=\'" + this.SqlText(this.user_username) + "\') or CRM" +
            "_client.edit_username like \'%," + this.SqlText(this.user_username) + ",%\' or CRM_client.edit_position_code like \'%," + this.SqlText(this.user_position_all_code) + ",%" +
            "\' or CRM_client.edit_position_code like \'%," + this.SqlText(this.user_assist_position_all_code) + ",%\' or mis_position.position_all_code like \'" + this.SqlText(this.user_position_all_code) + "_%\' or " +
            "mis_position.position_all_code like \'" + this.SqlText(this.user_assist_position_all_code) + "_%\')";
        DbConnNameSpace.DbConn db = new DbConnNameSpace.DbConn();
        System.Data.DataSet ds_user = db.GetDataSet(strSql_user, "menuTable");
        System.Data.DataTable dt_user = ds_user.Tables["menuTable"];
        if ((dt_user.Rows.Count>0)) {
            view_popedom = 1;
        }
        return view_popedom;
    }
    
    /// <summary>
    /// Inserts a new investment record for the client whose flow id searchOrders stored, then logs
    /// the insert and redirects back.
    /// </summary>
    private void save_info() {
        FilterWordNameSpace.FilterWord fw = new FilterWordNameSpace.FilterWord();
        int check_status = 0;
        string contact_name = fw.GetFilterWord(Request.Form["contact_name"]);
        string cid = Request.Form["cid"];
        // Read from the hidden control that searchOrders filled earlier in this request; empty
        // means no client flow id was resolved.
        string belong_client_flow_id = this.belong_client_flow_id.Value;
        HtmEndNameSpace.HtmEnd he = new HtmEndNameSpace.HtmEnd();
        if ((belong_client_flow_id + "CS")=="CS") {
            he.GetHtmEnd("未保存客户基本信息，请先保存客户基本信息！");
        }
        DbConnNameSpace.DbConn db = new DbConnNameSpace.DbConn();
        if ((check_status==0)) {
            // ------------------------------ 富文本Start ------------------------------
            HtmlToNtextNameSpace.HtmlToNtext ht = new HtmlToNtextNameSpace.HtmlToNtext();
            // ------------------------------ 富文本 End ------------------------------
            // ------------------------------ OrderFlowID Start ------------------------------
            OrderFlowIdNameSpace.OrderFlowId of = new OrderFlowIdNameSpace.OrderFlowId();
            string belong_client_name = this.get_belong_client_name(belong_client_flow_id);
            // A fresh flow id is taken for this user and table and kept in the investment_flow_id
            // field, so the log entry records the same id.
            this.investment_flow_id = of.Get_flow_id(this.user_username, "crm_client_investment_inf");
            string investment_price_w = fw.GetFilterWord(Request.Form["investment_price"]);
            // An empty price is stored as "0".
            if ((investment_price_w + "CS")=="CS") {
                investment_price_w = "0";
            }
            string investment_type_w = fw.GetFilterWord(Request.Form["investment_type"]);
            string investment_remark_w = fw.GetFilterWord(Request.Form["investment_remark"]);
            string investment_organization_w = fw.GetFilterWord(Request.Form["investment_organization"]);
            string str_filed_temp = "";
            string custom_field_temp = "";
            // Scans custom_field_1 to custom_field_20 and appends a column name and a quoted
            // value, each with a leading comma, for every field whose converted text is non-empty.
            // Example: only fields 3 and 7 filled gives ",custom_field_3,custom_field_7" and
            // ",'a','b'".
            for (int i = 1; (i<21); i = (i + 1)) {
                if (((ht.GetNtext(Request.Form[("custom_field_" + i)]) + "CS")!="CS")) {
                    str_filed_temp = (str_filed_temp + (",custom_field_" + i));
                    custom_field_temp = (((custom_field_temp + ",\'") 
                                + (this.SqlText(ht.GetNtext(Request.Form[("custom_field_" + i)])) + "\'")));
                }
            }
            // Drops the leading comma, so that example becomes "custom_field_3,custom_field_7";
            // the value list is trimmed the same way below.
            if ((((str_filed_temp + "CS")!="CS") 
                        && (this.Left(str_filed_temp, 1) == ","))) {
                str_filed_temp = this.Right(str_filed_temp, (str_filed_temp.Length - 1));
            }
            if ((((str_filed_temp + "CS")!="CS") 
                        && (this.Right(str_filed_temp, 1) == ","))) {
                str_filed_temp = this.Left(str_filed_temp, (str_filed_temp.Length - 1));
            }
            if ((((custom_field_temp + "CS")!="CS") 
                        && (this.Left(custom_field_temp, 1) == ","))) {
                custom_field_temp = this.Right(custom_field_temp, (custom_field_temp.Length - 1));
            }
            if ((((custom_field_temp + "CS")!="CS") 
                        && (this.Right(custom_field_temp, 1) == ","))) {
                custom_field_temp = this.Left(custom_field_temp, (custom_field_temp.Length - 1));
            }
            string sqlstr_save;
            // With at least one custom field the insert lists those columns after the seven fixed
            // ones; otherwise only the seven fixed columns are written.
            if ((((str_filed_temp + "CS")!="CS"))) {
                sqlstr_save = (("insert into crm_client_investment_inf (belong_client_flow_id, belong_" +
                    "client_name, investment_flow_id, investment_type, investment_remark, investm" +
                    "ent_organization,investment_price," + str_filed_temp) 
                            + (") values (\'" + this.SqlText(belong_client_flow_id)) 
                            + (("\',\'" 
                                + (this.SqlText(belong_client_name) 
                                    + (("\',\'" 
                                        + (this.SqlText(this.investment_flow_id) 
                                            + (("\',\'" 
                                                + (this.SqlText(investment_type_w) 
                                                    + (("\',\'" 
                                                        + (this.SqlText(investment_remark_w) 
                                                            + (("\',\'" 
                                                                + (this.SqlText(investment_organization_w) 
                                                                    + (("\',\'" 
                                                                        + (this.SqlText(investment_price_w) 
                                                                            + (("\'," + custom_field_temp) + ");"))))))))))))))))))));
            }
            else {
                sqlstr_save = (("insert into crm_client_investment_inf (belong_client_flow_id, belong_" +
                    "client_name, investment_flow_id, investment_type, investment_remark, investm" +
                    "ent_organization,investment_price) values (\'" + this.SqlText(belong_client_flow_id)) 
                            + (("\',\'" 
                                + (this.SqlText(belong_client_name) 
                                    + (("\',\'" 
                                        + (this.SqlText(this.investment_flow_id) 
                                            + (("\',\'" 
                                                + (this.SqlText(investment_type_w) 
                                                    + (("\',\'" 
                                                        + (this.SqlText(investment_remark_w) 
                                                            + (("\',\'" 
                                                                + (this.SqlText(investment_organization_w) 
                                                                    + (("\',\'" + this.SqlText(investment_price_w)) + "\');")))))))))))))))));
            }
            // The code treats a return of 0 as success; any other value skips the log entry and
            // the redirect.
            int db_res_save = db.ExecSQL(sqlstr_save);
            // ------------------------------ 数据库 End ------------------------------
            if ((db_res_save==0)) {
                string userip_save;
                // X-Forwarded-For is used only when Via is also present; otherwise REMOTE_ADDR is
                // logged.
                if ((Request.ServerVariables["HTTP_VIA"]!= null && Request.ServerVariables["HTTP_X_FORWARDED_FOR"]!= null)) {
                    userip_save = Request.ServerVariables["HTTP_X_FORWARDED_FOR"].ToString();
                }
                else {
                    userip_save = Request.ServerVariables["REMOTE_ADDR"].ToString();
                }
                // The log row holds the category, record flow id, user, department, local time as
                // yyyy-MM-dd HH:mm:ss, IP, and the user's name joined to the action text and flow
                // id.
                string action_log_save = (("insert mis_action_log (source_sort,source_id,inpu" +
                    "tor,user_dept,input_time,user_IP,description) Values(\'CRM操作\',\'" + this.SqlText(this.investment_flow_id)) 
                            + (("\',\'" 
                                + (this.SqlText(this.user_username) 
                                    + (("\',\'" 
                                        + (this.SqlText(this.user_dept) 
                                            + (("\',\'" 
                                                + (System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") 
                                                    + (("\',\'" 
                                                        + (this.SqlText(userip_save) 
                                                            + (("\',\'" 
                                                                + (this.SqlText(this.user_name) 
                                                                    + (("新增投融资：" 
                                                                        + (this.SqlText(this.investment_flow_id) + "\')")))))))))))))))))));
                db.ExecSQL(action_log_save);
                // Redirects with the posted cid, reloading this client's list.
                he.GetAlertUrl("投融资保存成功！", ("client_info_edit_investment.aspx?client_id=" + cid));
            }
        }
    }
    
    /// <summary>
    /// Updates type, remark, organization and price of one record; the custom fields keep their
    /// stored values.
    /// </summary>
    private void edit_info() {
        FilterWordNameSpace.FilterWord fw = new FilterWordNameSpace.FilterWord();
        int check_status = 0;
        string investment_code = Request.Form["investment_code"];
        string cid = Request.Form["cid"];
        HtmEndNameSpace.HtmEnd he = new HtmEndNameSpace.HtmEnd();
        // A missing investment_code sets check_status, so no update runs.
        if ((investment_code + "CS")=="CS") {
            check_status = 1;
            he.GetAlert(("投融资：“" + (investment_code + "”不存在或参数传入错误！请重新修改。")));
        }
        if ((check_status==0)) {
            // ------------------------------ 富文本Start ------------------------------
            HtmlToNtextNameSpace.HtmlToNtext ht = new HtmlToNtextNameSpace.HtmlToNtext();
            // ------------------------------ 富文本 End ------------------------------
            string investment_price_w = fw.GetFilterWord(Request.Form["investment_price"]);
            if ((investment_price_w + "CS")=="CS") {
                investment_price_w = "0";
            }
            string investment_type_w = fw.GetFilterWord(Request.Form["investment_type"]);
            string investment_remark_w = fw.GetFilterWord(Request.Form["investment_remark"]);
            string investment_organization_w = fw.GetFilterWord(Request.Form["investment_organization"]);
            // ------------------------------ 数据库Start ------------------------------
            string sqlstr = ("update crm_client_investment_inf set investment_type=\'" + this.SqlText(investment_type_w)) 
                        + (("\',investment_remark=\'" 
                            + (this.SqlText(investment_remark_w) 
                                + (("\',investment_organization=\'" + this.SqlText(investment_organization_w)) 
                                    + (("\',investment_price=\'" + this.SqlText(investment_price_w)) 
                                        + (("\' where investment_flow_id=\'" + this.SqlText(investment_code)) + "\' and belong_client_flow_id=\'" + this.SqlText(this.belong_client_flow_id.Value) + "\'"))))));
            DbConnNameSpace.DbConn db = new DbConnNameSpace.DbConn();
            int db_res = db.ExecSQL(sqlstr);
            // ------------------------------ 数据库 End ------------------------------
            if ((db_res==0)) {
                string userip;
                if ((Request.ServerVariables["HTTP_VIA"]!= null && Request.ServerVariables["HTTP_X_FORWARDED_FOR"]!= null)) {
                    userip = Request.ServerVariables["HTTP_X_FORWARDED_FOR"].ToString();
                }
                else {
                    userip = Request.ServerVariables["REMOTE_ADDR"].ToString();
                }
                string action_log = (("insert mis_action_log (source_sort,source_id,inpu" +
                    "tor,user_dept,input_time,user_IP,description) Values(\'CRM操作\',\'" + this.SqlText(investment_code)) 
                            + (("\',\'" 
                                + (this.SqlText(this.user_username) 
                                    + (("\',\'" 
                                        + (this.SqlText(this.user_dept) 
                                            + (("\',\'" 
                                                + (System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") 
                                                    + (("\',\'" 
                                                        + (this.SqlText(userip) 
                                                            + (("\',\'" 
                                                                + (this.SqlText(this.user_name) 
                                                                    + (("编辑投融资：" 
                                                                        + (this.SqlText(investment_code) + "\')")))))))))))))))))));
                db.ExecSQL(action_log);
                he.GetAlertUrl("投融资编辑成功！", ("client_info_edit_investment.aspx?client_id=" + cid));
            }
        }
    }
    
    /// <summary>
    /// Voids a record by setting investment_status to 0 instead of removing the row; searchOrders
    /// lists only status 1, so the record leaves the page.
    /// </summary>
    private void delete_info() {
        int check_status = 0;
        string investment_code = Request.Form["investment_code"];
        string belong_client_flow_id = Request.Form["belong_client_flow_id"];
        string cid = Request.Form["cid"];
        HtmEndNameSpace.HtmEnd he = new HtmEndNameSpace.HtmEnd();
        if ((investment_code + "CS")=="CS") {
            check_status = 1;
            he.GetAlert(("投融资：“" + (investment_code + "”不存在或参数传入错误！请重新修改。")));
        }
        if ((check_status==0)) {
            // Restricted to the flow id held in the hidden control, as in edit_info.
            string sqlstr = ("update crm_client_investment_inf set investment_status=0 where inves" +
                "tment_flow_id=\'" + this.SqlText(investment_code)) 
                        + "\' and belong_client_flow_id=\'" + this.SqlText(this.belong_client_flow_id.Value) + "\'";
            DbConnNameSpace.DbConn db = new DbConnNameSpace.DbConn();
            int db_res = db.ExecSQL(sqlstr);
            if ((db_res==0)) {
                string userip;
                if ((Request.ServerVariables["HTTP_VIA"]!= null && Request.ServerVariables["HTTP_X_FORWARDED_FOR"]!= null)) {
                    userip = Request.ServerVariables["HTTP_X_FORWARDED_FOR"].ToString();
                }
                else {
                    userip = Request.ServerVariables["REMOTE_ADDR"].ToString();
                }
                string action_log = (("insert mis_action_log (source_sort,source_id,inpu" +
                    "tor,user_dept,input_time,user_IP,description) Values(\'CRM操作\',\'" + this.SqlText(investment_code)) 
                            + (("\',\'" 
                                + (this.SqlText(this.user_username) 
                                    + (("\',\'" 
                                        + (this.SqlText(this.user_dept) 
                                            + (("\',\'" 
                                                + (System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") 
                                                    + (("\',\'" 
                                                        + (this.SqlText(userip) 
                                                            + (("\',\'" 
                                                                + (this.SqlText(this.user_name) 
                                                                    + (("作废投融资：" 
                                                                        + (this.SqlText(investment_code) + "\')")))))))))))))))))));
                // Logged with the voiding action text, in the same layout as the other log rows.
                db.ExecSQL(action_log);
                he.GetAlertUrl("作废投融资成功！", ("client_info_edit_investment.aspx?client_id=" + cid));
            }
        }
    }
    
    /// <summary>
    /// Resolves the client's c_flow_id from cid, publishes it to the hidden control and binds the
    /// active records.
    /// </summary>
    private void searchOrders(string client_id) {
        string belong_client_flow_id = "";
        HtmEndNameSpace.HtmEnd he = new HtmEndNameSpace.HtmEnd();
        if ((client_id + "CS")=="CS") {
            he.GetHtmEnd("客户ID参数传入错误！");
        }
        DbConnNameSpace.DbConn db = new DbConnNameSpace.DbConn();
        string sqlstr_client_code = ("select c_flow_id from CRM_client where cid=\'" + this.SqlText(client_id)) 
                    + "\'";
        System.Data.DataSet ds_client_code = db.GetDataSet(sqlstr_client_code, "client_codeTable");
        System.Data.DataTable dt_client_code = ds_client_code.Tables["client_codeTable"];
        if (((dt_client_code!= null) 
                    && (dt_client_code.Rows.Count>0))) {
            belong_client_flow_id = dt_client_code.Rows[0]["c_flow_id"].ToString();
        }
        // A missing client, or one with an empty flow id, ends with a not-found message.
        if ((belong_client_flow_id + "CS")=="CS") {
            he.GetHtmEnd("无该客户信息！");
        }
        this.belong_client_flow_id.Value = belong_client_flow_id;
        // Only status 1 rows are shown, newest id first.
        string strSql = ("select * from crm_client_investment_inf where belong_client_flow_id=\'" + this.SqlText(belong_client_flow_id)) 
                    + "\' and investment_status=1 order by id desc";
        System.Data.DataSet ds = db.GetDataSet(strSql, "menuTable");
        System.Data.DataTable dt = ds.Tables["menuTable"];
        this.tr_num.Value = dt.Rows.Count.ToString();
        this.Repeater1.DataSource = dt;
        this.Repeater1.DataBind();
    }
    
    /// <summary>
    /// Loads the user's name, department and both position codes; with no matching row the fields
    /// keep their initial values.
    /// </summary>
    private void get_user_info(string username) {
        string strSql_user = ("select name,userdept,position_all_code,assist_position_all_code from userinf" +
            "_view where username=\'" + this.SqlText(username)) 
                    + "\'";
        DbConnNameSpace.DbConn db = new DbConnNameSpace.DbConn();
        System.Data.DataSet ds_user = db.GetDataSet(strSql_user, "menuTable");
        System.Data.DataTable dt_user = ds_user.Tables["menuTable"];
        if (((dt_user!= null) 
                    && (dt_user.Rows.Count>0))) {
            this.user_name = dt_user.Rows[0]["name"].ToString();
            this.user_dept = dt_user.Rows[0]["userdept"].ToString();
            this.user_position_all_code = dt_user.Rows[0]["position_all_code"].ToString();
            this.user_assist_position_all_code = dt_user.Rows[0]["assist_position_all_code"].ToString();
            // An empty assist code is replaced by the field's initial value, so the LIKE tests in
            // get_client_info_view_popedom never receive an empty code.
            if (((this.user_assist_position_all_code + "CS")=="CS")) {
                this.user_assist_position_all_code = "jalnevik2015";
            }
        }
    }
    
    /// <summary>
    /// Returns cCompany for the given client flow id, or an empty string when none matches;
    /// save_info stores it with the new record.
    /// </summary>
    private string get_belong_client_name(string client_code) {
        string client_name = "";
        string sqlstr_client = ("select cCompany from CRM_client where c_flow_id=\'" + this.SqlText(client_code)) 
                    + "\'";
        DbConnNameSpace.DbConn db = new DbConnNameSpace.DbConn();
        System.Data.DataSet ds_client = db.GetDataSet(sqlstr_client, "menuTable");
        System.Data.DataTable dt_client = ds_client.Tables["menuTable"];
        if (((dt_client!= null) 
                    && (dt_client.Rows.Count>0))) {
            client_name = dt_client.Rows[0]["cCompany"].ToString();
        }
        return client_name;
    }
    
    protected void Repeater1_ItemDataBound(object sender, System.Web.UI.WebControls.RepeaterItemEventArgs e) {
        if (((e.Item.ItemType == System.Web.UI.WebControls.ListItemType.Item) 
                    || (e.Item.ItemType == System.Web.UI.WebControls.ListItemType.AlternatingItem))) {
            System.Web.UI.Control show_inputor_td = e.Item.FindControl("show_inputor_td");
        }
    }
    
    /// <summary>
    /// No empty guard here: length must lie between 0 and param.Length, so Left("", 1) throws.
    /// </summary>
    private string Left(string param, int length) {
        string result = param.Substring(0, length);
        return result;
    }
    
    /// <summary>
    /// Counts from the end: Right(",ab", 2) is "ab", which is how save_info drops a leading comma.
    /// </summary>
    private string Right(string param, int length) {
        int i = (param.Length - length);
        string result = param.Substring(i, length);
        return result;
    }
    
    /// <summary>
    /// Doubles single quotes for use inside quoted SQL literals; null passes through as null.
    /// </summary>
    private string SqlText(string value) {
        if ((value == null)) {
            return null;
        }
        return value.Replace("\'", "\'\'");
    }
    
    /// <summary>
    /// Taken from the "oabusyusername" cookie when the page object is built; empty if the cookie is
    /// absent.
    /// </summary>
    protected string user_username = System.Web.HttpContext.Current.Request.Cookies["oabusyusername"] == null ? "" : System.Web.HttpContext.Current.Request.Cookies["oabusyusername"].Value;

    protected string user_name = "";

    protected string user_dept = "";

    /// <summary>
    /// Default assist code, restored by get_user_info whenever the stored code is empty.
    /// </summary>
    protected string user_assist_position_all_code = "jalnevik2015";

    protected string user_position_all_code = "";

    protected string table_info = "";

    /// <summary>
    /// Set by save_info to the new record's flow id and reused in its log entry.
    /// </summary>
    protected string investment_flow_id = "";
}
