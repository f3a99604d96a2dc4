/*
 * Sends a WeChat "order shipped" notice when the caller presents a valid hourly token. Page_Load
 * passes the send_code request value to Check_url. Only on a match does it read a host name from
 * all_around_information. It then passes fixed message texts and a link to SendWexinMsgNew2; the
 * link is built from that host and the request's out_order_id, open_id and client_code.
 * Get_android_user, with the Left helper, turns a comma-separated user list into a comma-joined
 * list of distinct getui_clientid values.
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
using System.Data.SqlClient;
using DbConnNameSpace;
using System.Data.OleDb;
using WeixinfuwuNameSpace;

public partial class MIS_new_drp_asp_send_weixin_deliver : System.Web.UI.Page
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        WeixinfuwuNameSpace.Weixinfuwu clsWeixinfuwu = new WeixinfuwuNameSpace.Weixinfuwu();
        DbConnNameSpace.DbConn MyConnection = new DbConnNameSpace.DbConn();
        string send_code = Request["send_code"]; //客户端传入的参数     
        // Any result other than 1 ends the request silently, with no message sent and nothing
        // reported.
        int check_result = Check_url(send_code);
        if (check_result == 1)
        {
            string ssStr, strSql;
            strSql = "" +
                "SELECT info_content_0 FROM all_around_information WHERE interid='100234'";
            ssStr = "";
            DataSet dsTemp = MyConnection.GetDataSet(strSql, "pTable");
            DataTable DealTable = dsTemp.Tables["pTable"];
            if (DealTable != null && DealTable.Rows.Count > 0)
            {
                ssStr = DealTable.Rows[0]["info_content_0"].ToString();
            }
            string send_client_code = Request["client_code"];
            string send_client_name = Request["client_name"];
            string out_order_id = Request["out_order_id"];            
            // A missing open_id is sent as an empty string, and it also adds nothing to the link's
            // now_openid value.
            string now_openid = Request["open_id"];
            
            // The first two arguments are a fixed title and today's date in the year-month-day
            // Chinese format. Then come two fixed body lines, the recipient openid and the
            // detail-page link.
            clsWeixinfuwu.SendWexinMsgNew2("您好，您的订单已经出库", 
                DateTime.Now.ToString("yyyy年MM月dd日"),
                "您当前有一份订单已经出货,请做好收货准备。",
                "详情信息点击查询，有问题请联系客服或相关业务员！",
                now_openid ?? "",
                "http://" + ssStr + "/mis/new_drp/weixin_out_order_info.aspx?out_order_id=" + out_order_id + "&now_openid=" + now_openid + "&client_code=" + send_client_code);
        }
    }
    /// <summary>
    /// Accepts a token only if it equals the SHA1 of salt + yyyyMMddHH for the previous, current or
    /// next hour. At 14:30, for example, codes built for hours 13, 14 or 15 pass. A null token
    /// returns 0.
    /// </summary>
    protected int Check_url(string reg)
    {
        DateTime myTime;
        myTime = DateTime.Now.AddHours(-1);
        string RETa = "SALT_PREFIX_PLACEHOLDER" + myTime.ToString("yyyyMMddHH") + "SALT_SUFFIX_PLACEHOLDER";
        // The hash comes back as uppercase hex and is lowercased here. Because Equals compares
        // ordinally, callers must send lowercase hex.
        String MD5Cha_a = FormsAuthentication.HashPasswordForStoringInConfigFile(RETa, "SHA1").ToLower();

        myTime = DateTime.Now;
        string RETb = "SALT_PREFIX_PLACEHOLDER" + myTime.ToString("yyyyMMddHH") + "SALT_SUFFIX_PLACEHOLDER";
        String MD5Cha_b = FormsAuthentication.HashPasswordForStoringInConfigFile(RETb, "SHA1").ToLower();

        myTime = DateTime.Now.AddHours(1);
        string RETc = "SALT_PREFIX_PLACEHOLDER" + myTime.ToString("yyyyMMddHH") + "SALT_SUFFIX_PLACEHOLDER";
        String MD5Cha_c = FormsAuthentication.HashPasswordForStoringInConfigFile(RETc, "SHA1").ToLower();

        if (reg != null && (reg.Equals(MD5Cha_a) || reg.Equals(MD5Cha_b) || reg.Equals(MD5Cha_c)))
        {
            // "此链接合法！";
            return 1;
        }
        else
        {
            //"此链接不合法！";
            return 0;
        }
    }
    protected string Get_android_user(string audit_usernames)
    {
        // Appending "CS" and comparing is true only for a non-null, non-empty string, which guards
        // Substring. One leading and one trailing comma are stripped, so ",a,b," becomes "a,b".
        if (audit_usernames + "CS" != "CS" && audit_usernames.Substring(0, 1) == ",")
        {
            audit_usernames = Right(audit_usernames, audit_usernames.Length - 1);
        }
        if (audit_usernames + "CS" != "CS" && audit_usernames.Substring(audit_usernames.Length - 1, 1) == ",")
        {
            audit_usernames = Left(audit_usernames, audit_usernames.Length - 1);
        }
        // Turns "a,b" into username='a' or username='b', doubling any single quotes. Empty or null
        // input yields username=''.
        string user_list = "username='" + (audit_usernames ?? "").Replace("'", "''").Replace(",", "' or username='") + "'";
        string username_android = "";
        DbConnNameSpace.DbConn MyConnection = new DbConnNameSpace.DbConn();
        string sql1 = "select distinct getui_clientid from userinf_app where (getui_clientid is not null or getui_clientid<>'') and " + user_list;
        DataSet tempDS = MyConnection.GetDataSet(sql1, "androidTable");
        DataTable dealTable = tempDS.Tables["androidTable"];
        if (dealTable != null && dealTable.Rows.Count > 0)
        {
            for (int i = 0; i < dealTable.Rows.Count; i++)
            {
                // Every id is prefixed with a comma, so the leading one is trimmed below. An empty
                // result is returned as "".
                username_android = username_android + "," + dealTable.Rows[i]["getui_clientid"].ToString();
            }
        }
        if (username_android + "CS" != "CS" && username_android.Substring(0, 1) == ",")
        {
            username_android = Right(username_android, username_android.Length - 1);
        }
        if (username_android + "CS" != "CS" && username_android.Substring(username_android.Length - 1, 1) == ",")
        {
            username_android = Left(username_android, username_android.Length - 1);
        }
        return username_android;

    }
    /// <summary>
    /// Left returns the first length characters and Right returns the last length characters.
    /// Substring throws if length exceeds the string's length.
    /// </summary>
    private string Left(string param, int length)
    {
        string left = param.Substring(0, length);
        return left;
    }
    //处理Right  
    private string Right(string param, int length)
    {
        //start at the index based on the lenght of the sting minus  
        //the specified lenght and assign it a variable  
        string right = param.Substring(param.Length - length, length);
        //return the result of the operation  
        return right;
    }
}
