/*
 * Integration tests drive the CRM client pages, the excel export and the table-field setup pages
 * through a Browser, then check the returned HTML and the rows the pages leave in the database.
 * Each test takes a fresh prefix from U() and builds its codes, company names and search terms
 * from it, so searches match only that test's own rows in a shared database. AddClient inserts a
 * CRM_client row and returns its cid for the client_id query string. F turns alternating
 * name/value arguments into the form fields for Post. Steps within a test run in order, and later
 * assertions read state left by earlier posts; a test that renames shared configuration rows puts
 * them back in finally.
 */
using Xunit;

namespace MIS.Tests;

// 客户列表与客户资料各页
[Collection("site")]
public class ClientTests
{
    /// <summary>
    /// The prefix is "i5" plus the first 8 hex digits of a new GUID, e.g. "i5" + "3f2a9c01" gives
    /// the 10-character "i53f2a9c01", so every code and name built from it differs between tests
    /// and runs.
    /// </summary>
    static string U() => "i5" + Guid.NewGuid().ToString("N").Substring(0, 8);

    // 插入一个客户，返回 cid
    static string AddClient(string code, string company, string extraCols = "", string extraVals = "")
    {
        // extraCols and extraVals are spliced in as raw SQL text, so each must begin with a comma
        // and list the same number of items in the same order, e.g. ",client_property" with
        // ",'2'"; the row starts with client_status 1, client_protect_status 0, owner admin and
        // the current local time as history_time, and the N'' literal keeps the Chinese company
        // name intact.
        Db.Exec("insert into CRM_client (c_flow_id,cCompany,client_status,client_protect_status,cUsername,cUser,history_time" + extraCols + ") values ('"
            + code + "',N'" + company + "',1,0,'admin',N'管理员','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'" + extraVals + ")");
        // The cid is looked up by the flow code just inserted, which carries the U() prefix, and
        // is returned as text for the pages' client_id parameter.
        return Db.Scalar("select cid from CRM_client where c_flow_id='" + code + "'").ToString();
    }

    /// <summary>
    /// Pairs arguments in order as key, value: F("c_flow_id", u, "show_row", "30") gives
    /// {c_flow_id=u, show_row=30}; a repeated key keeps its last value, and an odd count throws at
    /// kv[i + 1] because the last key has no value.
    /// </summary>
    static Dictionary<string, string> F(params string[] kv)
    {
        var d = new Dictionary<string, string>();
        for (int i = 0; i < kv.Length; i += 2) d[kv[i]] = kv[i + 1];
        return d;
    }

