/*
 * Handles one queued WeChat notice per page request. It reads a row from drp_weixin_send_list,
 * looks up that promotion's id and validity window, and reads the site domain from
 * all_around_information. It then sends a templated message to each active contact openid of the
 * client and deletes the queue row. icounttmp is a skip flag: once any required value comes back
 * empty, it is set to 1 and the later steps are bypassed.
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

public partial class MIS_new_drp_send_weixin_notice : System.Web.UI.Page
{
    /// <summary>
    /// Set by get_contact_openid from the first matching contact row, so it has to run before the
    /// message text is built; it stays empty when the client has no contacts.
    /// </summary>
    protected String client_name = "";
    protected String nid = "";
    protected String sid = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        HttpContext.Current.Response.Write(DateTime.Now);
        int icounttmp = 0;
        string clientcodetpro = "";
        string pricecodetpro = "";
        string promotion_time_start = "";
        string promotion_time_end = "";
        string system_domain = "";
        DbConnNameSpace.DbConn mydbconn = new DbConnNameSpace.DbConn();
        
        // Only one queue row is taken per request; the page handles the rest one request at a
        // time.
        string strSqlP = "select top 1 id,client_code,promotion_code from drp_weixin_send_list";
        System.Data.DataSet dsP = mydbconn.GetDataSet(strSqlP, "userTable");
        System.Data.DataTable ldt_Flow_path = dsP.Tables["userTable"];
        if (ldt_Flow_path != null)
        {
            if (ldt_Flow_path.Rows.Count > 0)
            {
                nid = ldt_Flow_path.Rows[0]["id"].ToString();
                clientcodetpro = ldt_Flow_path.Rows[0]["client_code"].ToString();
                pricecodetpro = ldt_Flow_path.Rows[0]["promotion_code"].ToString();
            }
        }
        // Appending "CS" and comparing with "CS" is true only for an empty string, e.g. nid ""
        // gives "CS"=="CS" and sets the skip flag.
        if (clientcodetpro+"CS"=="CS" || nid+"CS"=="CS" || pricecodetpro+"CS"=="CS")
        {
            icounttmp = 1;
        }

        if (icounttmp==0)
        {
            // Single quotes are doubled to keep the promotion code inside the SQL literal. If no
            // promotion row matches, sid and both times stay empty, but sending still proceeds.
            strSqlP = "select id,promotion_time_start,promotion_time_end from drp_weixin_sales_notice where promotion_code='" + pricecodetpro.Replace("'", "''") + "'";
            dsP = mydbconn.GetDataSet(strSqlP, "pTable");
            ldt_Flow_path = dsP.Tables["pTable"];
            if (ldt_Flow_path != null)
            {
                if (ldt_Flow_path.Rows.Count > 0)
                {
                    sid = ldt_Flow_path.Rows[0]["id"].ToString();
                    promotion_time_start = ldt_Flow_path.Rows[0]["promotion_time_start"].ToString();
                    promotion_time_end = ldt_Flow_path.Rows[0]["promotion_time_end"].ToString();
                }
            }
        }
        if (icounttmp == 0)
        {
            // The domain read here is the host part of the link placed in each message.
            strSqlP = "SELECT info_content_0 FROM all_around_information WHERE interid='100234'";
            dsP = mydbconn.GetDataSet(strSqlP, "pTable");
            ldt_Flow_path = dsP.Tables["pTable"];
            if (ldt_Flow_path != null)
            {
                if (ldt_Flow_path.Rows.Count > 0)
                {
                    system_domain = ldt_Flow_path.Rows[0]["info_content_0"].ToString();
                }
            }
        }
        // When an earlier step already set the skip flag, the domain was never read and is empty,
        // so this only sets the flag again.
        if (system_domain + "CS" == "CS")
        {
            icounttmp = 1;
        }
        if (icounttmp == 0)
        {
            string weixin_openids = get_contact_openid(clientcodetpro);
            if (weixin_openids+"CS"!="CS")
            {
                // Splitting on a literal comma turns "a,b" into two openids, and each receives its
                // own message.
                string[] contact_notice_openid = System.Text.RegularExpressions.Regex.Split(weixin_openids, ",",
                System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                for (int i = 0; i < contact_notice_openid.Length; i++)
                {
                    WeixinfuwuNameSpace.Weixinfuwu weixinfuwu = new WeixinfuwuNameSpace.Weixinfuwu();
                    Response.Write("contract_notice_openid_i=" + contact_notice_openid[i] + "<br>");
                    // Arguments are the title, today's date in Chinese year-month-day form, the
                    // body with the validity window, the footer prompt, the openid, and a link to
                    // the promotion detail page keyed by sid.
                    weixinfuwu.SendWexinMsgNew2(client_name + "，您好，您有新的消息提醒", DateTime.Now.ToString("yyyy年MM月dd日") + "", (client_name + "，您当前有一份新的货物消息提醒，有效期" + promotion_time_start + "至" + promotion_time_end + "，请查阅。"), "详情信息查询，请点击查询！", contact_notice_openid[i] + "", "http://" + system_domain + "/mis/new_drp/weixin_sales_promotion_inf.aspx?id=" + sid + "");
                }
            }
            // The queue row is deleted even when no openids were found, so a client without
            // contacts does not stay at the head of the queue.
            string strdel = "delete from drp_weixin_send_list where id ='" + nid.Replace("'", "''") + "'";
            Response.Write(strdel);
            int effect1del = mydbconn.ExecSQL(strdel);
            if (effect1del == 0)
            {
                // If the delete removed no row, the page reloads itself after 5000 ms.
                System.Web.HttpContext.Current.Response.Write("<script type=\"text/javascript\" language=\"javascript\">setTimeout(\"window.self.location='send_weixin_notice.aspx'\",5000);</script>");
            }
        }

    }

    /// <summary>
    /// Builds a comma-joined list of openids for active contacts with a non-empty openid, e.g. rows
    /// "a" and "b" give ",a,b", which is trimmed to "a,b".
    /// </summary>
    private string get_contact_openid(string client_code)
    {
        string contact_openid = "";
        DbConnNameSpace.DbConn mydbconn = new DbConnNameSpace.DbConn();
        string strSql = "SELECT belong_client_name,contact_weixin_openid from cdm_client_contact_inf where belong_client_flow_id='" + (client_code ?? "").Replace("'", "''") + "' and contact_status=1 and contact_weixin_openid<>'' and (contact_weixin_openid is not null);";
        System.Data.DataSet ds = mydbconn.GetDataSet(strSql, "menuTable");
        System.Data.DataTable menuTable = ds.Tables["menuTable"];
        if (menuTable != null && menuTable.Rows.Count > 0)
        {
            client_name = menuTable.Rows[0]["belong_client_name"].ToString();
            for (int i = 0; i < menuTable.Rows.Count; i++)
            {
                contact_openid = contact_openid + "," + menuTable.Rows[i]["contact_weixin_openid"].ToString();
            }
        }
        // Every appended value is prefixed with a comma, so a non-empty result always starts with
        // one.
        if (contact_openid+"CS"!="CS" && Left(contact_openid, 1) == ",")
        {
            contact_openid = Right(contact_openid, contact_openid.Length - 1);
        }
        if (contact_openid + "CS" != "CS" && Right(contact_openid, 1) == ",")
        {
            contact_openid = Left(contact_openid, contact_openid.Length - 1);
        }

        return contact_openid;

    }

    /// <summary>
    /// Returns the first length characters and returns "" for an empty input; a length above the
    /// input's length throws from Substring.
    /// </summary>
    private string Left(string param, int length)
    {
        string result = "";
        if (param.Length > 0)
        {
            result = param.Substring(0, length);
        }
        return result;
    }

    /// <summary>
    /// Returns the last length characters, e.g. Right("abc", 2) is "bc"; an empty input returns "".
    /// </summary>
    private string Right(string param, int length)
    {
        string result = "";
        if (param.Length > 0)
        {
            result = param.Substring(param.Length - length, length);
        }
        return result;
    }
}
