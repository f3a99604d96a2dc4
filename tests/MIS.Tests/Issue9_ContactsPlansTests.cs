using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace MIS.Tests;

// issue 9：联系人、生日提醒与拜访计划的 9 个页面
[Collection("site")]
public class Issue9_ContactsPlansTests
{
    static string Key() => "i9" + Guid.NewGuid().ToString("N")[..8];

    // 像浏览器一样回发整张表单：页面上的 input（按钮、复选框除外）、select 的选中项、textarea，再盖上 overrides
    static Dictionary<string, string> Form(string html, Dictionary<string, string> overrides)
    {
        var f = new Dictionary<string, string>();
        string Attr(string tag, string name) { var m = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"", RegexOptions.IgnoreCase); return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null; }
        foreach (Match m in Regex.Matches(html, "<input\\s(?:[^>\"']|\"[^\"]*\"|'[^']*')*>", RegexOptions.IgnoreCase))
        {
            string name = Attr(m.Value, "name"), type = (Attr(m.Value, "type") ?? "text").ToLower();
            if (name != null && type != "button" && type != "submit" && type != "checkbox") f[name] = Attr(m.Value, "value") ?? "";
        }
        foreach (Match m in Regex.Matches(html, "<select\\s([^>]*)>(.*?)</select>", RegexOptions.Singleline | RegexOptions.IgnoreCase))
        {
            var o = Regex.Match(m.Groups[2].Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
            if (!o.Success) o = Regex.Match(m.Groups[2].Value, "<option[^>]*value=\"([^\"]*)\"");
            string name = Attr(" " + m.Groups[1].Value, "name");
            if (name != null) f[name] = o.Success ? WebUtility.HtmlDecode(o.Groups[1].Value) : "";
        }
        foreach (Match m in Regex.Matches(html, "<textarea[^>]*name=\"([^\"]*)\"[^>]*>(.*?)</textarea>", RegexOptions.Singleline))
            f[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
        foreach (var o in overrides) f[o.Key] = o.Value;
        return f;
    }

    static void Client(string k, string company, int protect = 0) =>
        Db.Exec($"insert into CRM_client (c_flow_id,c_own_id,cCompany,client_status,client_property,cUser,cUsername,history_time,client_protect_status) values ('{k}','',N'{company}',1,'0',N'管理员','admin',getdate(),{protect})");

    static void Contact(string client, string k, string name, string birthday = "1980-01-01") =>
        Db.Exec($"insert into cdm_client_contact_inf (belong_client_flow_id,belong_client_name,contact_flow_id,contact_name,contact_status,contact_birthday) values ('{client}',N'客户{client}','{k}',N'{name}',1,'{birthday}')");

    static string Id(string sql) => Db.Scalar(sql).ToString();

    static void Plan(string client, string name, int done = 0) =>
        Db.Exec($"insert into CRM_recordsPlan (client_flow_id,client_name,rUser,rUsername,rDate,rKind,rType,rContent,rDay,rDone,input_time,inputor,inputor_name) values ('{client}',N'{name}',N'管理员','admin','{DateTime.Now.AddDays(3):yyyy-MM-dd}',N'上门拜访',N'日常拜访',N'<p>备注{name}</p>',2,{done},getdate(),'admin',N'管理员')");

    [Fact]
    public void ContactManagement_lists_contacts_and_filters_on_contact_fields()
    {
        string a = Key(), b = Key();
        Client(a, "甲" + a); Client(b, "乙" + b);
        Contact(a, a + "k", "张" + a); Contact(b, b + "k", "李" + b);
        var br = new Browser();
        br.Get("/MIS/crm/client_contact_management.aspx");
        Assert.Contains("张" + a, br.Html);
        Assert.Contains("李" + b, br.Html);
        br.Post("/MIS/crm/client_contact_management.aspx", Form(br.Html, new() { ["contact_name"] = "张" + a }));
        Assert.Contains("张" + a, br.Html);
        Assert.Contains("甲" + a, br.Html);
        Assert.DoesNotContain("李" + b, br.Html);
    }

    [Fact]
    public void ContactEdit_saves_the_contact_and_delete_voids_it()
    {
        string a = Key(), b = Key();
        Client(a, "甲" + a);
        Contact(a, a + "k", "张" + a); Contact(a, b + "k", "李" + b);
        string idA = Id($"select id from cdm_client_contact_inf where contact_flow_id='{a}k'"), idB = Id($"select id from cdm_client_contact_inf where contact_flow_id='{b}k'");
        var br = new Browser();
        string url = "/MIS/crm/client_contact_edit.aspx?contact_id=" + idA;
        br.Get(url);
        Assert.Contains("value=\"张" + a + "\"", br.Html);
        br.Post(url, Form(br.Html, new() { ["submit_str"] = "edit", ["contact_mobile"] = "13911112222", ["contact_dept"] = "销售部" }));
        Assert.Contains("alert('客户联系人信息编辑成功！');window.self.location='client_contact_edit.aspx?contact_id=" + idA + "'", br.Html);
        Assert.Equal("13911112222|销售部|admin|1", Db.Scalar($"select contact_mobile+'|'+contact_dept+'|'+editor+'|'+cast(contact_status as varchar) from cdm_client_contact_inf where id={idA}"));
        Assert.NotEqual("13911112222", Db.Scalar($"select contact_mobile from cdm_client_contact_inf where id={idB}"));

        url = "/MIS/crm/client_contact_edit.aspx?contact_id=" + idB;
        br.Get(url);
        br.Post(url, Form(br.Html, new() { ["submit_str"] = "delete" }));
        Assert.Contains("alert('作废联系人成功！')", br.Html);
        Assert.Equal(0L, Convert.ToInt64(Db.Scalar($"select contact_status from cdm_client_contact_inf where id={idB}")));
        Assert.Equal(1L, Convert.ToInt64(Db.Scalar($"select contact_status from cdm_client_contact_inf where id={idA}")));
    }

    [Fact]
    public void ContactView_shows_the_contact_and_ignores_posts()
    {
        string a = Key();
        Client(a, "甲" + a);
        Contact(a, a + "k", "张" + a);
        string id = Id($"select id from cdm_client_contact_inf where contact_flow_id='{a}k'");
        var br = new Browser();
        string url = "/MIS/crm/client_contact_view.aspx?contact_id=" + id;
        br.Get(url);
        Assert.Contains("value=\"张" + a + "\"", br.Html);
        Assert.Contains("value=\"客户" + a + "\"", br.Html);
        br.Post(url, Form(br.Html, new() { ["submit_str"] = "delete" }));
        Assert.DoesNotContain("alert(", br.Html);
        Assert.Equal(1L, Convert.ToInt64(Db.Scalar($"select contact_status from cdm_client_contact_inf where id={id}")));
    }

    [Fact]
    public void ContactBirthday_lists_birthdays_within_the_next_days()
    {
        string a = Key(), b = Key(), c = Key();
        Client(a, "甲" + a);
        var today = DateTime.Today;
        Contact(a, a + "k", "张" + a, new DateTime(1980, today.Month, today.Day).ToString("yyyy-MM-dd"));
        Contact(a, b + "k", "李" + b, new DateTime(1980, today.Month, today.Day).ToString("yyyy-MM-dd"));
        Contact(a, c + "k", "王" + c, today.AddDays(-1).ToString("1980-MM-dd"));
        var br = new Browser();
        br.Get("/MIS/crm/client_contact_birthday.aspx");
        Assert.Contains("张" + a, br.Html);
        Assert.Contains("李" + b, br.Html);
        Assert.DoesNotContain("王" + c, br.Html);
        br.Post("/MIS/crm/client_contact_birthday.aspx", Form(br.Html, new() { ["contact_name"] = "李" + b }));
        Assert.Contains("李" + b, br.Html);
        Assert.DoesNotContain("张" + a, br.Html);
    }

    [Fact]
    public void Pages_check_their_id_and_the_users_permission_first()
    {
        string End(string user, string url) { var br = new Browser(user); br.Get(url); return Regex.Match(br.Html, "class=\"htm_end\"[^>]*>([^<]*)<").Groups[1].Value; }
        string tooLong = new string('1', 21);
        Assert.Equal("联系人ID参数传入错误！", End("admin", "/MIS/crm/client_contact_edit.aspx"));
        Assert.Equal("参数非法赋值！", End("admin", "/MIS/crm/client_contact_edit.aspx?contact_id=" + tooLong));
        Assert.Equal("联系人ID参数传入错误！", End("admin", "/MIS/crm/client_contact_view.aspx"));
        Assert.Equal("参数非法赋值！", End("admin", "/MIS/crm/client_contact_view.aspx?contact_id=" + tooLong));

        foreach (var (url, code) in new[] {
            ("client_contact_management.aspx", "19.101810"), ("client_contact_edit.aspx?contact_id=1", "19.101810"),
            ("client_contact_view.aspx?contact_id=1", "19.101810"), ("client_contact_birthday.aspx", "19.101810") })
            Assert.StartsWith("你未被授权访问本页面，如有需要请联系你的主管领导解决！" + code, End("nobody", "/MIS/crm/" + url));
    }
}