    [Fact]
    public void Client_management_lists_clients_and_keeps_only_the_searched_ones()
    {
        string u = U();
        // Client a gets client_property '2', which the list is expected to render as the green 国企
        // label checked at the end of this block; client b keeps the default.
        AddClient(u + "a", u + "甲公司", ",client_property", ",'2'");
        AddClient(u + "b", u + "乙公司");
        // The product is bound to client b through belong_client_flow_id, so the product-name
        // search further down must return b and not a.
        Db.Exec("insert into scm_product_list (product_code,product_name) values ('" + u + "p',N'" + u + "螺丝');" +
                "insert into crm_client_product_inf (product_code,demanded_quantity,bind_status,belong_client_flow_id) values ('" + u + "p',5,0,'" + u + "b')");
        var b = new Browser();
        b.Get("/MIS/crm/client_management.aspx");
        Assert.Contains("维护客户信息", b.Html);
        // Exactly one search-setup row for this page code is expected after the visit, so a page
        // that added its row on every visit would fail here.
        Assert.Equal(1L, Convert.ToInt64(Db.Scalar("select count(*) from scm_page_search_setup where page_code='crm_client_management'")));

        // Both flow codes begin with u, so searching on c_flow_id = u returns both clients;
        // show_row sets the page size.
        b.Post("/MIS/crm/client_management.aspx", F("c_flow_id", u, "show_row", "30"));
        Assert.Contains(u + "甲公司</a>", b.Html);
        Assert.Contains(u + "乙公司</a>", b.Html);
        Assert.Contains("共2条记录", b.Html);
        Assert.Contains("<font color=\"green\">国企</font>", b.Html);

        // 每页 1 条翻到第 2 页，再查只有一条的公司：回到第 1/1 页；查不到时也是 1/1 页
        b.Post("/MIS/crm/client_management.aspx", F("c_flow_id", u, "show_row", "1"));
        // __EVENTTARGET and __EVENTARGUMENT reproduce the pager's postback to page 2; with one row
        // per page and two matches the footer reads 2/2.
        b.Post("/MIS/crm/client_management.aspx", F("c_flow_id", u, "show_row", "1", "__EVENTTARGET", "AspNetPager1", "__EVENTARGUMENT", "2"));
        Assert.Contains("当前第2/2页", b.Html);
        // This search comes right after moving to page 2 and matches one row, so the page must
        // reset to 1/1 rather than keep page 2 and show nothing; the next post checks that a
        // search with no match also gives 1/1 with 0 records.
        b.Post("/MIS/crm/client_management.aspx", F("c_flow_id", u, "cCompany", u + "甲", "show_row", "1"));
        Assert.Contains(u + "甲公司</a>", b.Html);
        Assert.Contains("当前第1/1页 共1条记录", b.Html);
        b.Post("/MIS/crm/client_management.aspx", F("c_flow_id", u + "无", "show_row", "1"));
        Assert.Contains("当前第1/1页 共0条记录", b.Html);

        b.Post("/MIS/crm/client_management.aspx", F("c_flow_id", u, "cCompany", u + "甲", "show_row", "30"));
        Assert.Contains(u + "甲公司</a>", b.Html);
        Assert.DoesNotContain(u + "乙公司", b.Html);

        // show_product_info=1 turns on the product search, so the match goes through the bound
        // product rather than the client's own fields.
        b.Post("/MIS/crm/client_management.aspx", F("show_product_info", "1", "product_info", u + "螺丝", "show_row", "30"));
        Assert.Contains(u + "乙公司</a>", b.Html);
        Assert.DoesNotContain(u + "甲公司", b.Html);
    }

    [Fact]
    public void Client_add_shows_the_tab_strip_of_active_tabs()
    {
        string u = U();
        // Two rows in the 客户信息选项卡 tab category: the one with state 0 is expected in the tab strip
        // and the one with state 1 must not appear.
        Db.Exec("insert into cdm_base_inf (sort_name,sort_level,sort_number,sort_content_name,state,template_content) values (N'客户信息选项卡',2,9,N'" + u + "开',0,'" + u + ".aspx');" +
                "insert into cdm_base_inf (sort_name,sort_level,sort_number,sort_content_name,state,template_content) values (N'客户信息选项卡',2,10,N'" + u + "关',1,'x.aspx')");
        var b = new Browser();
        b.Get("/MIS/crm/client_add.aspx");
        Assert.Contains(">基本信息</td>", b.Html);
        Assert.Contains("changebgcolor('3','" + u + "开','" + u + ".aspx');\">" + u + "开</td>", b.Html);
        Assert.DoesNotContain(u + "关", b.Html);
        Assert.Contains("id=\"td_num\" type=\"hidden\" value=\"3\"", b.Html);
    }

    [Fact]
    public void Client_view_shows_its_tabs_or_says_none_is_configured()
    {
        string u = U();
        string cid = AddClient(u, u + "公司");
        Db.Exec("insert into cdm_base_inf (sort_name,sort_level,sort_number,sort_content_name,state,template_content) values (N'客户信息查看选项卡',2,9,N'" + u + "页',0,'" + u + ".aspx')");
        var b = new Browser();
        b.Get("/MIS/crm/client_view.aspx?client_id=" + cid + "&client_code=" + u);
        Assert.Contains(">基本信息</td>", b.Html);
        Assert.Contains(">" + u + "页</td>", b.Html);
        Assert.Contains("id=\"client_id\" type=\"hidden\" value=\"" + cid + "\"", b.Html);
        Assert.Contains("id=\"client_code\" type=\"hidden\" value=\"" + u + "\"", b.Html);

        // Renaming the category leaves the view page with no tab rows to show; every row with that
        // name is renamed, not only this test's row, and the finally block renames them all back
        // so other tests still find their tabs.
        Db.Exec("update cdm_base_inf set sort_name=N'" + u + "查看选项卡' where sort_name=N'客户信息查看选项卡'");
        try
        {
            b.Get("/MIS/crm/client_view.aspx?client_id=" + cid + "&client_code=" + u);
            Assert.Contains("未维护客户信息查看选项卡", b.Html);
        }
        finally
        {
            Db.Exec("update cdm_base_inf set sort_name=N'客户信息查看选项卡' where sort_name=N'" + u + "查看选项卡'");
        }
    }

