/*
 * Drives the WeChat shop pages end to end over HTTP and checks exact HTML or JSON fragments in the
 * responses. The pages covered are the OAuth redirect, the product list and its JSON feed, product
 * detail, favourites, purchase history, promotions, the about page and the customer-service
 * contacts. Each test inserts its own rows, tagged with a prefix built from U plus a letter, so
 * tests in the shared "site" collection and earlier runs do not see each other's data. Only the
 * two tests that write site-wide setup rows clean up after themselves, in finally blocks.
 */
using Xunit;

namespace MIS.Tests;

// 微信商城：授权跳转、商品、收藏、购买历史、促销、关于我们、联系客服
[Collection("site")]
public class WeixinShopTests
{
    /// <summary>
    /// Every request URL is this path prefix plus a page name and query string.
    /// </summary>
    const string P = "/MIS/new_drp/";
    /// <summary>
    /// Static, so it is computed once per run: "i13" plus the first six hex digits of a new Guid.
    /// Each test appends its own letter (L, C, D, F and so on), which keeps product codes and
    /// client codes unique across tests and runs.
    /// </summary>
    static readonly string U = "i13" + Guid.NewGuid().ToString("N")[..6];

    /// <summary>
    /// Returns a date relative to now, formatted yyyy-MM-dd for SQL literals; the history test
    /// relies on Day(-400) falling more than a year back.
    /// </summary>
    static string Day(int days) => DateTime.Now.AddDays(days).ToString("yyyy-MM-dd");

    // 两个显示的一级分类 A、B，一个隐藏的 H；A 下商品 1（有微信资料）、2（有外部名称）、3（停用），B 下商品 4
    static void SeedProducts(string u)
    {
        // Categories A and B have y_showing 0 and H has 1, and the list test expects H to be
        // absent, so 1 hides a category here. y_sort orders them 1, 2, 3, and only A gets an image
        // in content_ntext_0.
        Db.Exec("insert into scm_product_sort (Y_InterID,Y_shortInterID,Y_ShortName,y_fullname,Y_ItemClassID,Y_Level,Y_Deleted,Y_Using,y_showing,y_sort,content_ntext_0) values " +
                $"('{u}A','{u}A',N'{u}甲类','{u}甲类','02',1,0,0,0,1,'{u}a.png'),('{u}B','{u}B',N'{u}乙类','{u}乙类','02',1,0,0,0,2,''),('{u}H','{u}H',N'{u}藏类','{u}藏类','02',1,0,0,1,3,'')");
        // P3 has [using]=1 and is expected to be missing from the feeds. P2's out_product_name is
        // expected in place of its product_name. The price 12.50 comes back as "12.5" and 8 as
        // "8".
        Db.Exec("insert into scm_product_list (product_code,product_name,out_product_name,product_spec,product_unit,assist_info,sort_inner_id,reference_sale_price,product_sort,[using],sort_num) values " +
                $"('{u}P1',N'{u}苹果','','1kg',N'箱',N'库存5','{u}A',12.50,'02',0,1),('{u}P2',N'{u}梨',N'{u}外名梨','2kg',N'箱','','{u}A',8,'02',0,2)," +
                $"('{u}P3',N'{u}停用','','1kg',N'箱','','{u}A',3,'02',1,3),('{u}P4',N'{u}橙子','','3kg',N'袋','','{u}B',20,'02',0,4)");
        // Only P1 gets a WeChat detail row: content_3 is the list thumbnail, content_2 is checked
        // as a detail slide, and the upper-case tags of the HTML description are expected back in
        // lower case.
        Db.Exec("insert into drp_weixin_product_list (product_code,content_3,promotion_remark,content_0,content_1,content_2,content_ntext_0) values " +
                $"('{u}P1','{u}s.jpg',N'买一送一','{u}0.jpg','{u}1.jpg','{u}2.jpg',N'<P>好吃的<B>苹果</B></P>')");
    }

    [Fact]
    public void Redirect_goes_to_weixin_authorize_with_appid_and_return_address()
    {
        var b = new Browser(null);
        var r = b.Get(P + "weixin_redirect.aspx?request_url=weixin_product_list_redirect");
        Assert.Equal(302, (int)r.StatusCode);
        // The full authorize URL is compared verbatim. redirect_uri is request_url plus ".aspx"
        // under the lower-case site path, URL-encoded with lower-case hex escapes, and scope and
        // state are fixed values.
        Assert.Equal("https://open.weixin.qq.com/connect/oauth2/authorize?appid=wxappid&redirect_uri=http%3a%2f%2f127.0.0.1%3a8080%2fmis%2fnew_drp%2fweixin_product_list_redirect.aspx&response_type=code&scope=snsapi_base&state=weixin_jalnevik#wechat_redirect",
            r.Headers.Location.OriginalString);
    }

