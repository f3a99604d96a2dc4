/*
 * Voids a WeChat client real-name application chosen by the id request value. Page_Load checks a
 * permission code, then get_user_info loads the signed-in user's name, department and position
 * codes from userinf_view, using the username from the oabusyusername cookie. When an id is given,
 * delete_info runs. It reads that application's open_id, sets contact_status to '0' on matching
 * client contacts and sets the application's check_status to '4'. Depending on the update result,
 * it then writes an action log row and a redirect script. The log row uses the user fields, so
 * get_user_info must run before delete_info.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Data.SqlClient;
using System.Data.OleDb;
using HtmEndNameSpace;
public class MIS_new_drp_iframe_client_apply_delete : System.Web.UI.Page, IRequiresSessionState
{
    protected HtmlForm form1;

    //申明全局变量
    //员工姓名
    protected string user_username = HttpContext.Current.Request.Cookies["oabusyusername"] == null ? "" : HttpContext.Current.Request.Cookies["oabusyusername"].Value;
    protected string user_name = "";
    protected string user_dept = "";
    /// <summary>
    /// This default is restored when the view row has an empty assist code, and it is kept when no
    /// row matches.
    /// </summary>
    protected string user_assist_position_all_code = "jalnevik2015";
    protected string user_position_all_code = "";


    protected void Page_Load(object sender, EventArgs e)
    {
        UserPopedomNameSpace.UserPopedom userpopedom = new UserPopedomNameSpace.UserPopedom();
        // The permission code 23.102158 must give a value of at least 1, or else HtmEnd.GetHtmEnd
        // is called with the refusal message.
        if (userpopedom.Get_userpopedom("23.102158") < 1)
        {
            new HtmEnd().GetHtmEnd("你未被授权访问本页面，如有需要请联系你的主管领导解决！23.102158微信用户实名认证");
        }
        get_user_info(user_username);

        string id = Request["id"];
        // Appending "" turns a missing id into an empty string, so both absent and empty ids skip
        // delete_info.
        if (id + "" != "")
        {
            delete_info(id);
        }
    }

    private static string SqlEscape(string value)
    {
        // Doubles each single quote so the value can sit inside a quoted SQL literal, and a null
        // value becomes "". For example, O'Neil becomes O''Neil.
        return (value + "").Replace("'", "''");
    }

    /*获取用户相关数据
   */
    private void get_user_info(string username)
    {
        //生成相关的sql语句 
        string strSQL;
        strSQL = "select name,userdept,position_all_code,assist_position_all_code from userinf_view where username='" + SqlEscape(username) + "'";


        DbConnNameSpace.DbConn DataConn = new DbConnNameSpace.DbConn();
        DataSet myDataSet;
        myDataSet = DataConn.GetDataSet(strSQL, "menuTable");
        DataTable MenuDataTable;
        MenuDataTable = myDataSet.Tables["menuTable"];

        // Only the first matching row is used; with no match, user_name and user_dept stay "".
        if (MenuDataTable != null && MenuDataTable.Rows.Count > 0)
        {
            user_name = MenuDataTable.Rows[0]["name"].ToString();
            user_dept = MenuDataTable.Rows[0]["userdept"].ToString();
            user_position_all_code = MenuDataTable.Rows[0]["position_all_code"].ToString();
            user_assist_position_all_code = MenuDataTable.Rows[0]["assist_position_all_code"].ToString();
            if (user_assist_position_all_code + "" == "")
            {
                user_assist_position_all_code = "jalnevik2015";
            }
        }
    }

    private void delete_info(string id)
    {
        HtmEnd objFun = new HtmEnd();
        DbConnNameSpace.DbConn DataConn = new DbConnNameSpace.DbConn();
        DataSet myDataSet;
        string strSQL;
        string oper = "";

        //读取原数据
        strSQL = "select open_id from drp_weixin_client_apply where id='" + SqlEscape(id) + "';";
        myDataSet = DataConn.GetDataSet(strSQL, "menuTable");
        DataTable MenuDataTable;
        MenuDataTable = myDataSet.Tables["menuTable"];
        // If no application row matches, oper stays "" and the contact update is skipped.
        if (MenuDataTable != null && MenuDataTable.Rows.Count > 0)
        {
            oper = MenuDataTable.Rows[0]["open_id"].ToString();
        }
        //更新用户对客户状态
        //定义sql语句
        string Query;
        if (oper + "" != "")
        {
            // Resets every contact row carrying this openid, not just one.
            Query = "update cdm_client_contact_inf set contact_status='0' where contact_weixin_openid='" + SqlEscape(oper) + "';";
            DataConn.ExecSQL(Query);
        }
        
        //更新审核状态为“已取消”
        //定义sql语句
        string updateQuery;
        updateQuery = "update drp_weixin_client_apply set check_status='4' where id='" + SqlEscape(id) + "';";
        int updateResult;
        updateResult = DataConn.ExecSQL(updateQuery);

        // The log row and script are written only when ExecSQL returns 0 for the status update;
        // otherwise this method writes nothing to the response.
        if (updateResult == 0)
        {
            //获取用户真实IP
            string reportIP;
            // X-Forwarded-For is used only when a Via header is also present; it is stored as
            // given, even if it lists several addresses.
            if (Request.ServerVariables["HTTP_VIA"] != null && Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != null)
                reportIP = Request.ServerVariables["HTTP_X_FORWARDED_FOR"].ToString();
            else
                reportIP = Request.ServerVariables["REMOTE_ADDR"].ToString();
            //写入操作记录
            string writeQuery = "insert mis_action_log (source_sort,source_id,inputor,user_dept,input_time,user_IP,description) Values ('DRP操作','" + SqlEscape(id) + "','" + SqlEscape(user_username) + "','" + SqlEscape(user_dept) + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + SqlEscape(reportIP) + "','" + SqlEscape(user_name) + "作废客户实名认证信息：" + SqlEscape(id) + "')";
            DataConn.ExecSQL(writeQuery);
                Response.Write("<script type=\"text/javascript\" language=\"javascript\">");
                Response.Write("alert('作废成功！');");
                // Sets parent.location, so the page that contains this frame navigates to
                // client_apply.aspx.
                Response.Write("parent.location.href='client_apply.aspx';");
                Response.Write("</script>");

        }

    }

}