    [Fact]
    public void Client_info_edit_base_saves_checks_duplicate_names_and_voids()
    {
        string u = U();
        string cid = AddClient(u + "a", u + "甲公司");
        AddClient(u + "b", u + "乙公司");
        var b = new Browser();
        b.Get("/MIS/crm/client_info_edit_base.aspx?client_id=" + cid);
        Assert.Contains("value=\"" + u + "甲公司\"", b.Html);
        // The edit page is expected to leave exactly one page-setup row for crm_client_management,
        // so repeat visits must not add rows.
        Assert.Equal(1L, Convert.ToInt64(Db.Scalar("select count(*) from scm_page_setup where page_code='crm_client_management'")));

        // The post carries the hidden cid and c_flow_id along with the edited fields; the check
        // below reads company, tel, status and property joined with '|', so these values come back
        // as the prefix followed by "丙公司|021-5|2|3".
        b.Post("/MIS/crm/client_info_edit_base.aspx?client_id=" + cid, F("submit_str", "edit", "cid", cid, "c_flow_id", u + "a",
            "cCompany", u + "丙公司", "client_property", "3", "client_status", "2", "client_protect_status", "0", "cTel", "021-5", "cInfo", "备注"));
        Assert.Contains("编辑成功", b.Html);
        Assert.Equal(u + "丙公司|021-5|2|3", Db.Scalar("select cCompany+'|'+cTel+'|'+convert(varchar(10),client_status)+'|'+client_property from CRM_client where cid=" + cid));

        // The new name equals client b's company, so the page reports 已存在 and the row keeps the
        // name saved by the previous post.
        b.Post("/MIS/crm/client_info_edit_base.aspx?client_id=" + cid, F("submit_str", "edit", "cid", cid, "c_flow_id", u + "a", "cCompany", u + "乙公司"));
        Assert.Contains("已存在", b.Html);
        Assert.Equal(u + "丙公司", Db.Scalar("select cCompany from CRM_client where cid=" + cid));

        // Voiding sets client_status to 0 on this cid only; client b, read by its flow code, must
        // stay at 1.
        b.Post("/MIS/crm/client_info_edit_base.aspx?client_id=" + cid, F("submit_str", "delete", "cid", cid, "c_flow_id", u + "a", "cCompany", u + "丙公司"));
        Assert.Contains("客户作废成功", b.Html);
        Assert.Equal(0L, Convert.ToInt64(Db.Scalar("select client_status from CRM_client where cid=" + cid)));
        Assert.Equal(1L, Convert.ToInt64(Db.Scalar("select client_status from CRM_client where c_flow_id='" + u + "b'")));
    }

    [Fact]
    public void Client_info_view_base_shows_the_client_read_only()
    {
        string u = U();
        // The extra columns give the view page a phone, property '2' (shown as 国企) and a note to
        // render.
        string cid = AddClient(u, u + "公司", ",cTel,client_property,cInfo", ",'021-7','2',N'" + u + "备注'");
        // Status 3 is expected to display as 合作中客户 in the read-only status span.
        Db.Exec("update CRM_client set client_status=3 where cid=" + cid);
        var b = new Browser();
        b.Get("/MIS/crm/client_info_view_base.aspx?client_id=" + cid);
        Assert.Contains("value=\"" + u + "公司\" readonly=\"readonly\"", b.Html);
        Assert.Contains("value=\"021-7\"", b.Html);
        Assert.Contains("<span id=\"client_status\">合作中客户</span>", b.Html);
        Assert.Contains("国企", b.Html);
        Assert.Contains(u + "备注", b.Html);
    }