    [Fact]
    public void Product_list_redirect_finds_the_openids_client()
    {
        // 替身把 code 换成 openid "openid-of-<code>"
        Db.Exec($"insert into cdm_client_contact_inf (belong_client_flow_id, contact_weixin_openid) values ('{U}C1','openid-of-{U}k1'),('{U}C2','openid-of-{U}k2')");
        var b = new Browser(null);
        // A code whose derived openid matches a contact row redirects with that openid and the
        // contact's belong_client_flow_id as client_code.
        Assert.Equal($"/MIS/new_drp/weixin_product_list.aspx?now_openid=openid-of-{U}k2&client_code={U}C2",
            b.Get(P + $"weixin_product_list_redirect.aspx?code={U}k2&state=weixin_jalnevik").Headers.Location.OriginalString);
        // No contact row matches code k9, so the redirect carries no query string at all.
        Assert.Equal("/MIS/new_drp/weixin_product_list.aspx",
            b.Get(P + $"weixin_product_list_redirect.aspx?code={U}k9&state=weixin_jalnevik").Headers.Location.OriginalString);
    }

    [Fact]
    public void Product_list_shows_slides_and_top_categories()
    {
        string u = U + "L";
        SeedProducts(u);
        // The frist_pic_1 setup row supplies the slide image, and inputor tags it so the finally
        // block can delete just this row.
        Db.Exec($"insert into drp_weixin_system_setup (menu_name, content_ntext_0, inputor) values ('frist_pic_1','{u}slide.jpg','{u}')");
        try
        {
            var b = new Browser(null);
            // Selecting category B should render B in the highlight colour, while A is rendered as
            // a change_sort link with its round image.
            b.Get(P + $"weixin_product_list.aspx?now_openid=op{u}&client_code={u}C&sort_inner_id={u}B");
            Assert.Contains($"<img src=\"/Files/upload/image/{u}slide.jpg\"", b.Html);
            Assert.Contains($"change_sort('{u}A');\"><img style=\"line-height: 32px;height: 50px;width: 50px;border-radius:50%;\" src=\"/Files/upload/image/{u}a.png\" alt=\"\" /><br><h4>{u}甲类</h4>", b.Html);
            Assert.Contains($"<h4><font color=\"#00a1ea\">{u}乙类</font></h4>", b.Html);
            // H is seeded with y_showing=1, so its name must not appear anywhere on the page.
            Assert.DoesNotContain($"{u}藏类", b.Html);
            // The openid and client code are echoed into hidden inputs so that requests made from
            // the page can carry them on.
            Assert.Contains($"id=\"nowOpenid\" type=\"hidden\" value=\"op{u}\"", b.Html);
            Assert.Contains($"id=\"clientCode\" type=\"hidden\" value=\"{u}C\"", b.Html);
        }
        finally
        {
            // The setup table is site-wide, so a leftover slide row would show up on other list
            // pages.
            Db.Exec($"delete from drp_weixin_system_setup where inputor='{u}'");
        }
    }

