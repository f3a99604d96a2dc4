/*
 * Integration tests cover the promotion-notice pages, the weixin real-name application list and
 * check pages, the about-text setup and the pages that push weixin messages. Notice and Apply
 * insert a row and return its id by looking it up on a code or openid carrying the "i12" marker.
 * Row, N and Status read results back, Row through its own SqlConnection on
 * SiteFixture.ConnString. Sending is checked through Sent.WebapiLog, split into lines. Token
 * recomputes the send_code the asp_send_weixin pages take: the lowercase hex SHA-1 of prefix, the
 * current hour as yyyyMMddHH, and suffix.
 */
using System.Security.Cryptography;
using Microsoft.Data.SqlClient;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace MIS.Tests;

// 优惠活动公告、微信实名认证、关于我们、微信消息
[Collection("site")]
public class PromotionApplyWeixinTests
{
    /// <summary>
    /// Base path of the new_drp pages that every URL in these tests is built on.
    /// </summary>
    const string Dir = "/MIS/new_drp/";

    // 新增一条促销公告，返回 id
    static string Notice(string code, string title, int status, string start, string end)
    {
        // The content is the title wrapped in <p> with 内容 appended, which the info page test looks
        // for; times and status come straight from the arguments.
        Db.Exec("insert into drp_weixin_sales_notice (promotion_code,promotion_title,promotion_status,promotion_time_start,promotion_time_end,promotion_content) " +
                $"values (N'{code}',N'{title}',{status},'{start}','{end}',N'<p>{title}内容</p>')");
        // The id is found by promotion_code, so each test passes its own code.
        return Db.Scalar($"select id from drp_weixin_sales_notice where promotion_code=N'{code}'").ToString();
    }

    // 新增一条实名认证申请，返回 id
    static string Apply(string name, string openid, int status)
    {
        // Contact name and address are derived from the applicant name, e.g. "i12新客户" gives
        // "i12新客户联系人" and "i12新客户地址", which the approval test expects on the new contact and
        // address rows.
        Db.Exec("insert into drp_weixin_client_apply (client_name,client_contract_name,client_contract_phone,client_address,open_id,check_status) " +
                $"values (N'{name}',N'{name}联系人','13900000000',N'{name}地址',N'{openid}',{status})");
        return Db.Scalar($"select id from drp_weixin_client_apply where open_id=N'{openid}'").ToString();
    }

    // 读一行，各列用 | 连起来
    static string Row(string sql)
    {
        // Returns null when the query yields no row; otherwise each column of the first row is
        // turned into text, with DBNull as an empty string, and joined with '|', e.g.
        // "i12已编辑|全国|清仓|...".
        using var conn = new SqlConnection(SiteFixture.ConnString);
        conn.Open();
        using var r = new SqlCommand(sql, conn).ExecuteReader();
        if (!r.Read()) return null;
        return string.Join("|", Enumerable.Range(0, r.FieldCount).Select(i => r[i].ToString()));
    }

    /// <summary>
    /// Converts the first value to int, used for counts and status codes.
    /// </summary>
    static int N(string sql) => Convert.ToInt32(Db.Scalar(sql));

    /// <summary>
    /// Reads promotion_status as text; the tests expect "0" for a live notice and "4" after
    /// voiding.
    /// </summary>
    static string Status(string id) => Db.Scalar($"select promotion_status from drp_weixin_sales_notice where id={id}").ToString();