    [Fact]
    public void Client_info_edit_field_rewrites_the_venue_rows()
    {
        string u = U();
        string cid = AddClient(u, u + "公司");
        var b = new Browser();
        b.Get("/MIS/crm/client_info_edit_field.aspx?client_id=" + cid);
        Assert.Contains("id=\"belong_client_flow_id\" type=\"hidden\" value=\"" + u + "\"", b.Html);
        // field_fee_time is posted empty; after this save the client has 6 rows in
        // crm_client_other_inf, each keyed by other_flow_id with its value in other_content_t,
        // e.g. 'field_area' holds "120".
        b.Post("/MIS/crm/client_info_edit_field.aspx?client_id=" + cid, F("submit_str", "edit", "cid", cid, "belong_client_flow_id", u, "belong_client_name", u + "公司", "field_area", "120", "field_office", "80",
            "field_free_days", "15", "field_address", u + "路", "field_remark", "备", "field_establish_time", "2020-01-02", "field_fee_time", ""));
        Assert.Contains("场地信息编辑成功", b.Html);
        Assert.Equal(6L, Convert.ToInt64(Db.Scalar("select count(*) from crm_client_other_inf where belong_client_flow_id='" + u + "'")));
        Assert.Equal("120", Db.Scalar("select other_content_t from crm_client_other_inf where belong_client_flow_id='" + u + "' and other_flow_id='field_area'"));

        // A second save with fewer fields leaves 5 rows instead of adding to the earlier 6,
        // showing that a save replaces this client's rows; the reload then shows the new area and
        // address.
        b.Post("/MIS/crm/client_info_edit_field.aspx?client_id=" + cid, F("submit_str", "edit", "cid", cid, "belong_client_flow_id", u, "belong_client_name", u + "公司", "field_area", "130", "field_address", u + "街"));
        Assert.Equal(5L, Convert.ToInt64(Db.Scalar("select count(*) from crm_client_other_inf where belong_client_flow_id='" + u + "'")));
        b.Get("/MIS/crm/client_info_edit_field.aspx?client_id=" + cid);
        Assert.Contains("value=\"130\"", b.Html);
        Assert.Contains("value=\"" + u + "街\"", b.Html);
    }

    [Fact]
    public void Client_management_excel_returns_the_posted_table_as_xls()
    {
        var b = new Browser();
        b.Get("/MIS/crm/client_management_excel.aspx");
        // The page is expected to echo the posted table unchanged inside the label span and to
        // mark the response as an .xls download.
        var r = b.Post("/MIS/crm/client_management_excel.aspx", F("textarea_client_management_content", "<table><tr><td>i5cell</td></tr></table>"));
        // Content-Disposition can sit on the content headers or on the response headers, so both
        // are tried and whichever succeeds fills cd.
        Assert.True(r.Content.Headers.TryGetValues("Content-Disposition", out var cd) || r.Headers.TryGetValues("Content-Disposition", out cd));
        Assert.Contains(".xls", string.Join("", cd));
        Assert.Contains("<span id=\"label_client_management_content\"><table><tr><td>i5cell</td></tr></table></span>", b.Html);
    }

    [Fact]
    public void Database_setup_lists_tables_and_field_list_shows_one_tables_fields()
    {
        string u = U();
        // Two field rows belong to table A and one to table B, so A's field list must hold f1 and
        // f2 but not B's g1.
        Db.Exec("insert into mis_table_field_list (table_code,field_code,field_name,field_sort,field_show,rowspan_count,colspan_count) values ('" + u + "A','" + u + "f1',N'字段一',1,'1',1,2);" +
                "insert into mis_table_field_list (table_code,field_code,field_name,field_sort,field_show,rowspan_count,colspan_count) values ('" + u + "A','" + u + "f2',N'字段二',2,'1',1,2);" +
                "insert into mis_table_field_list (table_code,field_code,field_name,field_sort,field_show,rowspan_count,colspan_count) values ('" + u + "B','" + u + "g1',N'字段三',1,'1',1,2)");
        var b = new Browser();
        b.Get("/MIS/crm/database_setup.aspx");
        // Each table code is rendered as a link whose click loads that table's field list by
        // setting an element's src.
        Assert.Contains(".src='database_setup_field_list.aspx?table_code=" + u + "A';return false;\">" + u + "A</a>", b.Html);
        Assert.Contains("table_code=" + u + "B';return false;\">" + u + "B</a>", b.Html);

        b.Get("/MIS/crm/database_setup_field_list.aspx?table_code=" + u + "A");
        // Field cells are numbered from 0 in the order the rows come out, here f1 (field_sort 1)
        // as field_code0 and f2 (field_sort 2) as field_code1.
        Assert.Contains("id=\"field_code0\">" + u + "f1</td>", b.Html);
        Assert.Contains("id=\"field_code1\">" + u + "f2</td>", b.Html);
        Assert.DoesNotContain(u + "g1", b.Html);
        Assert.Contains("id=\"table_code\" type=\"hidden\" value=\"" + u + "A\"", b.Html);
    }

