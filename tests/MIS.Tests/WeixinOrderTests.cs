/*
 * Tests the WeChat ordering pages over HTTP: each test seeds rows under a fresh key prefix,
 * requests a page under P through a Browser, and checks the returned HTML, JSON or redirect and
 * then the database rows. Seed builds a small catalogue: categories, a customer, products, a group
 * price and a promotion. SeedOrders adds orders and order lines on top of it, and must run after
 * Seed because its lines look up product ids that Seed creates. Seeded rows are left in place,
 * except one setup row, so every assertion filters by the prefix, through search_value, client
 * codes or order ids, to ignore data from other tests.
 */
using Xunit;

namespace MIS.Tests;

// 微信订货：订货首页、商品、确认与提交订单、订单列表、订单详情与作废
[Collection("site")]
public class WeixinOrderTests
{
    /// <summary>
    /// Base path of the pages under test; every request URL is this plus a page name and query
    /// string.
    /// </summary>
    const string P = "/MIS/new_drp/";

    /// <summary>
    /// Unique per call: "N" formats the Guid as 32 hex digits and [..6] keeps the first six. Pages
    /// that search by text get this prefix as search_value, so they return only the current test's
    /// products.
    /// </summary>
    static string Key() => "i15" + Guid.NewGuid().ToString("N")[..6];

    /// <summary>
    /// Resolves the database id of a product by its code. Pages expose these ids in element ids,
    /// hidden fields and JSON, and the cart and order-line strings are built from them.
    /// </summary>
    static string Id(string code) => Db.Scalar($"select id from scm_product_list where product_code='{code}'").ToString();

    // 客户 {u}C（微信组 G{u}，区域 R{u}）；分类 A 可见，B 对该区域隐藏，H 对该客户隐藏；
    // A 下商品 1（组价 9.5，买 2 送 1 件商品 4）、4（外部名称），B 下 2，H 下 3
    static void Seed(string u)
    {
        // B carries the region code ,R{u}, in content_ntext_1, matching the client's
        // cArea_all_code, and H carries the client code ,{u}C, in content_ntext_2. A carries
        // neither, so only A's products are expected for client {u}C.
        Db.Exec("insert into scm_product_sort (Y_InterID,Y_shortInterID,Y_ShortName,y_fullname,Y_ItemClassID,Y_Level,Y_Deleted,Y_Using,y_showing,y_sort,content_ntext_1,content_ntext_2) values " +
                $"('{u}A','{u}A',N'{u}甲类','{u}甲类','02',1,0,0,0,1,null,null),('{u}B','{u}B',N'{u}乙类','{u}乙类','02',1,0,0,0,2,',R{u},',null),('{u}H','{u}H',N'{u}藏类','{u}藏类','02',1,0,0,0,3,null,',{u}C,')");
        // The weixin_group ,G{u}, is what lets the group price for G{u} apply to this client.
        Db.Exec($"insert into CRM_client (c_flow_id,cCompany,weixin_group,cArea_all_code) values ('{u}C',N'{u}公司',',G{u},',',R{u},')");
        // The [using] flag is 0 for all four products; other tests set it to 1 on a product they
        // expect to be left out. P4 is the only one with a non-empty out_product_name.
        Db.Exec("insert into scm_product_list (product_code,product_name,out_product_name,product_spec,product_unit,assist_info,sort_inner_id,reference_sale_price,product_sort,[using],sort_num) values " +
                $"('{u}P1',N'{u}苹果','','1kg',N'箱',N'鲜','{u}A',12.5,'02',0,1),('{u}P2',N'{u}梨','','1kg',N'箱','','{u}B',8,'02',0,2)," +
                $"('{u}P3',N'{u}橙','','1kg',N'箱','','{u}H',6,'02',0,3),('{u}P4',N'{u}桃',N'{u}外桃','2kg',N'袋','','{u}A',7,'02',0,4)");
        // P1 gets 9.5 for the client's group G{u}. P4's price row is for group X{u}, which the
        // client is not in, so pages are expected to show P4's reference price 7.
        Db.Exec($"insert into drp_weixin_product_price (product_code,weixin_group,weixin_product_price) values ('{u}P1','G{u}',9.5),('{u}P4','X{u}',1)");
        // Only P1 gets a product-list row, carrying its images, HTML description and promotion. P4
        // has none, so its promotion fields come back empty.
        Db.Exec("insert into drp_weixin_product_list (product_code,content_3,content_0,content_1,content_2,content_ntext_0,promotion_remark,promotion_type,promotion_sale_quantity,promotion_product_code,promotion_product_name,promotion_quantity) values " +
                $"('{u}P1','{u}s.jpg','{u}0.jpg','{u}1.jpg','{u}2.jpg',N'<P>好<B>苹果</B></P>',N'买二送一','1',2,'{u}P4',N'{u}桃',1)");
    }

    // 订单 {u}O0（审核中）、{u}O1（送货中）、{u}O4（作废）属客户 {u}C，{u}OX 属别的客户；微信 op{u} 绑定客户 {u}C
    static void SeedOrders(string u)
    {
        // Binding op{u} to {u}C is what lets the page checks that compare openid and client_code
        // accept requests from op{u}.
        Db.Exec($"insert into cdm_client_contact_inf (belong_client_flow_id,contact_weixin_openid,contact_status) values ('{u}C','op{u}',1)");
        // {u}OX belongs to {u}D and openid opx{u}, so it serves as the other customer's order in
        // the access checks.
        Db.Exec("insert into drp_weixin_client_order (order_id,client_code,contact_man,tel,address,remark,orderstat,weixin_openid,input_time) values " +
                $"('{u}O0','{u}C',N'王五','111',N'一路1号',N'尽快',0,'op{u}','2026-01-02 10:00:00'),('{u}O1','{u}C',N'王五','111',N'一路1号','',1,'op{u}','2026-01-03 10:00:00')," +
                $"('{u}O4','{u}C',N'王五','111',N'一路1号','',4,'op{u}','2026-01-04 10:00:00'),('{u}OX','{u}D',N'赵六','222',N'二路','',0,'opx{u}','2026-01-05 10:00:00')");
        // {u}O0 has a paid line and a gift line. The gift line's product_id is "p_" plus P1's id,
        // with type '1' and price 0, the same shape the submit page produces for promotion gifts.
        Db.Exec("insert into drp_weixin_client_order_list (order_id,product_id,product_code,product_count,product_price,product_type) values " +
                $"('{u}O0','{Id(u + "P1")}','{u}P1',5,9.5,'0'),('{u}O0','p_{Id(u + "P1")}','{u}P4',2,0,'1'),('{u}O1','{Id(u + "P4")}','{u}P4',3,7,'0')");
    }

