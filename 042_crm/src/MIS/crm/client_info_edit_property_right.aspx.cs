/*
 * Serves a page that lists a CRM client's intellectual property records and, on postback, adds,
 * edits or voids one of them. Page_Load reads the user from a cookie, loads their name, department
 * and position codes, and then checks view access through either a popedom code or a SQL query
 * over the client's protection and edit lists. searchOrders then finds the client's flow id,
 * stores it in a hidden field and binds the active records to the repeater. This runs before the
 * postback handlers, because save, edit and delete all read that hidden field. After a write, an
 * action-log row and a redirect follow only when ExecSQL returns 0.
 */
using System;
using System.Linq;
using System.Web;


using System.Data;


using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DbConnNameSpace;

public class MIS_crm_client_info_edit_property_right : System.Web.UI.Page
{
    protected Repeater Repeater1;
    protected HtmlInputText property_right_type;
    protected HtmlInputText property_right_remark;
    protected HtmlTextArea property_right_pic_1;
    protected HtmlInputHidden property_right_code;
    protected HtmlInputHidden tr_num;
    protected HtmlInputHidden cid;
    protected HtmlInputHidden belong_client_flow_id;
    protected HtmlForm form1;

    /// <summary>
    /// Built when the page object is constructed, from the current request's cookie. It is empty
    /// when the cookie is absent, and single quotes are doubled so the value can sit inside SQL
    /// literals.
    /// </summary>
    protected string user_username = SqlText(HttpContext.Current.Request.Cookies["oabusyusername"] == null ? "" : HttpContext.Current.Request.Cookies["oabusyusername"].Value);
    protected string user_name = "";
    protected string user_dept = "";
    /// <summary>
    /// The same placeholder is written back in get_user_info when the database value is empty, so
    /// the LIKE patterns in the view check are never built from an empty code.
    /// </summary>
    protected string user_assist_position_all_code = "jalnevik2015";
    protected string user_position_all_code = "jalnevik2015";
    protected string table_info="";
    /// <summary>
    /// Holds the flow id generated by save_info for the new row, which is reused in the action log.
    /// </summary>
    protected string property_right_flow_id = "";
        protected void Page_Load(object sender, EventArgs e)
    {
        new UserEfficacyNameSpace.UserEfficacy().GetUserEfficacy();
        FilterWordNameSpace.FilterWord myFilterWord = new FilterWordNameSpace.FilterWord();
        HtmEndNameSpace.HtmEnd myHtmEnd = new HtmEndNameSpace.HtmEnd();
        string client_id = myFilterWord.GetFilterWord(Request.QueryString["client_id"]);
            // The test `x + "CS" == "CS"` is true when x is null or empty, because concatenating
            // null with a string yields just that string; the same idiom recurs throughout the
            // file.
            if (client_id + "CS" == "CS")
            { myHtmEnd.GetHtmEnd("客户ID参数传入错误！"); }
            if (client_id.Length > 20)
        { myHtmEnd.GetHtmEnd("参数非法赋值！"); }
        get_user_info(user_username);
        //检查是否有查看客户权限
        UserPopedomNameSpace.UserPopedom myUserPopedom = new UserPopedomNameSpace.UserPopedom();
        // A result of 1 or more grants view access outright and skips the per-client query.
        int user_is_csb = myUserPopedom.Get_userpopedom("19.101724");
        int client_info_view_popedom = 0;
        if (user_is_csb < 1)
        {
            client_info_view_popedom = get_client_info_view_popedom(client_id);
        }
        else
        { client_info_view_popedom = 1; }
        if (client_info_view_popedom < 1)
        { myHtmEnd.GetHtmEnd("无查看该客户权限，请先开通101724权限或取消该客户的保护状态！"); }
        // The client id is kept in a hidden field so that the postback handlers can read it back
        // from Request.Form["cid"] when they build the redirect URL.
        cid.Value = client_id;
        searchOrders(client_id);
        //判断是否回发  
        if (IsPostBack)
        {
            // The listing has already been bound before the chosen action runs. Any submit_str
            // value other than add, edit or delete only re-displays the list.
            string act_str = Request.Form["submit_str"];
            if (act_str == "add")
            { save_info(); }
            else if (act_str == "edit")
            { edit_info(); }
            else if (act_str == "delete")
            { delete_info(); }
        }

    }

