/*
 * Handles a Weixin authorization return: Page_Load reads code and state from the query string, and
 * get_openid loads an AppID@@AppSecret@@Muban setting from row 100236, then trades the code for an
 * openid through Weixinfuwu.GetWebOpenid and stores it in now_openid. get_client_code then looks
 * up the active contact bound to that openid. A matched client is redirected to one of two order
 * pages, chosen by setting 100245. An unbound openid goes to the apply page, and each failure maps
 * to a numbered code whose alert ends the response.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using System.Text.RegularExpressions;


public class MIS_new_drp_weixin_out_order_product_add_redirect : System.Web.UI.Page
{
    protected HtmlForm form1;

    protected DefaultProfile Profile
    {
         get { return (DefaultProfile) Context.Profile; } 
    }

    protected new ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax) Context.ApplicationInstance; }
    }

    protected string slide_li = "";
    protected string slide_pic = "";
    protected string product_sort_pic = "";

    /// <summary>
    /// get_openid fills these from the 100236 setting, and Page_Load reads now_openid only after
    /// get_openid returns 0.
    /// </summary>
    protected string AppID = "" ;
    protected string AppSecret = "" ;
    protected string Muban = "" ;
    protected string now_openid = "";


    protected void Page_Load(object sender, EventArgs e)
    {
        int iret = 0 ;
        string code = Request.QueryString["code"];
        string state = Request.QueryString["state"];
        // Appending "CS" turns null into "CS", so x + "CS" != "CS" holds only when x is non-null
        // and non-empty. For example, a missing code gives null + "CS" == "CS" and falls through
        // to iret 1.
        if (code + "CS" != "CS" && state + "CS" != "CS")
        {
            iret = get_openid(code, state);

        }
        else
        {
            iret = 1;
        }

        // Response.Redirect with one argument ends the response, so a successful redirect stops
        // here and none of the later iret checks run.
        if (iret == 0)
        {
            string client_code = get_client_code(now_openid);
            if (client_code + "CS" != "CS")
            {
                //判断渠道预约客户资质
                AllAroundinfoNameSpace.AllAroundinfo dsmain_insert = new AllAroundinfoNameSpace.AllAroundinfo();                    
                string info_content_0 = dsmain_insert.Get_allaroundinfo(100245,0);
                // Only the exact text "是" selects the _03 page; any other value, including empty,
                // selects the plain order page, and both pages receive the openid and client code
                // in the query string.
                if( info_content_0 == "是")
                {
                    Response.Redirect("weixin_out_order_product_add_03.aspx?now_openid=" + now_openid + "&client_code=" + client_code);
                }
                else
                {
                    Response.Redirect("weixin_out_order_product_add.aspx?now_openid=" + now_openid + "&client_code=" + client_code);
                }
                

            }
            else
            {
                HtmEndNameSpace.HtmEnd GetHtmEnd = new HtmEndNameSpace.HtmEnd();
                GetHtmEnd.GetAlert("您的微信未认证，请先进行认证！");
                Response.Redirect("weixin_client_apply.aspx?openId=" + now_openid);
            }

        }

        // Codes 1 to 5 come from the missing-parameter branch above or from get_openid; each one
        // shows its own alert and then ends the response.
        if (iret == 1)
        {
            HtmEndNameSpace.HtmEnd GetHtmEnd = new HtmEndNameSpace.HtmEnd();
            GetHtmEnd.GetAlert("code&state参数认证错误，请退出重试！");
            Response.End();
        }

        if (iret == 2)
        {
            HtmEndNameSpace.HtmEnd GetHtmEnd = new HtmEndNameSpace.HtmEnd();
            GetHtmEnd.GetAlert("100236全局设置不存在，请退出重试！");
            Response.End();
        }

        if (iret == 3)
        {
            HtmEndNameSpace.HtmEnd GetHtmEnd = new HtmEndNameSpace.HtmEnd();
            GetHtmEnd.GetAlert("100236全局设置为空，请退出重试！");
            Response.End();
        }

        if (iret == 4)
        {
            HtmEndNameSpace.HtmEnd GetHtmEnd = new HtmEndNameSpace.HtmEnd();
            GetHtmEnd.GetAlert("100236全局设置AppID&AppSecret为空，请退出重试！");
            Response.End();
        }

        if (iret == 5)
        {
            HtmEndNameSpace.HtmEnd GetHtmEnd = new HtmEndNameSpace.HtmEnd();
            GetHtmEnd.GetAlert("未返回正确的Openid，请退出重试！");
            Response.End();
        }

    }

    private int get_openid(string code, string state)
    {
        // Stays 0 only when the setting row exists, its first field is non-empty, AppID and
        // AppSecret are non-empty and an openid comes back; otherwise it becomes 2, 3, 4 or 5 for
        // the first check that fails.
        int iret = 0;
        
        WeixinfuwuNameSpace.Weixinfuwu UrlDbPost = new WeixinfuwuNameSpace.Weixinfuwu();
        DbConnNameSpace.DbConn cn = new DbConnNameSpace.DbConn();

        string sendstr = "SELECT info_content_0,info_content_0_bak FROM all_around_information WHERE interid='100236'";
        DataSet ds = cn.GetDataSet(sendstr, "msgTable");
        DataTable dtb1 = ds.Tables["msgTable"];
        // Only the first row of the result is read.
        if (dtb1 != null && dtb1.Rows.Count > 0)
        {
            string Retinfo = dtb1.Rows[0]["info_content_0"].ToString(); //AppID@@AppSecret@@Muban


            if (Retinfo + "CS" != "CS")
            {
                // Splitting on "@@" yields AppID, AppSecret and Muban in that order; for example,
                // "A@@B@@C" gives "A", "B" and "C".
                string[] adminstr = Regex.Split(Retinfo, "@@", RegexOptions.IgnoreCase);

                AppID = adminstr[0];
                AppSecret = adminstr[1];
                Muban = adminstr[2];

                if (AppID + "CS" != "CS" && AppSecret + "CS" != "CS")
                {
                    // now_openid is assigned even when the returned value is empty, so Page_Load
                    // relies on iret rather than on this field to detect failure.
                    now_openid = UrlDbPost.GetWebOpenid(AppID, AppSecret, code);

                    if (!(now_openid + "CS" != "CS"))
                    {
                        //返回openid为空
                        iret = 5;
                    }

                }
                else
                {
                    //AppID+AppSecret，设置为空
                    iret = 4;
                }
            }
            else
            {
                //查询内容为空
                iret = 3;
            }
        }
        else
        {
            iret = 2;
        }

        return iret;

    }

    /// <summary>
    /// Returns belong_client_flow_id from the first contact row with contact_status '1' for this
    /// openid, or an empty string when none matches, which Page_Load treats as an unbound openid.
    /// </summary>
    private string get_client_code(string open_id)
    {
        string client_code = "";

        DbConnNameSpace.DbConn cn = new DbConnNameSpace.DbConn();
        // Doubling single quotes keeps the openid inside the quoted SQL literal, and a null openid
        // becomes an empty string.
        string safe_open_id = (open_id ?? "").Replace("'", "''");
        string sendstr_main = "SELECT belong_client_flow_id FROM cdm_client_contact_inf where contact_status='1' and contact_weixin_openid='" + safe_open_id + "'";
        DataSet ds_main = cn.GetDataSet(sendstr_main, "menuTable");
        DataTable dt = ds_main.Tables["menuTable"];
        if (dt != null && dt.Rows.Count > 0)
        {
            client_code = dt.Rows[0]["belong_client_flow_id"].ToString();
        }

        return client_code;
    }
}
