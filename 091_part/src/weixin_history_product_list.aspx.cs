/*
 * Reads the openid and client code from the query string and passes the client code through a word
 * filter. If either is missing, it stops the request with an alert; otherwise it copies both into
 * hidden page fields.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using System.Data.SqlClient;
using System.Security.Cryptography.X509Certificates; 

public partial class MIS_new_drp_weixin_history_product_list : System.Web.UI.Page
{
    #region 变量
    protected string slide_li = "";
    protected string slide_pic = "";
    protected string product_sort_pic = "";
    //服务=====================
    protected string AppID = "";
    protected string AppSecret = "";
    //=============================
    //模板
    protected string Muban = "";
    protected string now_openid = "";
    protected string client_code = "";
    #endregion


    
    #region             //转为静态化
    /// <summary>
    /// Returns the first length characters, or empty when param is empty; a length above param's
    /// length makes Substring throw.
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
    /// Returns the last length characters, under the same length limit as Left.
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
    #endregion



    protected void Page_Load(object sender, EventArgs e)
    {



        FilterWordNameSpace.FilterWord fw = new FilterWordNameSpace.FilterWord();
        //================================================================以下是微信传入参数
        
        now_openid = Request.QueryString["now_openid"];
        client_code = fw.GetFilterWord(Request.QueryString["client_code"]);

        // Appending an empty string turns a null query value into empty, so a missing parameter
        // also fails this check.
        if ((now_openid+"") == ""  ||(client_code+"")=="")
        {
            HtmEndNameSpace.HtmEnd he = new HtmEndNameSpace.HtmEnd();
            he.GetAlert("openId||clientCode参数认证错误，请退出重试！");
            // Ending the response here keeps the hidden fields below from being filled.
            Response.End();
            return;
        }



        nowOpenid.Value = now_openid;
        clientCode.Value = client_code;

    }
}
