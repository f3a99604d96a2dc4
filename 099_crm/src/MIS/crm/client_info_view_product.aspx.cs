/*
 * Shows the products bound to one CRM client. Page_Load validates the client_id request value,
 * loads the current user's name, department and position codes, and grants viewing either through
 * permission code 19.101724 or, failing that, through a per-client SQL check. When access is
 * granted, searchOrders maps the client id to its flow id, binds that client's products with bind
 * status 0 to Repeater1 and stores the row count in tr_num. Every query is built by concatenating
 * strings, with each value first passed through sql_quote.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class MIS_crm_client_info_view_product : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Read when the page object is created; a missing oabusyusername cookie leaves the user name
    /// empty.
    /// </summary>
    protected string user_username = System.Web.HttpContext.Current.Request.Cookies["oabusyusername"] == null ? "" : System.Web.HttpContext.Current.Request.Cookies["oabusyusername"].Value;
    protected string user_name = "";
    protected string user_dept = "";
    /// <summary>
    /// Starts as the same placeholder that get_user_info writes back when the assistant position
    /// column is empty.
    /// </summary>
    protected string user_assist_position_all_code = "jalnevik2015";
    protected string user_position_all_code = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        new UserEfficacyNameSpace.UserEfficacy().GetUserEfficacy();
        string client_id = Request["client_id"];



        HtmEndNameSpace.HtmEnd htmend = new HtmEndNameSpace.HtmEnd();
        // Appending CS and comparing the result with CS is true for both null and empty input,
        // since null concatenates as an empty string.
        if (client_id + "CS" == "CS")
        {
            htmend.GetHtmEnd("客户ID参数传入错误！");
        }
        // Ids longer than 20 characters are rejected before any query uses them.
        if (client_id.Length > 20)
        {
            htmend.GetHtmEnd("参数非法赋值！");
        }


        UserPopedomNameSpace.UserPopedom psp = new UserPopedomNameSpace.UserPopedom();
        int intPopedom = 0;
        intPopedom = psp.Get_userpopedom("19.101724");
        // Must run before get_client_info_view_popedom, because its SQL uses the position codes
        // filled in here.
        get_user_info(user_username);
        int p = 0;
        // A value below 1 means the general viewing permission is absent, so access falls back to
        // the per-client check.
        if (intPopedom < 1)
        {
            p = get_client_info_view_popedom(client_id);
        }
        else
        {
            p = 1;
        }
        if (p < 1)
        {
            htmend.GetHtmEnd("无查看该客户权限，请先开通101724权限或取消该客户的保护状态！");
        }


        

        searchOrders(client_id);
    }
    private static string sql_quote(string value)
    {
        // Doubles single quotes so the value stays inside a quoted SQL literal, e.g. O'Neil
        // becomes O''Neil; null becomes an empty string.
        return value == null ? "" : value.Replace("'", "''");
    }
    private void searchOrders(string client_id)
    {

        string iflow_id = "";

        HtmEndNameSpace.HtmEnd htmend = new HtmEndNameSpace.HtmEnd();
        if (client_id + "CS" == "CS")
        {
            htmend.GetHtmEnd("客户ID参数传入错误！");
        }
        
        DbConnNameSpace.DbConn dbcon4 = new DbConnNameSpace.DbConn();
        // The client row is found by cid, but products are keyed by the client's flow id, so this
        // lookup has to come first.
        string sql_str4 = "select c_flow_id from CRM_client where cid='" + sql_quote(client_id) + "'";
        DataSet MyDataSet4 = dbcon4.GetDataSet(sql_str4, "client_codeTable");
        DataTable client_code_DT = MyDataSet4.Tables["client_codeTable"];
        if (client_code_DT != null && client_code_DT.Rows.Count > 0)
        {
            iflow_id = client_code_DT.Rows[0]["c_flow_id"].ToString();
        }
        if (iflow_id + "CS" == "CS")
        {
            htmend.GetHtmEnd("无该客户信息！");
        }

        // The right outer join keeps every matching product record of the client even when
        // scm_product_list has no row for its code; the catalog columns are then DBNull.
        sql_str4 = "SELECT crm_client_product_inf.product_code, scm_product_list.product_spec, scm_product_list.product_unit, scm_product_list.assist_info, scm_product_list.product_name, scm_product_list.buildup_materiel, crm_client_product_inf.id,crm_client_product_inf.demanded_quantity FROM scm_product_list RIGHT OUTER JOIN crm_client_product_inf ON scm_product_list.product_code = crm_client_product_inf.product_code where crm_client_product_inf.bind_status='0' and crm_client_product_inf.belong_client_flow_id='" + sql_quote(iflow_id) + "' order by crm_client_product_inf.product_code asc";
        MyDataSet4 = dbcon4.GetDataSet(sql_str4, "menuTable");
        DataTable product_code_dt = MyDataSet4.Tables["menuTable"];
        // tr_num passes the row count to the page, e.g. "3" for three product rows.
        tr_num.Value = product_code_dt.Rows.Count.ToString();
        Repeater1.DataSource = product_code_dt;
        Repeater1.DataBind();
    }
    private void get_user_info(string username)
    {
        string sql_str4 = "select name,userdept,position_all_code,assist_position_all_code from userinf_view where username='" + sql_quote(username) + "'";
        DbConnNameSpace.DbConn dbcon4 = new DbConnNameSpace.DbConn();
        DataSet MyDataSet4 = dbcon4.GetDataSet(sql_str4, "menuTable");
        DataTable user_dataTable = MyDataSet4.Tables["menuTable"];
        if (user_dataTable != null && user_dataTable.Rows.Count > 0)
        {
            user_name = user_dataTable.Rows[0]["name"].ToString();
            user_dept = user_dataTable.Rows[0]["userdept"].ToString();
            user_position_all_code = user_dataTable.Rows[0]["position_all_code"].ToString();
            user_assist_position_all_code = user_dataTable.Rows[0]["assist_position_all_code"].ToString();
            // An empty assistant code is replaced because the later pattern would shrink to '_%',
            // which matches any non-empty position code.
            if (user_assist_position_all_code + "CS" == "CS")
            {
                user_assist_position_all_code = "jalnevik2015";
            }
        }
    }
    private int get_client_info_view_popedom(string client_id)
    {
        int p = 0;
        string sql_str;
        string q_username = sql_quote(user_username);
        // The same replacement applies to an empty main position code, for the same reason.
        string q_position = sql_quote(user_position_all_code + "CS" == "CS" ? "jalnevik2015" : user_position_all_code);
        string q_assist_position = sql_quote(user_assist_position_all_code);
        // Access is granted if the client is unprotected, protected but owned by this user, or
        // names the user or one of the user's position codes between commas in its edit or check
        // lists. It is also granted if the owner's position code starts with one of the user's
        // codes and has at least one more character.
        sql_str = "SELECT CRM_client.cid FROM mis_position RIGHT OUTER JOIN userinf ON mis_position.inner_id = userinf.position_inner_id RIGHT OUTER JOIN CRM_client ON userinf.username = CRM_client.cUsername where CRM_client.cid='" + sql_quote(client_id) + "' and (CRM_client.client_protect_status='0' or (CRM_client.client_protect_status='1' and CRM_client.cUsername='" + q_username + "') or CRM_client.edit_username like '%," + q_username + ",%' " + "or CRM_client.edit_position_code like '%," + q_position + ",%' or CRM_client.edit_position_code like '%," + q_assist_position + ",%' or CRM_client.check_username like '%," + q_username + ",%' or CRM_client.check_position_code like '%," + q_position + ",%' or CRM_client.check_position_code like '%," + q_assist_position + ",%' or mis_position.position_all_code like '" + q_position + "_%' or mis_position.position_all_code like '" + q_assist_position + "_%')";
        DbConnNameSpace.DbConn dbcon4 = new DbConnNameSpace.DbConn();
        DataSet MyDataSet4 = dbcon4.GetDataSet(sql_str, "menuTable");
        DataTable user_dataTable = MyDataSet4.Tables["menuTable"];
        // Any matching row grants access; otherwise p stays 0.
        if (user_dataTable.Rows.Count > 0)
        {
            p =  1;
        }
        return p;
    }
}