    [Fact]
    public void Product_list_content_returns_products_of_category_and_search()
    {
        string u = U + "C";
        SeedProducts(u);
        // Favouriting P2 for client C should make fav_status "1" for P2 and "0" for P1.
        Db.Exec($"insert into drp_weixin_product_fav (product_code, client_code) values ('{u}P2','{u}C')");
        var b = new Browser(null);
        // The asserts on full lists show that min_id=999999 admits every seeded row; the promotion
        // test shows that the row with the id just below min_id comes first.
        b.Get(P + $"weixin_product_list_content.aspx?min_id=999999&td_num=10&client_code={u}C&sort_inner_id={u}A");
        // The expected output has only P1 and P2, because disabled P3 is left out. P2 shows its
        // external name and an empty content_3 because it has no WeChat row. The string is matched
        // exactly, so the repeated product_spec key is part of the contract.
        Assert.Equal($"[{{\"id\":\"{Id(u + "P1")}\",\"product_code\":\"{u}P1\",\"product_name\":\"{u}苹果\",\"product_spec\":\"1kg\",\"content_3\":\"{u}s.jpg\",\"product_spec\":\"1kg\",\"assist_info\":\"库存5\",\"product_unit\":\"箱\",\"fav_status\":\"0\",\"promotion_remark\":\"买一送一\",\"reference_sale_price\":\"12.5\"}}," +
                     $"{{\"id\":\"{Id(u + "P2")}\",\"product_code\":\"{u}P2\",\"product_name\":\"{u}外名梨\",\"product_spec\":\"2kg\",\"content_3\":\"\",\"product_spec\":\"2kg\",\"assist_info\":\"\",\"product_unit\":\"箱\",\"fav_status\":\"1\",\"promotion_remark\":\"\",\"reference_sale_price\":\"8\"}}]", b.Html);
        // A search with no sort_inner_id spans categories; the fragment matches only P4's name.
        b.Get(P + $"weixin_product_list_content.aspx?min_id=999999&search_value={Uri.EscapeDataString(u + "橙")}");
        Assert.StartsWith($"[{{\"id\":\"{Id(u + "P4")}\",\"product_code\":\"{u}P4\"", b.Html);
        // Splitting on "product_code" and skipping the first piece leaves one piece per
        // occurrence, so Single asserts that exactly one product came back.
        Assert.Single(b.Html.Split("product_code").Skip(1));

        // 名称里有双引号的商品：返回的仍是合法 JSON
        Db.Exec($"insert into scm_product_list (product_code,product_name,product_spec,sort_inner_id,reference_sale_price,product_sort,[using]) values ('{u}P5',N'{u}12\"屏','1kg','{u}B',9,'02',0)");
        b.Get(P + $"weixin_product_list_content.aspx?min_id=999999&search_value={Uri.EscapeDataString(u + "12")}");
        // JsonDocument.Parse throws if the quote inside the name is not escaped, and the decoded
        // name must round-trip unchanged.
        Assert.Equal(u + "12\"屏", System.Text.Json.JsonDocument.Parse(b.Html).RootElement[0].GetProperty("product_name").GetString());
    }

    /// <summary>
    /// Ids are assigned by the database, so the expected JSON reads them back by product code.
    /// </summary>
    static string Id(string code) => Db.Scalar($"select id from scm_product_list where product_code='{code}'").ToString();

    [Fact]
    public void Product_content_shows_the_product()
    {
        string u = U + "D";
        SeedProducts(u);
        Db.Exec($"insert into drp_weixin_product_fav (product_code, client_code) values ('{u}P1','{u}C')");
        var b = new Browser(null);
        b.Get(P + $"weixin_product_content.aspx?now_openid=op{u}&client_code={u}C&product_code={u}P1");
        Assert.Contains($"<img src=\"/Files/upload/image/{u}2.jpg\"", b.Html);
        Assert.Contains($"<span id=\"productName\">{u}苹果</span><span id=\"assistInfo\" style=\"color:#929292;padding-left:1em;\">库存5</span>", b.Html);
        Assert.Contains("<span id=\"productPrice\" style=\"color:#CE0000\">￥12.5</span><span id=\"productUnit\" style=\"color:gray;font-size:0.8em\">／箱</span><span id=\"promotionRemark\" style=\"color:#FF3333;padding-left:1em;\">买一送一</span>", b.Html);
        Assert.Contains("<p>好吃的<b>苹果</b></p>", b.Html);
        // P1 is favourited for client C, so pStatus is 1; P2 is not, so it is 0 below.
        Assert.Contains("id=\"pStatus\" type=\"hidden\" value=\"1\"", b.Html);
        Assert.Contains($"id=\"pId\" type=\"hidden\" value=\"{Id(u + "P1")}\"", b.Html);
        // 有外部名称时显示外部名称
        b.Get(P + $"weixin_product_content.aspx?now_openid=op{u}&client_code={u}C&product_code={u}P2");
        Assert.Contains($"<span id=\"productName\">{u}外名梨</span>", b.Html);
        Assert.Contains("id=\"pStatus\" type=\"hidden\" value=\"0\"", b.Html);
    }