    /// <summary>
    /// 检查是否有查看客户信息权限
    /// </summary>
    /// <returns></returns>
    private int get_client_info_view_popedom(string client_id)
    {
        int get_client_info_view_popedom = 0;
        // A row comes back, and view is granted, when any of these holds: the client is
        // unprotected; it is protected and owned by this user; the user appears in the
        // comma-wrapped edit_username list; one of the user's position codes is in
        // edit_position_code; or the owner's position code starts with one of the user's codes
        // plus at least one more character. Example: with user code "01", owner code "0103"
        // matches '01_%', but "01" alone does not. The right outer joins keep the client row even
        // when the owner has no userinf or mis_position row.
        string get_client_info_view_popedomSQL = "SELECT CRM_client.cid FROM mis_position RIGHT OUTER JOIN userinf ON mis_position.inner_id = userinf.position_inner_id RIGHT OUTER JOIN CRM_client ON userinf.username = CRM_client.cUsername where CRM_client.cid='" + client_id + "' and (CRM_client.client_protect_status='0' or (CRM_client.client_protect_status='1' and cUsername='" + user_username + "') or CRM_client.edit_username like '%," + user_username + ",%' or CRM_client.edit_position_code like '%," + user_position_all_code + ",%' or CRM_client.edit_position_code like '%," + user_assist_position_all_code + ",%' or mis_position.position_all_code like '" + user_position_all_code + "_%' or mis_position.position_all_code like '" + user_assist_position_all_code + "_%')";
        DbConn myconn = new DbConn();
        DataSet ds = myconn.GetDataSet(get_client_info_view_popedomSQL, "menuTable");
        DataTable dt = ds.Tables["menuTable"];
        if (dt.Rows.Count > 0)
        { get_client_info_view_popedom = 1; }
        return get_client_info_view_popedom;
    }