    /// <summary>
    /// Returns the numeric row id, not the order_id text, because the list endpoint pages by min_id
    /// against these ids.
    /// </summary>
    static int OrderId(string order) => Convert.ToInt32(Db.Scalar($"select id from drp_weixin_client_order where order_id='{order}'"));


    [Fact]
    public void Redirect_sends_a_known_customer_to_ordering_and_others_to_apply()
    {
        // The contact for k1 has status 1 and goes to ordering; the contact for k2 has status 0
        // and goes to the customer application page.
        string u = Key();
        // 替身把 code 换成 openid "openid-of-<code>"
        Db.Exec($"insert into cdm_client_contact_inf (belong_client_flow_id,contact_weixin_openid,contact_status) values ('{u}C','openid-of-{u}k1',1),('{u}D','openid-of-{u}k2',0)");
        // The expected values are read from the redirect's Location rather than from a page body.
        var b = new Browser(null);
        Assert.Equal($"/MIS/new_drp/weixin_out_order_product_add.aspx?now_openid=openid-of-{u}k1&client_code={u}C",
            b.Get(P + $"weixin_out_order_product_add_redirect.aspx?code={u}k1&state=s").Headers.Location.OriginalString);
        Assert.Equal($"/MIS/new_drp/weixin_client_apply.aspx?openId=openid-of-{u}k2",
            b.Get(P + $"weixin_out_order_product_add_redirect.aspx?code={u}k2&state=s").Headers.Location.OriginalString);
    }

    [Fact]
    public void Order_page_shows_slides_categories_promotion_and_pinned_products()
    {
        string u = Key();
        // In this test the setup row is the only data removed afterwards; the catalogue rows stay.
        Seed(u);
        // P2 is pinned too, but it lies in category B, which is hidden for this client's region,
        // so it must not show up among the pinned products.
        Db.Exec($"insert into drp_weixin_product_top (product_code) values ('{u}P1'),('{u}P2')");
        // The body is 8 characters once the tags are stripped, plus 60 repeated characters. The
        // expected text keeps 50 characters (8 + 42) and appends "...".
        Db.Exec($"insert into drp_weixin_sales_notice (promotion_code,promotion_title,promotion_status,promotion_content) values ('{u}',N'{u}满减',1,N'<P>满<B>100</B>减10，{new string('好', 60)}</P>')");
        // menu_name is a fixed key and is not prefixed per test, so the finally block deletes this
        // row by inputor to keep the slide out of other runs.
        Db.Exec($"insert into drp_weixin_system_setup (menu_name,content_ntext_0,inputor) values ('frist_pic_1','{u}slide.jpg','{u}')");
        try
        {
            var b = new Browser(null);
            b.Get(P + $"weixin_out_order_product_add.aspx?now_openid=op{u}&client_code={u}C&sort_inner_id={u}A");
            Assert.Contains($"<img src=\"/Files/upload/image/{u}slide.jpg\" alt=\"\"/>", b.Html);
            // The selected category (A, from sort_inner_id) is drawn with a coloured font and a
            // fallback image, since no category image is seeded.
            Assert.Contains($"change_sort('{u}A');\"><img style=\"line-height: 32px;height: 50px;width: 50px;border-radius:50%;\" src=\"/mis/images/notfound.gif\" alt=\"\" /><br><h4><font color=\"#00a1ea\">{u}甲类</font></h4>", b.Html);
            // Category B still appears in the category strip as a plain heading; only its products
            // are filtered for this region.
            Assert.Contains($"<h4>{u}乙类</h4>", b.Html);
            Assert.Contains($"<span id=\"top_sales_promotion_title\" style=\"font-size:1.0em;\">{u}满减</span>", b.Html);
            Assert.Contains($"<span id=\"top_sales_promotion_content\" style=\"color:gray;font-size:0.8em;\">满100减10，{new string('好', 42)}...</span>", b.Html);
            // 置顶商品：客户组价；被客户区域隐藏的分类下的商品不显示
            Assert.Contains($"<a href=\"weixin_out_order_product_content.aspx?product_code={u}P1&now_openid=op{u}&client_code={u}C\">", b.Html);
            Assert.Contains($"{u}苹果&nbsp;&nbsp;<span style=\"font-size:0.8em;\">1kg</span>", b.Html);
            // The price field for P1 holds the group price 9.5, not the reference price 12.5.
            Assert.Contains($"id=\"product_price_{Id(u + "P1")}\" value=\"9.5\"", b.Html);
            Assert.DoesNotContain(u + "梨", b.Html);
            // The hidden list may also hold pinned products left by other tests, so the regex only
            // requires P1's id somewhere in the comma-separated value.
            Assert.Matches($"id=\"all_product_top_id\" type=\"hidden\" value=\"([0-9,]*,)?{Id(u + "P1")}(,[0-9,]*)?\"", b.Html);
            Assert.Contains($"id=\"clientCode\" type=\"hidden\" value=\"{u}C\"", b.Html);
            Assert.Contains($"id=\"sortInnerId\" type=\"hidden\" value=\"{u}A\"", b.Html);
        }
        finally
        {
            Db.Exec($"delete from drp_weixin_system_setup where inputor='{u}'");
        }
    }

