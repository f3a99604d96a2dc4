/*
 * Serves a CRM page for viewing one client, after checking that the logged-in user may see it.
 * Page_Load reads and length-checks the client_id and client_code query values, then loads the
 * user's name, department and position codes into fields. Users without the general view right
 * must pass a per-client SQL check built from those fields, so get_user_info must run before
 * get_client_info_view_popedom. Page_Load then fills hidden inputs and HTML strings: page headers
 * from BackGround, and one tab cell per configured row from get_td_inf.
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

/// <summary>
/// The markup reads the string fields and hidden inputs filled here; td_num receives the tab count.
/// </summary>
public class MIS_crm_client_view : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected HtmlInputHidden td_num;
    protected HtmlInputHidden client_id;
    protected HtmlInputHidden client_code;
    protected HtmlForm form1;

    protected string index_top_content = "";
    protected string search_result_up_content = "";
    protected string search_result_down_content = "";
    /// <summary>
    /// Read from the cookie when the page object is built, before Page_Load runs; empty when the
    /// cookie is absent.
    /// </summary>
    protected string user_username = System.Web.HttpContext.Current.Request.Cookies["oabusyusername"] == null ? "" : System.Web.HttpContext.Current.Request.Cookies["oabusyusername"].Value;
    protected string user_name = "";
    protected string user_dept = "";
    /// <summary>
    /// Default kept when the user row is missing; get_user_info also puts it in place of an empty
    /// code read from the database.
    /// </summary>
    protected string user_assist_position_all_code = "jalnevik2015";
    protected string user_position_all_code = "jalnevik2015";
    protected string td_inf = "";//在客户信息选项卡处输出的标题信息
    protected void Page_Load(object sender, EventArgs e)
    {
        new UserEfficacyNameSpace.UserEfficacy().GetUserEfficacy();
        FilterWordNameSpace.FilterWord fw = new FilterWordNameSpace.FilterWord();
        HtmEndNameSpace.HtmEnd he = new HtmEndNameSpace.HtmEnd();        ///////异常处理函数类
        string client_id_value = fw.GetFilterWord(Request.QueryString["client_id"]);////接收传递的值
        string client_code_value = fw.GetFilterWord(Request.QueryString["client_code"]);  ////接收传递的值
        // Appending "CS" makes the test true for both null and empty input.
        if (client_id_value + "CS" == "CS")
        {
          he.GetHtmEnd("客户ID参数传入错误！");
        }
        if (client_id_value.Length > 20 || client_code_value.Length>30)
        {
           he.GetHtmEnd("参数非法赋值！");
        }
        //第一步：判断当前登录用户是否具有查看本客户内容全权限
        get_user_info(user_username);
        //判断是否具有查看全权限
        UserPopedomNameSpace.UserPopedom up = new UserPopedomNameSpace.UserPopedom();     ////////权限函数类
        // A result below 1 means no general right, so the per-client query decides; any other
        // result grants access directly.
        int popedom_int = up.Get_userpopedom("19.101724");
        int flag = 0;
        if (popedom_int < 1)
        {
            flag = get_client_info_view_popedom(client_id_value);
        }
        else
        {
            flag = 1;
        }
        if (flag < 1)
        {
            he.GetHtmEnd("无查看该客户权限，请先开通101724权限或取消该客户的保护状态！");
        }
        client_id.Value = client_id_value;
        client_code.Value = client_code_value;
        //第二步：构建表格
        BackGroundNameSpace.BackGround bgns = new BackGroundNameSpace.BackGround();        /////////桌面类
        index_top_content = bgns.Index_top("查看客户信息", "当前位置：CRM->&nbsp;客户管理", "8744", "", "");
        string index_top_but = "";
        search_result_up_content = bgns.Search_result_up("查看客户信息", index_top_but);
        search_result_down_content = bgns.Search_result_down();
        td_inf=get_td_inf();     ///动态输出客户选项卡标题
    }
    /////////////获取当前登陆者的信息
    private void get_user_info(string username)
    {
            // Username quotes are doubled by sql_text before being placed in the literal.
            string strsql = "select name,userdept,position_all_code,assist_position_all_code from userinf_view where username='" + sql_text(username) + "'"; 
            DbConnNameSpace.DbConn mydbconn = new DbConnNameSpace.DbConn();
            DataSet myds = mydbconn.GetDataSet(strsql, "menuTable");
            DataTable dt = myds.Tables["menuTable"];
            if (dt != null && dt.Rows.Count > 0)
            {
                user_name = dt.Rows[0]["name"].ToString();
                user_dept = dt.Rows[0]["userdept"].ToString();
                user_position_all_code = dt.Rows[0]["position_all_code"].ToString();
                // An empty code would otherwise reach the LIKE patterns, where '_%' alone matches
                // every position code of one or more characters.
                if (user_position_all_code + "CS" == "CS")
                {
                    user_position_all_code = "jalnevik2015";
                }
                user_assist_position_all_code = dt.Rows[0]["assist_position_all_code"].ToString();
                if (user_assist_position_all_code + "CS" == "CS")
                {
                    user_assist_position_all_code = "jalnevik2015";
                }
            }
    }
    //判断当前登录用户查看某客户信息的权限
    private int get_client_info_view_popedom(string client_id)
    {
        int flag = 0;//是否有权限，1有权限
        //条件：1没保护，2有保护状态 客户预警人或客户创建人或最后编辑人包括自己，
        string strSql = "SELECT CRM_client.cid FROM mis_position RIGHT OUTER JOIN userinf ON mis_position.inner_id = userinf.position_inner_id RIGHT OUTER JOIN CRM_client ON userinf.username = CRM_client.cUsername where CRM_client.cid='" + sql_text(client_id) + "' and (CRM_client.client_protect_status='0' or (CRM_client.client_protect_status='1' and CRM_client.cUsername='" + sql_text(user_username) + "') or CRM_client.edit_username like '%," + sql_text(user_username) + ",%' or CRM_client.edit_position_code like '%," + sql_text(user_position_all_code) + ",%' or CRM_client.edit_position_code like '%," + sql_text(user_assist_position_all_code) + ",%' or CRM_client.check_username like '%," + sql_text(user_username) + ",%' or CRM_client.check_position_code like '%," + sql_text(user_position_all_code) + ",%' or CRM_client.check_position_code like '%," + sql_text(user_assist_position_all_code) + ",%' or mis_position.position_all_code like '" + sql_text(user_position_all_code) + "_%' or mis_position.position_all_code like '" + sql_text(user_assist_position_all_code) + "_%')";
        DbConnNameSpace.DbConn dbconn3 = new DbConnNameSpace.DbConn();
        DataSet myds3 = dbconn3.GetDataSet(strSql, "menuTable");
        DataTable dt3 = myds3.Tables["menuTable"];
        // Any matching row is enough; the client id filter normally yields at most one.
        if (dt3.Rows.Count>0)
        {
            flag=1;
        }
        return flag;
    }
    //动态获取td信息
    private string get_td_inf()
    {
        string return_values = "";
        // Only active second-level rows of the tab category are used, in sort_number order, so tab
        // order follows configuration.
        string strSql = "select sort_content_name,template_content from cdm_base_inf where sort_name='客户信息查看选项卡' and state=0 and sort_level=2 order by sort_number asc";
        DbConnNameSpace.DbConn dbconn3 = new DbConnNameSpace.DbConn();
        DataSet myds3 = dbconn3.GetDataSet(strSql, "menuTable");
        DataTable dt3 = myds3.Tables["menuTable"];
        if (dt3.Rows.Count<1)
        {
            HtmEndNameSpace.HtmEnd he = new HtmEndNameSpace.HtmEnd();        ///////异常处理函数类
            he.GetHtmEnd("未维护客户信息查看选项卡，请先去系统基础设置维护选项卡！");
         }
        // The client script can rely on td_num matching the number of td_N cells built below.
        td_num.Value = dt3.Rows.Count.ToString(); 
        if (dt3 != null && dt3.Rows.Count > 0)
        {
            for (int i = 0; i < dt3.Rows.Count; i++)
            {
                // Ids are 1-based: three rows produce td_1, td_2 and td_3, with td_num set to "3".
                int j=i+1;
                string sort_content_name=dt3.Rows[i]["sort_content_name"].ToString();
                string template_content=dt3.Rows[i]["template_content"].ToString();
                // The tab name and template are passed to changebgcolor as quoted script arguments
                // along with the index.
                return_values = return_values + "<td style=\"color:black;border-top:1px solid #999999;border-bottom:1px solid #999999;border-left:0px solid #999999;border-right:1px solid #999999;\" id=\"td_" + j + "\" style=\"cursor:pointer;\" nowrap width=\"100\" onclick=\"changebgcolor('" +j + "','" + sort_content_name + "','" + template_content + "');\">" + sort_content_name + "</td>";
            }
        }
        // A borderless filler cell closes the row after the tabs.
        return_values = return_values + "<td style=\"color:black;border-top:0px solid #999999;border-bottom:0px solid #999999;border-left:0px solid #999999;border-right:0px solid #999999;\" nowrap>&nbsp</td>";
        return return_values;
    }
    //转义SQL字符串中的单引号
    private string sql_text(string value)
    {
        // Null becomes an empty string, so callers can concatenate the result without null checks.
        return value == null ? "" : value.Replace("'", "''");
    }

}
