/*
 * Lists promotion notice records from drp_weixin_sales_notice with filtering and paging. Page_Load
 * fills the header and footer HTML fields from BackGround, checks the user's permission, and only
 * then calls searchOrders. searchOrders reads the posted form fields, builds a WHERE clause,
 * counts every matching row to size AspNetPager1, and then binds one page of rows to Repeater1.
 * AspNetPager1_PageChanged reruns the same search. The protected helpers near the end return text
 * or HTML for one row's status and dates, so the page markup can call them.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

public partial class MIS_new_drp_sales_promotion_notice_list : System.Web.UI.Page  //需要session必须准备此继承
{
    //定义外部调用变量
    protected string index_top_content = "";
    protected string search_term_up_content = "";
    protected string search_term_down_content = "";
    protected string search_result_up_content = "";
    protected string search_result_down_content = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        BackGroundNameSpace.BackGround background = new BackGroundNameSpace.BackGround();
        index_top_content = background.Index_top("优惠活动公告管理", "当前位置：DRP->&nbsp;微信管理", "8568", "", "");
        search_term_up_content = background.Search_term_up("查询条件");
        search_term_down_content = background.Search_term_down();
        search_result_up_content = background.Search_result_up("查询结果", "");
        search_result_down_content = background.Search_result_down();

        UserPopedomNameSpace.UserPopedom userpopedom = new UserPopedomNameSpace.UserPopedom();
        // A result below 1 means the user lacks this permission, so the page ends with a message
        // and the return skips the search.
        int popedomresult = userpopedom.Get_userpopedom("23.102153");
        if (popedomresult < 1)
        {
            HtmEndNameSpace.HtmEnd htmend = new HtmEndNameSpace.HtmEnd();
            htmend.GetHtmEnd("你未被授权访问本页面，如有需要请联系你的主管领导解决！23.102153优惠活动公告管理");
            return;
        }

        searchOrders();
    }

    //查询内容
    private void searchOrders()
    {
        FilterWordNameSpace.FilterWord filterword = new FilterWordNameSpace.FilterWord();

        string lookfor = Request.Form["lookfor"];

        int show_row;
        // A missing or non-numeric value leaves show_row at 0, so it falls back to 30 rows through
        // the < 1 test, along with zero and negative input. showRow is reset so the next post
        // sends 30.
        int.TryParse(Request.Form["showRow"], out show_row);
        if (show_row + "CS" == "CS" || show_row < 1)
        {
            show_row = 30;
            showRow.Value = "30";
        }

        string promotion_status = Request.Form["promotion_status"];
        // Appending "CS" turns both null and "" into "CS", so this test is true only when both
        // fields are absent or empty, as on a first visit. The default status "0" then shows the
        // notices that are currently active.
        if (promotion_status + "CS" == "CS" && lookfor + "CS" == "CS")
        {
            promotion_status = "0"; this.promotion_status.Value = "0";
        }

        // Once lookfor is posted as "yes", the default status above is not applied again, so the
        // user can clear the status and list every record.
        this.lookfor.Value = "yes";


        // Each value goes through GetFilterWord, and its single quotes are doubled, because it is
        // pasted into a quoted SQL literal below.
        string client_name = EscapeSql(filterword.GetFilterWord(Request.Form["client_name"]));
        string client_contract_phone = EscapeSql(filterword.GetFilterWord(Request.Form["client_contract_phone"]));
        string client_contract_name = EscapeSql(filterword.GetFilterWord(Request.Form["client_contract_name"]));

        string search_sql = "SELECT * from drp_weixin_sales_notice";
        string search_term = "";
        // Every clause starts with " and ", so clauses can be joined in any combination and the
        // first " and" is cut off later.
        if (client_name + "CS" != "CS")
        {
            search_term = search_term + " and (client_name like '%" + client_name + "%')";
        }
        if (client_contract_phone + "CS" != "CS")
        {
            search_term = search_term + " and (client_contract_phone like '%" + client_contract_phone + "%')";
        }
        if (client_contract_name + "CS" != "CS")
        {
            search_term = search_term + " and (client_contract_name like '%" + client_contract_name + "%')";
        }

        if (promotion_status + "CS" != "CS")
        {
            if (promotion_status + "CS" == "0CS")  //全部有效的公告
            {
                // Dates are compared as yyyy-MM-dd text, with both ends inclusive. Status 4 is
                // left out of the three date-based filters and is matched alone by "4". Any other
                // status value adds no clause.
                search_term = search_term + " and promotion_time_start<='" + System.DateTime.Now.ToString("yyyy-MM-dd") + "' and promotion_time_end>='" + System.DateTime.Now.ToString("yyyy-MM-dd") + "' and promotion_status<>4";
            }
            if (promotion_status + "CS" == "2CS")  //未开始
            {
                search_term = search_term + " and promotion_time_start>'" + System.DateTime.Now.ToString("yyyy-MM-dd") + "' and promotion_status<>4";
            }
            if (promotion_status + "CS" == "1CS")  //已结束
            {
                search_term = search_term + " and promotion_time_end<'" + System.DateTime.Now.ToString("yyyy-MM-dd") + "' and promotion_status<>4";
            }
            if (promotion_status + "CS" == "4CS")  //作废
            {
                search_term = search_term + " and promotion_status=4";
            }
        }

        if (search_term + "CS" != "CS")
        {
            // Right with Length - 4 drops the leading " and". For example, " and
            // promotion_status=4" (23 chars) becomes " promotion_status=4" (19 chars), which gives
            // " where  promotion_status=4".
            search_term = " where " + Right(search_term, search_term.Length - 4);
        }

        search_sql = search_sql + search_term + " order by id  desc";

        DbConnNameSpace.DbConn dbconn = new DbConnNameSpace.DbConn();
        // The full result is loaded only to learn the row count for the pager.
        System.Data.DataSet ds_sql = dbconn.GetDataSet(search_sql, "menuTable");
        System.Data.DataTable table = ds_sql.Tables["menuTable"];
        AspNetPager1.RecordCount = table.Rows.Count;
        AspNetPager1.AlwaysShow = true;
        AspNetPager1.PageSize = show_row;

        System.Data.DataSet ds;
        // The row offset is PageSize × (CurrentPageIndex − 1). Page 3 with 30 rows per page skips
        // 60 rows and reads 30.
        ds = dbconn.GetDataSetPage(search_sql, AspNetPager1.PageSize * (AspNetPager1.CurrentPageIndex - 1), AspNetPager1.PageSize, "pageTable");
        Repeater1.DataSource = ds.Tables["pageTable"];
        Repeater1.DataBind();

        //记录数量
        AspNetPager1.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", new object[] { AspNetPager1.CurrentPageIndex, AspNetPager1.PageCount, AspNetPager1.RecordCount, AspNetPager1.PageSize });
    }

    //SQL字符串中的单引号转义
    private static string EscapeSql(string value)
    {
        // Null stays null, so the later "CS" emptiness checks still treat the field as not
        // entered.
        return value == null ? null : value.Replace("'", "''");
    }

    //绑定后处理事件
    protected void AspNetPager1_PageChanged(object sender, EventArgs e)
    {
        // Reruns the full search, so the filters are read again from the post and the pager's new
        // CurrentPageIndex picks the page.
        searchOrders();
    }

    //时间去掉多余的时分秒
    protected string DateFormatDay(string info_time)
    {
        DateFormatNameSpace.DateFormat dateformat = new DateFormatNameSpace.DateFormat();
        info_time = dateformat.GetDateFormat(info_time);
        return info_time;
    }

    //判断是否过期
    protected string status_color(string info, string time_s, string time_e)
    {
        // Both dates are converted before the void check, so even a voided row needs dates that
        // Convert.ToDateTime can parse.
        DateTime time_s_t = Convert.ToDateTime(time_s);
        DateTime time_e_t = Convert.ToDateTime(time_e);
        double time_s_d;
        double time_e_d;
        // A start of yesterday gives 1 and an end of tomorrow gives −1, so the row shows "in
        // progress". A start on or before today with an end on or after today counts as running.
        time_s_d = (DateTime.Now.Date - time_s_t).TotalDays;
        time_e_d = (DateTime.Now.Date - time_e_t).TotalDays;
        if (info + "CS" != "4CS")
        {
            if (time_s_d >= 0 && time_e_d <= 0)
            {
                return "<font color=\"blue\">进行中</font>";
            }
            else
            {
                if (time_e_d > 0)
                {
                    return "<font color=\"green\">已结束</font>";
                }
                else
                {
                    if (time_s_d < 0)
                    {
                        return "<font color=\"red\">未开始</font>";
                    }
                    return "";
                }
            }
        }
        else
        {
            return "<font color=\"gray\">作废</font>"; ;
        }

    }
    protected string status_disabled(string info)
    {
        // An empty status or "0" leaves the element active. Any other status returns gray style
        // and disabled attribute text for the element tag.
        if (info + "CS" == "CS" || info + "CS" == "0CS")
        {
            return "";
        }
        else
        {
            return " style=\"color:#808080;\" disabled";
        }
    }


    /// <summary>
    /// Substring throws if length is negative or longer than param.
    /// </summary>
    public static string Left(string param, int length)
    {
        //left函数的实现，返回string类型
        string result = param.Substring(0, length);
        return result;
    }
    //Right函数
    public static string Right(string param, int length)
    {
        // Returns the last length characters, and throws if length is negative or exceeds
        // param.Length.
        string result = param.Substring(param.Length - length, length);
        return result;
    }

    //时间去掉多余的时分秒
    protected string date_format(string info)
    {
        // An empty or "0" value shows a dash instead of being passed to GetDateFormat.
        if (info + "CS" == "CS" || info + "CS" == "0CS")
        {
            return "—";
        }
        DateFormatNameSpace.DateFormat dateformat = new DateFormatNameSpace.DateFormat();
        info = dateformat.GetDateFormat(info);
        return info;
    }
}