    [Fact]
    public void Order_page_products_hide_blocked_categories_and_use_group_price()
    {
        string u = Key();
        Seed(u);
        Db.Exec($"insert into drp_weixin_product_fav (product_code,client_code) values ('{u}P4','{u}C')");
        var b = new Browser(null);
        // min_id=999999 starts from the top of the list, and search_value={u} limits the results
        // to this test's products. No all_product_top_id is passed, so P1 is included here.
        b.Get(P + $"weixin_out_order_product_add_content.aspx?min_id=999999&client_code={u}C&search_value={u}");
        // For client C only P1 and P4 qualify: B is hidden by region and H by client. P1 carries
        // the group price 9.5 and its promotion. P4 shows its out_product_name, the favourite flag
        // 1 from the row inserted above, and reference price 7.
        Assert.Equal($"[{{\"id\":\"{Id(u + "P1")}\",\"product_code\":\"{u}P1\",\"product_name\":\"{u}苹果\",\"product_spec\":\"1kg\",\"content_3\":\"{u}s.jpg\",\"product_spec\":\"1kg\",\"assist_info\":\"鲜\",\"product_unit\":\"箱\",\"fav_status\":\"0\",\"promotion_remark\":\"买二送一\",\"promotion_type\":\"1\",\"promotion_sale_quantity\":\"2\",\"promotion_product_code\":\"{u}P4\",\"promotion_product_name\":\"{u}桃\",\"promotion_quantity\":\"1\",\"reference_sale_price\":\"9.5\"}}," +
                     $"{{\"id\":\"{Id(u + "P4")}\",\"product_code\":\"{u}P4\",\"product_name\":\"{u}外桃\",\"product_spec\":\"2kg\",\"content_3\":\"\",\"product_spec\":\"2kg\",\"assist_info\":\"\",\"product_unit\":\"袋\",\"fav_status\":\"1\",\"promotion_remark\":\"\",\"promotion_type\":\"\",\"promotion_sale_quantity\":\"\",\"promotion_product_code\":\"\",\"promotion_product_name\":\"\",\"promotion_quantity\":\"\",\"reference_sale_price\":\"7\"}}]", b.Html);
        // 另一客户（别的区域）看得到乙类、藏类；置顶的商品 1 不重复出现
        Db.Exec($"insert into CRM_client (c_flow_id,cArea_all_code) values ('{u}E',',Q{u},')");
        // Client E's region Q{u} matches neither hiding rule, so P2 and P3 appear. Passing P1's id
        // in all_product_top_id removes it from this list, so it isn't listed twice.
        b.Get(P + $"weixin_out_order_product_add_content.aspx?min_id=999999&client_code={u}E&search_value={u}&all_product_top_id={Id(u + "P1")}");
        Assert.Equal(new[] { u + "P2", u + "P3", u + "P4" }, Codes(b.Html));
    }

    /// <summary>
    /// Collects product_code values in response order so that tests can compare the order and
    /// membership of results.
    /// </summary>
    static string[] Codes(string json) =>
        System.Text.RegularExpressions.Regex.Matches(json, "\"product_code\":\"([^\"]*)\"").Select(m => m.Groups[1].Value).ToArray();

    [Fact]
    public void Class_03_products_come_newest_first_below_min_id()
    {
        string u = Key();
        // Level '03' category with no hiding columns set.
        Db.Exec($"insert into scm_product_sort (Y_InterID,Y_shortInterID,Y_ShortName,Y_ItemClassID,Y_Level,Y_Deleted,Y_Using,y_showing) values ('{u}T','{u}T',N'{u}三类','03',1,0,0,0)");
        // T9 has [using]=1 and is expected to be left out; T2 has an out_product_name.
        Db.Exec("insert into scm_product_list (product_code,product_name,out_product_name,product_spec,sort_inner_id,reference_sale_price,product_sort,[using]) values " +
                $"('{u}T1',N'{u}一','','s1','{u}T',3,'03',0),('{u}T2',N'{u}二',N'{u}外二','s2','{u}T',4.5,'03',0),('{u}T3',N'{u}三','','s3','{u}T',5,'03',0),('{u}T9',N'{u}停','','s9','{u}T',5,'03',1)");
        var b = new Browser(null);
        // T3 is excluded through all_product_top_id and T9 by its using flag. The rest come back
        // in descending id order: T2, then T1. No group price exists, so reference prices are
        // used.
        b.Get(P + $"ajax_weixin_out_order_product_add_content_03.aspx?min_id=999999&client_code={u}C&sort_inner_id={u}T&all_product_top_id={Id(u + "T3")}");
        Assert.Equal($"[{{\"id\":\"{Id(u + "T2")}\",\"product_code\":\"{u}T2\",\"product_name\":\"{u}外二\",\"product_spec\":\"s2\",\"content_3\":\"\",\"product_spec\":\"s2\",\"fav_status\":\"0\",\"reference_sale_price\":\"4.5\"}}," +
                     $"{{\"id\":\"{Id(u + "T1")}\",\"product_code\":\"{u}T1\",\"product_name\":\"{u}一\",\"product_spec\":\"s1\",\"content_3\":\"\",\"product_spec\":\"s1\",\"fav_status\":\"0\",\"reference_sale_price\":\"3\"}}]", b.Html);
        // Paging step: with min_id set to T2's id, only rows with a smaller id remain, so the
        // result is T1 alone.
        b.Get(P + $"ajax_weixin_out_order_product_add_content_03.aspx?min_id={Id(u + "T2")}&client_code={u}C&sort_inner_id={u}T");
        Assert.Equal(new[] { u + "T1" }, Codes(b.Html));
    }

