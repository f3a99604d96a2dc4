/*
 * Removes the current owner from the CRM clients whose comma-separated codes arrive in the query
 * string, so they return to an unowned state. Page_Load builds the result header and footer
 * strings, trims the code list and loads the current user's name and department. With no codes it
 * shows a message and stops; otherwise it fills the client_code field. On postback it hands the
 * codes to assigne_client, which updates CRM_client and can also clear the client's salesperson in
 * scm_client_inf. It may then write a log row and a script that closes the dialog.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class MIS_crm_client_assigne_recovery : System.Web.UI.Page
{
    /// <summary>
    /// Read once per request when the page object is built; a missing cookie gives an empty string,
    /// which then matches no userinf row.
    /// </summary>
    protected string user_username = HttpContext.Current.Request.Cookies["oabusyusername"] == null ? "" : HttpContext.Current.Request.Cookies["oabusyusername"].Value;
    /// <summary>
    /// Filled by get_user_info; if no user row is found, these stay empty and the update writes
    /// empty last_give_up_name.
    /// </summary>
    protected string user_name = "";
    protected string user_dept = "";

    //客户编码
    protected global::System.Web.UI.HtmlControls.HtmlInputText client_code;
    //最近回收备注
    protected global::System.Web.UI.HtmlControls.HtmlTextArea  last_give_up_remark;
    //回收按钮
    protected global::System.Web.UI.HtmlControls.HtmlInputButton submit_button;
    //表单
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    //常量
    //顶部标题栏目
    protected string index_top_content = "";
    //上部查询项目
    protected string search_term_up_content = "";
    //下部查询项目
    protected string search_term_down_content = "";
    //上部查询结果
    protected string search_result_up_content = "";
    //下部查询结果
    protected string search_result_down_content = "";

    #region 页面载入事件
    protected void Page_Load(object sender, EventArgs e)
    {
        new UserEfficacyNameSpace.UserEfficacy().GetUserEfficacy();
        //字符串
        //背景头部调用
        BackGroundNameSpace.BackGround background = new global::BackGroundNameSpace.BackGround();
        //页面结尾
        HtmEndNameSpace.HtmEnd html_endjs = new global::HtmEndNameSpace.HtmEnd();
        //查询选项
        string txt = "";
        //上部查询结果头部
        search_result_up_content = background.Search_result_up("查询结果", txt);
        //下部查询结果尾部
        search_result_down_content = background.Search_result_down();

        //获取客户原有编码
        string client_all_code = Request.QueryString["client_all_code"];

        //格式化
        if ((client_all_code + "") != "")
        {
            //去除左右逗号
            if ((client_all_code + "") != "" && Left(client_all_code, 1) == ",")
            {
                // Only one comma is removed on each side. For example, ",A1,B2," becomes "A1,B2,"
                // here and "A1,B2" on the next step, but ",,A1" keeps one leading comma.
                client_all_code = Right(client_all_code, client_all_code.Length - 1);
            }

            //去除左右逗号
            if ((client_all_code + "") != "" && Right(client_all_code, 1) == ",")
            {
                client_all_code = Left(client_all_code, client_all_code.Length - 1);
            }
        }

        //获取用户信息
        get_user_info(user_username);

        // Appending "" turns a null query value into "", so a missing parameter is caught here as
        // well as an empty one.
        if ((client_all_code + "") == "")
        {
            //提示用户没有选择客户
            html_endjs.GetHtmEnd("未选择需要回收的客户，请先进行选择！");
            // Returning here skips filling client_code and the postback handling.
            return;
        }

        //赋值
        //客户编码
        client_code.Value = client_all_code;

        //执行回收
        if (IsPostBack)
        {
            // Uses the codes from the query string, not the value posted back in the client_code
            // field.
            assigne_client(client_all_code);
        }
    }
    #endregion

    #region 回收客户
    /// <summary>
    /// Trims the list again so the method does not depend on the caller having trimmed it. ToString
    /// on the remark form field throws if that field is absent from the post.
    /// </summary>
    private void assigne_client(string client_all_code)
    {
        //接收参数
        string submit_str = Request.Form["submit_str"];

        //标准化 html
        FormatHtmlNamespace.FormatHtml format_html = new FormatHtmlNamespace.FormatHtml();
        //回收备注
        string formatHtml_last_give_up_remark = format_html.GetFormatHtml(Request.Form["last_give_up_remark"].ToString());

        //格式化
        if ((client_all_code + "") != "")
        {
            //去除左右逗号
            if ((client_all_code + "") != "" && Left(client_all_code, 1) == ",")
            {
                client_all_code = Right(client_all_code, client_all_code.Length - 1);
            }
            //去除左右逗号
            if ((client_all_code + "") != "" && Right(client_all_code, 1) == ",")
            {
                client_all_code = Left(client_all_code, client_all_code.Length - 1);
            }
        }

        // Nothing is changed unless the posted submit_str is exactly "add".
        if ((client_all_code + "") != "" && submit_str == "add")
        {
            //构造客户编码sql数值
            string sqlc_flow_id = SqlEscape(client_all_code).Replace(",", "' or c_flow_id='");

            //回收客户
            string sql1 = "update CRM_client set cUser_state='1',cUser='',cUsername='',last_give_up_name='" + SqlEscape(user_name) + "',last_give_up_username='" + SqlEscape(user_username) + "',last_give_up_time='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',history_time='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',last_give_up_remark='" + SqlEscape(formatHtml_last_give_up_remark) + "' where (c_flow_id='" + sqlc_flow_id + "') and cUser_state='0'";
            // The update only matches rows with cUser_state '0'. It sets them to '1', clears cUser
            // and cUsername, and stamps the give-up fields with the same time format as
            // history_time.
            DbConnNameSpace.DbConn dc = new global::DbConnNameSpace.DbConn();
            // effect_rows is the number of client rows the update reported as changed.
            int effect_rows = dc.ExecSQL(sql1);

            //系统设置
            AllAroundinfoNameSpace.AllAroundinfo all_aroundinfo = new global::AllAroundinfoNameSpace.AllAroundinfo();

            //是否同时清除业务员
            string wx_sign = all_aroundinfo.Get_allaroundinfo(100238, 0);
            // The salesperson fields are cleared only when system setting 100238 reads exactly
            // "是". The same OR expansion is applied to client_code.
            if (wx_sign == "是")
            {
                //清除客户的业务员
                string sql_user_saler = SqlEscape(client_all_code).Replace(",", "' or client_code='");
                //执行业务员清除
                string sql_user_update = "update scm_client_inf set main_saler_name='',main_saler='' where client_code='" + sql_user_saler + "'";
                //执行sql
                dc.ExecSQL(sql_user_update);
            }

            if (effect_rows == 0)
            {
                //客户端ip
                string ip = Request.ServerVariables["HTTP_VIA"] != null && Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != null ? Request.ServerVariables["HTTP_X_FORWARDED_FOR"].ToString() : Request.ServerVariables["REMOTE_ADDR"].ToString();

                //回收客户日志
                string sql2 = "insert mis_action_log (source_sort,source_id,inputor,user_dept,input_time,user_IP,description) Values('CRM操作','','" + SqlEscape(user_username) + "','" + SqlEscape(user_dept) + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + SqlEscape(ip) + "','" + SqlEscape(user_name) + "回收客户：" + SqlEscape(client_all_code) + "')";
                // The log row records the user, the department, the chosen IP and the full trimmed
                // code list in the description.
                dc.ExecSQL(sql2);

                //输出回收结果
                Response.Write("<script type=\"text/javascript\" language=\"javascript\">alert('回收客户成功！');window.top.document.getElementById('maincontent').src='/mis/crm/client_assigne_management.aspx';window.top.top_dilog_close();</script>");

            }
        }
    }
    #endregion

    #region 获取用户信息
    /// <summary>
    /// Takes name and userdept from the first matching userinf row; with no match, the fields keep
    /// their previous values.
    /// </summary>
    private void get_user_info(string username)
    {
        string sql = "select name,userdept from userinf where username='" + SqlEscape(username) + "'";

        DbConnNameSpace.DbConn dc = new global::DbConnNameSpace.DbConn();
        // The name "menuTable" is only the key used to fetch the table back from the DataSet.
        DataSet mydataset = dc.GetDataSet(sql, "menuTable");
        DataTable dtb = mydataset.Tables["menuTable"];

        if ((dtb != null) && (dtb.Rows.Count > 0))
        {
            user_name = dtb.Rows[0]["name"].ToString();
            user_dept = dtb.Rows[0]["userdept"].ToString();
        }
    }
    #endregion

    #region sql转义
    /// <summary>
    /// Doubling single quotes keeps a value inside its SQL string literal; null is returned as
    /// null.
    /// </summary>
    private static string SqlEscape(string value)
    {
        return value == null ? null : value.Replace("'", "''");
    }
    #endregion

    #region 取左右
    //取左边
    private string Left(string param, int length)
    {
        //we start at 0 since we want to get the characters starting from the
        //left and with the specified lenght and assign it to a variable
        string result = "";
        // An empty input gives ""; a length greater than the string makes Substring throw. For
        // example, Left(",A1", 1) gives ",".
        if (param.Length > 0)
        {
            result = param.Substring(0, length);
        }

        //return the result of the operation
        return result;
    }

    //取右边
    private string Right(string param, int length)
    {
        //start at the index based on the lenght of the sting minus
        //the specified lenght and assign it a variable
        string result = "";
        if (param.Length > 0)
        {
            // Counts back from the end. For example, Right("A1,", 1) gives "," and Right(",A1", 2)
            // gives "A1".
            result = param.Substring(param.Length - length, length);
        }

        //return the result of the operation
        return result;
    }
    #endregion

}
