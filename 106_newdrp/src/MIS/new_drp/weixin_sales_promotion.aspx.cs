/*
 * Reads the openid and client code from the query string and stops the page with an alert when
 * either is missing. Otherwise it copies both values into the nowOpenid and clientCode controls.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
/// <summary>
/// 多麦三方登录微信鉴权完成后跳转该页面
/// </summary>
public partial class MIS_new_drp_weixin_sales_promotion : System.Web.UI.Page
{
    protected string slide_li="";//轮播图数量
    protected string slide_pic="";//轮播图
    protected string product_sort_pic="";//产品分类
    protected string AppID="";//多麦公众号AppID
    protected string AppSecret=""; //多麦公众号AppSecret
    protected string Muban="";//多麦公众号模板id
	protected string now_openid="";
	protected string client_code="";
    protected string sales_promotion="";
	protected string product_list_content="";
    protected void Page_Load(object sender, EventArgs e)
    {
        now_openid =Request.QueryString["now_openid"];
		client_code = Request.QueryString["client_code"];
        // Appending "" turns a null query value into an empty string, so both a missing parameter
        // and an empty one fail this check.
        if(now_openid+""=="" || client_code+""=="")
        {
            HtmEndNameSpace.HtmEnd end = new HtmEndNameSpace.HtmEnd();
            end.GetAlert("openId||clientCode参数认证错误，请退出重试！");
            Response.End();
            return;
        }
	 	// Reached only when both values are non-empty.
	 	nowOpenid.Value=now_openid;
		clientCode.Value=client_code;
    }
}
