/*
 * Handles postbacks that release ("give_up") or claim ("use") a comma-separated list of CRM client
 * codes for the user named in the oabusyusername cookie. Page_Load first runs UserEfficacy and
 * loads the user's name and department through get_user_info. It then trims one leading and one
 * trailing comma, builds an OR'd c_flow_id condition and updates CRM_client. When a configuration
 * value equals "是", the matching scm_client_inf rows are also cleared or reassigned. A log row is
 * written and the parent window redirected only when the CRM_client update returns 0.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Linq;

public partial class MIS_crm_client_use_give_up : System.Web.UI.Page
{
    /// <summary>
    /// Read once when the page instance is created; a missing cookie gives "", which get_user_info
    /// still looks up.
    /// </summary>
    protected string user_username = System.Web.HttpContext.Current.Request.Cookies["oabusyusername"] == null ? "" : System.Web.HttpContext.Current.Request.Cookies["oabusyusername"].Value;
    /// <summary>
    /// Filled by get_user_info, together with user_dept; both stay "" when no userinf row matches.
    /// </summary>
    protected string user_name = "";
    protected string user_dept = "";

    #region 页面加载方法
    protected void Page_Load(object sender, EventArgs e)
    {
        new UserEfficacyNameSpace.UserEfficacy().GetUserEfficacy();
        get_user_info(user_username);

        // A first GET only resolves the user; all client changes happen on postback.
        if (!IsPostBack)
        {
            return;
        }

        string client_all_code = Request["client_all_code"];
        string action = Request["action"];

        // null + "CS" is "CS" in C#, so this test passes only when client_all_code is neither null
        // nor empty.
        if (client_all_code + "CS" != "CS")
        {
            // Only one leading comma is removed. A lone "," becomes "" here, and the recheck on
            // the next test keeps Right from running on the empty string.
            if (client_all_code + "CS" != "CS" && Left(client_all_code, 1) == ",")
            {
                client_all_code = Right(client_all_code, client_all_code.Length - 1);
            }

            if (client_all_code + "CS" != "CS" && Right(client_all_code, 1) == ",")
            {
                client_all_code = Left(client_all_code, client_all_code.Length - 1);
            }
        }

        if (client_all_code + "CS" != "CS" && action == "give_up")
        {
            // Quotes are doubled first so the inserted quotes stay delimiters. For example,
            // "A1,B2" becomes A1' or c_flow_id='B2, making the condition (c_flow_id='A1' or
            // c_flow_id='B2').
            string temp_arr = SqlStr(client_all_code).Replace(",", "' or c_flow_id='");

            // Moves cUser_state from '0' to '1' only for rows currently '0', so clients already
            // released are left untouched.
            string strSql = @"update CRM_client set cUser_state='1',cUser='',cUsername='',last_give_up_name='" + SqlStr(user_name) + @"',last_give_up_username='" + SqlStr(user_username) + @"',last_give_up_time='" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + @"',history_time='" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + @"' where (c_flow_id='" + temp_arr + @"') and cUser_state='0'";

            DbConnNameSpace.DbConn con = new DbConnNameSpace.DbConn();
            int result = con.ExecSQL(strSql);

            //修改存销客系统
            AllAroundinfoNameSpace.AllAroundinfo ALLinfo = new AllAroundinfoNameSpace.AllAroundinfo();
            // This setting decides whether the SCM client table is kept in step with the CRM
            // change.
            string is_change_scm = ALLinfo.Get_allaroundinfo(100238, 0);
            if (is_change_scm == "是")//判断是否勾选了同步，勾选之后就放弃客户
            {
                string temp_arr_scm = SqlStr(client_all_code).Replace(",", "' or client_code='");
                // There is no state filter here, so every listed client_code loses its saler even
                // if the CRM update skipped it.
                string strSql_scm = @"update scm_client_inf set main_saler_name='',main_saler='' where client_code='" + temp_arr_scm + @"'";
                con.ExecSQL(strSql_scm);
            }


            // Logging and the success script run only when ExecSQL returned 0; any other value
            // writes no script.
            if (result == 0)
            {
                string s_IP = "";
                // The forwarded address is used only when both HTTP_VIA and HTTP_X_FORWARDED_FOR
                // are present; otherwise REMOTE_ADDR is used.
                if (Request.ServerVariables["HTTP_VIA"] != null && Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != null)
                {
                    s_IP = Request.ServerVariables["HTTP_X_FORWARDED_FOR"].ToString();
                }
                else
                {
                    s_IP = Request.ServerVariables["REMOTE_ADDR"].ToString();
                }

                string strSql2 = "insert mis_action_log (source_sort,source_id,inputor,user_dept,input_time,user_IP,description) Values('CRM操作','','" + SqlStr(user_username) + "','" + SqlStr(user_dept) + "','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + SqlStr(s_IP) + "','" + SqlStr(user_name) + "放弃客户：" + SqlStr(client_all_code) + "')";
                con.ExecSQL(strSql2);

                // Shows the alert, then reloads the parent frame at client_use_management.aspx.
                Response.Write("<script type=\"text/javascript\" language=\"javascript\">alert('放弃客户成功！');window.parent.location.href='client_use_management.aspx';</script>");
            }
        }

        if (client_all_code + "CS" != "CS" && action == "use")
        {
            string temp_arr = SqlStr(client_all_code).Replace(",", "' or c_flow_id='");

            // The reverse transition, '1' to '0', applies only to unclaimed rows and assigns them
            // to the current user.
            string strSql = @"update CRM_client set cUser_state='0',cUser='" + SqlStr(user_name) + @"',cUsername='" + SqlStr(user_username) + @"',last_use_name='" + SqlStr(user_name) + @"',last_use_username='" + SqlStr(user_username) + @"',last_use_time='" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + @"',history_time='" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + @"' where (c_flow_id='" + temp_arr + @"') and cUser_state='1'";

            DbConnNameSpace.DbConn con = new DbConnNameSpace.DbConn();
            int result = con.ExecSQL(strSql);

            //修改存销客系统
            AllAroundinfoNameSpace.AllAroundinfo ALLinfo = new AllAroundinfoNameSpace.AllAroundinfo();
            string is_change_scm = ALLinfo.Get_allaroundinfo(100238, 0);
            if (is_change_scm == "是")//判断是否勾选了同步，勾选之后就领用客户
            {
                string temp_arr_scm = SqlStr(client_all_code).Replace(",", "' or client_code='");
                // The subquery limits the SCM update to codes this user now holds with state '0'.
                // It depends on the CRM update above having run first, so codes claimed by others
                // are not reassigned.
                string strSql_scm = @"update scm_client_inf set main_saler_name='" + SqlStr(user_name) + @"',main_saler='" + SqlStr(user_username) + @"' where (client_code='" + temp_arr_scm + @"') and client_code in (select c_flow_id from CRM_client where cUser_state='0' and cUsername='" + SqlStr(user_username) + @"')";
                con.ExecSQL(strSql_scm);
            }


            if (result == 0)
            {
                string s_IP = "";
                if (Request.ServerVariables["HTTP_VIA"] != null && Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != null)
                {
                    s_IP = Request.ServerVariables["HTTP_X_FORWARDED_FOR"].ToString();
                }
                else
                {
                    s_IP = Request.ServerVariables["REMOTE_ADDR"].ToString();
                }

                string strSql2 = "insert mis_action_log (source_sort,source_id,inputor,user_dept,input_time,user_IP,description) Values('CRM操作','','" + SqlStr(user_username) + "','" + SqlStr(user_dept) + "','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + SqlStr(s_IP) + "','" + SqlStr(user_name) + "领用客户：" + SqlStr(client_all_code) + "')";
                con.ExecSQL(strSql2);

                Response.Write("<script type=\"text/javascript\" language=\"javascript\">alert('领用客户成功！');window.parent.location.href='client_use_management.aspx';</script>");
            }
        }



    }
    #endregion

    #region 私有方法
    /// <summary>   
    /// 返回字符串左边的length长度字符   
    /// </summary>   
    private string Left(string param, int length)
    {
        string result = "";

        // An empty string returns "". Otherwise Substring throws ArgumentOutOfRangeException when
        // length exceeds param.Length.
        if (param.Length > 0)
            result = param.Substring(0, length);

        return result;
    }

    /// <summary>   
    /// 返回字符串右边的length长度字符   
    /// </summary>   
    private string Right(string param, int length)
    {
        string result = "";

        // Takes the last length characters, e.g. Right("abc", 2) gives "bc".
        if (param.Length > 0)
            result = param.Substring(param.Length - length, length);

        return result;
    }

    /// <summary>
    /// 转义SQL字符串中的单引号
    /// </summary>
    private string SqlStr(string value)
    {
        if (value == null)
            return "";

        // Doubling each quote keeps the value inside a single-quoted SQL literal; null becomes "".
        return value.Replace("'", "''");
    }
    #endregion

    private void get_user_info(string username)
    {
        string sql = "select name,userdept from userinf where username='" + SqlStr(username) + "'";

        DbConnNameSpace.DbConn conn = new DbConnNameSpace.DbConn();
        // The table name "menuTable" must match the lookup on the next line.
        System.Data.DataSet ds = conn.GetDataSet(sql, "menuTable");

        DataTable dt = ds.Tables["menuTable"];
        // Only the first matching row is used.
        if (dt != null && dt.Rows.Count > 0)
        {
            this.user_name = dt.Rows[0]["name"].ToString();
            this.user_dept = dt.Rows[0]["userdept"].ToString();
        }
    }
}
