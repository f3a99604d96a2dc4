/*
 * Exercises the public WeChat customer pages under new_drp: the real-name application, client info
 * and its inline edits, delivery addresses, the default address and the cart. These pages identify
 * the caller by an openid and a client_code, not by a login, so tests use Browser(null).
 * SeedClients binds openids to clients through contact rows; each test then checks that an openid
 * only reaches its own client. Many pages reply with a bare script block that tests compare
 * exactly, so any change to its text breaks them.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace MIS.Tests;

// 微信客户：实名认证申请、客户信息及修改、收货地址、购物车
[Collection("site")]
public class WeixinClientTests
{
    /// <summary>
    /// Prefix for every new_drp page URL.
    /// </summary>
    const string P = "/MIS/new_drp/";
    /// <summary>
    /// "i14" plus six GUID hex digits, shared by the whole class; each test appends a letter (A, I,
    /// S, L, N, D, K).
    /// </summary>
    static readonly string U = "i14" + Guid.NewGuid().ToString("N")[..6];

    /// <summary>
    /// Percent-encodes a query value such as Chinese text or the commas and dollar signs in
    /// cart_info, e.g. ",1$x$2," becomes "%2C1%24x%242%2C".
    /// </summary>
    static string Q(string s) => Uri.EscapeDataString(s);

    [Fact]
    public void Apply_stores_the_application_mails_the_reviewers_and_shows_it_filled_in()
    {
        string u = U + "A";
        // Two areas whose full names the apply page must list.
        Db.Exec($"insert into CRM_area (inner_id,area_all_code,area_short_name,area_full_name) values ('{u}1','{u}01',N'东区',N'{u}华东'),('{u}2','{u}02',N'南区',N'{u}华南')");
        // 审批人：按用户授权一个，按岗位授权一个（岗位下的用户）
        Db.Exec($"insert into popedom_user (username,position_inner_id,Y_InterID,popedom) values ('{u}r1','','23.102158',1),('','{u}pos','23.102158',1)");
        // r2 becomes a reviewer only through its position matching the position-level grant.
        Db.Exec($"insert into userinf (username,name,position_inner_id,assist_position_inner_id) values ('{u}r2',N'审批人','{u}pos','')");
        // The finally block removes the grant and user rows whether or not the assertions pass;
        // area and application rows remain.
        try
        {
            var b = new Browser(null);
            // Two openids apply one after another, each creating its own application.
            foreach (var n in new[] { "1", "2" })
            {
                b.Get(P + $"weixin_client_apply.aspx?openId=op{u}{n}");
                Assert.Contains($"<span>{u}华东</span>", b.Html);
                Assert.Contains($"<span>{u}华南</span>", b.Html);
                // The openId from the query is echoed into the hidden open_id field.
                Assert.Contains($"id=\"open_id\" type=\"hidden\" value=\"op{u}{n}\"", b.Html);
                b.Post(P + $"weixin_client_apply.aspx?openId=op{u}{n}", new() {
                    ["open_id"] = $"op{u}{n}", ["client_name"] = $"{u}公司{n}", ["client_contract_name"] = "小王", ["client_contract_phone"] = "1390000000" + n,
                    ["client_address"] = "杭州路" + n, ["area_innerid"] = $"{u}{n}", ["area_all_code"] = $"{u}0{n}", ["area_all_name"] = $"{u}华东", ["save_me"] = "yes" });
                // StartsWith requires the success script, with its redirect to the product list,
                // at the very start of the response.
                Assert.StartsWith("<script type=\"text/javascript\" language=\"javascript\">alert('申请成功，请等待审批！');window.self.location='/mis/new_drp/weixin_redirect.aspx?request_url=weixin_product_list';</script>", b.Html);
            }
            // One application per openid.
            Assert.Equal(2, Convert.ToInt32(Db.Scalar($"select count(*) from drp_weixin_client_apply where open_id like 'op{u}%'")));
            // For n=2 the posted area name is 华东 while area_innerid points to the 华南 area, so area
            // holds the posted name as is. check_status is 0 for a new application.
            Assert.Equal($"{u}公司2|小王|13900000002|杭州路2|{u}华东|{u}2|{u}02|0",
                Db.Scalar($"select client_name+'|'+client_contract_name+'|'+client_contract_phone+'|'+client_address+'|'+area+'|'+area_innerid+'|'+area_all_code+'|'+convert(varchar(10),check_status) from drp_weixin_client_apply where open_id='op{u}2'"));
            // Both reviewers are mailed; the body starts with the company name followed by 于 and
            // includes the contact, phone and address.
            foreach (var rev in new[] { u + "r1", u + "r2" })
                Assert.Contains(Sent.Mails(), m => m.To == rev + "@example.com" && m.Body.StartsWith($"{u}公司1于 ") && m.Body.Contains("由小王申请了微信实名认证") && m.Body.Contains("13900000001") && m.Body.Contains("杭州路1"));

            // 邮件里的链接（程序拼的 /mis/... 地址）打开这条申请，申请时间是提交时间
            string id = Db.Scalar($"select id from drp_weixin_client_apply where open_id='op{u}1'").ToString();
            // The review link is taken from the href containing client_apply_check in the first
            // applicant's mail.
            string link = Regex.Match(Sent.Mails().First(m => m.Body.StartsWith($"{u}公司1于 ")).Body, "href=\"([^\"]*client_apply_check[^\"]*)\"").Groups[1].Value;
            // The link is a site-relative path under lower-case /mis that carries the application
            // id.
            Assert.Equal("/mis/new_drp/client_apply_check.aspx?id=" + id, link);
            var admin = new Browser();
            admin.Get(link);
            Assert.Contains($"value=\"{u}公司1\"", admin.Html);
            // Only the date and the space after it are compared, so the time of submission does
            // not matter.
            Assert.Contains($"id=\"registration_time\" type=\"text\" value=\"{DateTime.Now:yyyy/M/d} ", admin.Html);

            // 已申请：显示所填内容，不再显示提交按钮；再提交被拒绝
            b.Get(P + $"weixin_client_apply.aspx?openId=op{u}1");
            // Reopening as an applied openid refills the form with the stored values and hides the
            // submit button.
            Assert.Contains($"id=\"client_name\" type=\"text\" value=\"{u}公司1\"", b.Html);
            Assert.Contains("id=\"client_contract_phone\" type=\"text\" value=\"13900000001\"", b.Html);
            Assert.Contains($"id=\"area_all_code\" type=\"hidden\" value=\"{u}01\"", b.Html);
            Assert.Contains("您已经通过实名认证或认证信息正在审批中", b.Html);
            Assert.DoesNotContain("id=\"submit_button\"", b.Html);
            // A repeat post, even with few fields, is refused and adds no row.
            b.Post(P + $"weixin_client_apply.aspx?openId=op{u}1", new() { ["open_id"] = $"op{u}1", ["client_name"] = "x", ["save_me"] = "yes" });
            Assert.StartsWith("<script type=\"text/javascript\" language=\"javascript\">alert('请不要返回重复提交申请信息", b.Html);
            Assert.Equal(1, Convert.ToInt32(Db.Scalar($"select count(*) from drp_weixin_client_apply where open_id='op{u}1'")));
        }
        finally
        {
            // Deletes by the same keys used for the inserts.
            Db.Exec($"delete from popedom_user where username='{u}r1' or position_inner_id='{u}pos'");
            Db.Exec($"delete from userinf where username='{u}r2'");
        }
    }

    // 客户 C1（两个地址，第二个默认；一个作废的默认地址）、C2（无地址，取 ERP 档案）
    static void SeedClients(string u)
    {
        // Two clients with their own phones, which the info page shows and its tel edit changes.
        Db.Exec($"insert into CRM_client (c_flow_id,cCompany,cTel) values ('{u}C1',N'{u}公司一','0571-1'),('{u}C2',N'{u}公司二','0571-2')");
        // For C1 the active default is 地址二; the 作废 row is also marked default but has state 4, so
        // it must be ignored.
        Db.Exec("insert into scm_client_address (client_code,contact_man,tel,address,default_status,state) values " +
                $"('{u}C1',N'张三','111',N'{u}地址一',0,0),('{u}C1',N'李四','222',N'{u}地址二',1,0),('{u}C1',N'废','999',N'{u}作废',1,4)");
        // C2 has no CRM address, only this profile row, which the info page falls back to.
        Db.Exec($"insert into scm_client_inf (client_code,contact_man,address,tel,mobilephone) values ('{u}C2',N'王五',N'{u}档案地址','333','13700000000')");
        // The binding that authenticates callers: op1 and op2 belong to C1, op3 to C2.
        Db.Exec("insert into cdm_client_contact_inf (belong_client_flow_id,contact_weixin_openid,contact_name,contact_mobile,contact_status) values " +
                $"('{u}C1','op{u}1',N'联系人一','13900000001',1),('{u}C1','op{u}2',N'联系人二','13900000002',1),('{u}C2','op{u}3',N'联系人三','13900000003',1)");
    }

    [Fact]
    public void Client_inf_shows_client_default_address_and_contact()
    {
        string u = U + "I";
        SeedClients(u);
        var b = new Browser(null);
        // op2 is one of C1's contacts, so the page opens.
        b.Get(P + $"weixin_client_inf.aspx?now_openid=op{u}2&client_code={u}C1");
        Assert.Contains($"<div id=\"clientName\" style=\"font-size:0.8em;color:#00a1ea;\">{u}公司一</div>", b.Html);
        // The CRM address line joins address, contact and phone with two spaces, taken from the
        // state-0 default row.
        Assert.Contains($"<div id=\"fristAddressSpan\" name=\"fristAddressSpan\" style=\"font-size:0.8em;color:#00a1ea;\">{u}地址二  李四  222</div>", b.Html);
        Assert.Contains("<div id=\"clientTel\" style=\"font-size:0.8em;color:#00a1ea;\">0571-1</div>", b.Html);
        // The contact shown is the one bound to now_openid (联系人二 for op2), not simply the first
        // contact.
        Assert.Contains("<div id=\"contactName\" style=\"font-size:0.8em;color:#00a1ea;\">联系人二</div>", b.Html);
        Assert.Contains("<div id=\"contactMobile\" style=\"font-size:0.8em;color:#00a1ea;\">13900000002</div>", b.Html);
        Assert.Contains($"id=\"clientCode\" type=\"hidden\" value=\"{u}C1\"", b.Html);
        // 没有 CRM 地址：取 ERP 客户档案的地址
        b.Get(P + $"weixin_client_inf.aspx?now_openid=op{u}3&client_code={u}C2");
        // The profile fallback joins address, contact, phone and mobile with &nbsp;&nbsp; instead
        // of plain spaces.
        Assert.Contains($">{u}档案地址&nbsp;&nbsp;王五&nbsp;&nbsp;333&nbsp;&nbsp;13700000000</div>", b.Html);
        Assert.Contains(">联系人三</div>", b.Html);
        // 别的客户（openid 没绑定它）：不显示
        b.Get(P + $"weixin_client_inf.aspx?now_openid=op{u}1&client_code={u}C2");
        // op1 is bound to C1 only, so asking for C2 returns nothing but the error script.
        Assert.Equal("<script type=\"text/javascript\" language=\"javascript\">alert('openId||clientCode参数认证错误，请退出重试！');</script>", b.Html);
    }

    [Fact]
    public void Client_inf_save_changes_one_value_and_writes_it_into_the_parent()
    {
        string u = U + "S";
        SeedClients(u);
        var b = new Browser(null);
        // Builds the inline-save URL for op1 on C1; the content is encoded with Q.
        string Url(string type, string content) => P + $"iframe_weixin_client_inf_save.aspx?now_openid=op{u}1&client_code={u}C1&save_type={type}&save_content={Q(content)}";
        b.Get(Url("change_name", "新名"));
        // Each save answers with a script that writes the new value into the matching element of
        // the parent page.
        Assert.Contains("<script type=\"text/javascript\" language=\"javascript\">parent.document.getElementById('contactName').innerHTML='新名';</script>", b.Html);
        b.Get(Url("change_mobile", "13811111111"));
        Assert.Contains("parent.document.getElementById('contactMobile').innerHTML='13811111111';", b.Html);
        b.Get(Url("change_tel", "0571-9"));
        Assert.Contains("parent.document.getElementById('clientTel').innerHTML='0571-9';", b.Html);
        // change_clent_name is the save type as the page spells it; a name already used by another
        // client is refused.
        b.Get(Url("change_clent_name", u + "公司二"));
        Assert.Contains($"alert('客户：“{u}公司二”已存在！请重新修改。');", b.Html);
        b.Get(Url("change_clent_name", u + "新公司"));
        Assert.Contains($"parent.document.getElementById('clientName').innerHTML='{u}新公司';", b.Html);
        // Only op1's own contact row changes; op2's contact under the same client stays as seeded.
        Assert.Equal("新名|13811111111", Db.Scalar($"select contact_name+'|'+contact_mobile from cdm_client_contact_inf where contact_weixin_openid='op{u}1'"));
        Assert.Equal("联系人二|13900000002", Db.Scalar($"select contact_name+'|'+contact_mobile from cdm_client_contact_inf where contact_weixin_openid='op{u}2'"));
        // The client-level edits land on C1 only, and C2 keeps its seeded name and phone.
        Assert.Equal($"{u}新公司|0571-9", Db.Scalar($"select cCompany+'|'+cTel from CRM_client where c_flow_id='{u}C1'"));
        Assert.Equal($"{u}公司二|0571-2", Db.Scalar($"select cCompany+'|'+cTel from CRM_client where c_flow_id='{u}C2'"));
    }

    [Fact]
    public void Client_address_lists_the_addresses_with_the_default_marked()
    {
        string u = U + "L";
        SeedClients(u);
        // C2 gets a default address of its own, so listing C1 proves the list is filtered by
        // client.
        Db.Exec($"insert into scm_client_address (client_code,contact_man,tel,address,default_status,state) values ('{u}C2',N'别人','444',N'{u}别家',1,0)");
        string id1 = Db.Scalar($"select id from scm_client_address where address='{u}地址一'").ToString();
        string id2 = Db.Scalar($"select id from scm_client_address where address='{u}地址二'").ToString();
        var b = new Browser(null);
        b.Get(P + $"weixin_client_address.aspx?now_openid=op{u}1&client_code={u}C1");
        // A non-default row gets an addFav('1', id) handler and a grey icon.
        Assert.Contains($"<span>{u}地址一</span></td><td width=\"20%\" align=\"center\" rowspan=\"3\" style=\"padding-left:0.5em;padding-right:0.5em;\"><a class=\"btn-fav\" onclick=\"addFav('1','{id1}');\"><img id=\"fav_img_{id1}\" style=\"max-height: 1.5em;\" src=\"images/checked_gray.png\"", b.Html);
        // The default row has no handler and a blue icon.
        Assert.Contains($"<span>{u}地址二</span></td><td width=\"20%\" align=\"center\" rowspan=\"3\" style=\"padding-left:0.5em;padding-right:0.5em;\"><a class=\"btn-fav\"><img id=\"fav_img_{id2}\" style=\"max-height: 1.5em;\" src=\"images/checked_blue.png\"", b.Html);
        Assert.Contains("<span style=\"color:gray;\">联系人：</span>&nbsp;&nbsp;<span>李四</span>", b.Html);
        Assert.Contains("<span style=\"color:gray;\">联系电话：</span>&nbsp;&nbsp;<span>222</span>", b.Html);
        // Neither the state-4 row nor another client's address is listed.
        Assert.DoesNotContain(u + "作废", b.Html);
        Assert.DoesNotContain(u + "别家", b.Html);
        Assert.Contains($"id=\"nowOpenid\" type=\"hidden\" value=\"op{u}1\"", b.Html);
        // 别的客户（openid 没绑定它）：不列它的地址
        b.Get(P + $"weixin_client_address.aspx?now_openid=op{u}1&client_code={u}C2");
        Assert.DoesNotContain(u + "别家", b.Html);
    }

    [Fact]
    public void Address_save_adds_the_posted_address_and_makes_it_default_when_asked()
    {
        string u = U + "N";
        SeedClients(u);
        var b = new Browser(null);
        b.Get(P + "iframe_weixin_client_address_save.aspx");
        // A post with default_status 1 adds the address as default; the page then reloads its
        // parent.
        b.Post(P + "iframe_weixin_client_address_save.aspx", new() { ["client_code"] = u + "C1", ["now_openid"] = $"op{u}1", ["address"] = u + "新址", ["contact_man"] = "赵六", ["tel"] = "555", ["default_status"] = "1" });
        Assert.StartsWith("<script type=\"text/javascript\" language=\"javascript\">alert('添加成功！');parent.location.reload();</script>", b.Html);
        // A post without default_status adds a non-default address.
        b.Post(P + "iframe_weixin_client_address_save.aspx", new() { ["client_code"] = u + "C1", ["now_openid"] = $"op{u}1", ["address"] = u + "次址", ["contact_man"] = "钱七", ["tel"] = "666" });
        Assert.StartsWith("<script type=\"text/javascript\" language=\"javascript\">alert('添加成功！');", b.Html);
        Assert.Equal("赵六|555|1", Db.Scalar($"select contact_man+'|'+tel+'|'+convert(varchar(10),default_status) from scm_client_address where client_code='{u}C1' and address='{u}新址'"));
        Assert.Equal(1, Convert.ToInt32(Db.Scalar($"select count(*) from scm_client_address where client_code='{u}C1' and address='{u}次址' and default_status<>1")));
        // Only one active default remains for C1, so the earlier default 地址二 has been cleared. The
        // state-4 row is left out of the count by state<>4.
        Assert.Equal(1, Convert.ToInt32(Db.Scalar($"select count(*) from scm_client_address where client_code='{u}C1' and default_status=1 and state<>4")));
        // An action-log row keyed by the openid records which client and address were added.
        Assert.Contains($"新增{u}C1收货地址：{u}新址。", Db.Scalar($"select description from mis_action_log where source_id='op{u}1' and description like '%{u}新址%'").ToString());
        // 新地址在地址列表里，且为默认
        b.Get(P + $"weixin_client_address.aspx?now_openid=op{u}1&client_code={u}C1");
        Assert.Contains($"<span>{u}新址</span>", b.Html);
        Assert.Contains($"<span>{u}次址</span>", b.Html);
        // 别的客户（openid 没绑定它）：不保存，也不动它的默认地址
        Db.Exec($"insert into scm_client_address (client_code,contact_man,tel,address,default_status,state) values ('{u}C2',N'王五','333',N'{u}二默认',1,0)");
        b.Get(P + "iframe_weixin_client_address_save.aspx");
        b.Post(P + "iframe_weixin_client_address_save.aspx", new() { ["client_code"] = u + "C2", ["now_openid"] = $"op{u}1", ["address"] = u + "坏址", ["contact_man"] = "孙八", ["tel"] = "777", ["default_status"] = "1" });
        // op1 posting for C2 is refused: nothing is saved and C2's default stays.
        Assert.StartsWith("<script type=\"text/javascript\" language=\"javascript\">alert('openId||clientCode参数认证错误，请退出重试！');</script>", b.Html);
        Assert.Equal(0, Convert.ToInt32(Db.Scalar($"select count(*) from scm_client_address where address='{u}坏址'")));
        Assert.Equal(1, Convert.ToInt32(Db.Scalar($"select default_status from scm_client_address where address='{u}二默认'")));
    }

    [Fact]
    public void Default_status_save_makes_that_address_the_default()
    {
        string u = U + "D";
        SeedClients(u);
        string id1 = Db.Scalar($"select id from scm_client_address where address='{u}地址一'").ToString();
        var b = new Browser(null);
        // Makes 地址一 the default.
        b.Get(P + $"iframe_weixin_client_address_default_status_save.aspx?now_openid=op{u}1&client_code={u}C1&default_status=1&address_id={id1}");
        Assert.StartsWith("<script type=\"text/javascript\" language=\"javascript\">alert('设置成功！');parent.location.reload();</script>", b.Html);
        Assert.Equal(1, Convert.ToInt32(Db.Scalar($"select default_status from scm_client_address where id={id1}")));
        // The previous default is cleared.
        Assert.Equal(0, Convert.ToInt32(Db.Scalar($"select default_status from scm_client_address where address='{u}地址二'")));
        // 别的客户的地址（openid 没绑定它）：不动
        Db.Exec($"insert into scm_client_address (client_code,contact_man,tel,address,default_status,state) values ('{u}C2',N'王五','333',N'{u}二默认',1,0),('{u}C2',N'王五','333',N'{u}二别址',0,0)");
        string idx = Db.Scalar($"select id from scm_client_address where address='{u}二别址'").ToString();
        // Two refused attempts: op1 naming C2, to which it is not bound, and op1 naming its own C1
        // with an address id that belongs to C2.
        b.Get(P + $"iframe_weixin_client_address_default_status_save.aspx?now_openid=op{u}1&client_code={u}C2&default_status=1&address_id={idx}");
        b.Get(P + $"iframe_weixin_client_address_default_status_save.aspx?now_openid=op{u}1&client_code={u}C1&default_status=1&address_id={idx}");
        // After both attempts C2's default and the other address keep their values.
        Assert.Equal(1, Convert.ToInt32(Db.Scalar($"select default_status from scm_client_address where address='{u}二默认'")));
        Assert.Equal(0, Convert.ToInt32(Db.Scalar($"select default_status from scm_client_address where id={idx}")));
    }

    [Fact]
    public void Cart_page_keeps_openid_and_client()
    {
        var b = new Browser(null);
        // The cart page echoes openid and client into hidden fields and starts the total at ￥0.
        b.Get(P + $"weixin_cart_product_list.aspx?now_openid=op{U}&client_code={U}C");
        Assert.Contains($"id=\"nowOpenid\" type=\"hidden\" value=\"op{U}\"", b.Html);
        Assert.Contains($"id=\"clientCode\" type=\"hidden\" value=\"{U}C\"", b.Html);
        Assert.Contains("<span id=\"all_productPrice_total\" style=\"color:#CE0000;\">￥0</span>", b.Html);
    }

    [Fact]
    public void Cart_content_prices_the_cart_for_the_client()
    {
        string u = U + "K";
        // P1 has an empty out_product_name and P2 has one, so the cart must show P2 under its out
        // name.
        Db.Exec("insert into scm_product_list (product_code,product_name,out_product_name,product_spec,product_unit,reference_sale_price) values " +
                $"('{u}P1',N'{u}苹果','','1kg',N'箱',12.50),('{u}P2',N'{u}梨',N'{u}外名梨','2kg',N'袋',8)");
        // Only P1 carries a promotion, which gives P2 as the free item.
        Db.Exec("insert into drp_weixin_product_list (product_code,content_3,promotion_remark,promotion_type,promotion_sale_quantity,promotion_product_code,promotion_product_name,promotion_quantity) values " +
                $"('{u}P1','{u}s.jpg',N'买一送一','1',1,'{u}P2',N'{u}梨',1)");
        // Group prices: P1 costs 10.5 for g2, and P2 costs 3 for g9.
        Db.Exec($"insert into drp_weixin_product_price (product_code,weixin_group,weixin_product_price) values ('{u}P1','{u}g2',10.5),('{u}P2','{u}g9',3)");
        // C1's weixin_group is a comma-wrapped list holding g1 and g2; C2 has no group.
        Db.Exec($"insert into CRM_client (c_flow_id,cCompany,weixin_group) values ('{u}C1',N'{u}甲',',{u}g1,{u}g2,'),('{u}C2',N'{u}乙','')");
        string id1 = Db.Scalar($"select id from scm_product_list where product_code='{u}P1'").ToString();
        string id2 = Db.Scalar($"select id from scm_product_list where product_code='{u}P2'").ToString();
        var b = new Browser(null);
        // cart_info lists comma-separated entries of the form id$x$count, with leading and
        // trailing commas. P1 ×2 is priced 10.5 because C1 is in g2. P2 ×3.50 keeps its reference
        // price 8 because C1 is not in g9, and its count is returned as "3.5".
        b.Get(P + $"ajax_weixin_cart_product_list_content.aspx?client_code={u}C1&now_openid=op{u}&cart_info={Q($",{id1}$x$2,{id2}$y$3.50,")}");
        // Every value is a JSON string, and fields P2 lacks (promotion, content_3) come back as
        // empty strings.
        Assert.Equal($"[{{\"id\":\"{id1}\",\"product_code\":\"{u}P1\",\"product_name\":\"{u}苹果\",\"product_spec\":\"1kg\",\"content_3\":\"{u}s.jpg\",\"product_unit\":\"箱\",\"product_count\":\"2\",\"promotion_remark\":\"买一送一\",\"promotion_type\":\"1\",\"promotion_sale_quantity\":\"1\",\"promotion_product_code\":\"{u}P2\",\"promotion_product_name\":\"{u}梨\",\"promotion_quantity\":\"1\",\"reference_sale_price\":\"10.5\"}}," +
                     $"{{\"id\":\"{id2}\",\"product_code\":\"{u}P2\",\"product_name\":\"{u}外名梨\",\"product_spec\":\"2kg\",\"content_3\":\"\",\"product_unit\":\"袋\",\"product_count\":\"3.5\",\"promotion_remark\":\"\",\"promotion_type\":\"\",\"promotion_sale_quantity\":\"\",\"promotion_product_code\":\"\",\"promotion_product_name\":\"\",\"promotion_quantity\":\"\",\"reference_sale_price\":\"8\"}}]", b.Html);
        // 没有微信群组的客户：参考售价
        b.Get(P + $"ajax_weixin_cart_product_list_content.aspx?client_code={u}C2&now_openid=op{u}&cart_info={Q($"{id1}$x$1")}");
        Assert.EndsWith("\"reference_sale_price\":\"12.5\"}]", b.Html);
    }

    [Fact]
    public void Pages_refuse_missing_openid_or_client()
    {
        // 这些微信客户页面不查权限（客户不是办公系统用户），只查 openid / 客户代码
        var b = new Browser(null);
        b.Get(P + "weixin_client_apply.aspx");
        // Without an openId the apply page returns only its own error script.
        Assert.Equal("<script type=\"text/javascript\" language=\"javascript\">alert('openId参数认证错误，请退出重试！');</script>", b.Html);
        // Each URL lacks either the openid or the client code, and each gets the same error
        // script.
        foreach (var url in new[] {
            "weixin_client_inf.aspx?now_openid=x", "weixin_client_address.aspx?client_code=x", "weixin_cart_product_list.aspx?now_openid=x",
            $"iframe_weixin_client_inf_save.aspx?client_code={U}Z&save_type=change_tel&save_content=1",
            $"iframe_weixin_client_address_default_status_save.aspx?now_openid=x&default_status=1&address_id=1" })
        {
            b.Get(P + url);
            Assert.Equal("<script type=\"text/javascript\" language=\"javascript\">alert('openId||clientCode参数认证错误，请退出重试！');</script>", b.Html);
        }
        // The cart data request answers a missing openid with the plain text info_error.
        b.Get(P + $"ajax_weixin_cart_product_list_content.aspx?client_code={U}Z");
        Assert.Equal("info_error", b.Html);
        // 地址保存页只在回发时保存
        int before = Convert.ToInt32(Db.Scalar("select count(*) from scm_client_address"));
        // A plain Get carrying address data in its query leaves the address count unchanged.
        b.Get(P + $"iframe_weixin_client_address_save.aspx?client_code={U}Z&address=x");
        Assert.Equal(before, Convert.ToInt32(Db.Scalar("select count(*) from scm_client_address")));
    }
}
