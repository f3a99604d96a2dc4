/*
 * Reads the openid and client code from the query string, passes each through GetFilterWord, and
 * copies them into the hidden fields nowOpenid and clientCode for the cart page; if either is
 * missing, an alert is shown and the response ends.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Caching;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.Profile;
using System.Net.Mail;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Security.Cryptography;

public partial class MIS_new_drp_weixin_cart_product_list : System.Web.UI.Page
{
    /*
        weixin_cart_product_list.aspx
        weixin产品购物车-修改购物车页面
     */
    protected string now_openid = "";
    protected string client_code = "";
    protected string cart_content = "";
    protected void Page_Load(object sender, System.EventArgs e)
    {
        FilterWordNameSpace.FilterWord PEPsFilterWord = new FilterWordNameSpace.FilterWord();
        now_openid = PEPsFilterWord.GetFilterWord(Request.QueryString["now_openid"]);
        client_code = PEPsFilterWord.GetFilterWord(Request.QueryString["client_code"]);
        // Appending "" turns a null result into an empty string, so null and empty values both
        // fail this check.
        if (now_openid + "" == "" || client_code + "" == "")
        {
            HtmEndNameSpace.HtmEnd PEP = new HtmEndNameSpace.HtmEnd();
            //提示报错，返回重选
            PEP.GetAlert("openId||clientCode参数认证错误，请退出重试！");
            // Ending the response here means the hidden fields below are never set.
            Response.End();
            return;
        }
        nowOpenid.Value = now_openid;
        clientCode.Value = client_code;
    }
}