    [Fact]
    public void List_content_writes_the_next_product_cards()
    {
        string u = Key();
        Seed(u);
        var b = new Browser(null);
        // append_times=1 numbers the hidden fields from 11. Below, the first card gets suffix 11
        // and the second 12, whereas append_times=0 starts at 1.
        b.Get(P + $"weixin_out_order_product_add_list_content.aspx?min_id=999999&sort_inner_id={u}A&append_times=1");
        string p1 = Id(u + "P1"), p4 = Id(u + "P4");
        // Cards link to a different content page and show product_name (not out_product_name),
        // with P4 before P1 in descending id order.
        Assert.Contains($"<a href=\"weixin_product_content.aspx?product_code={u}P4\">{u}桃</a>", b.Html);
        Assert.Contains($"<input type=\"hidden\" id=\"min_id_11\" name=\"min_id_11\" value=\"{p4}\" /><input type=\"hidden\" id=\"reference_sale_price_11\" name=\"reference_sale_price_11\" value=\"7\" />", b.Html);
        Assert.Contains($"src=\"/Files/upload/image/{u}s.jpg\"", b.Html);
        Assert.Contains($"id=\"min_id_12\" name=\"min_id_12\" value=\"{p1}\"", b.Html);
        // Only two A products exist, so no third card index appears.
        Assert.DoesNotContain("min_id_13", b.Html);
        // Starting below P4's id leaves only P1, and numbering restarts at 1.
        b.Get(P + $"weixin_out_order_product_add_list_content.aspx?min_id={p4}&sort_inner_id={u}A&append_times=0");
        Assert.Contains($"id=\"min_id_1\" name=\"min_id_1\" value=\"{p1}\"", b.Html);
        Assert.DoesNotContain(u + "桃", b.Html);
    }

    [Fact]
    public void Product_content_shows_one_product_with_group_price()
    {
        string u = Key();
        Seed(u);
        Db.Exec($"insert into drp_weixin_product_fav (product_code,client_code) values ('{u}P1','{u}C')");
        var b = new Browser(null);
        b.Get(P + $"weixin_out_order_product_content.aspx?now_openid=op{u}&client_code={u}C&product_code={u}P1");
        // The large image is content_1. The description HTML is expected back with lowercase tags.
        Assert.Contains($"<img src=\"/Files/upload/image/{u}1.jpg\" alt=\"\"/>", b.Html);
        Assert.Contains("<div style=\"padding-top:0.3em;\"></div><p>好<b>苹果</b></p>", b.Html);
        Assert.Contains($"<span id=\"productName\">{u}苹果</span>", b.Html);
        Assert.Contains("<span id=\"productPrice\">￥9.5</span>", b.Html);
        Assert.Contains("<span id=\"promotion_remark\">买二送一</span>", b.Html);
        Assert.Contains("id=\"promotion_sale_quantity\" type=\"hidden\" value=\"2\"", b.Html);
        Assert.Contains($"id=\"promotion_product_code\" type=\"hidden\" value=\"{u}P4\"", b.Html);
        // pStatus 1 reflects the favourite row inserted for P1.
        Assert.Contains("id=\"pStatus\" type=\"hidden\" value=\"1\"", b.Html);
        Assert.Contains($"id=\"pId\" type=\"hidden\" value=\"{Id(u + "P1")}\"", b.Html);
        // 外部名称、参考价、未收藏
        b.Get(P + $"weixin_out_order_product_content.aspx?now_openid=op{u}&client_code={u}C&product_code={u}P4");
        Assert.Contains($"<span id=\"productName\">{u}外桃</span>", b.Html);
        Assert.Contains("<span id=\"productPrice\">￥7</span>", b.Html);
        Assert.Contains("id=\"pStatus\" type=\"hidden\" value=\"0\"", b.Html);
    }

    [Fact]
    public void Product_content_03_lists_the_child_products()
    {
        string u = Key();
        // M is the '03' parent. K1, K2 and K9 point to it through product_parent_code, and K9 is
        // stopped with [using]=1.
        Db.Exec("insert into scm_product_list (product_code,product_name,out_product_name,product_spec,product_sort,[using],product_parent_code,reference_sale_price) values " +
                $"('{u}M',N'{u}母',N'{u}外母','','03',0,null,0),('{u}K1',N'{u}子一','','红','02',0,'{u}M',3),('{u}K2',N'{u}子二',N'{u}外子二','蓝','02',0,'{u}M',4.5),('{u}K9',N'{u}子停','','黑','02',1,'{u}M',1)");
        // The parent's banner comes from content_0 and each child's thumbnail from content_3; K2
        // has no image row.
        Db.Exec($"insert into drp_weixin_product_list (product_code,content_0,content_3) values ('{u}M','{u}m0.jpg',''),('{u}K1','',N'{u}k1.jpg')");
        var b = new Browser(null);
        b.Get(P + $"weixin_out_order_product_content_03.aspx?now_openid=op{u}&client_code={u}C&product_code={u}M");
        Assert.Contains($"<img src=\"/Files/upload/image/{u}m0.jpg\" alt=\"\"/>", b.Html);
        Assert.Contains($"<span id=\"productName\">{u}外母</span>", b.Html);
        // Spec choices are numbered 0 and 1 in child order, K1 then K2; K9's spec does not appear.
        Assert.Contains("onclick=\"javascript:choose_sepc('0');\">红</span>", b.Html);
        Assert.Contains("onclick=\"javascript:choose_sepc('1');\">蓝</span>", b.Html);
        string k1 = Id(u + "K1"), k2 = Id(u + "K2");
        Assert.Contains($"<a href=\"weixin_out_order_product_content.aspx?product_code={u}K1&now_openid=op{u}&client_code={u}C\"><img border=\"0\" src=\"/Files/upload/image/{u}k1.jpg\"", b.Html);
        // The child name prefers out_product_name and is followed by its spec in parentheses.
        Assert.Contains($"{u}外子二<span style=\"color:gray;\">(蓝)</span>", b.Html);
        Assert.Contains($"id=\"product_price_{k2}\" value=\"4.5\"", b.Html);
        Assert.Contains($"id=\"prodCount_{k1}\"", b.Html);
        Assert.DoesNotContain(u + "子停", b.Html);
        // all_file_id lists exactly the active child ids in order, k1 then k2.
        Assert.Contains($"id=\"all_file_id\" type=\"hidden\" value=\"{k1},{k2}\"", b.Html);
    }

