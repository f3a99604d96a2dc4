/*
 * Shows the visit and follow-up records (CRM_records) of one client, chosen by the client_id
 * request value, as a filtered list split into pages. Page_Load checks permissions. It loads the
 * user's details and position codes, and then, unless the broader permission is held, runs a
 * per-client visibility query that depends on those codes. It then fills the page chrome strings,
 * the user's column layout (p_value) and the client's flow id and company name. searchOrders reads
 * c_flow_id back from its input, so get_client_inf must run before it. The template calls the
 * formatting helpers, which read the shared p_value.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using FilterWordNameSpace;
using DbConnNameSpace;

public class MIS_crm_client_info_view_visit : System.Web.UI.Page
{
    protected System.Web.UI.HtmlControls.HtmlInputText c_flow_id;
    protected System.Web.UI.HtmlControls.HtmlInputText cCompany;
    protected System.Web.UI.HtmlControls.HtmlInputText contact_name_list;
    protected System.Web.UI.HtmlControls.HtmlSelect client_status;
    protected System.Web.UI.HtmlControls.HtmlSelect rKind;
    protected System.Web.UI.HtmlControls.HtmlSelect rType;
    protected System.Web.UI.HtmlControls.HtmlSelect rResult;
    protected System.Web.UI.HtmlControls.HtmlSelect record_status;
    protected System.Web.UI.HtmlControls.HtmlInputText rDate_start;
    protected System.Web.UI.HtmlControls.HtmlInputText rDate_end;
    protected System.Web.UI.HtmlControls.HtmlInputText show_row;
    protected System.Web.UI.WebControls.Repeater Repeater1;
    protected Wuqi.Webdiyer.AspNetPager AspNetPager1;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    /// <summary>
    /// Field initializers run when the page object is built, so they read HttpContext.Current
    /// directly; a missing cookie gives an empty user name rather than null.
    /// </summary>
    protected string user_username = System.Web.HttpContext.Current.Request.Cookies["oabusyusername"] == null ? "" : System.Web.HttpContext.Current.Request.Cookies["oabusyusername"].Value;
    protected string user_name = "";
    protected string user_dept = "";
    /// <summary>
    /// These defaults stay in place until get_user_info finds a row with non-empty codes. The
    /// visibility query then uses whichever value is current in its LIKE patterns.
    /// </summary>
    protected string user_assist_position_all_code = "jalnevik2015";
    protected string user_position_all_code = "jalnevik2015";
    /// <summary>
    /// Read through the Request indexer, so the value can come from the query string or the form;
    /// it is null when absent and then matches no client.
    /// </summary>
    protected string client_id = System.Web.HttpContext.Current.Request["client_id"];
    protected string index_top_content = "";
    protected string search_term_up_content = "";
    protected string search_term_down_content = "";
    protected string search_result_up_content = "";
    protected string search_result_down_content = "";
    /// <summary>
    /// Levels returned by Get_userpopedom; the page treats any value below 1 as not granted.
    /// </summary>
    protected int popedom101749;
    protected int popedom101724;
    protected int popedom101750;
    /// <summary>
    /// Column layout string: segments split on '$', each segment "name,visible,width,align", where
    /// visible is "1" for shown.
    /// </summary>
    protected string p_value = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        new UserEfficacyNameSpace.UserEfficacy().GetUserEfficacy();
        UserPopedomNameSpace.UserPopedom UserPopedom = new UserPopedomNameSpace.UserPopedom();
        popedom101749= UserPopedom.Get_userpopedom("19.101749");
        popedom101724 = UserPopedom.Get_userpopedom("19.101724");
        popedom101750 = UserPopedom.Get_userpopedom("19.101750");
        HtmEndNameSpace.HtmEnd Htm = new HtmEndNameSpace.HtmEnd();
        // Without either of the two permissions, the refusal message is passed to GetHtmEnd.
        if (popedom101749 < 1 && popedom101724 < 1)
        {
            Htm.GetHtmEnd("你未被授权访问本页面，如有需要请联系你的主管领导解决！101749拜访跟进/101899查看所有拜访记录");
        }
        //获取当前用户信息
        get_user_info(user_username);

        int info_popedom_view = 0;
        // Holding 101724 allows viewing any client; otherwise get_client_info_view_popedom returns
        // 1 only when its query finds the client under one of its access rules.
        if (popedom101724 < 1)
        {
            info_popedom_view = get_client_info_view_popedom(client_id);
        }
        else
        {
            info_popedom_view = 1;
        }
        if (info_popedom_view < 1)
        {
            Htm.GetHtmEnd("无查看该客户权限，请先开通101724权限或取消该客户的保护状态！"); 
        }
        BackGroundNameSpace.BackGround UserBackGround = new BackGroundNameSpace.BackGround();
        index_top_content = UserBackGround.Index_top("拜访跟进", "当前位置：CRM->&nbsp;拜访管理","8769", "", "");
        search_term_up_content = UserBackGround.Search_term_up("查询条件");
        search_term_down_content = UserBackGround.Search_term_down();
        string action_content="";

        search_result_up_content = UserBackGround.Search_result_up("查询结果", action_content);
        search_result_down_content = UserBackGround.Search_result_down();

        //获得表对应的display display_top display_da
        p_value = get_p_value("crm_client_management");
        //查询客户信息
        get_client_inf(client_id);

        // Filling the dropdowns only on the first request keeps their items from being appended
        // again on later postbacks.
        if (!IsPostBack)
        {
            // An empty result (no rows for that sort) leaves the dropdown with no items at all,
            // not even the placeholder.
            string rKind = get_base_inf_detail("client_follow_up_way_base_inf_id");
            if (rKind != "")
            {
                get_rKind(rKind);
            }

            string rType = get_base_inf_detail("client_follow_up_purpose_base_inf_id");
            if (rType != "")
            {
                get_rType(rType);
            }

            string rResult = get_base_inf_detail("client_follow_up_result_base_inf_id");
            if (rResult != "")
            {
                get_rResult(rResult);
            }

            // The default range runs from three months ago to today; AddMonths clamps to the last
            // day of a shorter month.
            rDate_start.Value = DateTime.Now.AddMonths(-3).ToString("yyyy-MM-dd");
            rDate_end.Value = DateTime.Now.ToString("yyyy-MM-dd");

            // Preselects whichever option sits at index 1 in the markup's list for record_status.
            record_status.SelectedIndex = 1;
        }

        // Runs on every load, so the list also refreshes after a postback that comes from the
        // filter form.
        searchOrders();
    }

    private void searchOrders()
    {
        FilterWord FilterWord = new FilterWord();
        //获得分页总记录数
        string lookfor = Request.Form["lookfor"];

        // The client filter comes from the server control value that get_client_inf set, not from
        // the posted form.
        string c_flow_id = FilterWord.GetFilterWord(this.c_flow_id.Value);
        string cCompany = FilterWord.GetFilterWord(Request.Form["cCompany"]);
        string contact_name_list = FilterWord.GetFilterWord(Request.Form["contact_name_list"]);


        string rKind_search = Request.Form["rKind"];
        string rType_search = Request.Form["rType"];
        string rResult_search = Request.Form["rResult"];
        string record_status_search = Request.Form["record_status"];
        // On first load neither value is posted, so status falls back to "99", which later expands
        // to statuses 0 or 2. A submitted search with an empty status applies no status filter.
        if (string.IsNullOrEmpty(record_status_search) && string.IsNullOrEmpty(lookfor))
        {
            record_status_search = "99";
        }

        // An empty start date becomes three months back and is written into the input so the form
        // shows the range actually used.
        string rDate_start_search = Request.Form["rDate_start"];
        if (string.IsNullOrEmpty(rDate_start_search))
        {
            DateTime dt1 = DateTime.Now;
            DateTime dt2 = dt1.AddMonths(-3);
            rDate_start_search = dt2.ToString("yyyy-MM-dd");
            rDate_start.Value = rDate_start_search;
        }

        // The end date is made exclusive: a chosen day D becomes D+1, so "rDate < D+1" keeps every
        // time of day on D. Text that Convert.ToDateTime cannot parse throws here.
        string rDate_end_search = Request.Form["rDate_end"];
        if (string.IsNullOrEmpty(rDate_end_search))
        {
            DateTime dt3 = DateTime.Now;
            DateTime dt4 = dt3.AddDays(1);
            rDate_end_search = dt4.ToString("yyyy-MM-dd");
            rDate_end.Value = rDate_end_search;
        }
        else {
            DateTime dt5 = Convert.ToDateTime(rDate_end_search);
            DateTime dt6 = dt5.AddDays(1);
            rDate_end_search = dt6.ToString("yyyy-MM-dd");
        }

        // Page size falls back to 30 when the posted value is missing, non-numeric, zero or
        // negative.
        int show_row = 0;
        int.TryParse(Request.Form["show_row"], out show_row);
        if (show_row < 1)
        {
            show_row = 30;
        }

        string myssql = "select rId, cId, client_flow_id, client_name, contact_flow_id_list, contact_name_list, rusername, ruser, rDate, rKind, rType, rResult, rContent, email_code, input_time, inputor, inputor_name, system_input_time, plan_rid, record_innerid, templet_innerid, record_status ,last_feedback_user ,last_feedback_content from CRM_records";
        string add_MyWhere = "";
        // This clause is always added, so the WHERE part is never empty and every other clause can
        // simply start with " and".
        add_MyWhere = add_MyWhere + " and (client_flow_id = '" + SqlEscape(c_flow_id) + "')";
        if (!string.IsNullOrEmpty(contact_name_list))
        {
            add_MyWhere = add_MyWhere + " and (contact_name_list like '%" + SqlEscape(contact_name_list) + "%')";
        }
        if (!string.IsNullOrEmpty(rKind_search))
        {
            add_MyWhere = add_MyWhere + " and (rKind = '" + SqlEscape(rKind_search) + "')";
        }
        if (!string.IsNullOrEmpty(rType_search))
        {
            add_MyWhere = add_MyWhere + " and (rType = '" + SqlEscape(rType_search) + "')";
        }
        if (!string.IsNullOrEmpty(rResult_search))
        {
            add_MyWhere = add_MyWhere + " and (rResult = '" + SqlEscape(rResult_search) + "')";
        }
        if (!string.IsNullOrEmpty(record_status_search))
        {
            // "99" is a page-level code meaning open records: it expands to status 0 or 2 rather
            // than matching a stored value.
            if (record_status_search == "99")
            {
                add_MyWhere += " and (record_status='0' or record_status='2')";
            }
            else {
                add_MyWhere = add_MyWhere + " and (record_status='" + SqlEscape(record_status_search) + "')";
            }
        }
        if (rDate_start_search != "")
        {
            add_MyWhere = add_MyWhere + " and (rDate>='" + SqlEscape(rDate_start_search) + "')";
        }
        if (rDate_end_search != "")
        {
            add_MyWhere = add_MyWhere + " and (rDate<'" + rDate_end_search + "')";
        }

        // Strips the leading " and" (four characters) from the first clause. For example, " and
        // (x)" has length 8, and Right(..., 4) gives " (x)".
        if (add_MyWhere != "")
        {
            add_MyWhere = " where " + Right(add_MyWhere, (add_MyWhere.Length - 4));
        }

        myssql = myssql + add_MyWhere + " order by rDate desc";

        DbConn MyConn = new DbConn();
        // The whole result is loaded once just to count rows for the pager; only the current page
        // is then bound.
        DataSet myDataset = MyConn.GetDataSet(myssql, "menuTable");
        DataTable myGetTable = myDataset.Tables["menuTable"];

        AspNetPager1.RecordCount = myGetTable.Rows.Count;
        AspNetPager1.AlwaysShow = true;
        AspNetPager1.PageSize = show_row;
        // The offset is PageSize * (CurrentPageIndex - 1); for example, page 3 with 30 rows per
        // page starts at row 60.
        DataSet myDataset_page = MyConn.GetDataSetPage(myssql, (AspNetPager1.PageSize * (AspNetPager1.CurrentPageIndex - 1)), AspNetPager1.PageSize, "pageTable");

        Repeater1.DataSource = myDataset_page.Tables["pageTable"];
        Repeater1.DataBind();
        // Builds the pager's info line from the current page, the page count, the total record
        // count and the rows per page.
        AspNetPager1.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", AspNetPager1.CurrentPageIndex, AspNetPager1.PageCount, AspNetPager1.RecordCount, AspNetPager1.PageSize);
    }

    /// <summary>
    ///  当AspNetPage页面发生变化时，会触发这个时间，执行绑定数据操作！
    /// </summary>
    protected void AspNetPager1_PageChanged(object sender, EventArgs e)
    {
        // Rebuilds the query from the posted filters so the new CurrentPageIndex is applied to the
        // same search.
        searchOrders();
    }

    /// <summary>
    /// 获取用户自定义显示列
    /// </summary>
    /// <returns></returns>
    private string get_p_value(string table_sort)
    {
        // Returns m_value from the first matching row for this table page and the current user, or
        // "" when the user has no saved layout.
        string p_value = "";
        string myssql = "select m_value from scm_table_col_personal_value where table_page='" + SqlEscape(table_sort) + "' and username='" + SqlEscape(user_username) + "'";

        DbConn MyConn = new DbConn();
        DataSet myDataset = MyConn.GetDataSet(myssql, "menuTable");
        DataTable myGetTable = myDataset.Tables["menuTable"];

        if (myGetTable != null)
        {
            if (myGetTable.Rows.Count > 0)
            {
                p_value = myGetTable.Rows[0]["m_value"].ToString();
            }
        }
        return p_value;
    }

    /// <summary>
    /// 获取客户信息
    /// </summary>
    /// <param name="cid"></param>
    private void get_client_inf(string cid)
    {
        // If no client row matches, the two inputs keep their current values, which are empty on
        // the first load.
        string myssql = "select c_flow_id,cCompany from CRM_client where cId='" + SqlEscape(cid) + "'";

        DbConn MyConn = new DbConn();
        DataSet myDataset = MyConn.GetDataSet(myssql, "menuTable");
        DataTable myGetTable = myDataset.Tables["menuTable"];

        if (myGetTable != null)
        {
            if (myGetTable.Rows.Count > 0)
            {
                c_flow_id.Value = myGetTable.Rows[0]["c_flow_id"].ToString();
                cCompany.Value = myGetTable.Rows[0]["cCompany"].ToString();
            }
        }
    }

    protected string GetTableWidth()
    {
        // Sums the widths of the visible columns, or uses 750 when there is no saved layout. For
        // example, "a,1,100,0$b,0,80,1$c,1,120,2" gives 220. Every segment needs at least three
        // fields, or the indexing throws.
        string MyValue = "750";
        if (p_value != "")
        {
            int i = 0;
            string[] strArrayRow = p_value.Split("$".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

            foreach (string StrRow in strArrayRow)
            {
                string[] strArrayCell = StrRow.Split(",".ToCharArray());
                if (strArrayCell[1] == "1")
                {
                    i += Convert.ToInt32(strArrayCell[2]);
                }
            }
            MyValue = i.ToString();
        }
        return MyValue;
    }

    /// <summary>
    /// 获取列显示样式
    /// </summary>
    /// <returns></returns>
    protected string table_show_no_style(string td_name, string ds_value, string dw_value, string da_value)
    {
        // Builds an inline CSS string for the column td_name. A matching segment overrides the
        // passed-in defaults; otherwise the defaults are used. Alignment code 0 is center, 1 is
        // left and anything else is right. For example, "a,0,90,1" gives
        // "display:none;width:90px;text-align:left;". A visible column gets the literal display
        // value "''".
        string str_td = "";
        int no_row = 0;
        if (p_value != "")
        {

            string[] strArrayRow = p_value.Split("$".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

            foreach (string StrRow in strArrayRow)
            {
                string[] strArrayCell = StrRow.Split(",".ToCharArray());
                if (strArrayCell[0] == td_name)
                {
                    no_row = 1;
                    if (strArrayCell[1] == "1")
                    {
                        ds_value = "''";
                    }
                    else {
                        ds_value = "none";
                    }

                    dw_value = strArrayCell[2] + "px";


                    if (strArrayCell[3] == "0")
                    {
                        da_value = "center";
                    }
                    else if (strArrayCell[3] == "1")
                    {
                        da_value = "left";
                    }
                    else
                    {
                        da_value = "right";
                    }

                }
                // Rebuilt after each segment from the current values. Once a match has overwritten
                // them they stay fixed, so the final string reflects the matching segment.
                str_td = "display:" + ds_value + ";width:" + dw_value + ";text-align:" + da_value + ";";

            }
        }
        if (no_row == 0)
        {
            str_td = "display:" + ds_value + ";width:" + dw_value + ";text-align:" + da_value + ";";
        }
        return str_td;
    }

    /// <summary>
    /// 获取边框样式
    /// </summary>
    /// <returns></returns>
    protected string border_CSS(int top_w, int bottom_w, int left_w, int right_w)
    {
        // All four sides use the same grey solid line; for example, (1,0,1,0) draws only the top
        // and left borders, each 1px.
        string border_para = "";
        border_para = "border-top:" + top_w + "px solid #999999;border-bottom:" + bottom_w + "px solid #999999;border-left:" + left_w + "px solid #999999;border-right:" + right_w + "px solid #999999;";
        return border_para;
    }

    //*****************************************
    //格式化日期时间
    //******************************************
    protected string GetDateFormatDay(string info_time)
    {
        // Null or empty input shows an em dash instead of a date.
        if (!string.IsNullOrEmpty(info_time))
        {
            DateFormatNameSpace.DateFormat DateFormat = new DateFormatNameSpace.DateFormat();
            info_time = DateFormat.GetDateFormat(info_time);
        }
        else {
            info_time = "—";
        }
        return info_time;
    }

    protected string Getclient_property(string info_time)
    {
        // Only "1" is shown as an individual (blue); every other value, including null, is shown
        // as enterprise.
        if (info_time == "1")
        {
            info_time = "<font color=\"blue\">个人</font>";
        }
        else
        {
            info_time = "企业";
        }
        return info_time;
    }


    protected string Getclient_status(string info)
    {
        // The checks are separate ifs, not a chain. Once a code is replaced by markup, the later
        // comparisons can no longer match, and codes outside 0 to 6 are returned unchanged.
        if (info == "0")
        {
            info = "<font color=\"gray\">作废</font>";
        }
        if (info == "1")
        {
            info = "<font color=\"#55AAFF\">跟进中:暂不明了</font>";
        }
        if (info == "2")
        {
            info = "<font color=\"#0000FF\">跟进中:有意向</font>";
        }
        if (info == "3")
        {
            info = "合作中客户";
        }
        if (info == "4")
        {
            info = "<font color=\"#80FF80\">无意向:未用竞品</font>";
        }
        if (info == "5")
        {
            info = "<font color=\"#008000\">无意向:已用竞品</font>";
        }
        if (info == "6")
        {
            info = "<font color=\"#FF8080\">曾合作客户</font>";
        }
        return info;
    }


    private void get_rKind(string detail_list)
    {
        // The placeholder item has an empty value, so posting it means "no filter" in
        // searchOrders. Every other item uses the same text for its label and its value.
        rKind.Items.Add(new System.Web.UI.WebControls.ListItem("请选择", ""));

        // Splits on the ",," joiner that get_base_inf_detail puts between names.
        string[] strArrayCell = System.Text.RegularExpressions.Regex.Split(detail_list, ",,", System.Text.RegularExpressions.RegexOptions.IgnoreCase);

        for (int i = 0; i < strArrayCell.Length; i++)
        {
            rKind.Items.Add(new System.Web.UI.WebControls.ListItem(strArrayCell[i], strArrayCell[i]));
        }
    }

    private void get_rType(string detail_list)
    {
        rType.Items.Add(new System.Web.UI.WebControls.ListItem("请选择", ""));

        string[] strArrayCell = System.Text.RegularExpressions.Regex.Split(detail_list, ",,", System.Text.RegularExpressions.RegexOptions.IgnoreCase);

        for (int i = 0; i < strArrayCell.Length; i++)
        {
            rType.Items.Add(new System.Web.UI.WebControls.ListItem(strArrayCell[i], strArrayCell[i]));
        }
    }

    private void get_rResult(string detail_list)
    {
        rResult.Items.Add(new System.Web.UI.WebControls.ListItem("请选择", ""));

        string[] strArrayCell = System.Text.RegularExpressions.Regex.Split(detail_list, ",,", System.Text.RegularExpressions.RegexOptions.IgnoreCase);

        for (int i = 0; i < strArrayCell.Length; i++)
        {
            rResult.Items.Add(new System.Web.UI.WebControls.ListItem(strArrayCell[i], strArrayCell[i]));
        }
    }

    /// <summary>
    /// 获取公共信息常量库数据
    /// </summary>
    /// <param name="base_inf"></param>
    private string get_base_inf_detail(string base_inf)
    {
        string myvalue = "";
        string sort_id = "";

        // The first three checks are independent ifs, followed by an if/else chain. A key that
        // matches none of them leaves sort_id empty, and the query then returns whatever rows have
        // an empty sort_id.
        if (base_inf == "client_source_base_inf_id")
        {
            sort_id = "1001";
        }
        if (base_inf == "client_grade_base_inf_id")
        {
            sort_id = "1002";
        }
        if (base_inf == "client_trade_base_inf_id")
        {
            sort_id = "1003";
        }
        if (base_inf == "client_group_base_inf_id")
        {
            sort_id = "1008";
        }else if (base_inf == "client_follow_up_purpose_base_inf_id")
        {
            sort_id = "1005";
        }
        else if (base_inf == "client_follow_up_way_base_inf_id")
        {
            sort_id = "1004";
        }
        else if (base_inf == "client_follow_up_result_base_inf_id")
        {
            sort_id = "1006";
        }


        string myssql = "select sort_content_name from cdm_base_inf where sort_id='" + sort_id + "' and sort_level=2 order by sort_number asc";

        DbConn MyConn = new DbConn();
        DataSet myDataset = MyConn.GetDataSet(myssql, "menuTable");
        DataTable myGetTable = myDataset.Tables["menuTable"];

        if (myGetTable != null)
        {
            if (myGetTable.Rows.Count > 0)
            {
                for (int i = 0; i < myGetTable.Rows.Count; i++)
                {
                    // Prefixing each name with ",," and then stripping the leading pair gives, for
                    // rows A and B, ",,A,,B" and then "A,,B".
                    myvalue = myvalue + ",," + myGetTable.Rows[i]["sort_content_name"].ToString();
                }

                if (myvalue != ""&&Left(myvalue, 2)==",,")
                {
                    myvalue = Right(myvalue, (myvalue.Length - 2));
                }

                // A trailing ",," only remains when the last name is itself empty.
                if (myvalue != "" && Right(myvalue, 2) == ",,")
                {
                    myvalue = Left(myvalue, (myvalue.Length - 2));
                }
            }
        }

        return myvalue;
    }

    /// <summary>
    /// Returns the first length characters, or "" for an empty input; a length longer than the
    /// string throws.
    /// </summary>
    protected string Left(string param, int length)
    {
        string result = "";
        if (param.Length > 0)
        {
            result = param.Substring(0, length);
        }
        return result;
    }

    /// <summary>
    /// Returns the last length characters, or "" for an empty input; searchOrders and
    /// get_base_inf_detail use it to drop a fixed-size prefix.
    /// </summary>
    protected string Right(string param, int length)
    {
        string result = "";
        if (param.Length > 0)
        {
            result = param.Substring((param.Length - length), length);
        }
        return result;
    }


    protected string clear_html(string html)
    {
        string result = "";
        // Empty input returns "" without calling ClearHtml.
        if (html.Length > 0)
        {
            ClearHtmlNamespace.ClearHtml ClearHtml = new ClearHtmlNamespace.ClearHtml();
            result = ClearHtml.GetClearHtml(html);
        }
        return result;
    }

    protected string htmltonext(string html)
    {
        string result = "";
        // Empty input returns "" without calling HtmlToNtext.
        if (html.Length > 0)
        {
            HtmlToNtextNameSpace.HtmlToNtext HtmlToNtext = new HtmlToNtextNameSpace.HtmlToNtext();
            result = HtmlToNtext.GetHtml(html);
        }
        return result;
    }


    protected string Getrecord_status(string html)
    {
        // Any value other than "1" (closed) or "2" (in progress), including "0" and null, is shown
        // in red as not followed up.
        string result = "<font color=red>未跟进</font>";
        if (html == "1")
        {
            result = "<font color=green>已结案</font>";
        }
        if (html == "2")
        {
            result = "<font color=blue>跟进中</font>";
        }
        return result;
    }

    private void get_user_info(string username)
    {
        // When no row matches, the name and department stay empty and the position codes keep
        // their defaults.
        string myssql = "select name,userdept,position_all_code,assist_position_all_code from userinf_view where username='" + SqlEscape(username) + "'";

        DbConn MyConn = new DbConn();
        DataSet myDataset = MyConn.GetDataSet(myssql, "menuTable");
        DataTable myGetTable = myDataset.Tables["menuTable"];

        if (myGetTable != null)
        {
            if (myGetTable.Rows.Count > 0)
            {
                user_name = myGetTable.Rows[0]["name"].ToString();
                user_dept = myGetTable.Rows[0]["userdept"].ToString();
                user_position_all_code = myGetTable.Rows[0]["position_all_code"].ToString();
                // An empty code is replaced by the default. Otherwise the visibility query's
                // pattern "code_%" would become "_%", which matches any non-empty position code.
                if (user_position_all_code == "")
                {
                    user_position_all_code = "jalnevik2015";
                }
                user_assist_position_all_code = myGetTable.Rows[0]["assist_position_all_code"].ToString();
                if (user_assist_position_all_code == "")
                {
                    user_assist_position_all_code = "jalnevik2015";
                }
            }
        }
    }


    private int get_client_info_view_popedom(string client_id)
    {
        int info_popedom_view = 0;
        // Grants access when the client is unprotected, protected but owned by the user, lists the
        // user or the user's position codes in its comma-wrapped edit or check lists, or has an
        // owner whose position code starts with the user's code plus at least one more character.
        // The right outer joins keep the client row even when the owner has no user or position
        // row.
        string myssql = "SELECT CRM_client.cid FROM mis_position RIGHT OUTER JOIN userinf ON mis_position.inner_id = userinf.position_inner_id " +
             "RIGHT OUTER JOIN CRM_client ON userinf.username = CRM_client.cUsername where CRM_client.cid='" + SqlEscape(client_id) + "' and (CRM_client.client_protect_status='0' or (CRM_client.client_protect_status='1' and CRM_client.cUsername='" + SqlEscape(user_username) + "') " +
        "or CRM_client.edit_username like '%," + SqlEscape(user_username) + ",%' or CRM_client.edit_position_code like '%," + SqlEscape(user_position_all_code) + ",%' or CRM_client.edit_position_code like '%," + SqlEscape(user_assist_position_all_code) + ",%' or CRM_client.check_username like '%," + SqlEscape(user_username) + ",%' or " +
        "CRM_client.check_position_code like '%," + SqlEscape(user_position_all_code) + ",%' or CRM_client.check_position_code like '%," + SqlEscape(user_assist_position_all_code) + ",%' or " +
        "mis_position.position_all_code like '" + SqlEscape(user_position_all_code) + "_%' or mis_position.position_all_code like '" + SqlEscape(user_assist_position_all_code) + "_%')";

        DbConn MyConn = new DbConn();
        DataSet myDataset = MyConn.GetDataSet(myssql, "menuTable");
        DataTable myGetTable = myDataset.Tables["menuTable"];

        // Only the number of rows matters; any matching row grants access.
        if (myGetTable.Rows.Count > 0)
        {
            info_popedom_view = 1;
        }

        return info_popedom_view;
    }

    /// <summary>
    /// Doubles single quotes so the value stays inside a quoted SQL literal; for example, O'Neil
    /// becomes O''Neil. Null is returned as null.
    /// </summary>
    private static string SqlEscape(string value)
    {
        if (value == null)
        {
            return value;
        }
        return value.Replace("'", "''");
    }

}
