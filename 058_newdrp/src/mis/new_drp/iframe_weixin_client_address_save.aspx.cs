/*
 * Saves a new delivery address for a client when the page's form is posted back. Each form field
 * is first passed through the keyword filter and then has its single quotes doubled before being
 * joined into SQL text. Nothing is saved unless the posted openid matches an active contact row of
 * that client. A default address first clears the client's other defaults, and when the insert
 * returns 0 an action log row is written and a script alerts and reloads the parent page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using FilterWordNameSpace;
using DbConnNameSpace;

public partial class MIS_new_drp_iframe_weixin_client_address_save : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (IsPostBack)
        {
            //过滤关键字
            FilterWord filterWord = new FilterWord();
            // Filtering runs before quoting, so the doubled quotes that SqlQuote adds are the last
            // change to each value.
            String clientCode = SqlQuote(filterWord.GetFilterWord(Request.Form["client_code"]));
            String nowOpenid = SqlQuote(filterWord.GetFilterWord(Request.Form["now_openid"]));
            String address = SqlQuote(filterWord.GetFilterWord(Request.Form["address"]));
            String contactMan = SqlQuote(filterWord.GetFilterWord(Request.Form["contact_man"]));
            String defaultStatus = SqlQuote(filterWord.GetFilterWord(Request.Form["default_status"]));
            String contactTel = SqlQuote(filterWord.GetFilterWord(Request.Form["tel"]));
            DbConn Db = new DbConn();
            //该openid未绑定该客户则不保存
            System.Data.DataSet checkSet = Db.GetDataSet("select id from cdm_client_contact_inf where contact_weixin_openid='" + nowOpenid + "' and belong_client_flow_id='" + clientCode + "' and contact_status=1", "checkTable");
            // Appending "CS" makes a null or empty openid both give "CS", so either one fails the
            // check like an unbound openid.
            if (nowOpenid + "CS" == "CS" || checkSet.Tables["checkTable"] == null || checkSet.Tables["checkTable"].Rows.Count == 0)
            {
                new HtmEndNameSpace.HtmEnd().GetAlert("openId||clientCode参数认证错误，请退出重试！");
                // Returning here skips the update, insert and log.
                return;
            }
            //如果默认地址状态为1，将该客户的其他地址状态置为0
            if (defaultStatus + "CS" == "1CS")
            {
                // Clearing runs before the insert so the new row ends up as the client's only
                // default; a null status gives "CS", not "1CS", so nothing is cleared.
                String sql_update = "update scm_client_address set default_status=0 where client_code='" + clientCode + "'";
                Db.ExecSQL(sql_update);
            }
            String sql = "insert into scm_client_address (client_code,contact_man,tel,address,default_status) values ('"
                         + clientCode + "','" + contactMan + "','" + contactTel + "','" + address + "','" + defaultStatus + "')";
            // The log and the success script depend on this return value being exactly 0.
            int i = Db.ExecSQL(sql);
            //如果保存成功，记录操作日志
            if (i == 0)
            {
                //业务操作写入日志
                //USERIP
                string UserIP = Request.ServerVariables["HTTP_VIA"] == null || Request.ServerVariables["HTTP_X_FORWARDED_FOR"] == null ? Request.ServerVariables["REMOTE_ADDR"].ToString() : Request.ServerVariables["HTTP_X_FORWARDED_FOR"].ToString();
                // The address comes from a request header, so it is quoted like the form fields.
                UserIP = SqlQuote(UserIP);
                String sql_insert_action_log = "insert mis_action_log (source_sort,source_id,identify_info1,inputor,input_time,user_IP,description) " +
                                           "Values ('DRP操作','" + nowOpenid + "','','" + nowOpenid + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + UserIP +
                                           "','用户 " + nowOpenid + " 于 " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " 新增" + clientCode + "收货地址："+address+"。')";
                Db.ExecSQL(sql_insert_action_log);
                //将内容输出出来重定向iframe
                Response.Write("<script type=\"text/javascript\" language=\"javascript\">");
                // parent is used because the page runs inside a frame of the page that gets
                // reloaded.
                Response.Write("alert('添加成功！');parent.location.reload();");
                Response.Write("</script>");
            }
        }
    }

    //转义SQL字符串中的单引号
    private static String SqlQuote(String value)
    {
        // "O'Neil" becomes "O''Neil"; null is passed through unchanged.
        return value == null ? null : value.Replace("'", "''");
    }
}