    [Fact]
    public void Submit_page_shows_the_default_address_or_a_salespersons_clients()
    {
        string u = Key();
        // For {u}C there is one default address, one other active address and one with state 4. C2
        // and C3 are used later for the salesperson case.
        Db.Exec("insert into scm_client_address (client_code,client_name,contact_man,tel,address,default_status,state) values " +
                $"('{u}C',N'{u}公司',N'李四','555',N'{u}默认路',1,0),('{u}C',N'{u}公司',N'赵六','666',N'{u}别路',0,0),('{u}C',N'{u}公司',N'废','777',N'{u}废路',0,4)," +
                $"('{u}C2',N'{u}二公司',N'钱七','888',N'{u}二路',1,0),('{u}C3',N'{u}三公司',N'孙八','999',N'{u}三路',1,0)");
        Db.Exec($"insert into cdm_client_contact_inf (belong_client_flow_id,contact_weixin_openid,contact_status) values ('{u}C','op{u}',1)");
        var b = new Browser(null);
        // 别的客户（openid 没绑定它）：不显示它的地址
        b.Get(P + $"weixin_out_order_submit.aspx?now_openid=op{u}&client_code={u}C2");
        // op{u} is bound only to {u}C, so asking for C2 gives the parameter alert at the start of
        // the page, and C2's address must not leak.
        Assert.StartsWith("<script type=\"text/javascript\" language=\"javascript\">alert('openId||clientCode参数认证错误，请退出重试！');</script>", b.Html);
        Assert.DoesNotContain(u + "二路", b.Html);
        b.Get(P + $"weixin_out_order_submit.aspx?now_openid=op{u}&client_code={u}C");
        Assert.Contains($"<span id=\"client_name_span\">{u}公司</span>", b.Html);
        Assert.Contains("<span id=\"contact_man_span\">李四</span>", b.Html);
        // The default_status 1 address fills the header spans; the other active address is listed
        // below it, and the state-4 address is left out.
        Assert.Contains($"<span id=\"address_span\">{u}默认路</span>", b.Html);
        Assert.Contains("id=\"now_tel\" type=\"hidden\" value=\"555\"", b.Html);
        Assert.Contains($"<span>{u}别路</span>", b.Html);
        Assert.DoesNotContain(u + "废路", b.Html);
        // 内部业务员（没有查看全部客服的权限）：客户查询框和他自己的客户的地址
        Db.Exec($"insert into userinf (username,name,position_inner_id) values ('{u}s',N'{u}业务员','{u}pos')");
        // The seeded rows link os{u} to user {u}s through the shared name, and {u}s is main_saler
        // of C2 only. C3 belongs to {u}x, so it must be absent.
        Db.Exec($"insert into drp_weixin_client_apply (open_id,is_main_saler,client_contract_name,check_status) values ('os{u}',1,N'{u}业务员',1)");
        Db.Exec($"insert into scm_client_inf (client_code,client_name,main_saler,cooperating) values ('{u}C2',N'{u}二公司','{u}s',0),('{u}C3',N'{u}三公司','{u}x',0)");
        b.Get(P + $"weixin_out_order_submit.aspx?now_openid=os{u}&client_code={u}C");
        Assert.Contains("客户查询：", b.Html);
        Assert.Contains($"<span>{u}二公司</span>", b.Html);
        Assert.Contains($"value=\"{u}C2\"></td></tr>", b.Html);
        Assert.DoesNotContain(u + "三公司", b.Html);
    }

    [Fact]
    public void Submit_content_prices_the_cart_and_adds_gift_lines()
    {
        string u = Key();
        Seed(u);
        string p1 = Id(u + "P1"), p4 = Id(u + "P4");
        var b = new Browser(null);
        // cart_info is a comma-separated list of id$code$count entries, here 5 of P1 and 1 of P4.
        b.Get(P + $"ajax_weixin_out_order_submit_content.aspx?client_code={u}C&now_openid=op{u}&cart_info={p1}${u}P1$5,{p4}${u}P4$1");
        // A gift line with id "p_"+P1's id follows P1 directly. The expected count 2 matches 5
        // split into two whole groups of 2, times 1 free item. The gift is typed 1, priced 0 and
        // named by product_name, while the ordered P4 line uses its out name and price 7.
        Assert.Equal($"[{{\"id\":\"{p1}\",\"product_code\":\"{u}P1\",\"product_name\":\"{u}苹果\",\"product_spec\":\"1kg\",\"content_3\":\"{u}s.jpg\",\"product_unit\":\"箱\",\"product_count\":\"5\",\"promotion_remark\":\"买二送一\",\"promotion_type\":\"1\",\"promotion_sale_quantity\":\"2\",\"promotion_product_code\":\"{u}P4\",\"promotion_product_name\":\"{u}桃\",\"promotion_quantity\":\"1\",\"product_type\":\"0\",\"reference_sale_price\":\"9.5\"}}," +
                     $"{{\"id\":\"p_{p1}\",\"product_code\":\"{u}P4\",\"product_name\":\"{u}桃\",\"product_spec\":\"2kg\",\"content_3\":\"\",\"product_unit\":\"袋\",\"product_count\":\"2\",\"promotion_remark\":\"\",\"promotion_type\":\"0\",\"promotion_sale_quantity\":\"0\",\"promotion_product_code\":\"\",\"promotion_product_name\":\"\",\"promotion_quantity\":\"\",\"product_type\":\"1\",\"reference_sale_price\":\"0\"}}," +
                     $"{{\"id\":\"{p4}\",\"product_code\":\"{u}P4\",\"product_name\":\"{u}外桃\",\"product_spec\":\"2kg\",\"content_3\":\"\",\"product_unit\":\"袋\",\"product_count\":\"1\",\"promotion_remark\":\"\",\"promotion_type\":\"\",\"promotion_sale_quantity\":\"\",\"promotion_product_code\":\"\",\"promotion_product_name\":\"\",\"promotion_quantity\":\"\",\"product_type\":\"0\",\"reference_sale_price\":\"7\"}}]", b.Html);
    }

