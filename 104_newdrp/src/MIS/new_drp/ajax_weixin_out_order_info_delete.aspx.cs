/*
 * Handles an AJAX request that voids a WeChat client order. Page_Load reads and filters three
 * request parameters, answers "info_error" when any is missing, and otherwise calls
 * get_show_result. That method checks that the caller may void the order, then marks it and writes
 * an action log in one database call. On success it mails the users gathered by
 * get_email_username. The reply is a JSON array holding one object that reports either
 * delete_success with the order id or delete_error.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using FilterWordNameSpace;
using HtmlToNtextNameSpace;
using DbConnNameSpace;
using Send_in_mailNamespace;
using AllAroundinfoNameSpace;

public partial class MIS_new_drp_ajax_weixin_out_order_info_delete : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Set to 1 once the error reply is written, so that no second reply is appended.
        int check_exist = 0;
        FilterWord myFilterWord = new FilterWord();
        string client_code = myFilterWord.GetFilterWord(Request["client_code"]);
        string now_openid = myFilterWord.GetFilterWord(Request["now_openid"]);
        string out_order_id = myFilterWord.GetFilterWord(Request["out_order_id"]);
        string cart_info = Request["cart_info"];

        // Appending "CS" and comparing with "CS" is true for both null and empty, because null +
        // "CS" yields "CS"; any one missing parameter rejects the request.
        if (client_code + "CS" == "CS" || now_openid + "CS" == "CS" || out_order_id + "CS" == "CS")
        {
            Response.Write("info_error");
            check_exist = 1;
        }

        if (check_exist == 0)
        {
            string show_result = get_show_result(client_code, now_openid, out_order_id);
            // Wraps the single result object in brackets so the caller always receives a
            // one-element JSON array.
            Response.Write("[" + show_result + "]");
        }
    }

    //显示JSON格式的数据
    private string get_show_result(string client_code, string now_openid, string out_order_id)
    {
        string output_str = "";
        // Starts at 1 and becomes 0 only when ExecSQL returns 0, so an order that fails the
        // ownership check still reports delete_error.
        int exec_success = 1;

        FilterWord myFilterWord = new FilterWord();
        HtmlToNtext changetotext = new HtmlToNtext();
        DbConn myDbConn=new DbConn();
        //只能作废当前微信用户所绑定客户的订单（内部业务员可作废任意客户的订单）
        DataSet own_ds = myDbConn.GetDataSet("SELECT id FROM drp_weixin_client_order where order_id='" + SqlEscape(out_order_id) + "' and ((client_code='" + SqlEscape(client_code) + "' and exists (select 1 from cdm_client_contact_inf where contact_weixin_openid='" + SqlEscape(now_openid) + "' and belong_client_flow_id=drp_weixin_client_order.client_code and contact_status=1)) or exists (select 1 from drp_weixin_client_apply where open_id='" + SqlEscape(now_openid) + "' and is_main_saler=1 and check_status<>4))", "ownTable");
        // Proceeds only when the ownership query returned at least one row: the order matches the
        // given client and the openid is an active contact of that client, or the openid is a main
        // salesperson whose check_status is not 4.
        if (out_order_id + "CS" != "CS" && own_ds.Tables["ownTable"] != null && own_ds.Tables["ownTable"].Rows.Count > 0)
        {

            string sql1 = "update drp_weixin_client_order set orderstat=4 where order_id='" + SqlEscape(out_order_id) + "';";
            // Takes X-Forwarded-For only when both Via and X-Forwarded-For headers are present,
            // otherwise the direct REMOTE_ADDR.
            string user_ip = Request.ServerVariables["HTTP_VIA"] != null && Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != null
                ? Request.ServerVariables["HTTP_X_FORWARDED_FOR"].ToString()
                : Request.ServerVariables["REMOTE_ADDR"].ToString();
            string sql2=  "insert mis_action_log (source_sort,source_id,identify_info1,inputor,input_time,user_IP,description) Values ('DRP操作','" 
                +  SqlEscape(now_openid) + "','','" + SqlEscape(now_openid)  + "','" 
                + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + SqlEscape(user_ip) + "','用户 " + SqlEscape(now_openid) + " 于 "+ DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " 作废了订单："+ SqlEscape(out_order_id) + "。')";
            // The status update and the log insert are sent together in a single ExecSQL call, and
            // its return value decides both the mail and the reply.
            exec_success = myDbConn.ExecSQL(sql1 + ";" + sql2);
            if (exec_success == 0)
            {
                Send_in_mail myEmail = new Send_in_mail();
                AllAroundinfo myallinfo = new AllAroundinfo();
                string company_domain = myallinfo.Get_allaroundinfo(100022, 0);  //公司域
                string recive_email_username = get_email_username("23.102049", company_domain);
                if (recive_email_username + "CS" != "CS")
                {
                    // Turns the comma list into full addresses, e.g. names "a,b" with domain "d"
                    // become "a@d,b@d".
                    string recive_email_domain = recive_email_username.Replace(",", "@" + company_domain + ",") + "@" + company_domain;
                    string email_subject = client_code + "提交了作废了订单，请查阅！";
                    string email_body = client_code +"于 "+ DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") 
                        + " 作废了自己的订单，请立即查阅！<br><br>客户订单码 ：<a href=\"/mis/mrp/out_order_product_check.asp\" target=\"_blank\"><span style='color:red;font-size:12pt;font-weight:bold;'>" + out_order_id + "</span></a>"
                        + "<br><br><P align=right>点晴MIS系统管理员<br>"
                            + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
                            + "</P><br><br><br><P align=center><font color=red><b>本信息为点晴MIS系统自动生成，请勿回复！</b></font></P>";
                    myEmail.Send_mail(recive_email_domain, email_subject, email_body);
                }

            }
        }

        if (exec_success == 0)
        {
            output_str = output_str + "{\"delete_result\":\"delete_success\",\"out_order_id\":\"" + out_order_id + "\"}";
        }
        else
        {
            output_str += "{\"delete_result\":\"delete_error\"}";
        }
        // Strips one leading or trailing comma so the text stays a bare object inside the brackets
        // added by Page_Load.
        if (output_str + "CS" != "CS" && Left(output_str, 1) == ",")
        {
            output_str = Right(output_str, output_str.Length - 1);
        }
        if (output_str + "CS" != "CS" && Right(output_str, 1) == ",")
        {
            output_str = Left(output_str, output_str.Length - 1);
        }
        return output_str;
    }

    /// <summary>
    /// 获得系统指定InterID权限的email用户姓名
    /// </summary> 
    private string get_email_username(string pepodom_interid, string company_domain)
    {
        string output_result = "";
        DbConn m_DM = new DbConn();
        string sql = "SELECT position_inner_id,username FROM popedom_user WHERE (Y_InterID ='" + SqlEscape(pepodom_interid) + "') and popedom=1";
        DataSet myds = m_DM.GetDataSet(sql, "menuTable");
        DataTable dt = myds.Tables["menuTable"];
        if (dt != null && dt.Rows.Count > 0)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string position_inner_id = dt.Rows[i]["position_inner_id"].ToString();
                string pepodom_username = dt.Rows[i]["username"].ToString();
                if (pepodom_username + "CS" != "CS")
                {
                    output_result = output_result + "," + pepodom_username;
                }
                if (position_inner_id + "CS" != "CS")
                {
                    string sql_position = "select username from userinf where position_inner_id='" + SqlEscape(position_inner_id) + "' or assist_position_inner_id='" + SqlEscape(position_inner_id) + "'";
                    DataSet mydsposition = m_DM.GetDataSet(sql_position, "positionTable");
                    DataTable dt_position = mydsposition.Tables["positionTable"];
                    if (dt_position != null && dt_position.Rows.Count > 0)
                    {
                        for (int j = 0; j < dt_position.Rows.Count; j++)
                        {
                            string pepodom_username2 = dt_position.Rows[j]["username"].ToString();
                            if (pepodom_username2 + "CS" != "CS")
                            {
                                output_result = output_result + "," + pepodom_username2;
                            }

                        }
                    }
                }

            }
        }
        // Each name is added with a leading comma, so removing the first character leaves a plain
        // comma-separated list.
        if (output_result + "CS" != "CS" && Left(output_result, 1) == ",")
        {
            output_result = Right(output_result, output_result.Length - 1);
        }
        if (output_result + "CS" != "CS" && Right(output_result, 1) == ",")
        {
            output_result = Left(output_result, output_result.Length - 1);
        }
        return output_result;
    }

    /// <summary>
    /// 转义SQL字符串中的单引号
    /// </summary>
    private string SqlEscape(string value)
    {
        // Doubles each single quote, e.g. O'Neil becomes O''Neil, so the value stays inside its
        // quoted SQL literal; null is returned unchanged.
        return value == null ? null : value.Replace("'", "''");
    }

    /// <summary>
    /// 截取字符串左边
    /// </summary>
    private string Left(string param, int length)
    {
        string result = "";
        // An empty param returns "" without calling Substring; otherwise length must not exceed
        // param.Length, or Substring throws ArgumentOutOfRangeException.
        if (param.Length > 0)
        {
            result = param.Substring(0, length);
        }
        return result;
    }

    /// <summary>
    /// 截取字符串右边
    /// </summary>
    private string Right(string param, int length)
    {
        string result = "";
        if (param.Length > 0)
        {
            // Starts at param.Length - length, so Right("abc", 2) gives "bc"; the same length
            // limit as Left applies.
            result = param.Substring(param.Length - length, length);
        }
        return result;
    }
}
