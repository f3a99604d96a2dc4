/*
 * Reads the code and state from the query string, gets an openid for the visitor and maps it to a
 * client record, then always redirects to weixin_product_list.aspx. Page_Load calls get_openid
 * first. That call loads the stored account settings into AppID, AppSecret and Muban and sets
 * now_openid, which get_client_code then uses. The openid and client code are added to the
 * redirect only when both were found.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;

public partial class MIS_new_drp_weixin_product_list_redirect : System.Web.UI.Page
{

    protected string slide_li = "";
    protected string slide_pic="";
    protected string product_sort_pic = "";
    protected string AppID = "";
    protected string AppSecret = "";
    protected string Muban = "";
    protected string now_openid = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        int get_rt;
        get_rt = 0;
        string code=Request.QueryString["code"];
        string state=Request.QueryString["state"];

        // The + "CS" != "CS" test is true only for a non-null, non-empty string, since null
        // concatenates as empty; "abc" gives "abcCS", while null or "" gives "CS".
        if (code + "CS" != "CS" && state + "CS" != "CS")
        {
            // A result of 0 means an openid was obtained; 2 to 5 mark which lookup step failed.
            get_rt = get_openid(code, state);
        }
        else
        {
            // 1 marks a request that lacks code or state, so no lookup is attempted.
            get_rt = 1;
        }

        //判断完毕以后，跳转页面

        if (get_rt == 0)
        {
            string client_code = "";
            client_code = get_client_code(now_openid);
            if (client_code + "CS" != "CS")
            {
                Response.Redirect("weixin_product_list.aspx?now_openid=" + now_openid + "&client_code=" + client_code);
            }
            else
            {
                Response.Redirect("weixin_product_list.aspx");
            }
        }
        else
        {
            Response.Redirect("weixin_product_list.aspx");
        }
    }

    //获取openid
    private int get_openid(string code, string state)
    {
        int get_rt;
        get_rt = 0;

        WeixinfuwuNameSpace.Weixinfuwu WEIXINFUWU=new WeixinfuwuNameSpace.Weixinfuwu();
        DbConnNameSpace.DbConn payDbconn = new DbConnNameSpace.DbConn();
        string FetchSql;

        //取出appid
        FetchSql = "SELECT info_content_0,info_content_0_bak FROM all_around_information WHERE interid='100236'";
        DataSet LogDS = payDbconn.GetDataSet(FetchSql, "msgTable");
        DataTable LogDT = LogDS.Tables["msgTable"];
        if (LogDT != null && LogDT.Rows.Count > 0)
        {
            string get_info = LogDT.Rows[0]["info_content_0"].ToString();
            if (get_info + "CS" != "CS")
            {
                // The stored value must hold at least three "@@"-separated parts, because indexes
                // 0 to 2 are read; "a@@b@@c" yields AppID a, AppSecret b, Muban c.
                string[] get_info_split = System.Text.RegularExpressions.Regex.Split(get_info, "@@", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                this.AppID = get_info_split[0].ToString();
                this.AppSecret = get_info_split[1].ToString();
                this.Muban = get_info_split[2].ToString();
                // Only AppID and AppSecret gate the openid request; Muban is not checked.
                if (this.AppID + "CS" != "CS" && this.AppSecret + "CS" != "CS")
                {
                    this.now_openid = WEIXINFUWU.GetWebOpenid(this.AppID, this.AppSecret, code);
                    // A null or empty openid from GetWebOpenid both give 5.
                    if (this.now_openid + "CS" == "CS")
                    {
                        get_rt = 5;     //没有获取到openid
                    }
                }
                else
                {
                    get_rt = 4;         //没有获取appid
                }
            }
            else
            {
                get_rt = 3;             //没有公众账号信息
            }
        }
        else
        {
            get_rt = 2;     //没有公众账号信息
        }

        return get_rt;

    }

    //获取客户序号
    private string get_client_code(string open_id)
    {
        string client_code = "";

        DbConnNameSpace.DbConn payDbconn = new DbConnNameSpace.DbConn();
        string FetchSql;

        // Single quotes are doubled so the openid stays inside the SQL string literal; a null
        // openid becomes an empty string.
        FetchSql = "SELECT belong_client_flow_id FROM cdm_client_contact_inf where contact_weixin_openid='" + (open_id ?? "").Replace("'", "''") + "'";

        DataSet LogDS = payDbconn.GetDataSet(FetchSql, "menuTable");
        DataTable LogDT = LogDS.Tables["menuTable"];
        if (LogDT != null && LogDT.Rows.Count > 0)
        {
            // If several contacts share the openid, only the first returned row is used.
            client_code = LogDT.Rows[0]["belong_client_flow_id"].ToString();
        }
        // Stays empty when no row matches, which Page_Load treats as no client.
        return client_code;
    }


}
