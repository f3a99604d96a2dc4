/*
 * Serves a page that lists, adds, edits and voids the products bound to one CRM client, and writes
 * an action-log row for each change that succeeds. Page_Load runs on every request. It checks the
 * client_id query value, loads the current user's name, department and position codes, and grants
 * view either through a general permission or through get_client_info_view_popedom. It then binds
 * the client's active bindings to Repeater1 through searchOrders. On postback the submit_str form
 * field picks save_info, edit_info or delete_info, which read back the cid and
 * belong_client_flow_id hidden fields filled earlier in the request.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class MIS_crm_client_info_edit_product : System.Web.UI.Page
{
    /// <summary>
    /// Login name from the oabusyusername cookie, or an empty string when the cookie is absent. It
    /// is read in the field initializer, so it is set before Page_Load runs and is written as the
    /// inputor or editor in every insert and update.
    /// </summary>
    protected string user_username = System.Web.HttpContext.Current.Request.Cookies["oabusyusername"] == null ? "" : System.Web.HttpContext.Current.Request.Cookies["oabusyusername"].Value;
    protected string user_name = "";
    protected string user_dept = "";
    /// <summary>
    /// Both position codes start at this fixed default, and get_user_info puts it back whenever the
    /// database value is empty, so the LIKE patterns in get_client_info_view_popedom are never
    /// built from an empty code.
    /// </summary>
    protected string user_assist_position_all_code = "jalnevik2015";
    protected string user_position_all_code = "jalnevik2015";

    protected string table_info = "";
    protected string contact_flow_id = "";
  
    protected void Page_Load(object sender, EventArgs e)
    {
        new UserEfficacyNameSpace.UserEfficacy().GetUserEfficacy();
        string client_id = Request["client_id"];
        // Appending "CS" is this file's null-or-empty test: null + "CS" and "" + "CS" both give
        // "CS", so the check is true for a missing or blank client_id and false for any other
        // value.
        if (client_id+"CS" == "CS") {
            HtmEndNameSpace.HtmEnd htmend = new HtmEndNameSpace.HtmEnd();
            htmend.GetHtmEnd("未保存客户基本信息，请先保存客户基本信息！");
        }
        // Ids longer than 20 characters are rejected before they reach any query.
        if (client_id.Length > 20)
        {
            HtmEndNameSpace.HtmEnd htmend = new HtmEndNameSpace.HtmEnd();
            htmend.GetHtmEnd("参数非法赋值！");
        }

        // Must run before the permission check, since get_client_info_view_popedom matches on the
        // position codes this call fills in.
        get_user_info(user_username);
        UserPopedomNameSpace.UserPopedom userpopedom = new UserPopedomNameSpace.UserPopedom();
        // A result of 1 or more from this permission check grants view of any client; otherwise
        // the per-client rules are queried.
        int userpopedom_num = userpopedom.Get_userpopedom("19.101724");
        int view_popedom = 0;
        if (userpopedom_num < 1)
        {
            view_popedom = get_client_info_view_popedom(client_id);
        }
        else {
            view_popedom = 1;
        }
        if (view_popedom < 1) {
            HtmEndNameSpace.HtmEnd htmend = new HtmEndNameSpace.HtmEnd();
            htmend.GetHtmEnd("无查看该客户权限，请先开通101724权限或取消该客户的保护状态！");
        }

        /////用于JS页面传值
        cid.Value = client_id;

        /////搜索结果集
        searchOrders(client_id);
       

        // searchOrders has already bound the list before the action below runs, so this request's
        // grid shows the data as it was before the change; the success paths hand the user a URL
        // back to the page with the same client_id.
        if (IsPostBack)
        {
            /////用于判断执行何种纪录集动作
            string new_str = Request.Form["submit_str"];
            // submit_str is a posted form value; any value other than add, edit or delete performs
            // no action.
            if (new_str == "add")
            {
                save_info();
            }
            if (new_str == "edit")
            {
                edit_info();
            }
            if (new_str == "delete")
            {
                delete_info();
            }
        }

    }
    /// <summary>
    /// Adds a binding with bind_status '0' for the posted client flow id and product code, after
    /// checking that the same product is not already actively bound to that client. The company
    /// name is looked up and stored with the row, and the posted quantity is normalised by
    /// ZeroFormat. An ExecSQL result of 0 is treated as success, and only then is the log row
    /// written.
    /// </summary>
    void save_info()
    {
        ZeroFormatNamespace.ZeroFormat zeroformat = new ZeroFormatNamespace.ZeroFormat();
        int fail_str1 = 0;

        string client_id = Request.Form["cid"];
        string belong_client_flow_id = Request.Form["belong_client_flow_id"];
        string product_code = Request.Form["product_code"];
        HtmEndNameSpace.HtmEnd htmend = new HtmEndNameSpace.HtmEnd();
        if (belong_client_flow_id+"CS" == "CS") {
            htmend.GetHtmEnd("未保存客户基本信息，请先保存客户基本信息！");
        }
        if (product_code + "CS" == "CS") {
            htmend.GetHtmEnd("未选择产品，请先选择需要绑定的产品！");
        }


        //判断绑定的产品是否存在
        string sql = "select product_code from crm_client_product_inf where product_code='" + SqlValue(product_code) + "' and belong_client_flow_id='"+ SqlValue(belong_client_flow_id) + "' and bind_status='0'";
        DbConnNameSpace.DbConn conn = new DbConnNameSpace.DbConn();

        // Only rows with bind_status '0' count, so a product whose earlier binding was voided with
        // status '4' can be bound again.
        System.Data.DataSet ds = conn.GetDataSet(sql, "product_codeTable");
        System.Data.DataTable menu_Table = ds.Tables["product_codeTable"];
        if ((menu_Table != null) && (menu_Table.Rows.Count > 0))
        {
            // Setting fail_str1 to 1 is what skips the insert below.
            fail_str1 = 1;
            htmend.GetAlert("产品：“" + product_code + "”已绑定！请重新修改。");
        }



        if (fail_str1 == 0)
        {
            HtmlToNtextNameSpace.HtmlToNtext q5 = new HtmlToNtextNameSpace.HtmlToNtext();
            string demanded_quantity = zeroformat.GetZeroFormat(Request.Form["demanded_quantity"]);
            // Empty string when no CRM_client row has this c_flow_id; the insert still proceeds
            // with an empty name.
            string belong_client_name = get_belong_client_name(belong_client_flow_id);

            string insertinfo = "";
            insertinfo = "insert into crm_client_product_inf (belong_client_flow_id, belong_client_name, product_code, demanded_quantity, bind_status, input_time, inputor, input_name) values ('" + SqlValue(belong_client_flow_id) + "','" + SqlValue(belong_client_name) + "','" + SqlValue(product_code) + "','" + SqlValue(demanded_quantity) + "','0','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + SqlValue(user_username) + "','" + SqlValue(user_name) + "');";
            int insertInt = conn.ExecSQL(insertinfo);

            if (insertInt == 0)
            {
                string user_IP = "";
                // X-Forwarded-For is used only when a Via header is also present; otherwise the
                // socket address REMOTE_ADDR is logged. For example, a request with
                // X-Forwarded-For but no Via logs REMOTE_ADDR.
                if (Request.ServerVariables["HTTP_VIA"] != null && Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != null)
                {
                    user_IP = Request.ServerVariables["HTTP_X_FORWARDED_FOR"].ToString(); // 返回真实的用户IP
                }
                else
                {
                    user_IP = Request.ServerVariables["REMOTE_ADDR"].ToString();
                }
                //添加日志
                string sqls = "insert mis_action_log (source_sort,source_id,inputor,user_dept,input_time,user_IP,description) Values('CRM操作','" + SqlValue(product_code) + "','" + SqlValue(user_username) + "','" + SqlValue(user_dept) + "','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + SqlValue(user_IP) + "','" + SqlValue(user_name + "新增" + belong_client_name + "产品绑定：" + product_code) + "')";
                // The log row uses the product code as source_id and a description built from the
                // user name, the action word and the client name; its result is not checked.
                conn.ExecSQL(sqls);

                htmend.GetAlertUrl("产品绑定信息保存成功！", "client_info_edit_product.aspx?client_id=" + client_id);
            }
            else
            {
                htmend.GetAlert("产品绑定信息保存失败！");
            }

        }
    }
    /// <summary>
    /// Updates the binding row chosen by the posted id, replacing its product code and normalised
    /// quantity and stamping the edit time and user. An empty id or product code sets fail_str1 and
    /// skips the update. The log description names the client by its flow id rather than by company
    /// name.
    /// </summary>
    void edit_info()
    {
        int fail_str1 = 0;

        string id = Request.Form["id"];
        string client_id = Request.Form["cid"];
        string product_code = Request.Form["product_code"];
        HtmEndNameSpace.HtmEnd htmend = new HtmEndNameSpace.HtmEnd();

        string belong_client_flow_id = Request.Form["belong_client_flow_id"];
        if (belong_client_flow_id + "CS" == "CS") {
            htmend.GetHtmEnd("未保存客户基本信息，请先保存客户基本信息！");
        }

        if ((id + "CS" == "CS") || (product_code+ "CS" == "CS"))
        {
            fail_str1 = 1;
            htmend.GetAlert("客户：“" + product_code + "”不存在或参数传入错误！请重新修改。");
        }
        if (fail_str1 == 0)
        {
            string product_name = Request.Form["product_name"];
            ZeroFormatNamespace.ZeroFormat zeroformat = new ZeroFormatNamespace.ZeroFormat();
            string demanded_quantity = zeroformat.GetZeroFormat(Request.Form["demanded_quantity"]);
            string updateinfo = "";
            updateinfo = "update crm_client_product_inf set product_code='" + SqlValue(product_code) + "',demanded_quantity='" + SqlValue(demanded_quantity) + "',edit_time='" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',editor='" + SqlValue(user_username) + "',edit_name='" + SqlValue(user_name) + "' where id='" + SqlValue(id) + "';";

            DbConnNameSpace.DbConn conn = new DbConnNameSpace.DbConn();
            int updateInt = conn.ExecSQL(updateinfo); ;

            if (updateInt == 0)
            {
                string user_IP = "";
                // Same client-address choice as in save_info.
                if (Request.ServerVariables["HTTP_VIA"] != null && Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != null)
                {
                    user_IP = Request.ServerVariables["HTTP_X_FORWARDED_FOR"].ToString(); // 返回真实的用户IP
                }
                else
                {
                    user_IP = Request.ServerVariables["REMOTE_ADDR"].ToString();
                }
                //添加日志
                string sqls = "insert mis_action_log (source_sort,source_id,inputor,user_dept,input_time,user_IP,description) Values('CRM操作','" + SqlValue(product_code) + "','" + SqlValue(user_username) + "','" + SqlValue(user_dept) + "','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + SqlValue(user_IP) + "','" + SqlValue(user_name + "编辑" + belong_client_flow_id + "绑定产品：" + product_code) + "')";

                conn.ExecSQL(sqls);

                htmend.GetAlertUrl("绑定产品信息编辑成功！", "client_info_edit_product.aspx?client_id=" + client_id);
            }
        }
    }
    /// <summary>
    /// Voids a binding instead of removing it: bind_status becomes '4', so the row drops out of
    /// searchOrders and out of the duplicate check in save_info, since both select status '0'. Only
    /// the id is required; product_code and belong_client_flow_id are used only in the log text.
    /// </summary>
    void delete_info()
    {
        int fail_str1 = 0;

        string id = Request.Form["id"];
        string client_id = Request.Form["cid"];
        string product_code = Request.Form["product_code"];
        string belong_client_flow_id = Request.Form["belong_client_flow_id"];
        HtmEndNameSpace.HtmEnd htmend = new HtmEndNameSpace.HtmEnd();
        if (id+"CS" == "CS")
        {
            fail_str1 = 1;
            htmend.GetAlert("产品绑定：“" + id + "”ID不存在或参数传入错误！请重新修改。");
        }

        if (fail_str1 == 0)
        {
            string deleteinfo = "";
            deleteinfo = "update crm_client_product_inf set bind_status='4' where id='" + SqlValue(id) + "'";

            DbConnNameSpace.DbConn conn = new DbConnNameSpace.DbConn();
            int deleteinfoInt = conn.ExecSQL(deleteinfo); ;

            if (deleteinfoInt == 0)
            {
                string user_IP = "";
                if (Request.ServerVariables["HTTP_VIA"] != null && Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != null)
                {
                    user_IP = Request.ServerVariables["HTTP_X_FORWARDED_FOR"].ToString(); // 返回真实的用户IP
                }
                else
                {
                    user_IP = Request.ServerVariables["REMOTE_ADDR"].ToString();
                }
                //添加日志
                string sqls = "insert mis_action_log (source_sort,source_id,inputor,user_dept,input_time,user_IP,description) Values('CRM操作','" + SqlValue(product_code) + "','" + SqlValue(user_username) + "','" + SqlValue(user_dept) + "','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + SqlValue(user_IP) + "','" + SqlValue(user_name + "作废" + belong_client_flow_id + "的产品绑定信息：" + product_code) + "')";

                conn.ExecSQL(sqls);

                htmend.GetAlertUrl("作废绑定产品成功！", "client_info_edit_product.aspx?client_id=" + client_id);
            }
        }
    }
    
    /// <summary>
    /// Returns cCompany of the first CRM_client row whose c_flow_id matches, or an empty string
    /// when none does.
    /// </summary>
    string get_belong_client_name(string client_code)
    {
        string belong_client_name = "";
        string id_str = "select cCompany from CRM_client where c_flow_id='" + SqlValue(client_code) + "'";
        DbConnNameSpace.DbConn conn = new DbConnNameSpace.DbConn();

        System.Data.DataSet ds = conn.GetDataSet(id_str, "menuTable");
        System.Data.DataTable menu_Table = ds.Tables["menuTable"];
        if ((menu_Table != null) && (menu_Table.Rows.Count > 0))
        {
            belong_client_name = menu_Table.Rows[0]["cCompany"].ToString();
        }
        return belong_client_name;
    }

    /// <summary>
    /// Fills user_name, user_dept and both position codes from the first userinf_view row for the
    /// login name. When no row is found, the fields keep their initial values: empty name and
    /// department and the default codes.
    /// </summary>
    void get_user_info(string username)
    {
        string client_sql = "select name,userdept,position_all_code,assist_position_all_code from userinf_view where username='" + SqlValue(username) + "'";
        DbConnNameSpace.DbConn conn = new DbConnNameSpace.DbConn();

        System.Data.DataSet ds = conn.GetDataSet(client_sql, "menuTable");
        System.Data.DataTable menu_Table = ds.Tables["menuTable"];
        if ((menu_Table != null) && (menu_Table.Rows.Count > 0))
        {
            user_name = menu_Table.Rows[0]["name"].ToString();
            user_dept = menu_Table.Rows[0]["userdept"].ToString();
            user_position_all_code = menu_Table.Rows[0]["position_all_code"].ToString();
            user_assist_position_all_code = menu_Table.Rows[0]["assist_position_all_code"].ToString();
            // An empty code would turn the pattern 'code_%' into '_%', which matches every
            // position code of one or more characters, so the default is put back.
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
    /// Returns 1 when the client with this cid passes any of the view rules, else 0. The right
    /// outer joins keep the CRM_client row even when its owner has no userinf or mis_position
    /// match, so the rules that test only the client still apply.
    /// </summary>
    int get_client_info_view_popedom(string client_id)
    {
        int view_popedom = 0;
        // The rules are: the client is unprotected (status '0'); it is protected and owned by the
        // user; the user name or either position code appears in the comma-wrapped edit or check
        // lists, so ',u1,u2,' matches '%,u2,%'; or the owner's position code starts with one of
        // the user's codes plus at least one more character, since '_' needs a character. For
        // example, 'A01_%' matches 'A0105' but not 'A01'.
        string sql = "SELECT CRM_client.cid FROM mis_position RIGHT OUTER JOIN userinf ON mis_position.inner_id = userinf.position_inner_id RIGHT OUTER JOIN CRM_client ON userinf.username = CRM_client.cUsername where CRM_client.cid='"+SqlValue(client_id)+"' and (CRM_client.client_protect_status='0' or (CRM_client.client_protect_status='1' and CRM_client.cUsername='"+SqlValue(user_username)+"') or CRM_client.edit_username like '%,"+SqlValue(user_username)+",%' or CRM_client.edit_position_code like '%,"+SqlValue(user_position_all_code)+",%' or CRM_client.edit_position_code like '%,"+SqlValue(user_assist_position_all_code)+",%' or CRM_client.check_username like '%,"+SqlValue(user_username)+",%' or CRM_client.check_position_code like '%,"+SqlValue(user_position_all_code)+",%' or CRM_client.check_position_code like '%,"+SqlValue(user_assist_position_all_code)+",%' or mis_position.position_all_code like '"+SqlValue(user_position_all_code)+"_%' or mis_position.position_all_code like '" + SqlValue(user_assist_position_all_code) + "_%')";
        DbConnNameSpace.DbConn conn = new DbConnNameSpace.DbConn();
        System.Data.DataSet ds = conn.GetDataSet(sql, "menuTable");
        System.Data.DataTable menu_Table = ds.Tables["menuTable"];
        if (menu_Table.Rows.Count > 0)
        {
            view_popedom = 1;
        }
        return view_popedom;
    }
    /// <summary>
    /// Looks up the client's c_flow_id from its cid, then binds each active binding for that flow
    /// id to Repeater1, joined with scm_product_list for product details and sorted by product
    /// code. The right outer join keeps bindings whose code has no product-list entry, with those
    /// columns empty. The row count goes to tr_num and the flow id to the belong_client_flow_id
    /// hidden field, which the post handlers read back. If no client matches, the flow id stays
    /// empty and the query looks for an empty flow id.
    /// </summary>
    void searchOrders( string client_id)
    {
        string client_flow_id = "";
        HtmEndNameSpace.HtmEnd htmend = new HtmEndNameSpace.HtmEnd();
        if (client_id+"CS" == "CS")
        {
            htmend.GetHtmEnd("客户ID参数传入错误！");
        }
        DbConnNameSpace.DbConn conn = new DbConnNameSpace.DbConn();
        string client_id_str = "select c_flow_id from CRM_client where cid='" + SqlValue(client_id) + "'";
        System.Data.DataSet ds_1 = conn.GetDataSet(client_id_str, "client_codeTable");
        System.Data.DataTable menu_Table_1 = ds_1.Tables["client_codeTable"];
        if ((menu_Table_1 != null) && (menu_Table_1.Rows.Count > 0))
        {
            client_flow_id = menu_Table_1.Rows[0]["c_flow_id"].ToString();
        }
        /////搜索结果集
        string sqlStr = "SELECT crm_client_product_inf.product_code, scm_product_list.product_spec, scm_product_list.product_unit, scm_product_list.assist_info, scm_product_list.product_name, scm_product_list.buildup_materiel, crm_client_product_inf.id,crm_client_product_inf.demanded_quantity FROM scm_product_list RIGHT OUTER JOIN crm_client_product_inf ON scm_product_list.product_code = crm_client_product_inf.product_code where crm_client_product_inf.bind_status='0' and crm_client_product_inf.belong_client_flow_id='" + SqlValue(client_flow_id) + "' order by crm_client_product_inf.product_code asc";
        
        System.Data.DataSet ds = conn.GetDataSet(sqlStr, "menuTable");
        System.Data.DataTable menu_Table = ds.Tables["menuTable"];
        tr_num.Value = menu_Table.Rows.Count.ToString();
        belong_client_flow_id.Value = client_flow_id;

        this.Repeater1.DataSource = menu_Table;
        this.Repeater1.DataBind();
    }
    /// <summary>
    /// 字符转成数字（数据格式化）；如果非数字，则显示0
    /// </summary>
    /// <param name="info"></param>
    /// <returns></returns>
    public string GetZeroFormat(string info)
    {
        // Normalises a numeric string step by step: null or empty gives "0"; a leading dot gets a
        // 0, so ".5" becomes "0.5"; a trailing dot is dropped, so "5." becomes "5" and "." becomes
        // "0." and then "0"; "-.5" becomes "-0.5"; a value ending in ".000001" loses that text, so
        // "3.000001" becomes "3".
        if (info+"CS" == "CS")
        {
            info = "0";
        }
        if ((info.Length > 0) && (Left(info, 1) == "."))
        {
            info = "0" + info;
        }
        if ((info.Length > 0) && (Right(info, 1) == "."))
        {
            info = Left(info, info.Length - 1);
        }
        if ((info.Length > 1) && (Left(info, 2) == "-."))
        {
            info = "-0." + info.Replace("-.", "");
        }
        if ((info.Length > 6) && (Right(info, 7) == ".000001"))
        {
            // Replace removes every occurrence of ".000001", not only the trailing one that the
            // test checked.
            info = info.Replace(".000001", "");
        }
        return info;
    }
    ////字符串截取函数开始,从左边开始截取
    private String Left(String param, int length)
    {
        // Substring throws when length exceeds the string's length; the callers check Length
        // before calling.
        String result = param.Substring(0, length);
        return result;
    }
    ////字符串截取函数开始,从右边开始截取
    private String Right(String param, int length)
    {
        // Returns the last length characters, so Right("abc.", 1) gives ".".
        String result = param.Substring(param.Length - length, length);
        return result;
    }
    ////SQL字符串值转义，单引号加倍
    private static string SqlValue(string value)
    {
        // Null becomes an empty string, so a missing form field is written as ''. Doubling quotes
        // keeps the value inside its quoted literal, so a'b becomes a''b.
        if (value == null)
        {
            return "";
        }
        return value.Replace("'", "''");
    }
}