    [Fact]
    public void Submit_save_writes_the_order_and_messages_the_clients_contacts()
    {
        string u = Key();
        Seed(u);
        // The client has two active contacts (oa, ob), one inactive contact (oc), and one contact
        // of another client (od). Only oa and ob should receive messages.
        Db.Exec($"insert into cdm_client_contact_inf (belong_client_flow_id,contact_weixin_openid,contact_status) values ('{u}C','oa{u}',1),('{u}C','ob{u}',1),('{u}C','oc{u}',0),('{u}D','od{u}',1)");
        string p1 = Id(u + "P1"), p4 = Id(u + "P4");
        var b = new Browser(null);
        // On save each cart entry carries five fields: id$code$count$price$type. The gift entry is
        // typed 1 with price 0.
        b.Post(P + "ajax_weixin_out_order_submit_save.aspx", new Dictionary<string, string>
        {
            ["client_code"] = u + "C", ["now_openid"] = "oa" + u, ["cart_info"] = $"{p1}${u}P1$5$9.5$0,p_{p1}${u}P4$2$0$1,{p4}${u}P4$1$7$0",
            ["now_contact_man"] = "王五", ["now_tel"] = "123", ["now_address"] = u + "某路", ["message_remark"] = "尽快"
        });
        // The new order_id must be 14 digits, an underscore, then the submitting openid, and be
        // the only content of the response.
        var m = System.Text.RegularExpressions.Regex.Match(b.Html, "^\\[\\{\"save_result\":\"save_success\",\"out_order_id\":\"(\\d{14}_oa" + u + ")\"\\}\\]$");
        Assert.True(m.Success, b.Html);
        string order = m.Groups[1].Value;
        // The header stores the posted contact data, status 0 and the submitting openid.
        Assert.Equal($"{u}C|王五|123|{u}某路|尽快|0|oa{u}", Db.Scalar($"select client_code+'|'+contact_man+'|'+tel+'|'+address+'|'+remark+'|'+convert(nvarchar(10),orderstat)+'|'+weixin_openid from drp_weixin_client_order where order_id='{order}'"));
        // All three cart entries become lines, including the gift.
        Assert.Equal(3, Convert.ToInt32(Db.Scalar($"select count(*) from drp_weixin_client_order_list where order_id='{order}'")));
        Assert.Equal(2m, Convert.ToDecimal(Db.Scalar($"select product_count from drp_weixin_client_order_list where order_id='{order}' and product_type='1' and product_id='p_{p1}'")));
        Assert.Equal(9.5m, Convert.ToDecimal(Db.Scalar($"select product_price from drp_weixin_client_order_list where order_id='{order}' and product_code='{u}P1'")));
        // 给该客户每个在用的微信联系人发了订单消息
        string log = Sent.WebapiLog();
        Assert.Contains($"\"touser\":\"oa{u}\",\"template_id\":\"wxtemplate\",\"url\":\"http://127.0.0.1:8080/mis/new_drp/weixin_out_order_info.aspx?out_order_id={order}&now_openid=oa{u}&client_code={u}C\"", log);
        Assert.Contains($"\"touser\":\"ob{u}\"", log);
        Assert.DoesNotContain($"oc{u}", log);
        Assert.DoesNotContain($"od{u}", log);
        // 有 23.102049 权限的 admin 收到审批邮件
        Assert.Contains(Sent.Mails(), m => m.To == "admin@example.com" && m.Body.Contains(order));
        // 客户不能为别的客户下单；内部业务员可以
        var other = new Dictionary<string, string> { ["client_code"] = u + "C", ["now_openid"] = "oa" + u, ["cart_info"] = $"{p1}${u}P1$1$9.5$0", ["now_client_code"] = u + "D", ["now_contact_man"] = "王五", ["now_tel"] = "123", ["now_address"] = u + "某路" };
        b.Post(P + "ajax_weixin_out_order_submit_save.aspx", other);
        Assert.Equal("[{\"save_result\":\"save_error\"}]", b.Html);
        // The rejected request must not have written an order for D.
        Assert.Equal(0, Convert.ToInt32(Db.Scalar($"select count(*) from drp_weixin_client_order where client_code='{u}D'")));
        // The same approval row used in the submit-page test turns os{u} into a salesperson, who
        // may order for another client.
        Db.Exec($"insert into drp_weixin_client_apply (open_id,is_main_saler,client_contract_name,check_status) values ('os{u}',1,N'{u}业务员',1)");
        other["now_openid"] = "os" + u;
        b.Post(P + "ajax_weixin_out_order_submit_save.aspx", other);
        Assert.StartsWith("[{\"save_result\":\"save_success\"", b.Html);
        Assert.Equal(1, Convert.ToInt32(Db.Scalar($"select count(*) from drp_weixin_client_order where client_code='{u}D' and weixin_openid='os{u}'")));
    }

    [Fact]
    public void Submit_success_page_keeps_the_order()
    {
        string u = Key();
        var b = new Browser(null);
        // No order is seeded: the page only copies the query values into hidden fields.
        b.Get(P + $"weixin_out_order_submit_success.aspx?now_openid=op{u}&client_code={u}C&out_order_id={u}O0");
        Assert.Contains($"id=\"outOrderId\" type=\"hidden\" value=\"{u}O0\"", b.Html);
        Assert.Contains($"id=\"nowOpenid\" type=\"hidden\" value=\"op{u}\"", b.Html);
        Assert.Contains($"id=\"clientCode\" type=\"hidden\" value=\"{u}C\"", b.Html);
    }