    private void save_info()
    {
        FilterWordNameSpace.FilterWord myFilterWord = new FilterWordNameSpace.FilterWord();
        int show_alert = 0; //是否提示错误
        string contact_name = myFilterWord.GetFilterWord(Request.Form["contact_name"]);
        string cid = Request.Form["cid"];
        string belong_client_flow_id = SqlText(this.belong_client_flow_id.Value);
        HtmEndNameSpace.HtmEnd myHtmEnd = new HtmEndNameSpace.HtmEnd();
        if (belong_client_flow_id + "CS" == "CS")
        { myHtmEnd.GetHtmEnd("未保存客户基本信息，请先保存客户基本信息！"); }
        DbConn myconn = new DbConn();
        if (show_alert == 0)
        {
            HtmlToNtextNameSpace.HtmlToNtext myHtmlToNtext = new HtmlToNtextNameSpace.HtmlToNtext();
            OrderFlowIdNameSpace.OrderFlowId myOrderFlowId = new OrderFlowIdNameSpace.OrderFlowId();
            string belong_client_name = get_belong_client_name(belong_client_flow_id);
            // A fresh flow id is requested for each insert, before the SQL is built, so the same
            // id can go into both the record and the log.
            property_right_flow_id = myOrderFlowId.Get_flow_id(user_username, "crm_client_property_right_inf");
            string property_right_type = myFilterWord.GetFilterWord(Request.Form["property_right_type"]);
            string property_right_remark = myFilterWord.GetFilterWord(Request.Form["property_right_remark"]);
            string property_right_pic_1 = SqlText(Request.Form["property_right_pic_1"]);
            string para_str = "";
            string value_str = "";
            // Only custom_field_1 to custom_field_20 that are non-empty after GetNtext are added.
            // Example: if fields 3 and 7 hold "a" and "b", then para_str is
            // ",custom_field_3,custom_field_7" and value_str is ",'a','b'".
            for (int i = 1; i <= 20; i++)
            {
                if (myHtmlToNtext.GetNtext(Request.Form["custom_field_" + i]) + "CS" != "CS")
                {
                    para_str = para_str + ",custom_field_" + i + "";
                    value_str = value_str + ",'" + myHtmlToNtext.GetNtext(Request.Form["custom_field_" + i]) + "'";
                }
            }
            if (para_str + "CS" != "CS")
            {
                // Drops the leading comma that the loop always puts first, turning
                // ",custom_field_3" into "custom_field_3". The trailing-comma check that follows
                // never fires for strings built by this loop.
                if (Left(para_str, 1) == ",")
                { para_str = Right(para_str, para_str.Length - 1); }
                if (Right(para_str, 1) == ",")
                { para_str = Left(para_str, para_str.Length - 1); }
            }
            if (value_str + "CS" != "CS")
            {

                if (Left(value_str, 1) == ",")
                { value_str = Right(value_str, value_str.Length - 1); }

                if (Right(value_str, 1) == ",")
                { value_str = Left(value_str, value_str.Length - 1); }
            }
            string save_complain_infoSQL = "";
            // With no custom fields, the second form ends the column list at property_right_pic_1,
            // so the statement has no dangling comma or empty value list.
            if (para_str + "CS" != "CS" )
            {
                save_complain_infoSQL = "insert into crm_client_property_right_inf (belong_client_flow_id, belong_client_name, property_right_flow_id, property_right_type, property_right_remark, property_right_pic_1," + para_str + ") values ('" + belong_client_flow_id + "','" + belong_client_name + "','" + property_right_flow_id + "','" + property_right_type + "','" + property_right_remark + "','" + property_right_pic_1 + "'," + value_str + ");";
            }
                else 
            {
            save_complain_infoSQL = "insert into crm_client_property_right_inf (belong_client_flow_id, belong_client_name, property_right_flow_id, property_right_type, property_right_remark, property_right_pic_1) values ('" + belong_client_flow_id + "','" + belong_client_name + "','" + property_right_flow_id + "','" + property_right_type + "','" + property_right_remark + "','" + property_right_pic_1 + "');";
            }

            int checkvalue = myconn.ExecSQL(save_complain_infoSQL);
            if (checkvalue == 0)
            {
                // X-Forwarded-For is used only when both the Via and X-Forwarded-For headers are
                // present; otherwise REMOTE_ADDR is logged.
                string ip = SqlText((Request.ServerVariables["HTTP_VIA"] != null && Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != null) ? Request.ServerVariables["HTTP_X_FORWARDED_FOR"].ToString() : Request.ServerVariables["REMOTE_ADDR"].ToString());
                // The log description joins the user's name, the action word, the new flow id and
                // the posted contact_name.
                string Insert_ActionLogSql = "insert mis_action_log (source_sort,source_id,inputor,user_dept,input_time,user_IP,description) Values('CRM操作','" + property_right_flow_id + "','" + user_username + "','" + SqlText(user_dept) + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + ip + "','" + SqlText(user_name) + "新增知识产权：" + property_right_flow_id + "" + contact_name + "')";
                myconn.ExecSQL(Insert_ActionLogSql);
                myHtmEnd.GetAlertUrl("知识产权保存成功！", "client_info_edit_property_right.aspx?client_id=" + cid);
            }
        }
    }