    // 页面按小时计算的 send_code
    static string Token(string prefix, string suffix) =>
        Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(prefix + DateTime.Now.ToString("yyyyMMddHH") + suffix))).ToLower();

    [Fact]
    public void Notice_list_shows_notices_by_status()
    {
        // Three notices: one running until 2099, one that ended in 2020 and one with status 4; the
        // default list must show only the running one.
        Notice("i12L1", "i12进行中公告", 0, "2020-01-01", "2099-01-01");
        Notice("i12L2", "i12已结束公告", 0, "2020-01-01", "2020-02-01");
        Notice("i12L3", "i12作废公告", 4, "2020-01-01", "2099-01-01");
        var b = new Browser();
        b.Get(Dir + "sales_promotion_notice_list.aspx");
        Assert.Contains("i12进行中公告", b.Html);
        Assert.DoesNotContain("i12已结束公告", b.Html);
        Assert.DoesNotContain("i12作废公告", b.Html);

        // promotion_status=1 with lookfor=yes switches the list to ended notices, and showRow sets
        // the page size echoed as 每页20条.
        b.Post(Dir + "sales_promotion_notice_list.aspx", new() { ["promotion_status"] = "1", ["lookfor"] = "yes", ["showRow"] = "20" });
        Assert.Contains("每页20条", b.Html);
        Assert.Contains("i12已结束公告", b.Html);
        Assert.DoesNotContain("i12进行中公告", b.Html);
        Assert.DoesNotContain("i12作废公告", b.Html);
    }

    [Fact]
    public void Notice_edit_saves_the_notice()
    {
        var id = Notice("i12E1", "i12待编辑", 0, "2020-01-01", "2099-01-01");
        var other = Notice("i12E2", "i12不动", 0, "2020-01-01", "2099-01-01");
        var b = new Browser();
        b.Get(Dir + "sales_promotion_notice_edit.aspx?id=" + id);
        Assert.Contains("value=\"i12待编辑\"", b.Html);

        // The send lists are posted wrapped in commas and read back as C1 and 甲 without them;
        // editor is expected to become admin.
        b.Post(Dir + "sales_promotion_notice_edit.aspx?id=" + id, new()
        {
            ["submit_str"] = "edit", ["promotion_title"] = "i12已编辑", ["promotion_time_start"] = "2021-03-01", ["promotion_time_end"] = "2098-03-01",
            ["promotion_address"] = "全国", ["promotion_purpose"] = "清仓", ["weixin_group"] = "g1", ["cInfo"] = "<p>新内容</p>",
            ["weixin_send_name_list"] = ",甲,", ["weixin_send_list"] = ",C1,"
        });
        Assert.Contains("编辑优惠活动公告成功！", b.Html);
        Assert.Contains("sales_promotion_notice_list.aspx", b.Html);
        Assert.Equal("i12已编辑|全国|清仓|<p>新内容</p>|C1|甲|admin", Row(
            $"select promotion_title,promotion_address,promotion_purpose,promotion_content,send_list,send_name_list,editor from drp_weixin_sales_notice where id={id}"));
        // The second notice keeps its title, so the edit touches only this id.
        Assert.Equal("i12不动", Db.Scalar($"select promotion_title from drp_weixin_sales_notice where id={other}"));
    }

    [Fact]
    public void Notice_inf_shows_the_notice_and_voids_it()
    {
        var id = Notice("i12F1", "i12查看公告", 0, "2020-01-01", "2099-01-01");
        var other = Notice("i12F2", "i12查看不动", 0, "2020-01-01", "2099-01-01");
        var b = new Browser();
        b.Get(Dir + "sales_promotion_notice_inf.aspx?id=" + id);
        Assert.Contains("value=\"i12查看公告\"", b.Html);
        Assert.Contains("<p>i12查看公告内容</p>", b.Html);

        // Voiding sets status 4 and writes one action-log line made of the user's display name,
        // the action and the posted title.
        b.Post(Dir + "sales_promotion_notice_inf.aspx?id=" + id, new() { ["submit_str"] = "delete", ["promotion_title"] = "i12查看公告" });
        Assert.Contains("作废优惠活动公告成功！", b.Html);
        Assert.Equal("4", Status(id));
        Assert.Equal("0", Status(other));
        Assert.Equal(1, N("select count(*) from mis_action_log where description=N'管理员作废优惠活动公告：i12查看公告'"));
    }

    [Fact]
    public void Notice_iframe_delete_voids_and_sends_parent_to_list()
    {
        var id = Notice("i12D1", "i12框架作废", 0, "2020-01-01", "2099-01-01");
        var other = Notice("i12D2", "i12框架不动", 0, "2020-01-01", "2099-01-01");
        var nobody = new Browser("nobody");
        // The refused request must leave the status at 0; only the admin request voids the notice
        // and sends the parent frame back to the list.
        nobody.Get(Dir + "iframe_sales_promotion_notice_list_delete.aspx?sid=" + id);
        Assert.Contains("你未被授权访问本页面，如有需要请联系你的主管领导解决！23.102153", nobody.Html);
        Assert.Equal("0", Status(id));
        var b = new Browser();
        b.Get(Dir + "iframe_sales_promotion_notice_list_delete.aspx?sid=" + id);
        Assert.Contains("alert('作废成功！');parent.location.href='sales_promotion_notice_list.aspx';", b.Html);
        Assert.Equal("4", Status(id));
        Assert.Equal("0", Status(other));
    }

    [Fact]
    public void Client_apply_lists_applications_by_status_and_name()
    {
        // Two pending applications (status 0) and one checked (status 1); the default list shows
        // only the pending ones.
        Apply("i12列表甲", "i12oidLA", 0);
        Apply("i12列表乙", "i12oidLB", 0);
        Apply("i12列表丙", "i12oidLC", 1);
        var b = new Browser();
        b.Get(Dir + "client_apply.aspx");
        Assert.Contains("i12列表甲", b.Html);
        Assert.Contains("i12列表乙", b.Html);
        Assert.DoesNotContain("i12列表丙", b.Html);

        // The name filter matches all three by prefix, and check_status 1 narrows it to the
        // checked one, whose row links to the check page.
        b.Post(Dir + "client_apply.aspx", new() { ["client_name"] = "i12列表", ["check_status"] = "1", ["lookfor"] = "yes", ["showRow"] = "30" });
        Assert.Contains("i12列表丙", b.Html);
        Assert.DoesNotContain("i12列表甲", b.Html);
        Assert.Contains("client_apply_check.aspx?id=", b.Html);
    }

    [Fact]
    public void Client_apply_check_adds_edits_renames_and_deletes()
    {
        // add：新客户、联系人（带 openid）、地址，申请审核通过
        var add = Apply("i12新客户", "i12oidCA", 0);
        var b = new Browser();
        b.Get(Dir + "client_apply_check.aspx?id=" + add);
        Assert.Contains("value=\"i12新客户\"", b.Html);
        b.Submit(Dir + "client_apply_check.aspx?id=" + add, new() { ["submit_str"] = "add" });
        Assert.Contains("微信实名认证成功，并且客户信息添加成功！", b.Html);
        // The new client's flow code is not known beforehand, so it is read back by company name
        // and used to find the contact and address rows.
        var code = Db.Scalar("select c_flow_id from CRM_client where cCompany=N'i12新客户'").ToString();
        Assert.Equal("i12新客户联系人", Db.Scalar($"select contact_name from cdm_client_contact_inf where belong_client_flow_id='{code}' and contact_weixin_openid='i12oidCA'"));
        Assert.Equal("i12新客户地址", Db.Scalar($"select address from scm_client_address where client_code='{code}'"));
        Assert.Equal(1, N($"select check_status from drp_weixin_client_apply where id={add}"));

        // edit：同名客户已存在，审核到该客户
        Db.Exec("insert into CRM_client (c_flow_id,cCompany,cTel,client_property,client_status,client_protect_status) values ('i12C900',N'i12老客户','021','2','3','1')");
        var edit = Apply("i12老客户", "i12oidCE", 0);
        b.Get(Dir + "client_apply_check.aspx?id=" + edit);
        Assert.Contains("value=\"i12C900\"", b.Html);
        // Only cTel is posted; property, status and protection must keep their values 2, 3 and 1,
        // and a contact with the application's openid is added under i12C900.
        b.Submit(Dir + "client_apply_check.aspx?id=" + edit, new() { ["submit_str"] = "edit", ["cTel"] = "022" });
        Assert.Contains("微信实名认证成功，并且客户信息编辑成功！", b.Html);
        Assert.Equal("022|2|3|1", Row("select cTel,client_property,client_status,client_protect_status from CRM_client where c_flow_id='i12C900'"));
        Assert.Equal(1, N("select count(*) from cdm_client_contact_inf where belong_client_flow_id='i12C900' and contact_weixin_openid='i12oidCE'"));
        Assert.Equal(1, N($"select check_status from drp_weixin_client_apply where id={edit}"));

        // change：改申请公司名；delete：删除申请
        var change = Apply("i12旧名", "i12oidCC", 0);
        var del = Apply("i12待删", "i12oidCD", 0);
        b.Get(Dir + "client_apply_check.aspx?id=" + change);
        // change rewrites client_name on the application itself, the only effect checked here.
        b.Submit(Dir + "client_apply_check.aspx?id=" + change, new() { ["submit_str"] = "change", ["cCompany"] = "i12新名" });
        Assert.Contains("修改客户名称成功！", b.Html);
        Assert.Equal("i12新名", Db.Scalar($"select client_name from drp_weixin_client_apply where id={change}"));
        b.Get(Dir + "client_apply_check.aspx?id=" + del);
        // delete removes the application row, while the renamed application stays.
        b.Submit(Dir + "client_apply_check.aspx?id=" + del, new() { ["submit_str"] = "delete" });
        Assert.Contains("删除微信实名认证成功！", b.Html);
        Assert.Equal(0, N($"select count(*) from drp_weixin_client_apply where id={del}"));
        Assert.Equal(1, N($"select count(*) from drp_weixin_client_apply where id={change}"));
    }

    [Fact]
    public void Client_apply_iframe_delete_voids_application_and_contact()
    {
        var id = Apply("i12作废申请", "i12oidV1", 0);
        var other = Apply("i12保留申请", "i12oidV2", 0);
        // The contacts are tied to the applications by openid; voiding the first application must
        // void the contact with i12oidV1 and leave i12oidV2's active.
        Db.Exec("insert into cdm_client_contact_inf (belong_client_flow_id,contact_name,contact_weixin_openid,contact_status) values ('i12CV1',N'甲','i12oidV1',1)");
        Db.Exec("insert into cdm_client_contact_inf (belong_client_flow_id,contact_name,contact_weixin_openid,contact_status) values ('i12CV2',N'乙','i12oidV2',1)");
        // A user without the right and a Browser built with null get the same refusal, and the
        // application stays at status 0.
        foreach (var user in new[] { "nobody", null })
        {
            var refused = new Browser(user);
            refused.Get(Dir + "iframe_client_apply_delete.aspx?id=" + id);
            Assert.Contains("你未被授权访问本页面，如有需要请联系你的主管领导解决！23.102158", refused.Html);
        }
        Assert.Equal(0, N($"select check_status from drp_weixin_client_apply where id={id}"));
        var b = new Browser();
        b.Get(Dir + "iframe_client_apply_delete.aspx?id=" + id);
        Assert.Contains("alert('作废成功！');parent.location.href='client_apply.aspx';", b.Html);
        // Voiding sets check_status to 4 on this application only.
        Assert.Equal(4, N($"select check_status from drp_weixin_client_apply where id={id}"));
        Assert.Equal(0, N($"select check_status from drp_weixin_client_apply where id={other}"));
        Assert.Equal(0, N("select contact_status from cdm_client_contact_inf where contact_weixin_openid='i12oidV1'"));
        Assert.Equal(1, N("select contact_status from cdm_client_contact_inf where contact_weixin_openid='i12oidV2'"));
    }

    [Fact]
    public void Search_client_lists_addresses_of_matching_clients()
    {
        // Two clients, only one of whose names starts with the search value; the first has two
        // addresses and the second one.
        Db.Exec("insert into scm_client_inf (client_code,client_name,cooperating) values ('i12S1',N'i12搜索甲','0')");
        Db.Exec("insert into scm_client_inf (client_code,client_name,cooperating) values ('i12S2',N'i12其他乙','0')");
        Db.Exec("insert into scm_client_address (client_code,client_name,address,tel,contact_man) values ('i12S1',N'i12搜索甲',N'i12甲地址一','1',N'张')");
        Db.Exec("insert into scm_client_address (client_code,client_name,address,tel,contact_man) values ('i12S1',N'i12搜索甲',N'i12甲地址二','2',N'王')");
        Db.Exec("insert into scm_client_address (client_code,client_name,address,tel,contact_man) values ('i12S2',N'i12其他乙',N'i12乙地址','3',N'李')");
        var b = new Browser();
        // Both addresses of the matching client are listed with a choose_address call, and the
        // other client's address is not.
        b.Get(Dir + "iframe_search_client.aspx?search_value=i12搜索");
        Assert.Contains("i12甲地址一", b.Html);
        Assert.Contains("i12甲地址二", b.Html);
        Assert.DoesNotContain("i12乙地址", b.Html);
        Assert.Contains("choose_address(", b.Html);
    }

    [Fact]
    public void About_setup_saves_the_about_text()
    {
        // Keeps the current about text; `as string` gives null when there is no row or the value
        // is DBNull, and null means nothing is put back in finally.
        var old = Db.Scalar("select content_ntext_0 from drp_weixin_system_setup where menu_name='about_info'") as string;
        try
        {
            // Starts from exactly one known about_info row so the page and the checks see this
            // text.
            Db.Exec("delete from drp_weixin_system_setup where menu_name='about_info'; insert into drp_weixin_system_setup (menu_name,content_ntext_0) values ('about_info',N'<p>i12旧的关于</p>')");
            var b = new Browser();
            b.Get(Dir + "about_setup.aspx");
            Assert.Contains("<p>i12旧的关于</p>", b.Html);
            b.Post(Dir + "about_setup.aspx", new() { ["submit_str"] = "edit", ["cInfo"] = "<p>i12新的关于</p>" });
            Assert.Contains("信息发布成功！", b.Html);
            // Saving keeps a single about_info row instead of adding another, storing the new text
            // and admin as inputor.
            Assert.Equal(1, N("select count(*) from drp_weixin_system_setup where menu_name='about_info'"));
            Assert.Equal("<p>i12新的关于</p>|admin", Row("select content_ntext_0,inputor from drp_weixin_system_setup where menu_name='about_info'"));
        }
        finally
        {
            Db.Exec("delete from drp_weixin_system_setup where menu_name='about_info'");
            // The old text is put back as a SQL literal, with each single quote doubled.
            if (old != null) Db.Exec($"insert into drp_weixin_system_setup (menu_name,content_ntext_0) values ('about_info',N'{old.Replace("'", "''")}')");
        }
    }

    [Fact]
    public void Send_weixin_notice_sends_queued_notice_to_each_contact()
    {
        // Client i12CQ has two active contacts and one inactive (status 0), plus one queued
        // send_list entry for this notice.
        var id = Notice("i12Q1", "i12推送公告", 0, "2020-01-01", "2099-01-01");
        Db.Exec("insert into cdm_client_contact_inf (belong_client_flow_id,belong_client_name,contact_weixin_openid,contact_status) values ('i12CQ',N'i12推送客户','i12oidQ1',1)");
        Db.Exec("insert into cdm_client_contact_inf (belong_client_flow_id,belong_client_name,contact_weixin_openid,contact_status) values ('i12CQ',N'i12推送客户','i12oidQ2',1)");
        Db.Exec("insert into cdm_client_contact_inf (belong_client_flow_id,belong_client_name,contact_weixin_openid,contact_status) values ('i12CQ',N'i12推送客户','i12oidQ3',0)");
        Db.Exec("insert into drp_weixin_send_list (client_code,promotion_code) values ('i12CQ','i12Q1')");
        var b = new Browser();
        // Each visit works on the queue; the loop stops once the entry for i12CQ is gone or after
        // 10 visits, and the assertion then requires that it is gone.
        for (int i = 0; i < 10 && N("select count(*) from drp_weixin_send_list where client_code='i12CQ'") > 0; i++)
            b.Get(Dir + "send_weixin_notice.aspx");
        Assert.Equal(0, N("select count(*) from drp_weixin_send_list where client_code='i12CQ'"));
        // The page reloads itself after 5000 ms through setTimeout.
        Assert.Contains("setTimeout(\"window.self.location='send_weixin_notice.aspx'\",5000);", b.Html);
        var log = Sent.WebapiLog().Split('\n');
        // The message for each active contact carries the notice link with its id and the client
        // name; the inactive contact gets none.
        Assert.Contains(log, l => l.Contains("\"i12oidQ1\"") && l.Contains("weixin_sales_promotion_inf.aspx?id=" + id));
        Assert.Contains(log, l => l.Contains("\"i12oidQ2\"") && l.Contains("i12推送客户"));
        Assert.DoesNotContain(log, l => l.Contains("\"i12oidQ3\""));
    }

    [Fact]
    public void Asp_send_weixin_pages_send_approved_and_shipped_messages()
    {
        // These pages are opened with a Browser built with null; access rests on send_code.
        var b = new Browser(null);
        // Each page has its own prefix and suffix pair, and the code uses the hour in which the
        // test runs, e.g. at 14:xx the day's date followed by "14" sits between them before
        // hashing.
        b.Get(Dir + "asp_send_weixin.aspx?send_code=" + Token("TOKEN_SALT_PREFIX", "TOKEN_SALT_SUFFIX") + "&client_code=i12C1&client_name=x&out_order_id=i12O103&open_id=i12oid103");
        b.Get(Dir + "asp_send_weixin_deliver.aspx?send_code=" + Token("SALT_PREFIX_PLACEHOLDER", "SALT_SUFFIX_PLACEHOLDER") + "&client_code=i12C1&client_name=x&out_order_id=i12O016&open_id=i12oid016");
        var log = Sent.WebapiLog().Split('\n');
        // The first page's message says 审核通过 and the deliver page's says 已经出库, each linking to the
        // out-order page for its own order id.
        Assert.Contains(log, l => l.Contains("\"i12oid103\"") && l.Contains("审核通过") && l.Contains("weixin_out_order_info.aspx?out_order_id=i12O103"));
        Assert.Contains(log, l => l.Contains("\"i12oid016\"") && l.Contains("已经出库") && l.Contains("weixin_out_order_info.aspx?out_order_id=i12O016"));
    }

    [Fact]
    public void Pages_refuse_bad_ids_and_users_without_permission()
    {
        // A missing id and a 21-character id both give an ID error on the notice pages, while the
        // check page answers them with two different messages.
        var b = new Browser();
        foreach (var p in new[] { "sales_promotion_notice_edit.aspx", "sales_promotion_notice_inf.aspx" })
        {
            b.Get(Dir + p);
            Assert.Contains("ID参数传入错误", b.Html);
            b.Get(Dir + p + "?id=" + new string('1', 21));
            Assert.Contains("ID参数传入错误", b.Html);
        }
        b.Get(Dir + "client_apply_check.aspx");
        Assert.Contains("客户ID参数传入错误！", b.Html);
        b.Get(Dir + "client_apply_check.aspx?id=" + new string('1', 21));
        Assert.Contains("参数非法赋值！", b.Html);

        var nobody = new Browser("nobody");
        // Each page is paired with the code expected right after the refusal text.
        foreach (var (p, code) in new[] { ("sales_promotion_notice_list.aspx", "23.102153"), ("sales_promotion_notice_edit.aspx?id=1", "23.102152"),
                     ("sales_promotion_notice_inf.aspx?id=1", "23.102152"), ("client_apply.aspx", "23.102158"),
                     ("client_apply_check.aspx?id=1", "23.102158"), ("about_setup.aspx", "23.102160") })
        {
            nobody.Get(Dir + p);
            Assert.Contains("你未被授权访问本页面，如有需要请联系你的主管领导解决！" + code, nobody.Html);
        }
    }

}
