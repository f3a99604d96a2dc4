/*
 * Sends the browser to the WeChat OAuth2 authorize page, which later calls back to a page under
 * /mis/new_drp/ on this site. Page_Load takes the page name from the query string, the host from
 * Get_allaroundinfo and the app id from a database row, then issues the redirect.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Security.Cryptography;
using System.Net.Mail;
using System.Text.RegularExpressions;   // RegularExpressions

public partial class MIS_park_management_weixin_redirect : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string request_url = Request.QueryString["request_url"];
        if (request_url != "")
        {
            AllAroundinfoNameSpace.AllAroundinfo model_AllAroundinfo = new AllAroundinfoNameSpace.AllAroundinfo();
            string injson_allaroundinfo = model_AllAroundinfo.Get_allaroundinfo(100234, 0);

            string weixin_appid = "";
            // 获得微信公众号的基础的配置信息
            DbConnNameSpace.DbConn MyConn2 = new DbConnNameSpace.DbConn();
            string SQLStringWX = "SELECT info_content_0,info_content_0_bak FROM all_around_information WHERE interid='100236'";
            DataSet dsGen_wx = MyConn2.GetDataSet(SQLStringWX, "msgTable");
            DataTable myTableGen_wx = dsGen_wx.Tables["msgTable"];
            if (myTableGen_wx != null && myTableGen_wx.Rows.Count > 0)
            {
                string info_content_0 = myTableGen_wx.Rows[0]["info_content_0"].ToString();
                if (info_content_0!="")
                {
                    // Fields are stored joined by "@@"; "abc@@xyz" splits into ["abc","xyz"], and
                    // the first part is the app id.
                    string[] transfer2 = System.Text.RegularExpressions.Regex.Split(info_content_0, @"@@", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                    weixin_appid = transfer2[0];
                    string weixin_secret = transfer2[1];
                }
            }

            string txt_redirect_url = "http://" + injson_allaroundinfo + "/mis/new_drp/" + request_url + ".aspx";
            // The callback is encoded because it travels inside another URL as the redirect_uri
            // parameter.
            string redirect_url = Server.UrlEncode(txt_redirect_url);
            // With scope=snsapi_base WeChat authorizes silently and appends code and state to the
            // callback.
            string redirect_url_str = "https://open.weixin.qq.com/connect/oauth2/authorize?appid=" + weixin_appid + "&redirect_uri=" + redirect_url + "&response_type=code&scope=snsapi_base&state=weixin_jalnevik#wechat_redirect";

            if (redirect_url_str != "")
            {
                Response.Redirect(redirect_url_str);
            }
        }
    }
}
