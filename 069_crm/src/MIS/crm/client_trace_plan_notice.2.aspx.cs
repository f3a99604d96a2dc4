/*
 * Lists rows from view_client_trace_plan_notice in Repeater1, paged by AspNetPager1 and filtered
 * by a condition built from search_term_rule_id and the page's controls. Each request fills the
 * rDone dropdown. The first load also sets a date window. A page change recounts the matching
 * rows, then fetches that page. The public helpers format dates, trim text and show days left, for
 * use in the page markup.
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
using System.Data.OleDb;
using Wuqi.Webdiyer;

public partial class MIS_crm_client_trace_plan_notice : System.Web.UI.Page
{
    /// <summary>
    /// Shared by search_count and search_data for every query.
    /// </summary>
    DbOpt DB = new DbOpt();
    public string uKind = "";
    string search_table_name = "view_client_trace_plan_notice";
    string search_fieldName = "*";
    string search_group_by = "";
    /// <summary>
    /// Newest rows come first, by ID.
    /// </summary>
    string search_order_by = "ID DESC";

    protected void Page_Load(object sender, EventArgs e)
    {
        // This runs on postbacks too, but init_style_list only fills an empty list, so no items
        // are duplicated.
        init_style_list();
        if (!IsPostBack)
        {
            InitData();
        }
    }

    protected void AspNetPager1_PageChanged(object sender, EventArgs e)
    {
        // The count is set before binding so the pager knows the page total. Each call rebuilds
        // the same condition from the controls.
        AspNetPager1.RecordCount = this.search_count();
        Repeater1.DataSource = this.search_data();
        Repeater1.DataBind();
    }

    private void InitData()
    {
        // The default window runs from one month before today to one month after.
        rDate_start.Value = System.DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd");
        rDate_end.Value = System.DateTime.Now.AddMonths(1).ToString("yyyy-MM-dd");

    }

    #region 分页显示
    private int search_count()
    {
        string search_condition = Fun.search_condition_build(search_term_rule_id.Value, this);
        return DB.recRuleSearchCount(search_table_name, search_condition);
    }
    /**
     * 表数据绑定
     */
    private DataTable search_data()
    {
        string search_condition = Fun.search_condition_build(search_term_rule_id.Value, this);
        // show_row.Value is the page size. A non-numeric value throws FormatException.
        return DB.recRuleSearch(search_table_name, search_fieldName, search_order_by, search_condition, int.Parse(show_row.Value), AspNetPager1.PageIndex, search_group_by);
    }
    #endregion

    /**
    * 查询条件栏中初始化下拉菜单
    */
    private void init_style_list()
    {

        // Items are added only when the list is empty.
        if (rDone.Items.Count < 1)
        {
            rDone.Items.Add(new ListItem(NoPubic.get_rDone(""), ""));
            rDone.Items.Add(new ListItem(NoPubic.get_rDone("0"), "0"));
            rDone.Items.Add(new ListItem(NoPubic.get_rDone("1"), "1"));
            rDone.Items.Add(new ListItem(NoPubic.get_rDone("4"), "4"));
        }
    }
    /**
     * 输出完整的带HTML的日期
     */
    public string GetDateFormat(object tmp_date)
    {
        if (tmp_date == null)
            return "";
        else
        {
            DateTime b = Convert.ToDateTime(tmp_date.ToString());
            string a = "今天";
            // Only the calendar day is compared, so the time of day never changes the label.
            if (b.ToShortDateString() == DateTime.Now.AddDays(-1).ToShortDateString())
                a = "昨天";
            else if (b.ToShortDateString() == DateTime.Now.AddDays(1).ToShortDateString())
                a = "明天";
            else
                a = b.ToString("MM月dd日");

            // Only today's date is bolded, so it stands out in the list.
            if (b.ToShortDateString() == DateTime.Now.ToShortDateString())
                a = "<b>" + a + "</b>";

            return a + b.ToString(" HH:mm");
        }

    }
    /**
 * 输出日期
 */
    public string GetDateFormatDay(object tmp_date)
    {
        // Unlike GetDateFormat, an empty string is also treated as no date.
        if (tmp_date == null || tmp_date.ToString() == "")
            return "";
        else
        {

            DateTime b = Convert.ToDateTime(tmp_date.ToString());
            string a = "今天";
            if (b.ToShortDateString() == DateTime.Now.AddDays(-1).ToShortDateString())
                a = "昨天";
            else if (b.ToShortDateString() == DateTime.Now.AddDays(1).ToShortDateString())
                a = "明天";
            else
                a = b.ToString("MM月dd日");

            return a + b.ToString(" HH:mm");
        }
    }
    /**
     * 截断字符
     */
    public string GetHtml(string value)
    {
        value = clsPublicFunction.GetNoHTMLString(value);
        // For example, 60 characters of text become the first 50 plus six dots.
        if (value.Length > 50)
            value = value.Substring(0, 50) + "......";

        return value;
    }
    /**
    * 剩余时间
    */
    public string GetLeftDay(String tmp_date, String rDone)
    {
        // Any positive rDone hides the countdown. A negative or non-numeric value throws.
        if (rDone != null && (uint.Parse(rDone) > 0))
            return "";

        else if (tmp_date == null || tmp_date.ToString() == "")
            return "";
        else
        {
            DateTime b = Convert.ToDateTime(tmp_date.ToString());
            DateTime now = DateTime.Now;
            // ts.Days truncates toward zero, so 1.9 days left shows 1. The "#" format prints
            // nothing for 0.
            TimeSpan ts = b - now;
            string retval = ts.Days.ToString("第# 天");
            // Past dates, which give negative day counts, are shown in red.
            if (b < now)
            {
                string color = "#FF0000";
                return "<span style=\" color:" + color + "\">" + retval + "</span>";
            }
            return retval;

        }
    }
}