    private void edit_info()
    {
        FilterWordNameSpace.FilterWord myFilterWord = new FilterWordNameSpace.FilterWord();
        int show_alert = 0; //是否提示错误
        // property_right_code comes from the form and names the record chosen on the page.
        string property_right_code = SqlText(Request.Form["property_right_code"]);
        string cid = Request.Form["cid"];
        HtmEndNameSpace.HtmEnd myHtmEnd = new HtmEndNameSpace.HtmEnd();
        // An empty code triggers an alert, and show_alert then blocks the update.
        if (property_right_code + "CS" == "CS")
        {
            show_alert = 1; myHtmEnd.GetAlert("知识产权：“" + property_right_code + "”不存在或参数传入错误！请重新修改。");
        }
        if (show_alert == 0)
        {
            HtmlToNtextNameSpace.HtmlToNtext myHtmlToNtext = new HtmlToNtextNameSpace.HtmlToNtext();
            string property_right_type = myFilterWord.GetFilterWord(Request.Form["property_right_type"]);
            string property_right_remark = myFilterWord.GetFilterWord(Request.Form["property_right_remark"]);
            string property_right_pic_1 = SqlText(Request.Form["property_right_pic_1"]);
            string save_complain_infoSQL = "";

            // The WHERE clause matches on both the record's flow id and the client flow id held in
            // the hidden field. A code that belongs to a different client therefore updates
            // nothing.
            save_complain_infoSQL = "update crm_client_property_right_inf set property_right_type='" + property_right_type + "',property_right_remark='" + property_right_remark + "',property_right_pic_1='" + property_right_pic_1 + "' where property_right_flow_id='" + property_right_code + "' and belong_client_flow_id='" + SqlText(this.belong_client_flow_id.Value) + "'";
            DbConn myconn = new DbConn();
                int checkvalue = myconn.ExecSQL(save_complain_infoSQL);
            if (checkvalue == 0)
            {
                string ip = SqlText((Request.ServerVariables["HTTP_VIA"] != null && Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != null) ? Request.ServerVariables["HTTP_X_FORWARDED_FOR"].ToString() : Request.ServerVariables["REMOTE_ADDR"].ToString());
                string Insert_ActionLogSql = "insert mis_action_log (source_sort,source_id,inputor,user_dept,input_time,user_IP,description) Values('CRM操作','" + property_right_code + "','" + user_username + "','" + SqlText(user_dept) + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + ip + "','" + SqlText(user_name) + "编辑知识产权：" + property_right_code + "')";
                myconn.ExecSQL(Insert_ActionLogSql);
                myHtmEnd.GetAlertUrl("知识产权编辑成功！", "client_info_edit_property_right.aspx?client_id=" + cid);
                    }
        }
    }

    private void delete_info()
    {
        int show_alert = 0; //是否提示错误
        string property_right_code = SqlText(Request.Form["property_right_code"]);
        string belong_client_flow_id = Request.Form["belong_client_flow_id"];
        string cid = Request.Form["cid"];
        HtmEndNameSpace.HtmEnd myHtmEnd = new HtmEndNameSpace.HtmEnd();
        if (property_right_code + "CS" == "CS")
        {
            show_alert = 1; myHtmEnd.GetAlert("知识产权：“" + property_right_code + "”不存在或参数传入错误！请重新修改。");
        }
        if (show_alert == 0)
        {
             // Voiding is a soft delete: it sets property_right_status to 0, and searchOrders
             // lists only status 1. The row stays in the table with the same code-and-client guard
             // as edit_info.
             string delete_info_str = "update crm_client_property_right_inf set property_right_status=0 where property_right_flow_id='" + property_right_code + "' and belong_client_flow_id='" + SqlText(this.belong_client_flow_id.Value) + "'";
            DbConn myconn = new DbConn();
            int checkvalue = myconn.ExecSQL(delete_info_str);
            if (checkvalue == 0)
            {
                string ip = SqlText((Request.ServerVariables["HTTP_VIA"] != null && Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != null) ? Request.ServerVariables["HTTP_X_FORWARDED_FOR"].ToString() : Request.ServerVariables["REMOTE_ADDR"].ToString());
                string Insert_ActionLogSql = "insert mis_action_log (source_sort,source_id,inputor,user_dept,input_time,user_IP,description) Values('CRM操作','" + property_right_code + "','" + user_username + "','" + SqlText(user_dept) + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + ip + "','" + SqlText(user_name) + "作废知识产权：" + property_right_code + "')";
                myconn.ExecSQL(Insert_ActionLogSql);
                myHtmEnd.GetAlertUrl("作废知识产权成功！", "client_info_edit_property_right.aspx?client_id=" + cid);
            }
        }
    }

