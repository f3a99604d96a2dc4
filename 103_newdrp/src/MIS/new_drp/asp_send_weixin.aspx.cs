/*
 * Sends a customer a WeChat notice that their order has passed review. Page_Load first checks the
 * send_code request value with Check_url, which compares it against hourly SHA1 tokens. Only on a
 * match does it read the host name from all_around_information and send a message whose link
 * carries the order id, open id and client code. Get_android_user turns a comma-separated user
 * list into a comma-joined list of getui_clientid values, using Left and Right to trim commas.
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
using DbConnNameSpace;
using WeixinfuwuNameSpace;
using System.Data.OleDb;

public partial class MIS_new_drp_asp_send_weixin : System.Web.UI.Page
{
    /// <summary>
    /// 微信订单审核通过提示客户
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        Weixinfuwu ws = new Weixinfuwu();
        DbConn dbconn = new DbConn();
        string send_code = Request["send_code"];

        // Check_url returns 1 only when the token matches one of three hourly hashes; any other
        // value means no message is sent.
        int m = this.Check_url(send_code);
        if (m == 1)
        {
            string hosturl = "";
            string hosturl_sql = "SELECT info_content_0 FROM all_around_information WHERE interid='100234'";
            DataSet para_ds = dbconn.GetDataSet(hosturl_sql, "pTable");
            DataTable para_dt = para_ds.Tables["pTable"];
            if (para_dt != null && para_dt.Rows.Count > 0)
            {
                hosturl = para_dt.Rows[0]["info_content_0"].ToString();
            }
            string client_code = Request["client_code"];
            string client_name = Request["client_name"];
            string out_order_id = Request["out_order_id"];
            string open_id = Request["open_id"];

            // open_id falls back to an empty string for the recipient, while the link embeds the
            // raw request values, which become empty text when absent.
            ws.SendWexinMsgNew2("您好，您的订单已经审核通过", DateTime.Now.ToString("yyyy年MM月dd日"),
                "您当前有一份订单已经审核通过,请耐心等待收货。",
                "详情信息点击查询，有问题请联系客服或相关业务员！", open_id ?? "",
                "http://" + hosturl + "/mis/new_drp/weixin_out_order_info.aspx?out_order_id=" + out_order_id + "&now_openid=" + open_id + "&client_code=" + client_code);

        }
    }
    /// <summary>
    /// Each token is the lower-case SHA1 hex of a fixed prefix, an hour stamp in yyyyMMddHH form
    /// and a fixed suffix, built for the previous, current and next hour. So a token made at 14:xx
    /// is accepted while the server hour is 13, 14 or 15. A null reg throws on Equals.
    /// </summary>
    protected int Check_url(string reg)
    {
        string pom_pwd = "TOKEN_SALT_PREFIX" + DateTime.Now.AddHours(-1).ToString("yyyyMMddHH") + "TOKEN_SALT_SUFFIX";
        string pom = FormsAuthentication.HashPasswordForStoringInConfigFile(pom_pwd, "SHA1").ToLower();

        string now_pwd = "TOKEN_SALT_PREFIX" + DateTime.Now.ToString("yyyyMMddHH") + "TOKEN_SALT_SUFFIX";
        string now_pom = FormsAuthentication.HashPasswordForStoringInConfigFile(now_pwd, "SHA1").ToLower();

        string next_pwd = "TOKEN_SALT_PREFIX" + DateTime.Now.AddHours(1).ToString("yyyyMMddHH") + "TOKEN_SALT_SUFFIX";
        string next_pom = FormsAuthentication.HashPasswordForStoringInConfigFile(next_pwd, "SHA1").ToLower();

        if (reg.Equals(pom) || reg.Equals(now_pom) || reg.Equals(next_pom))
        {
            return 1;
        }
        else
        {
            return 0;
        }

    }
    protected string Get_android_user(string audit_usernames)
    {
        if (!string.IsNullOrEmpty(audit_usernames) && Left(audit_usernames, 1) == ",")
        {
            audit_usernames = Right(audit_usernames, audit_usernames.Length - 1);
        }
        if (!string.IsNullOrEmpty(audit_usernames) && Right(audit_usernames, 1) == ",")
        {
            audit_usernames = Left(audit_usernames, audit_usernames.Length - 1);
        }

        // Example: ",a,b," is trimmed to "a,b" and becomes username='a' or username='b'; single
        // quotes in names are doubled first. A null input throws here.
        string userpl = "username='" + audit_usernames.Replace("'", "''").Replace(",", "' or username='") + "'";
        string getui_clientid = "";
        DbConn dbconn = new DbConn();
        string strsql_userinf = "select distinct getui_clientid from userinf_app where (getui_clientid is not null or getui_clientid<>'') and " + userpl;
        DataSet ds_userinf = dbconn.GetDataSet(strsql_userinf, "androidTable");
        DataTable dt_userinf = ds_userinf.Tables["androidTable"];
        if (dt_userinf != null && dt_userinf.Rows.Count > 0)
        {
            for (int i = 0; i < dt_userinf.Rows.Count; i++)
            {
                // Each id gets a leading comma, so the result starts with one that the next check
                // removes; no rows yields an empty string.
                getui_clientid = getui_clientid + "," + dt_userinf.Rows[i]["getui_clientid"].ToString();
            }
        }

        if (!string.IsNullOrEmpty(getui_clientid) && Left(getui_clientid, 1) == ",")
        {
            getui_clientid = Right(getui_clientid, getui_clientid.Length - 1);
        }
        if (!string.IsNullOrEmpty(getui_clientid) && Right(getui_clientid, 1) == ",")
        {
            getui_clientid = Left(getui_clientid, getui_clientid.Length - 1);
        }

        return getui_clientid;
    }
    /// <summary>
    /// Both helpers use Substring, so a null param, or a length longer than param, throws.
    /// </summary>
    private string Left(string param, int length)
    {
        string result = param.Substring(0, length);
        return result;
    }

    private string Right(string param, int length)
    {
        string result = param.Substring(param.Length - length, length);
        return result;
    }
}