    [Fact]
    public void Order_info_shows_the_order_and_its_status()
    {
        string u = Key();
        Seed(u);
        SeedOrders(u);
        var b = new Browser(null);
        b.Get(P + $"weixin_out_order_info.aspx?now_openid=op{u}&client_code={u}C&out_order_id={u}O0");
        Assert.Contains("<span id=\"contact_man_span\">王五</span>", b.Html);
        Assert.Contains("<span id=\"address_span\">一路1号</span>", b.Html);
        Assert.Contains("<div id=\"message_remark_span\" style=\"color:#CE0000;\">尽快</div>", b.Html);
        // Status 0 is shown in red, together with the option to void the order.
        Assert.Contains("<font color=\"red\"><b>审核中</b></font>", b.Html);
        Assert.Contains(">作废本订单</span>", b.Html);
        Assert.Contains($"id=\"outOrderId\" type=\"hidden\" value=\"{u}O0\"", b.Html);
        // 已作废的订单：不能再作废
        b.Get(P + $"weixin_out_order_info.aspx?now_openid=op{u}&client_code={u}C&out_order_id={u}O4");
        Assert.Contains("<font color=\"gray\"><b>作废</b></font>", b.Html);
        // An empty remark is shown as a placeholder, and no void option is offered for a voided
        // order.
        Assert.Contains("<div id=\"message_remark_span\" style=\"color:#CE0000;\">无</div>", b.Html);
        Assert.DoesNotContain("作废本订单", b.Html);
        // 别的客户的订单：不显示
        b.Get(P + $"weixin_out_order_info.aspx?now_openid=op{u}&client_code={u}C&out_order_id={u}OX");
        // {u}OX belongs to {u}D, so none of its contact details may appear for op{u}.
        Assert.DoesNotContain("赵六", b.Html);
    }

    [Fact]
    public void Order_info_content_returns_the_order_lines()
    {
        string u = Key();
        Seed(u);
        SeedOrders(u);
        var b = new Browser(null);
        b.Get(P + $"ajax_weixin_out_order_info_content.aspx?now_openid=op{u}&client_code={u}C&out_order_id={u}O0");
        // The ids in this response are order-line ids, not product ids, so they are looked up from
        // the order-list table.
        var ids = System.Text.RegularExpressions.Regex.Matches(b.Html, "\\{\"id\":\"(\\d+)\"").Select(x => x.Groups[1].Value).ToArray();
        Assert.Equal(2, ids.Length);
        string line1 = Db.Scalar($"select id from drp_weixin_client_order_list where order_id='{u}O0' and product_code='{u}P1'").ToString();
        string line2 = Db.Scalar($"select id from drp_weixin_client_order_list where order_id='{u}O0' and product_code='{u}P4'").ToString();
        Assert.Contains($"{{\"id\":\"{line1}\",\"product_code\":\"{u}P1\",\"product_name\":\"{u}苹果\",\"product_spec\":\"1kg\",\"content_3\":\"{u}s.jpg\",\"product_unit\":\"箱\",\"product_count\":\"5\",\"assist_info\":\"鲜\",\"reference_sale_price\":\"9.5\"}}", b.Html);
        // The gift line shows P4's out_product_name and its stored price 0.
        Assert.Contains($"{{\"id\":\"{line2}\",\"product_code\":\"{u}P4\",\"product_name\":\"{u}外桃\",\"product_spec\":\"2kg\",\"content_3\":\"\",\"product_unit\":\"袋\",\"product_count\":\"2\",\"assist_info\":\"\",\"reference_sale_price\":\"0\"}}", b.Html);
        // 别的客户的订单：客户看不到；内部业务员看得到
        Db.Exec($"insert into drp_weixin_client_order_list (order_id,product_id,product_code,product_count,product_price,product_type) values ('{u}OX','{Id(u + "P1")}','{u}P1',1,9.5,'0')");
        // op{u} is bound to C, but OX belongs to D, so the result is empty.
        b.Get(P + $"ajax_weixin_out_order_info_content.aspx?now_openid=op{u}&client_code={u}C&out_order_id={u}OX");
        Assert.Equal("[]", b.Html);
        // Switching client_code to D does not help, because op{u} is not bound to D.
        b.Get(P + $"ajax_weixin_out_order_info_content.aspx?now_openid=op{u}&client_code={u}D&out_order_id={u}OX");
        Assert.Equal("[]", b.Html);
        Db.Exec($"insert into drp_weixin_client_apply (open_id,is_main_saler,client_contract_name,check_status) values ('os{u}',1,N'{u}业务员',1)");
        // As a salesperson, os{u} sees OX's lines even with client_code C.
        b.Get(P + $"ajax_weixin_out_order_info_content.aspx?now_openid=os{u}&client_code={u}C&out_order_id={u}OX");
        Assert.Contains($"\"product_code\":\"{u}P1\"", b.Html);
    }