    //显示知识产权
    private void searchOrders(string client_id)
    {
        string belong_client_flow_id = "";
        HtmEndNameSpace.HtmEnd myHtmEnd = new HtmEndNameSpace.HtmEnd();
        if (client_id + "CS" == "CS")
        { myHtmEnd.GetHtmEnd("客户ID参数传入错误！"); }
        DbConn myconn = new DbConn();

        // Maps the public cid to the client's internal c_flow_id; only the first row is used.
        string get_client_codeSQL = "select c_flow_id from CRM_client where cid='" + client_id + "'";
        DataSet client_codeSet = myconn.GetDataSet(get_client_codeSQL, "client_codeTable");
        DataTable codeTable = client_codeSet.Tables["client_codeTable"];
        if (codeTable != null && codeTable.Rows.Count > 0)
        {
            belong_client_flow_id = codeTable.Rows[0]["c_flow_id"].ToString();
        }
        if (belong_client_flow_id + "CS" == "CS")
        { myHtmEnd.GetHtmEnd("无该客户信息！"); }
        // Written on every request, including postbacks, so save, edit and delete read a value
        // resolved from the current client_id query string.
        this.belong_client_flow_id.Value = belong_client_flow_id;
        string select_complainsql = "select * from crm_client_property_right_inf where belong_client_flow_id='" + belong_client_flow_id + "' and property_right_status=1 order by id desc";
        DataSet ds2 = myconn.GetDataSet(select_complainsql, "menuTable");
        DataTable dt2 = ds2.Tables["menuTable"];
        // tr_num holds the number of active rows bound to the repeater.
        tr_num.Value = dt2.Rows.Count.ToString();
        Repeater1.DataSource = dt2;
        Repeater1.DataBind();
    }



    /// <summary>
    /// 获取员工信息
    /// </summary>
    /// <returns></returns>
    private void get_user_info(string username)
    {

        // When no row is found, the user's name and department stay empty and both position codes
        // keep the placeholder.
        string get_user_infoSQL = "select name,userdept,position_all_code,assist_position_all_code from userinf_view where username='" + username + "'";
        DbConn myconn = new DbConn();
        DataSet userDataSet = myconn.GetDataSet(get_user_infoSQL, "menuTable");
        DataTable userInfoTable = userDataSet.Tables["menuTable"];
        if (userInfoTable != null && userInfoTable.Rows.Count > 0)
        {
            user_name = userInfoTable.Rows[0]["name"].ToString();
            user_dept = userInfoTable.Rows[0]["userdept"].ToString();
            user_position_all_code = userInfoTable.Rows[0]["position_all_code"].ToString();
            user_assist_position_all_code = userInfoTable.Rows[0]["assist_position_all_code"].ToString();
            if (user_assist_position_all_code + "CS" == "CS")
            { user_assist_position_all_code = "jalnevik2015"; }
            if (user_position_all_code + "CS" == "CS")
            { user_position_all_code = "jalnevik2015"; }
        }
    }


    /// <summary>
    /// 获取客户名称
    /// </summary>
    /// <returns></returns>
    private string get_belong_client_name(string client_code)
    {
        string belong_client_name = "";
        // Returns the client's cCompany, or an empty string when no client has that flow id.
        // save_info stores the result as belong_client_name.
        string get_belong_client_nameSQL = "select cCompany from CRM_client where c_flow_id='" + client_code + "'";
        DbConn myconn = new DbConn();
        DataSet clientDataSet = myconn.GetDataSet(get_belong_client_nameSQL, "menuTable");
        DataTable clientInfoTable = clientDataSet.Tables["menuTable"];
        if (clientInfoTable != null && clientInfoTable.Rows.Count > 0)
        {
            belong_client_name = clientInfoTable.Rows[0]["cCompany"].ToString();
        }
        return belong_client_name;
    }


    protected void Repeater1_ItemDataBound(Object Sender, RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            e.Item.FindControl("show_inputor_td");
        }
    }

    /// <summary>
    /// 取子段左边值
    /// </summary>
    /// <param name="param"></param>
    /// <param name="length"></param>
    /// <returns></returns>
    private string Left(string param, int length)
    {
        //left为自定义属性.指取字符串左边为length的值 
        string result = param.Substring(0, length);
        return result;
    }

    /// <summary>
    /// 取子段右边边值
    /// </summary>
    private string Right(string param, int length)
    {
        //right为自定义属性.指取字符串右边为length的值 
        string result = param.Substring(param.Length - length, length);
        return result;
    }

    /// <summary>
    /// 转义SQL字符串中的单引号
    /// </summary>
    private static string SqlText(string value)
    {
        // Doubles each single quote, so O'Neil becomes O''Neil inside a SQL literal. A null input
        // is returned as null.
        return value == null ? null : value.Replace("'", "''");
    }
}