    [Fact]
    public void Fav_ajax_sets_and_clears_favourites()
    {
        string u = U + "F";
        var b = new Browser(null);
        // pstatus=0 with a code that is not yet a favourite adds it, and the response reports
        // fav_result "1"; no product rows are seeded, because the favourite table is written
        // directly.
        b.Get(P + $"ajax_weixin_product_list_fav.aspx?client_code={u}C&pstatus=0&pcode={u}P1&pid=1");
        Assert.Equal($"[{{\"pcode\":\"{u}P1\",\"fav_result\":\"1\"}}]", b.Html);
        b.Get(P + $"ajax_weixin_product_list_fav.aspx?client_code={u}C&pstatus=0&pcode={u}P2&pid=2");
        // The repeated add for P2 must not create a second row: the count stays at 2 (P1 and P2).
        b.Get(P + $"ajax_weixin_product_list_fav.aspx?client_code={u}C&pstatus=0&pcode={u}P2&pid=2");
        Assert.Equal(2, Convert.ToInt32(Db.Scalar($"select count(*) from drp_weixin_product_fav where client_code='{u}C'")));
        // pstatus=1 removes the favourite and reports fav_result "0", which leaves only P2 for
        // this client.
        b.Get(P + $"ajax_weixin_product_list_fav.aspx?client_code={u}C&pstatus=1&pcode={u}P1&pid=1");
        Assert.Equal($"[{{\"pcode\":\"{u}P1\",\"fav_result\":\"0\"}}]", b.Html);
        Assert.Equal($"{u}P2", Db.Scalar($"select product_code from drp_weixin_product_fav where client_code='{u}C'"));
    }

    [Fact]
    public void Fav_list_returns_the_clients_favourites()
    {
        string u = U + "V";
        SeedProducts(u);
        // Client X's favourite P2 must not appear in client C's list.
        Db.Exec($"insert into drp_weixin_product_fav (product_code, client_code) values ('{u}P1','{u}C'),('{u}P4','{u}C'),('{u}P2','{u}X')");
        var b = new Browser(null);
        b.Get(P + $"weixin_fav_product_list_content.aspx?min_id=999999&client_code={u}C");
        // The ids here are favourite-row ids, not product ids. P4's row is expected before P1's,
        // the reverse of insertion order.
        string fav4 = Db.Scalar($"select id from drp_weixin_product_fav where product_code='{u}P4'").ToString();
        string fav1 = Db.Scalar($"select id from drp_weixin_product_fav where product_code='{u}P1'").ToString();
        // Compared with the product feed, this JSON has no assist_info, product_unit or
        // promotion_remark.
        Assert.Equal($"[{{\"id\":\"{fav4}\",\"product_code\":\"{u}P4\",\"product_name\":\"{u}橙子\",\"product_spec\":\"3kg\",\"content_3\":\"\",\"product_spec\":\"3kg\",\"fav_status\":\"1\",\"reference_sale_price\":\"20\"}}," +
                     $"{{\"id\":\"{fav1}\",\"product_code\":\"{u}P1\",\"product_name\":\"{u}苹果\",\"product_spec\":\"1kg\",\"content_3\":\"{u}s.jpg\",\"product_spec\":\"1kg\",\"fav_status\":\"1\",\"reference_sale_price\":\"12.5\"}}]", b.Html);
    }

    [Fact]
    public void History_page_keeps_openid_and_client()
    {
        var b = new Browser(null);
        // The history page only has to echo the openid and client code into hidden inputs.
        b.Get(P + $"weixin_history_product_list.aspx?now_openid=op{U}&client_code={U}C");
        Assert.Contains($"id=\"nowOpenid\" type=\"hidden\" value=\"op{U}\"", b.Html);
        Assert.Contains($"id=\"clientCode\" type=\"hidden\" value=\"{U}C\"", b.Html);
    }

    [Fact]
    public void History_content_returns_products_bought_in_the_last_year()
    {
        string u = U + "H";
        SeedProducts(u);
        // Contract 1 has P4 ten days back and contract 2 has P1 thirty days back, both for C.
        // Contract 3 has P2 for C but 400 days back, outside the year. Contract 4 has P2 for
        // another client. Only P1 and P4 should be listed.
        Db.Exec($"insert into scm_client_order_contract (contract_id,order_time) values ('{u}1','{Day(-10)}'),('{u}2','{Day(-30)}'),('{u}3','{Day(-400)}'),('{u}4','{Day(-5)}')");
        Db.Exec($"insert into scm_client_order_contract_list (contract_id,product_code,client_code) values ('{u}1','{u}P4','{u}C'),('{u}2','{u}P1','{u}C'),('{u}3','{u}P2','{u}C'),('{u}4','{u}P2','{u}X')");
        var b = new Browser(null);
        b.Get(P + $"ajax_weixin_history_product_list_content.aspx?min_id=999999&client_code={u}C");
        Assert.StartsWith($"[{{\"id\":\"{Id(u + "P1")}\",\"product_code\":\"{u}P1\",\"product_name\":\"{u}苹果\",", b.Html);
        Assert.Contains($"}},{{\"id\":\"{Id(u + "P4")}\",\"product_code\":\"{u}P4\",\"product_name\":\"{u}橙子\",", b.Html);
        // Split(...).Length - 1 counts the occurrences of "product_code", which is 2 here.
        Assert.Equal(2, b.Html.Split("product_code").Length - 1);
        // 没有购买记录的客户：空列表
        b.Get(P + $"ajax_weixin_history_product_list_content.aspx?min_id=999999&client_code={u}N");
        // A client with no orders gets an empty JSON array, not info_error.
        Assert.Equal("[]", b.Html);
    }

