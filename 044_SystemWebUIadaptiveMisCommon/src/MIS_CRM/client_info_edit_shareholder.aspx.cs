/*
 * Serves a page that lists and maintains the shareholders recorded against one CRM client,
 * identified by client_id in the query string. Each request checks the id, loads the signed-in
 * user's name, department and position codes, and decides whether the user may see this client.
 * Access comes either from permission code "19.101724" or from the protection and ownership rules
 * in the client query. It then resolves the client's flow id into the belong_client_flow_id hidden
 * field and binds the active shareholders to Repeater1. On postback, the form value submit_str
 * picks add, edit or delete; these handlers read the hidden field value that searchOrders has just
 * written, so that call must stay ahead of them.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using DbConnNameSpace;
using UserPopedomNameSpace;
using OrderFlowIdNameSpace;
using HtmEndNameSpace;
using HtmlToNtextNameSpace;
using FilterWordNameSpace;


/// <summary>
/// Code-behind page whose protected control fields are bound to the markup by name; the string
/// fields carry per-request user data that Page_Load and the handlers share.
/// </summary>
public class MIS_crm_client_info_edit_shareholder : System.Web.UI.Page
{
    protected Repeater Repeater1;
    protected HtmlInputText contact_name;
    protected HtmlInputText contact_share_proportion;
    protected HtmlInputText contact_tel;
    protected HtmlInputText contact_mobile;
    protected HtmlInputText contact_email;
    protected HtmlInputText contact_qq;
    protected HtmlInputText contact_weixin;
    protected HtmlInputText contact_card_no;
    protected HtmlInputText contact_address;
    protected HtmlInputText contact_note;
    protected HtmlTextArea contact_pic_1;
    protected HtmlTextArea contact_pic_2;
    protected HtmlInputHidden contact_code;
    protected HtmlInputHidden tr_num;
    protected HtmlInputHidden cid;
    protected HtmlInputHidden belong_client_flow_id;
    protected HtmlForm form1;

    /// <summary>
    /// Read while the page is constructed, before Page_Load, from the oabusyusername cookie; a
    /// missing cookie gives an empty user name, and single quotes are doubled because the value is
    /// spliced into several SQL strings.
    /// </summary>
    protected string user_username = SqlSafe(HttpContext.Current.Request.Cookies["oabusyusername"] == null ? "" : HttpContext.Current.Request.Cookies["oabusyusername"].Value);
    protected string user_name = "";
    protected string user_dept = "";
    /// <summary>
    /// Both position codes start from this preset value and keep it when get_user_info finds no
    /// user row or an empty code, so the LIKE patterns in get_client_info_view_popedom never
    /// receive an empty code.
    /// </summary>
    protected string user_assist_position_all_code = "jalnevik2015";
    protected string user_position_all_code = "jalnevik2015";
    protected string table_info = "";
    /// <summary>
    /// Set by save_info to the id generated for the new shareholder, then used in both its insert
    /// and its log row.
    /// </summary>
    protected string contact_flow_id = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        new UserEfficacyNameSpace.UserEfficacy().GetUserEfficacy();
        FilterWord FilterWordSql = new FilterWord();
        HtmEnd HtmEndSql = new HtmEnd();

        string client_id = FilterWordSql.GetFilterWord(Request.QueryString["client_id"]); 

        // Appending "CS" and comparing with "CS" is this file's test for a null or empty string,
        // since null + "CS" is also "CS".
        if (client_id + "CS" == "CS")
        {
            HtmEndSql.GetHtmEnd("股东ID参数传入错误！");
        }
        // Ids longer than 20 characters are refused here, before any query is built from them.
        if (client_id.Length > 20)
        {
            HtmEndSql.GetHtmEnd("参数非法赋值！");
        }

        // Must run before the permission check, because get_client_info_view_popedom builds its
        // query from the user name and the position codes this call fills in.
        get_user_info(user_username);

        UserPopedom userpopedom = new UserPopedom();
        int userpopedomopen = userpopedom.Get_userpopedom("19.101724");
        int show_this_client_info = 0;

        // A result below 1 from Get_userpopedom hands the decision to the per-client query; any
        // higher value grants view for every client.
        if (userpopedomopen < 1)
        {
            show_this_client_info = get_client_info_view_popedom(client_id);
        }
        else
        {
            show_this_client_info = 1;
        }

        if (show_this_client_info < 1)
        {
            HtmEndSql.GetHtmEnd("无查看该股东权限，请先开通101724权限或取消该客户的保护状态！");
        }

        // Keeps the client id in the form so the handlers can rebuild the return URL from
        // Request.Form["cid"].
        cid.Value = client_id;

        // Runs on every request, postbacks included, so the list is bound and
        // belong_client_flow_id is set from the server-side lookup before any handler reads it.
        searchOrders(client_id);

        // submit_str holds one value, so at most one handler runs per request; a missing or
        // unknown value just redisplays the list.
        if (IsPostBack)
        {
            string act = Request.Form["submit_str"];

            if (act == "add")
            {
                save_info();
            }

            if (act == "edit")
            {
                edit_info();
            }

            if (act == "delete")
            {
                delete_info();
            }
        }
    }

    /// <summary>
    /// Returns 1 when the client query yields at least one row, else 0. A row appears when the
    /// client is unprotected (status '0'), is protected but owned by this user, lists the user in
    /// the comma-wrapped edit_username, lists the user's position code in edit_position_code, or
    /// when the owner's position code extends the user's main or assist code by at least one
    /// character. For example, user code "001" matches an owner with "001002" through "001_%", but
    /// that rule does not match an owner whose code is exactly "001".
    /// </summary>
    private int get_client_info_view_popedom(string client_id)
    {
        int show_this_client_info = 0;

        // The right outer joins keep the client row even when its owner has no user or position
        // record; then only the status, owner and edit-list conditions can grant access, since the
        // null position_all_code matches no LIKE.
        string menusql = "SELECT CRM_client.cid FROM mis_position RIGHT OUTER JOIN userinf ON mis_position.inner_id = userinf.position_inner_id RIGHT OUTER JOIN CRM_client ON userinf.username = CRM_client.cUsername where CRM_client.cid='" + client_id + "' and (CRM_client.client_protect_status='0' or (CRM_client.client_protect_status='1' and cUsername='" + user_username + "') or CRM_client.edit_username like '%," + user_username + ",%' or CRM_client.edit_position_code like '%," + user_position_all_code + ",%' or CRM_client.edit_position_code like '%," + user_assist_position_all_code + ",%' or mis_position.position_all_code like '" + user_position_all_code + "_%' or mis_position.position_all_code like '" + user_assist_position_all_code + "_%')";

        DbConn MyConn = new DbConn();
        DataSet dsm = MyConn.GetDataSet(menusql, "menuTable");
        DataTable table = dsm.Tables["menuTable"];

        if (table.Rows.Count > 0)
        {
            show_this_client_info = 1;
        }

        return show_this_client_info;
    }

    /// <summary>
    /// Adds one shareholder to the client held in belong_client_flow_id: it stops when that field
    /// is empty, rejects a name already active for the same client, and otherwise inserts the row
    /// and logs it.
    /// </summary>
    private void save_info()
    {
        FilterWord FilterWordSql = new FilterWord();

        int error = 0;
        string contact_name = FilterWordSql.GetFilterWord(Request.Form["contact_name"]);
        string cid = Request.Form["cid"];
        string belong_client_flow_id = SqlSafe(this.belong_client_flow_id.Value);

        HtmEnd HtmEndSql = new HtmEnd();

        // The hidden field is written by searchOrders, so it is empty only when the client lookup
        // found no flow id.
        if (belong_client_flow_id + "CS" == "CS")
        {
            HtmEndSql.GetHtmEnd("未保存股东基本信息，请先保存股东基本信息！");
        }

        // Only active rows (contact_status '1') count as duplicates, so a name whose earlier entry
        // was voided by delete_info can be added again.
        string checksql = "select top 1 contact_name from crm_client_shareholder_inf where contact_name='" + contact_name + "' and belong_client_flow_id='" + belong_client_flow_id + "' and contact_status='1'";
        DbConn MyConn = new DbConn();
        DataSet ds = MyConn.GetDataSet(checksql, "contact_nameTable");
        DataTable table = ds.Tables["contact_nameTable"];
        if (table != null && table.Rows.Count > 0)
        {
            error = 1;
            HtmEndSql.GetAlert("股东：“" + contact_name + "”已存在！请重新修改。");
        }

        // error becomes 1 only when a duplicate was found, which skips the insert; the alert is
        // then the only response.
        if (error == 0)
        {
            HtmlToNtext ReplaceNtext = new HtmlToNtext();

            OrderFlowId OrderFlowIdSql = new OrderFlowId();

            string belong_client_name = get_belong_client_name(belong_client_flow_id);
            // Generated by OrderFlowId for this user and table; the same value goes into the
            // insert and into the log description.
            contact_flow_id = OrderFlowIdSql.Get_flow_id(user_username, "crm_client_shareholder_inf");

            string contact_tel = FilterWordSql.GetFilterWord(Request.Form["contact_tel"]);
            string contact_mobile = FilterWordSql.GetFilterWord(Request.Form["contact_mobile"]);
            string contact_email = FilterWordSql.GetFilterWord(Request.Form["contact_email"]);
            string contact_qq = FilterWordSql.GetFilterWord(Request.Form["contact_qq"]);
            string contact_weixin = FilterWordSql.GetFilterWord(Request.Form["contact_weixin"]);
            string contact_note = FilterWordSql.GetFilterWord(Request.Form["contact_note"]);
            string contact_pic_1 = SqlSafe(Request.Form["contact_pic_1"]);
            string contact_pic_2 = SqlSafe(Request.Form["contact_pic_2"]);
            string contact_card_no = SqlSafe(Request.Form["contact_card_no"]);
            string contact_address = SqlSafe(Request.Form["contact_address"]);
            string contact_share_proportion = SqlSafe(Request.Form["contact_share_proportion"]);

            string custom_field = "";
            string custom_field_value = "";
            // Collects up to 20 optional custom_field_N form values, and only non-empty ones
            // become columns. If only fields 3 and 7 are filled with a and b, custom_field ends as
            // ",custom_field_3,custom_field_7" and custom_field_value as ",'a','b'" before
            // trimming.
            for (int i = 1; i <= 20; i++)
            {
                if (ReplaceNtext.GetNtext(Request.Form["custom_field_" + i]) + "CS" != "CS")
                {
                    custom_field += ",custom_field_" + i;
                    custom_field_value += ",'" + ReplaceNtext.GetNtext(Request.Form["custom_field_" + i]) + "'";
                }
            }
            // Strips the leading comma that every appended item brings, giving
            // "custom_field_3,custom_field_7" and "'a','b'"; Left and Right are only reached for
            // non-empty strings, since Substring would throw on an empty one.
            if (custom_field + "CS" != "CS" && Left(custom_field, 1) == ",")
            {
                custom_field = Right(custom_field, custom_field.Length - 1);
            }
            if (custom_field + "CS" != "CS" && Right(custom_field, 1) == ",")
            {
                custom_field = Left(custom_field, custom_field.Length - 1);
            }
            if (custom_field_value + "CS" != "CS" && Left(custom_field_value, 1) == ",")
            {
                custom_field_value = Right(custom_field_value, custom_field_value.Length - 1);
            }
            if (custom_field_value + "CS" != "CS" && Right(custom_field_value, 1) == ",")
            {
                custom_field_value = Left(custom_field_value, custom_field_value.Length - 1);
            }

            string savesql = "";
            // With no custom fields the column list ends at contact_share_proportion; otherwise
            // the trimmed lists follow it, keeping columns and values in the same order.
            if (custom_field + "CS" != "CS")
            {
                savesql = "insert into crm_client_shareholder_inf (belong_client_flow_id, belong_client_name, contact_flow_id, contact_name, contact_tel, contact_mobile, contact_email, contact_qq, contact_weixin,contact_note,contact_pic_1,contact_pic_2,contact_card_no,contact_address,contact_share_proportion," + custom_field + ") values ('" + belong_client_flow_id + "','" + belong_client_name + "','" + contact_flow_id + "','" + contact_name + "','" + contact_tel + "','" + contact_mobile + "','" + contact_email + "','" + contact_qq + "','" + contact_weixin + "','" + contact_note + "','" + contact_pic_1 + "','" + contact_pic_2 + "','" + contact_card_no + "','" + contact_address + "','" + contact_share_proportion + "'," + custom_field_value + ");";
            }
            else
            {
                savesql = "insert into crm_client_shareholder_inf (belong_client_flow_id, belong_client_name, contact_flow_id, contact_name, contact_tel, contact_mobile, contact_email, contact_qq, contact_weixin,contact_note,contact_pic_1,contact_pic_2,contact_card_no,contact_address,contact_share_proportion) values ('" + belong_client_flow_id + "','" + belong_client_name + "','" + contact_flow_id + "','" + contact_name + "','" + contact_tel + "','" + contact_mobile + "','" + contact_email + "','" + contact_qq + "','" + contact_weixin + "','" + contact_note + "','" + contact_pic_1 + "','" + contact_pic_2 + "','" + contact_card_no + "','" + contact_address + "','" + contact_share_proportion + "');";
            }

            // Logging and the redirect back to the list happen only when ExecSQL returns 0; any
            // other return skips both.
            int result = MyConn.ExecSQL(savesql);
            if (result == 0)
            {
                // X-Forwarded-For is used only when both the Via and X-Forwarded-For headers are
                // present; otherwise the direct remote address is logged.
                string IP = SqlSafe(Request.ServerVariables["HTTP_VIA"] != null && Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != null ? Request.ServerVariables["HTTP_X_FORWARDED_FOR"].ToString() : Request.ServerVariables["REMOTE_ADDR"].ToString());
                // The description concatenates the user's name, the action text, the flow id and
                // the shareholder name with no separator between id and name.
                string log_insert_sql = "insert mis_action_log (source_sort,source_id,inputor,user_dept,input_time,user_IP,description) Values('CRM操作','" + contact_flow_id + "','" + user_username + "','" + SqlSafe(user_dept) + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + IP + "','" + SqlSafe(user_name) + "新增股东：" + contact_flow_id + contact_name + "')";
                MyConn.ExecSQL(log_insert_sql);



                // The URL is rebuilt from the posted cid so the reloaded page lists the client's
                // shareholders again, including the new one.
                HtmEndSql.GetAlertUrl("股东信息保存成功！", "client_info_edit_shareholder.aspx?client_id=" + cid);
            }
        }
    }

    
    /// <summary>
    /// Updates the shareholder chosen by the posted contact_code; name and code must both be
    /// non-empty, or only an alert is raised. Unlike save_info there is no duplicate-name check,
    /// and custom fields are left unchanged.
    /// </summary>
    private void edit_info()
    {
        FilterWord FilterWordSql = new FilterWord();

        int error = 0;

        string contact_name = FilterWordSql.GetFilterWord(Request.Form["contact_name"]);
        string contact_flow_id = SqlSafe(Request.Form["contact_code"]);
        string cid = Request.Form["cid"];

        HtmEnd HtmEndSql = new HtmEnd();

        if (contact_name + "CS" == "CS" || contact_flow_id + "CS" == "CS")
        {
            error = 1;
            HtmEndSql.GetAlert("股东：“" + contact_name + "”不存在或参数传入错误！请重新修改。");
        }

        if (error == 0)
        {
            HtmlToNtext ReplaceNtext = new HtmlToNtext();

            string contact_tel = FilterWordSql.GetFilterWord(Request.Form["contact_tel"]);
            string contact_mobile = FilterWordSql.GetFilterWord(Request.Form["contact_mobile"]);
            string contact_email = FilterWordSql.GetFilterWord(Request.Form["contact_email"]);
            string contact_qq = FilterWordSql.GetFilterWord(Request.Form["contact_qq"]);
            string contact_weixin = FilterWordSql.GetFilterWord(Request.Form["contact_weixin"]);
            string contact_note = FilterWordSql.GetFilterWord(Request.Form["contact_note"]);
            string contact_pic_1 = SqlSafe(Request.Form["contact_pic_1"]);
            string contact_pic_2 = SqlSafe(Request.Form["contact_pic_2"]);
            string contact_card_no = SqlSafe(Request.Form["contact_card_no"]);
            string contact_address = SqlSafe(Request.Form["contact_address"]);
            string contact_share_proportion = SqlSafe(Request.Form["contact_share_proportion"]);

            // The where clause also requires belong_client_flow_id to match the client resolved
            // for this request, so a contact_code of another client's shareholder updates no row.
            string savesql = "update crm_client_shareholder_inf set contact_name='" + contact_name + "',contact_tel='" + contact_tel + "',contact_mobile='" + contact_mobile + "',contact_email='" + contact_email + "',contact_qq='" + contact_qq + "',contact_weixin='" + contact_weixin + "',contact_note='" + contact_note + "',contact_pic_1='" + contact_pic_1 + "',contact_pic_2='" + contact_pic_2 + "',contact_card_no='" + contact_card_no + "',contact_address='" + contact_address + "',contact_share_proportion='" + contact_share_proportion + "' where contact_flow_id='" + contact_flow_id + "' and belong_client_flow_id='" + SqlSafe(this.belong_client_flow_id.Value) + "'";
            DbConn MyConn = new DbConn();
            int result = MyConn.ExecSQL(savesql);
            if (result == 0)
            {
                string IP = SqlSafe(Request.ServerVariables["HTTP_VIA"] != null && Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != null ? Request.ServerVariables["HTTP_X_FORWARDED_FOR"].ToString() : Request.ServerVariables["REMOTE_ADDR"].ToString());
                string log_insert_sql = "insert mis_action_log (source_sort,source_id,inputor,user_dept,input_time,user_IP,description) Values('CRM操作','" + contact_flow_id + "','" + user_username + "','" + SqlSafe(user_dept) + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + IP + "','" + SqlSafe(user_name) + "编辑股东：" + contact_flow_id + contact_name + "')";
                MyConn.ExecSQL(log_insert_sql);

                HtmEndSql.GetAlertUrl("股东信息编辑成功！", "client_info_edit_shareholder.aspx?client_id=" + cid);
            }
        }
    }

    /// <summary>
    /// Voids a shareholder rather than removing it: contact_status becomes 0, which drops it from
    /// the searchOrders list and from the save_info duplicate check while the row itself stays.
    /// </summary>
    private void delete_info()
    {
        int error = 0;

        string contact_flow_id = SqlSafe(Request.Form["contact_code"]);
        string belong_client_flow_id = Request.Form["belong_client_flow_id"];
        string cid = Request.Form["cid"];

        HtmEnd HtmEndSql = new HtmEnd();

        if (contact_flow_id + "CS" == "CS")
        {
            error = 1;
            HtmEndSql.GetAlert("股东：“" + contact_flow_id + "”不存在或参数传入错误！请重新修改。");
        }

        if (error == 0)
        {
            // Restricted to the current client the same way as edit_info, using the server-set
            // hidden field rather than a posted value.
            string deletesql = "update crm_client_shareholder_inf set contact_status=0 where contact_flow_id='" + contact_flow_id + "' and belong_client_flow_id='" + SqlSafe(this.belong_client_flow_id.Value) + "'";
            DbConn MyConn = new DbConn();
            int result = MyConn.ExecSQL(deletesql);

            if (result == 0)
            {
                string IP = SqlSafe(Request.ServerVariables["HTTP_VIA"] != null && Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != null ? Request.ServerVariables["HTTP_X_FORWARDED_FOR"].ToString() : Request.ServerVariables["REMOTE_ADDR"].ToString());
                // The log description holds only the flow id, because no shareholder name is read
                // for a delete.
                string log_insert_sql = "insert mis_action_log (source_sort,source_id,inputor,user_dept,input_time,user_IP,description) Values('CRM操作','" + contact_flow_id + "','" + user_username + "','" + SqlSafe(user_dept) + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + IP + "','" + SqlSafe(user_name) + "作废股东：" + contact_flow_id + "')";
                MyConn.ExecSQL(log_insert_sql);

                HtmEndSql.GetAlertUrl("作废股东成功！", "client_info_edit_shareholder.aspx?client_id=" + cid);
            }
        }
    }

    /// <summary>
    /// Resolves the client's cid to its c_flow_id, stores it in belong_client_flow_id and binds the
    /// active shareholders, sorted by name descending, to Repeater1.
    /// </summary>
    private void searchOrders(string client_id)
    {
        string client_flow_id = "";

        HtmEnd HtmEndSql = new HtmEnd();

        if (client_id + "CS" == "CS")
        {
            HtmEndSql.GetHtmEnd("股东ID参数传入错误！");
        }

        DbConn MyConn = new DbConn();
        // Only the first row's c_flow_id is used if the cid matches more than one client.
        string getsql = "select c_flow_id from CRM_client where cid='" + client_id + "'";
        DataSet ds = MyConn.GetDataSet(getsql, "client_codeTable");
        DataTable table = ds.Tables["client_codeTable"];
        if (table != null && table.Rows.Count > 0)
        {
            client_flow_id = table.Rows[0]["c_flow_id"].ToString();
        }

        if (client_flow_id + "CS" == "CS")
        {
            HtmEndSql.GetHtmEnd("无该股东信息！");
        }

        this.belong_client_flow_id.Value = client_flow_id;

        string menusql = "select * from crm_client_shareholder_inf where belong_client_flow_id='" + client_flow_id + "' and contact_status=1 order by contact_name desc";
        
        DataSet dsm = MyConn.GetDataSet(menusql, "menuTable");
        DataTable table_menu = dsm.Tables["menuTable"];

        // tr_num passes the number of bound rows to the page, 0 when the client has no active
        // shareholders.
        tr_num.Value = table_menu.Rows.Count.ToString();

        Repeater1.DataSource = table_menu;
        Repeater1.DataBind();
    }

    /// <summary>
    /// Fills user_name, user_dept and both position codes from the first matching userinf_view row;
    /// with no row, name and department stay empty and the position codes keep their preset value.
    /// </summary>
    private void get_user_info(string username)
    {
        DbConn MyConn = new DbConn();

        string getsql = "select name,userdept,position_all_code,assist_position_all_code from userinf_view where username='" + username + "'";
        DataSet ds = MyConn.GetDataSet(getsql, "menuTable");
        DataTable table = ds.Tables["menuTable"];
        if (table != null && table.Rows.Count > 0)
        {
            user_name = table.Rows[0]["name"].ToString();
            user_dept = table.Rows[0]["userdept"].ToString();
            user_position_all_code = table.Rows[0]["position_all_code"].ToString();
            user_assist_position_all_code = table.Rows[0]["assist_position_all_code"].ToString();

            // An empty code is swapped for the preset one because the permission pattern code +
            // "_%" would otherwise become "_%" and match every non-empty position_all_code.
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
    /// Supplies the company name stored in the new shareholder row; returns an empty string when no
    /// client has this flow id.
    /// </summary>
    private string get_belong_client_name(string client_code)
    {
        string client_name = "";

        DbConn MyConn = new DbConn();
        string getsql = "select cCompany from CRM_client where c_flow_id='" + client_code + "'";
        DataSet ds = MyConn.GetDataSet(getsql, "menuTable");
        DataTable table = ds.Tables["menuTable"];
        if (table != null && table.Rows.Count > 0)
        {
            client_name = table.Rows[0]["cCompany"].ToString();
        }

        return client_name;
    }

    protected void Repeater1_ItemDataBound(Object sender, RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            e.Item.FindControl("show_inputor_td");
        }
    }

    /// <summary>
    /// Both helpers wrap Substring and throw when length exceeds the string's length; e.g.
    /// Left("abc", 2) gives "ab", and Right(",a", 1) gives "a".
    /// </summary>
    private string Left(string param, int length)
    {
        //left函数的实现，截取字符串param左边length个字符
        return param.Substring(0, length);
    }
    private string Right(string param, int length)
    {
        //right函数的实现，截取字符串param右边length个字符
        return param.Substring(param.Length - length, length);
    }

    /// <summary>
    /// Null stays null, and when concatenated into the SQL strings C# renders it as an empty
    /// string.
    /// </summary>
    private static string SqlSafe(string value)
    {
        //单引号转义，防止SQL注入
        return value == null ? null : value.Replace("'", "''");
    }

}