    [Fact]
    public void Order_list_content_returns_the_clients_orders_by_status()
    {
        string u = Key();
        Seed(u);
        SeedOrders(u);
        int o0 = OrderId(u + "O0"), o1 = OrderId(u + "O1"), o4 = OrderId(u + "O4");
        var b = new Browser(null);
        b.Get(P + $"ajax_weixin_out_order_list_content.aspx?min_id=999999&sort_type=0&client_code={u}C&now_openid=op{u}");
        // sort_type 0 returns all of the client's orders in descending id order: O4, O1, O0.
        Assert.Equal(new[] { u + "O4", u + "O1", u + "O0" }, System.Text.RegularExpressions.Regex.Matches(b.Html, "\"out_order_id\":\"([^\"]*)\"").Select(x => x.Groups[1].Value).ToArray());
        Assert.Contains($"{{\"id\":\"{o1}\",\"input_time\":\"", b.Html);
        // order_list is a JSON array encoded as a string inside each order object, so its quotes
        // arrive escaped.
        Assert.Contains($"\"out_order_id\":\"{u}O1\",\"orderstat\":\"1\",\"order_list\":\"[{{\\\"product_code\\\":\\\"{u}P4\\\",\\\"product_count\\\":\\\"3\\\",\\\"product_price\\\":\\\"7\\\",\\\"content_3\\\":\\\"\\\"}}]\"}}", b.Html);
        b.Get(P + $"ajax_weixin_out_order_list_content.aspx?min_id=999999&sort_type=1&client_code={u}C&now_openid=op{u}");
        // sort_type 1 returns only the status-0 order.
        Assert.StartsWith($"[{{\"id\":\"{o0}\",", b.Html);
        Assert.Contains($"\"out_order_id\":\"{u}O0\",\"orderstat\":\"0\"", b.Html);
        Assert.DoesNotContain(u + "O1", b.Html);
        // Only O1 qualifies here: O4 is not below min_id, and sort_type 3 leaves out the status-0
        // order O0.
        b.Get(P + $"ajax_weixin_out_order_list_content.aspx?min_id={o4}&sort_type=3&client_code={u}C&now_openid=op{u}");
        Assert.StartsWith($"[{{\"id\":\"{o1}\",", b.Html);
        Assert.DoesNotContain(u + "O4", b.Html);
        Assert.DoesNotContain(u + "O0", b.Html);
        // 别的客户的订单列表：不给
        b.Get(P + $"ajax_weixin_out_order_list_content.aspx?min_id=999999&sort_type=0&client_code={u}D&now_openid=op{u}");
        Assert.Equal("[]", b.Html);
    }

    [Fact]
    public void Order_delete_voids_the_order_and_mails_the_reviewers()
    {
        string u = Key();
        Seed(u);
        SeedOrders(u);
        var b = new Browser(null);
        b.Post(P + "ajax_weixin_out_order_info_delete.aspx", new Dictionary<string, string> { ["client_code"] = u + "C", ["now_openid"] = "op" + u, ["out_order_id"] = u + "O0" });
        Assert.Equal($"[{{\"delete_result\":\"delete_success\",\"out_order_id\":\"{u}O0\"}}]", b.Html);
        // Voiding sets orderstat to 4 on the target order only; O1 keeps status 1.
        Assert.Equal(4, Convert.ToInt32(Db.Scalar($"select orderstat from drp_weixin_client_order where order_id='{u}O0'")));
        Assert.Equal(1, Convert.ToInt32(Db.Scalar($"select orderstat from drp_weixin_client_order where order_id='{u}O1'")));
        // The action log records the void against the openid, with the order id at the end of the
        // description.
        Assert.Equal(1, Convert.ToInt32(Db.Scalar($"select count(*) from mis_action_log where source_id='op{u}' and description like N'%作废了订单：{u}O0。'")));
        // 有 23.102049 权限的 admin 收到邮件
        var mail = Sent.Mails().Where(m => m.Body.Contains(u + "O0")).ToArray();
        // Exactly one mail mentions this order; its body names the client code.
        Assert.Single(mail);
        Assert.Equal("admin@example.com", mail[0].To);
        Assert.Contains($"{u}C于 ", mail[0].Body);
        // 别的客户的订单：不作废
        b.Post(P + "ajax_weixin_out_order_info_delete.aspx", new Dictionary<string, string> { ["client_code"] = u + "C", ["now_openid"] = "op" + u, ["out_order_id"] = u + "OX" });
        // Another client's order is refused and keeps status 0.
        Assert.Equal("[{\"delete_result\":\"delete_error\"}]", b.Html);
        Assert.Equal(0, Convert.ToInt32(Db.Scalar($"select orderstat from drp_weixin_client_order where order_id='{u}OX'")));
    }

    [Fact]
    public void Pages_refuse_missing_parameters()
    {
        string u = Key();
        var b = new Browser(null);
        const string alert = "<script type=\"text/javascript\" language=\"javascript\">alert('";
        // Pages rendered for the browser answer a missing or invalid parameter with only an alert
        // script, and the message names the parameter group that failed.
        foreach (var (url, msg) in new[] {
            ("weixin_out_order_product_add_redirect.aspx?code=x", "code&state参数认证错误，请退出重试！"),
            ("weixin_out_order_product_add.aspx?now_openid=x", "openId||clientCode参数认证错误，请退出重试！"),
            ("weixin_out_order_submit.aspx?client_code=x", "openId||clientCode参数认证错误，请退出重试！"),
            ("weixin_out_order_submit_success.aspx?now_openid=x&client_code=x", "openId||clientCode参数认证错误，请退出重试！"),
            ("weixin_out_order_info.aspx?now_openid=x&client_code=x", "openId||clientCode||order_id参数认证错误，请退出重试！") })
        {
            b.Get(P + url);
            Assert.Equal(alert + msg + "');</script>", b.Html);
        }
        // The data endpoints answer with the bare text info_error. The save and delete endpoints
        // are called with GET and incomplete parameters here.
        foreach (var url in new[] {
            "weixin_out_order_product_add_content.aspx?min_id=999999",
            "ajax_weixin_out_order_product_add_content_03.aspx?min_id=0&client_code=x",
            "ajax_weixin_out_order_submit_content.aspx?client_code=x",
            $"ajax_weixin_out_order_submit_save.aspx?client_code=x&cart_info=1$x$1$1$0&now_contact_man={u}",
            "ajax_weixin_out_order_info_content.aspx?client_code=x&now_openid=x",
            "ajax_weixin_out_order_list_content.aspx?min_id=0",
            $"ajax_weixin_out_order_info_delete.aspx?client_code=x&out_order_id={u}" })
        {
            b.Get(P + url);
            Assert.Equal("info_error", b.Html);
        }
        // The save and delete attempts above must not have created or matched any order; the check
        // searches for rows tagged with this test's key.
        Assert.Equal(0, Convert.ToInt32(Db.Scalar($"select count(*) from drp_weixin_client_order where contact_man='{u}' or order_id='{u}'")));
        // 列表页的 min_id=0 不出任何卡片
        b.Get(P + "weixin_out_order_product_add_list_content.aspx?min_id=0");
        Assert.Equal("", b.Html);
    }
}