    [Fact]
    public void Promotion_page_keeps_openid_and_client()
    {
        var b = new Browser(null);
        b.Get(P + $"weixin_sales_promotion.aspx?now_openid=op{U}&client_code={U}C");
        Assert.Contains($"id=\"nowOpenid\" type=\"hidden\" value=\"op{U}\"", b.Html);
        Assert.Contains($"id=\"clientCode\" type=\"hidden\" value=\"{U}C\"", b.Html);
    }

    [Fact]
    public void Promotion_content_lists_promotions_by_state()
    {
        string u = U + "S";
        // Notice 1 is running (it started 5 days ago and ends in 5). Notice 2 has not started,
        // notice 3 has ended, and notice 4 has status 4 despite its running dates.
        Db.Exec("insert into drp_weixin_sales_notice (promotion_code,promotion_title,promotion_time_start,promotion_time_end,promotion_status,input_time) values " +
                $"('{u}1',N'{u}进行','{Day(-5)}','{Day(5)}',1,'{Day(-5)}'),('{u}2',N'{u}未始','{Day(5)}','{Day(9)}',1,'{Day(-5)}')," +
                $"('{u}3',N'{u}已结','{Day(-9)}','{Day(-5)}',1,'{Day(-9)}'),('{u}4',N'{u}作废','{Day(-5)}','{Day(5)}',4,'{Day(-5)}')");
        string id3 = Db.Scalar($"select id from drp_weixin_sales_notice where promotion_code='{u}3'").ToString();
        var b = new Browser(null);
        // sort_type 0 lists running notices and leaves out status 4; sort_type 2 lists upcoming
        // ones and sort_type 1 ended ones.
        b.Get(P + $"weixin_sales_promotion_content.aspx?min_id=999999&sort_type=0&client_code={u}C");
        Assert.Contains($"\"promotion_title\":\"{u}进行\"", b.Html);
        Assert.DoesNotContain(u + "未始", b.Html); Assert.DoesNotContain(u + "已结", b.Html); Assert.DoesNotContain(u + "作废", b.Html);
        b.Get(P + $"weixin_sales_promotion_content.aspx?min_id=999999&sort_type=2&client_code={u}C");
        Assert.Contains($"\"promotion_title\":\"{u}未始\"", b.Html);
        Assert.DoesNotContain(u + "进行", b.Html);
        // With min_id one above id3, the ended notice should be the first row returned.
        b.Get(P + $"weixin_sales_promotion_content.aspx?min_id={int.Parse(id3) + 1}&sort_type=1&client_code={u}C");
        Assert.StartsWith($"[{{\"id\":\"{id3}\",\"promotion_title\":\"{u}已结\",", b.Html);
        Assert.DoesNotContain(u + "进行", b.Html);
    }

    [Fact]
    public void Promotion_inf_shows_one_promotion()
    {
        string u = U + "I";
        // Fixed literal dates are used because the page prints them as stored in yyyy-MM-dd form.
        Db.Exec("insert into drp_weixin_sales_notice (promotion_code,promotion_title,promotion_time_start,promotion_time_end,promotion_status,input_time,promotion_content) values " +
                $"('{u}1',N'{u}满减','2026-01-05','2026-02-10',1,'2026-01-02',N'<P>满<B>100</B>减10</P>'),('{u}2',N'{u}别的','2026-01-05','2026-02-10',1,'2026-01-02','')");
        string id = Db.Scalar($"select id from drp_weixin_sales_notice where promotion_code='{u}1'").ToString();
        var b = new Browser(null);
        b.Get(P + $"weixin_sales_promotion_inf.aspx?now_openid=op{u}&client_code={u}C&id={id}");
        Assert.Contains($"<span id=\"promotionTitle\" style=\"font-size:1.2em;\">{u}满减</span>", b.Html);
        // input_time is shown as its own date, separate from the start and end range.
        Assert.Contains(">2026-01-02</span>", b.Html);
        Assert.Contains(">2026-01-05</span>&nbsp;<span style=\"font-size:0.7em;color:#929292\">至</span>&nbsp;<span id=\"promotionTimeEnd\" style=\"font-size:0.7em;color:#00A1EA\">2026-02-10</span>", b.Html);
        Assert.Contains("<p>满<b>100</b>减10</p>", b.Html);
        Assert.Contains($"id=\"pId\" type=\"hidden\" value=\"{id}\"", b.Html);
        // The page shows only the notice whose id was requested.
        Assert.DoesNotContain(u + "别的", b.Html);
    }

