/*
 * Loads one promotion notice by id and fills the page's controls. Page_Load reads three
 * query-string values through FilterWord_class.GetFilterWord, copies them into hidden inputs, and
 * calls get_inf. get_inf queries drp_weixin_sales_notice and sets the title and three date spans,
 * plus the promotionContent string that the page writes without encoding. html_replace rewrites
 * the stored content's markup before it is stored in that string.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Caching;
using System.Web.DynamicData;
using System.Web.Profile;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

public class MIS_new_drp_weixin_sales_promotion_inf : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.UI.HtmlControls.HtmlGenericControl promotionTitle;

    /// <summary>
    /// Casts the context profile to DefaultProfile; the cast throws if the configured profile is of
    /// another type.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }

    protected System.Web.UI.HtmlControls.HtmlGenericControl inputTime;

    protected System.Web.UI.HtmlControls.HtmlGenericControl promotionTimeStart;

    protected System.Web.UI.HtmlControls.HtmlGenericControl promotionTimeEnd;

    protected System.Web.UI.HtmlControls.HtmlInputHidden nowOpenid;

    protected System.Web.UI.HtmlControls.HtmlInputHidden clientCode;

    protected System.Web.UI.HtmlControls.HtmlInputHidden pId;


    /// <summary>
    /// Filtered query-string values; they stay empty strings until Page_Load overwrites them.
    /// </summary>
    protected string now_openid = "";
    protected string client_code = "";
    protected string p_id="";

    protected string promotionContent = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        //FilterWord 过滤特殊字符函数集定义
        FilterWordNameSpace.FilterWord FilterWord_class = new FilterWordNameSpace.FilterWord();

        now_openid = FilterWord_class.GetFilterWord(Request.QueryString["now_openid"]);
        client_code = FilterWord_class.GetFilterWord(Request.QueryString["client_code"]);

        p_id = FilterWord_class.GetFilterWord(Request.QueryString["id"]);

        // Copies the values into the hidden inputs so they are rendered into the page output.
        nowOpenid.Value = now_openid;
        clientCode.Value = client_code;
        pId.Value = p_id;
        get_inf();
    }

    private void get_inf()
    {
        //通用数据库操作
        DbConnNameSpace.DbConn dbconn = new DbConnNameSpace.DbConn();

        // Single quotes in the id are doubled to keep the value inside the quoted literal; for
        // example 12'3 becomes id='12''3'. Concatenating with an empty string turns a null id into
        // an empty one.
        string sql = "SELECT * FROM drp_weixin_sales_notice where id='" + ("" + p_id).Replace("'", "''") + "'";

        DataSet ds = dbconn.GetDataSet(sql, "menuTable");
        DataTable dt = ds.Tables["menuTable"];
        // Tables looked up by name gives null if the table is missing; only the first row is read,
        // and the spans stay empty when there is none.
        if (dt != null && dt.Rows.Count > 0)
        {
            //时间格式演变函数
            DateFormatNameSpace.DateFormat dateformat = new DateFormatNameSpace.DateFormat();

            HtmlToNtextNameSpace.HtmlToNtext HtmlToNtext_class = new HtmlToNtextNameSpace.HtmlToNtext();

            string promotion_title = dt.Rows[0]["promotion_title"].ToString();
            promotionTitle.InnerText = promotion_title;

            string input_time = dt.Rows[0]["input_time"].ToString();
            inputTime.InnerText = dateformat.GetDateFormat(input_time);

            string promotion_time_start = dt.Rows[0]["promotion_time_start"].ToString();
            promotionTimeStart.InnerText = dateformat.GetDateFormat(promotion_time_start);

            string promotion_time_end = dt.Rows[0]["promotion_time_end"].ToString();
            promotionTimeEnd.InnerText = dateformat.GetDateFormat(promotion_time_end);

            string promotion_content = dt.Rows[0]["promotion_content"].ToString();
            // The stored content passes through HtmlToNtext_class.GetHtml first, then through
            // html_replace.
            promotionContent = html_replace(HtmlToNtext_class.GetHtml(promotion_content));



        }
    }
    private string html_replace(string info)
    {
        // Appending CS and comparing is true only for a non-empty string: null and empty both give
        // CS, so they are returned untouched.
        if (info + "CS" != "CS")
        {
            // Lowercases everything, text included, so the later patterns need only lowercase
            // forms.
            info = info.ToLower();
            info = info.Replace("16px", "1em");
            info = info.Replace("10pt", "1em");
            // Opens a padded div and a plain div in front of each opening div, p and br tag; for
            // example <p>Hi becomes a padded div, a div, then <p>Hi.
            info = info.Replace("<div", "<div style=\"padding-top:0.3em;\"><div><div");
            info = info.Replace("<p", "<div style=\"padding-top:0.3em;\"><div><p");
            info = info.Replace("<br", "<div style=\"padding-top:0.3em;\"><div><br");
            info = info.Replace("<br><br>", "<br>");
            info = info.Replace("<img src=\"/mis/images/pline.gif\" width=\"1\" height=\"12px\"><br><img src=\"/mis/images/pline.gif\" width=\"1\" height=\"8px\"><br>", "<div style=\"padding-top:0.3em;\"><div>");
            info = info.Replace("<br><span><img src=\"/mis/images/pline.gif\" width=\"1\" height=\"12px\"><br>", "<br><span>");
            info = info.Replace("\"&nbsp;\" target=\"_blank\"", "target=\"_blank\"");
            info = info.Replace("&nbsp;</a>", "</a>");
            // Adds an onload handler that shrinks any image wider than the body width minus 10:
            // with a body 320 wide and an image 400 wide, 400-320+10=90 is positive, so the width
            // becomes 310.
            info = info.Replace("<img ", "<img onload=\"javascript:if(this.width-document.body.clientWidth+10>0){this.width=document.body.clientWidth-10;}\" ");
            info = info.Replace(" onmousewheel=\"return bbimg(this)\"", "");
        }

        return info;
    }
}
