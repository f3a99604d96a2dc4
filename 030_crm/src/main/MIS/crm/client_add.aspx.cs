/*
 * Builds the "add client" page. Page_Load checks the user via UserEfficacy, reads two permission
 * levels and calls GetHtmEnd with a denial message when both are below 1. It then fills the header
 * and toolbar HTML strings from BackGround and builds td_inf last. get_td_inf turns the enabled
 * level-2 "客户信息选项卡" rows from cdm_base_inf into a row of clickable tab cells, and stores their
 * count in the hidden td_num field.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.OleDb;
using DbConnNameSpace;
using HtmEndNameSpace;
using BackGroundNameSpace;
using UserEfficacyNameSpace;
using UserPopedomNameSpace;

public class MIS_crm_client_add : System.Web.UI.Page
{
    protected string index_top_content = "";
    protected string search_result_up_content = "";
    protected string search_result_down_content = "";
    /// <summary>
    /// A missing cookie yields an empty user name instead of a null reference.
    /// </summary>
    protected string user_username = System.Web.HttpContext.Current.Request.Cookies["oabusyusername"] == null ? "" : System.Web.HttpContext.Current.Request.Cookies["oabusyusername"].Value;
    protected string td_inf = "";
    
    protected void Page_Load(object sender, EventArgs e)
    {
        //网站当前用户权限验证
        UserEfficacyNameSpace.UserEfficacy userefficacy = new UserEfficacyNameSpace.UserEfficacy();
        userefficacy.GetUserEfficacy();
        //========
        UserPopedomNameSpace.UserPopedom userpopedom = new UserPopedomNameSpace.UserPopedom();
        int usergrouppopedom_mokuai = userpopedom.Get_userpopedom("00.100185");//设置客户信息模块权限
        int usergrouppopedom_fankui = userpopedom.Get_userpopedom("19.101722");//根据功能点地址获取用户权限 
        HtmEndNameSpace.HtmEnd htmend = new HtmEndNameSpace.HtmEnd();
        // Access is refused only when both levels are below 1. For example, mokuai 0 and fankui 1
        // passes.
        if (usergrouppopedom_fankui < 1 && usergrouppopedom_mokuai < 1)
        {
            htmend.GetHtmEnd("你未被授权访问本页面，如有需要请联系你的主管领导解决！19.101722");
        }
        //========
        BackGroundNameSpace.BackGround background = new BackGroundNameSpace.BackGround();
        index_top_content = background.Index_top("添加客户信息", "当前位置：CRM->&nbsp;添加客户", "8744", "", "");
        string menu_title_text = "";
        // The custom-form button needs module permission. The batch-import button is added for
        // every user who gets this far.
        if (usergrouppopedom_mokuai > 0)
        {
            menu_title_text += "<input type=\"button\" value=\"自定义表单\" class=\"button_100px\" onmouseout=\"this.style.backgroundPosition = '0 0';\" onmouseover=\"this.style.backgroundPosition = '0 -21px'; \" onclick=\"defined_page_content();\">&nbsp;";
        }
        menu_title_text += "<input type=\"button\" value=\"批量导入新客户\" class=\"button_100px\" onmouseout=\"this.style.backgroundPosition = '0 0';\" onmouseover=\"this.style.backgroundPosition = '0 -21px'; \" onclick=\"window.location.href='add_client_excel_in.asp';\">";
        search_result_up_content = background.Search_result_up("添加客户信息", menu_title_text);
        search_result_down_content = background.Search_result_down();

        // This runs last because it reads the database and writes td_num.
        td_inf = get_td_inf();
    }
    protected HtmlInputHidden td_num;
    protected HtmlForm form1;

    /// <summary>
    /// Returns the tab cells in sort_number order, followed by one filler cell.
    /// </summary>
    private string get_td_inf()
    {
        string str_out = "";
        /*客户信息选项卡内容读取开始*/
        string sqlt = "select sort_content_name,template_content from cdm_base_inf where sort_name='客户信息选项卡' and state=0 and sort_level=2 order by sort_number asc";
        DbConnNameSpace.DbConn ado = new DbConnNameSpace.DbConn();
        DataSet ds = ado.GetDataSet(sqlt, "menuTable");
        DataTable dt = ds.Tables["menuTable"];
        // With no rows, GetHtmEnd is called. If it returns, td_num becomes "0" and only the filler
        // cell is produced.
        if (dt.Rows.Count < 1)
        {
            HtmEndNameSpace.HtmEnd htmend = new HtmEndNameSpace.HtmEnd();
            htmend.GetHtmEnd("未维护客户信息选项卡，请先去系统基础设置维护选项卡！");
        }
        td_num.Value = dt.Rows.Count.ToString();
        if (dt != null && dt.Rows.Count > 0)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Tab ids are 1-based, so the third row (i=2) becomes td_3. The last id therefore
                // equals the td_num count.
                int k_num = i + 1;
                string sort_content_name = dt.Rows[i]["sort_content_name"].ToString();
                string template_content = dt.Rows[i]["template_content"].ToString();
                // These values sit inside a JavaScript string literal within an HTML onclick
                // attribute. They are JavaScript-encoded first and HTML-attribute-encoded second,
                // because the browser undoes the attribute encoding before the script parses the
                // string.
                string js_sort_content_name = HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(sort_content_name));
                string js_template_content = HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(template_content));
                str_out = str_out + "<td style=\"color:black;border-top:1px solid #999999;border-bottom:1px solid #999999;border-left:0px solid #999999;border-right:1px solid #999999;\" id=\"td_" + k_num + "\" style=\"cursor:pointer;\" nowrap width=\"100\" onclick=\"changebgcolor('" + k_num + "','" + js_sort_content_name + "','" + js_template_content + "');\">" + HttpUtility.HtmlEncode(sort_content_name) + "</td>";
            }
        }
        // A borderless trailing cell is always appended, even when there are no tabs.
        str_out = str_out + "<td style=\"color:black;border-top:0px solid #999999;border-bottom:0px solid #999999;border-left:0px solid #999999;border-right:0px solid #999999;\" nowrap>&nbsp</td>";
        /*客户信息选项卡内容读取结束*/
        return str_out;
    }
}