    [Fact]
    public void About_info_shows_the_about_text()
    {
        // 关于我们是全站设置：先把已有的挪开，测完放回
        Db.Exec($"update drp_weixin_system_setup set menu_name='{U}saved' where menu_name='about_info'");
        try
        {
            Db.Exec($"insert into drp_weixin_system_setup (menu_name, content_ntext_0, inputor) values ('about_info',N'<P>关于<B>我们</B>{U}</P>','{U}')");
            var b = new Browser(null);
            b.Get(P + "weixin_about_info.aspx");
            Assert.Contains($"<p>关于<b>我们</b>{U}</p>", b.Html);
        }
        finally
        {
            Db.Exec($"delete from drp_weixin_system_setup where menu_name='about_info' and inputor='{U}'");
            Db.Exec($"update drp_weixin_system_setup set menu_name='about_info' where menu_name='{U}saved'");
        }
    }

    [Fact]
    public void Contact_customer_service_shows_salesperson_phones()
    {
        string u = U + "K";
        // Each client has its own openid and salesperson. The salesperson user is linked through
        // CRM_client.cUsername to stafaddressinf.username.
        Db.Exec($"insert into cdm_client_contact_inf (belong_client_flow_id, contact_weixin_openid) values ('{u}C1','op{u}1'),('{u}C2','op{u}2')");
        Db.Exec($"insert into CRM_client (c_flow_id,cCompany,cUser,cUsername) values ('{u}C1',N'{u}公司',N'张三','{u}zs'),('{u}C2',N'{u}公司二',N'李四','{u}ls')");
        // The first handset value holds two numbers separated by a full-width comma, and each is
        // expected as its own tel link.
        Db.Exec($"insert into stafaddressinf (username,handset) values ('{u}zs',N'13800000001，13900000002'),('{u}ls','13700000003')");
        var b = new Browser(null);
        b.Get(P + $"weixin_contact_customer_service.aspx?now_openid=op{u}1&client_code={u}C1");
        Assert.Contains("业务员张三：", b.Html);
        Assert.Contains("<a href=\"tel:13800000001\">", b.Html);
        Assert.Contains("<a href=\"tel:13900000002\">", b.Html);
        // The other client's salesperson number must not leak into this client's page.
        Assert.DoesNotContain("13700000003", b.Html);
    }

    [Fact]
    public void Pages_refuse_missing_parameters()
    {
        var b = new Browser(null);
        // Each URL lacks one or more of the parameters that other tests pass to the same page, and
        // the JSON endpoints must answer with the literal text info_error.
        foreach (var url in new[] {
            "weixin_product_list_content.aspx?min_id=0",
            "weixin_fav_product_list_content.aspx?min_id=0&client_code=x",
            "weixin_sales_promotion_content.aspx?min_id=0",
            "ajax_weixin_history_product_list_content.aspx?min_id=1",
            "ajax_weixin_product_list_fav.aspx?client_code=x&pstatus=0&pcode=" + U + "Z" })
        {
            b.Get(P + url);
            Assert.Equal("info_error", b.Html);
        }
        // The favourite call without a pid must not have written a row for its product code.
        Assert.Equal(0, Convert.ToInt32(Db.Scalar($"select count(*) from drp_weixin_product_fav where product_code='{U}Z'")));
        // The HTML pages given only one of now_openid or client_code answer with just an alert
        // script.
        foreach (var url in new[] { "weixin_history_product_list.aspx?now_openid=x", "weixin_sales_promotion.aspx?client_code=x" })
        {
            b.Get(P + url);
            Assert.Equal("<script type=\"text/javascript\" language=\"javascript\">alert('openId||clientCode参数认证错误，请退出重试！');</script>", b.Html);
        }
    }
}
