/*
 * Voids a sales promotion notice from inside an iframe. On load, the page runs the login check and
 * requires permission code 23.102153. It then reads the current user's name, department and
 * position codes from userinf_view, keyed by the username cookie. If a sid is supplied, it sets
 * that notice's status to '4' and stamps the editor. When ExecSQL returns 0, it writes an action
 * log row and redirects the parent frame to the list page. get_user_info must run before
 * delete_info, because the update and the log read the user fields it fills.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DbConnNameSpace;
using HtmEndNameSpace;

public partial class MIS_new_drp_iframe_sales_promotion_notice_list_delete : System.Web.UI.Page
{
    protected global::System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    protected global::ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    
    //定义员工姓名
    protected string user_username = System.Web.HttpContext.Current.Request.Cookies["oabusyusername"] == null ? "" : System.Web.HttpContext.Current.Request.Cookies["oabusyusername"].Value;
    /// <summary>
    /// These fields stay empty, and the assist code keeps its default, when no userinf_view row
    /// matches the cookie username.
    /// </summary>
    protected string user_name = "";
    //定义变量用于存放员工部门
    protected string user_dept = "";
    //以字符串定义员工的二级助理职位
    protected string user_assist_position_all_code = "jalnevik2015";
    //定义变量用于存放员工职位编码
    protected string user_position_all_code = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        //未登录（无 cookie）时提示并结束页面
        new UserEfficacyNameSpace.UserEfficacy().GetUserEfficacy();
        //与公告列表页同一权限
        UserPopedomNameSpace.UserPopedom userpopedom = new UserPopedomNameSpace.UserPopedom();
        // A result below 1 means the user lacks this permission, and GetHtmEnd is called with the
        // denial message.
        if (userpopedom.Get_userpopedom("23.102153") < 1)
        {
            new HtmEndNameSpace.HtmEnd().GetHtmEnd("你未被授权访问本页面，如有需要请联系你的主管领导解决！23.102153优惠活动公告管理");
        }
        get_user_info(user_username);
        string id = Request["sid"];
        // Concatenating with "CS" treats null and empty the same, since null + "CS" is "CS". A sid
        // of "17" gives "17CS" and proceeds.
        if (id + "CS" != "CS")
        {
            delete_info(id);
        }
    }

    /// <summary>
    /// Doubles single quotes so a value can sit inside a quoted SQL literal, e.g. O'Neil becomes
    /// O''Neil; null becomes an empty string.
    /// </summary>
    private static string sql_escape(string value)
    {
        return value == null ? "" : value.Replace("'", "''");
    }

    private void get_user_info(string username)
    {
        string sqlText;
        DbConnNameSpace.DbConn myDbConn = new DbConnNameSpace.DbConn();

        sqlText = "select name,userdept,position_all_code,assist_position_all_code from userinf_view where username='" + sql_escape(username) + "'";
        System.Data.DataSet myds = myDbConn.GetDataSet(sqlText, "menuTable");
        DataTable myTable = myds.Tables["menuTable"];
        // Only the first matching row is read; with no rows, the earlier defaults remain.
        if (myTable != null && myTable.Rows.Count > 0)
        {
            user_name = myTable.Rows[0]["name"].ToString();
            user_dept = myTable.Rows[0]["userdept"].ToString();
            user_position_all_code = myTable.Rows[0]["position_all_code"].ToString();
            user_assist_position_all_code = myTable.Rows[0]["assist_position_all_code"].ToString();
            // A blank assist position code from the view is replaced by the default code string.
            if ((user_assist_position_all_code + "CS") == "CS")
            {
                user_assist_position_all_code = "jalnevik2015";
            }
        }        
    }

    private void delete_info(string id)
    {
        //定义类的实例
        HtmEnd Htm = new HtmEndNameSpace.HtmEnd();

        //以字符串定义数据连接对象
        DbConn myDbConn = new DbConnNameSpace.DbConn();

        // The posted title is used only in the log entry; if it is absent, sql_escape turns it
        // into an empty string.
        string promotion_title = Request.Form["promotion_title"];
        //优惠活动公告表
        string sqlText = "update drp_weixin_sales_notice set promotion_status='4',editor='" + sql_escape(user_username) + "',"
            + "edit_name='" + sql_escape(user_name) + "',edit_time='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' "
            + "where id='" + sql_escape(id) + "';";
        int iResult = myDbConn.ExecSQL(sqlText);
        // The log entry and success alert happen only when ExecSQL returns 0.
        if (iResult == 0)
        {
            //获得操作人的IP
            string user_IP = "";
            //如果采用了代理服务器，则HTTP_VIA非空，客户真实IP等于HTTP_X_FORWARDED_FOR；否则，客户IP等于REMOTE_ADDR
            if (Request.ServerVariables["HTTP_VIA"] != null && Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != null) user_IP = Request.ServerVariables["HTTP_X_FORWARDED_FOR"].ToString();
            // 返回真实客户端的ip
            else user_IP = Request.ServerVariables["REMOTE_ADDR"].ToString();

            //记录用户操作
            string sql = "insert mis_action_log (source_sort,source_id,inputor,user_dept,input_time,user_IP,description) "
            + "Values ('DRP操作','" + sql_escape(promotion_title) + "','" + sql_escape(user_username) + "','" + sql_escape(user_dept) + "','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','"
                + sql_escape(user_IP) + "','" + sql_escape(user_name) + "作废优惠活动公告：" + sql_escape(promotion_title) + "')";
            myDbConn.ExecSQL(sql);
            // The script shows the success alert and navigates the parent page back to the notice
            // list.
            Response.Write("<script type=\"text/javascript\" language=\"javascript\">");
            Response.Write("alert('作废成功！');");
            Response.Write("parent.location.href='sales_promotion_notice_list.aspx';");
            Response.Write("</script>");
        }
        
    }
}