    [Fact]
    public void Client_pages_refuse_bad_ids_and_users_without_permission()
    {
        string u = U();
        string cid = AddClient(u, u + "公司");
        // Protection plus an owner other than nobody means the nobody browser must be refused on
        // every client page in the loop below.
        Db.Exec("update CRM_client set client_protect_status=1, cUsername='" + u + "ghost' where cid=" + cid);
        var b = new Browser();
        var nobody = new Browser("nobody");
        // A 21-digit client_id is rejected as an illegal value, while a missing id gets the
        // parameter error instead.
        string longId = new string('1', 21);
        foreach (var page in new[] { "client_info_edit_base", "client_info_view_base", "client_info_edit_field", "client_view" })
        {
            b.Get("/MIS/crm/" + page + ".aspx");
            Assert.Contains("客户ID参数传入错误！", b.Html);
            b.Get("/MIS/crm/" + page + ".aspx?client_id=" + longId);
            Assert.Contains("参数非法赋值！", b.Html);
            nobody.Get("/MIS/crm/" + page + ".aspx?client_id=" + cid);
            Assert.Contains("无查看该客户权限", nobody.Html);
        }
        // client_view also checks the length of client_code; 31 characters are refused.
        b.Get("/MIS/crm/client_view.aspx?client_id=" + cid + "&client_code=" + new string('c', 31));
        Assert.Contains("参数非法赋值！", b.Html);
        b.Get("/MIS/crm/database_setup_field_list.aspx");
        Assert.Contains("表名称传入错误！", b.Html);
        nobody.Get("/MIS/crm/client_management.aspx");
        Assert.Contains("你未被授权访问本页面", nobody.Html);
        nobody.Get("/MIS/crm/client_add.aspx");
        Assert.Contains("你未被授权访问本页面", nobody.Html);
    }

    [Fact]
    public void Pages_ask_a_request_without_the_user_cookie_to_sign_in()
    {
        // The Browser is built with null instead of a user name; each page below must still answer
        // 200 and show the sign-in message rather than an error status, with the same client_id=1
        // appended to every URL.
        var anonymous = new Browser(null);
        foreach (var page in new[] { "crm/client_trace_log_add", "crm/client_info_edit_legal", "crm/client_info_edit_finance", "new_drp/product_top_management_delete_band",
                     "crm/client_trace_plan_finish", "new_drp/about_setup", "crm/client_info_edit_rent_pay", "crm/client_info_edit_investment", "crm/client_assigne_recovery",
                     "crm/client_info_edit_property_right", "crm/client_trace_follow_up_feedback", "crm/client_info_edit_shareholder", "crm/client_contact_edit",
                     "crm/client_info_edit_base", "crm/client_info_edit_product", "crm/client_info_view_visit", "crm/client_use_give_up", "crm/client_info_edit_contact",
                     "new_drp/sales_promotion_notice_edit", "crm/client_share_management", "crm/client_trace_follow_up", "new_drp/product_list_inf_edit",
                     "crm/client_info_edit_field", "crm/client_management_weixin_group_delete_band", "crm/client_info_view_base", "crm/client_info_view_product",
                     "crm/client_view", "new_drp/product_list_upload_pic" })
        {
            Assert.Equal(200, (int)anonymous.Get("/MIS/" + page + ".aspx?client_id=1").StatusCode);
            Assert.Contains("你还没有登录或登录已过期，请重新登录！", anonymous.Html);
        }
    }
}
