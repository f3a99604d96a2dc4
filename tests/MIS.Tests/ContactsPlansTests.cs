/*
 * Integration tests cover the contact list, contact edit and view, the birthday reminder and the
 * visit-plan pages, seeding rows with SQL and checking the HTML each page returns and the rows it
 * writes. Key() gives each test fresh codes, and Client, Contact and Plan insert rows built from
 * them. Contact and Plan take the owning client's code, so a test ties contacts and plans to its
 * own clients and can check filters against rows of another client. Id reads a single value as
 * text for URLs. The final test reads the message inside each page's htm_end element to check id
 * errors and refusals.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace MIS.Tests;

// 联系人、生日提醒与拜访计划的 9 个页面
[Collection("site")]
public class ContactsPlansTests
{
    /// <summary>
    /// "i9" plus 8 hex digits from a new GUID, e.g. "i94be07d21"; the range [..8] takes the same
    /// characters as Substring(0, 8).
    /// </summary>
    static string Key() => "i9" + Guid.NewGuid().ToString("N")[..8];

    /// <summary>
    /// The client starts active (status 1), with property '0', an empty c_own_id, owner admin and
    /// the database's current time; protect defaults to 0.
    /// </summary>
    static void Client(string k, string company, int protect = 0) =>
        Db.Exec($"insert into CRM_client (c_flow_id,c_own_id,cCompany,client_status,client_property,cUser,cUsername,history_time,client_protect_status) values ('{k}','',N'{company}',1,'0',N'管理员','admin',getdate(),{protect})");

    /// <summary>
    /// belong_client_name is "客户" plus the client code, which the view test expects to find in the
    /// page; each contact starts active and born on 1980-01-01 unless a birthday is given.
    /// </summary>
    static void Contact(string client, string k, string name, string birthday = "1980-01-01") =>
        Db.Exec($"insert into cdm_client_contact_inf (belong_client_flow_id,belong_client_name,contact_flow_id,contact_name,contact_status,contact_birthday) values ('{client}',N'客户{client}','{k}',N'{name}',1,'{birthday}')");

    /// <summary>
    /// Text form of the first value, used to put ids into query strings and SQL.
    /// </summary>
    static string Id(string sql) => Db.Scalar(sql).ToString();

    /// <summary>
    /// The plan is dated three days from now with rDay 2 and is open unless done is 1; client_name
    /// takes the name argument, not the client's company, so one client's plans can carry distinct
    /// names to search for.
    /// </summary>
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
        // The filter on contact_name must keep only the matching contact and still show its
        // client's company.
        br.Submit("/MIS/crm/client_contact_management.aspx", new() { ["contact_name"] = "张" + a });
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
        // Both contacts belong to client a; the ids pick each row for the edit URLs and the
        // checks.
        string idA = Id($"select id from cdm_client_contact_inf where contact_flow_id='{a}k'"), idB = Id($"select id from cdm_client_contact_inf where contact_flow_id='{b}k'");
        var br = new Browser();
        string url = "/MIS/crm/client_contact_edit.aspx?contact_id=" + idA;
        br.Get(url);
        Assert.Contains("value=\"张" + a + "\"", br.Html);
        // The photo path is built from the contact flow code.
        Assert.Contains("user_pic/" + a + "k.jpg", br.Html);
        // Only mobile and department are posted; the check below expects editor to become admin
        // and contact_status to stay 1.
        br.Submit(url, new() { ["submit_str"] = "edit", ["contact_mobile"] = "13911112222", ["contact_dept"] = "销售部" });
        Assert.Contains("alert('客户联系人信息编辑成功！');window.self.location='client_contact_edit.aspx?contact_id=" + idA + "'", br.Html);
        Assert.Equal("13911112222|销售部|admin|1", Db.Scalar($"select contact_mobile+'|'+contact_dept+'|'+editor+'|'+cast(contact_status as varchar) from cdm_client_contact_inf where id={idA}"));
        // The other contact's mobile must not change, so the update is limited to this id.
        Assert.NotEqual("13911112222", Db.Scalar($"select contact_mobile from cdm_client_contact_inf where id={idB}"));

        url = "/MIS/crm/client_contact_edit.aspx?contact_id=" + idB;
        br.Get(url);
        // Deleting voids the contact by setting contact_status to 0, while the first contact stays
        // at 1.
        br.Submit(url, new() { ["submit_str"] = "delete" });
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
        Assert.Contains("user_pic/" + a + "k.jpg", br.Html);
        // A delete posted to the view page must do nothing: no alert comes back and the contact
        // stays active.
        br.Submit(url, new() { ["submit_str"] = "delete" });
        Assert.DoesNotContain("alert(", br.Html);
        Assert.Equal(1L, Convert.ToInt64(Db.Scalar($"select contact_status from cdm_client_contact_inf where id={id}")));
    }

    [Fact]
    public void ContactBirthday_lists_birthdays_within_the_next_days()
    {
        string a = Key(), b = Key(), c = Key();
        Client(a, "甲" + a);
        var today = DateTime.Today;
        // A 1980 date with today's month and day falls today; on 29 February it still builds,
        // since 1980 is a leap year.
        Contact(a, a + "k", "张" + a, new DateTime(1980, today.Month, today.Day).ToString("yyyy-MM-dd"));
        Contact(a, b + "k", "李" + b, new DateTime(1980, today.Month, today.Day).ToString("yyyy-MM-dd"));
        // In "1980-MM-dd" the digits are literal and only MM and dd are filled in, so yesterday
        // becomes a 1980 date one day before today's month and day; on 1 January that is
        // 1980-12-31.
        Contact(a, c + "k", "王" + c, today.AddDays(-1).ToString("1980-MM-dd"));
        var br = new Browser();
        br.Get("/MIS/crm/client_contact_birthday.aspx");
        Assert.Contains("张" + a, br.Html);
        Assert.Contains("李" + b, br.Html);
        // The default window takes today's birthdays and leaves out yesterday's.
        Assert.DoesNotContain("王" + c, br.Html);
        br.Submit("/MIS/crm/client_contact_birthday.aspx", new() { ["contact_name"] = "李" + b });
        Assert.Contains("李" + b, br.Html);
        Assert.DoesNotContain("张" + a, br.Html);
        // 今年的生日已过：离明年的生日不到 400 天
        br.Submit("/MIS/crm/client_contact_birthday.aspx", new() { ["contact_name"] = "", ["c_flow_id"] = a, ["date_left"] = "400" });
        Assert.Contains("王" + c, br.Html);
    }

    [Fact]
    public void TracePlanAdd_lists_clients_and_filters_them()
    {
        string a = Key(), b = Key();
        Client(a, "甲" + a); Client(b, "乙" + b);
        // Property '2' on client b is where the green 国企 label checked at the end comes from.
        Db.Exec($"update CRM_client set client_property='2' where c_flow_id='{b}'");
        var br = new Browser();
        br.Get("/MIS/crm/client_trace_plan_add.aspx");
        Assert.Contains("甲" + a, br.Html);
        Assert.Contains("乙" + b, br.Html);
        // cCompany filters the client list by company name.
        br.Submit("/MIS/crm/client_trace_plan_add.aspx", new() { ["cCompany"] = "乙" + b });
        Assert.Contains("乙" + b, br.Html);
        Assert.DoesNotContain("甲" + a, br.Html);
        Assert.Contains("<font color=\"green\">国企</font>", br.Html);
    }

    [Fact]
    public void TracePlanAddInfo_inserts_one_plan_per_client()
    {
        string a = Key(), b = Key();
        Client(a, "甲" + a); Client(b, "乙" + b);
        Contact(a, a + "k", "张" + a);
        string ca = Id($"select cid from CRM_client where c_flow_id='{a}'"), cb = Id($"select cid from CRM_client where c_flow_id='{b}'");
        var br = new Browser();
        // check_client_id takes a comma list of cids; the page builds one form row per client,
        // numbered in list order, so row _0 is client a and _1 is client b.
        string url = $"/MIS/crm/client_trace_plan_add_info.aspx?check_client_id={ca},{cb}";
        br.Get(url);
        Assert.Contains("value=\"甲" + a + "\"", br.Html);
        Assert.Contains("value=\"乙" + b + "\"", br.Html);
        Assert.Contains("张" + a, br.Html);
        // Row 0 gets a date, a contact, a visit type and content; row 1 gets only a date, yet a
        // plan is still expected for client b.
        br.Submit(url, new()
        {
            ["submit_str"] = "add", ["rDate_0"] = "2030-01-05", ["rDate_1"] = "2030-01-06",
            ["contact_flow_id_list_0"] = a + "k", ["contact_name_list_0"] = "张" + a,
            ["checked_rtype_list_0"] = "日常拜访", ["rContent_0"] = "<p>带上样品</p>"
        });
        Assert.Contains("alert('拜访计划保存成功！');window.close();", br.Html);
        // Client a's plan is read back as rDone, contact names, type, content, rDay and cId joined
        // with '|': open (0), the posted contact, type and content, rDay 2 and client a's cid.
        Assert.Equal("0|张" + a + "|日常拜访|<p>带上样品</p>|2|" + ca, Db.Scalar($"select cast(rDone as varchar)+'|'+contact_name_list+'|'+rType+'|'+rContent+'|'+cast(rDay as varchar)+'|'+cast(cId as varchar) from CRM_recordsPlan where client_flow_id='{a}'"));
        Assert.Equal(1, Convert.ToInt32(Db.Scalar($"select count(*) from CRM_recordsPlan where client_flow_id='{b}' and rDone=0")));
        // Each client's client_next_follow_up_time is set from its own row's date: 2030-01-05 for
        // a and 2030-01-06 for b.
        Assert.Equal("2030-01-05", Convert.ToDateTime(Db.Scalar($"select client_next_follow_up_time from CRM_client where c_flow_id='{a}'")).ToString("yyyy-MM-dd"));
        Assert.Equal("2030-01-06", Convert.ToDateTime(Db.Scalar($"select client_next_follow_up_time from CRM_client where c_flow_id='{b}'")).ToString("yyyy-MM-dd"));
    }

    [Fact]
    public void TracePlanNotice_lists_open_plans_and_filters_them()
    {
        string a = Key(), b = Key(), c = Key();
        Client(a, "甲" + a);
        // All three plans hang on client a but carry different names; the third is finished (rDone
        // 1) and must not be listed.
        Plan(a, "甲" + a); Plan(a, "乙" + b); Plan(a, "丙" + c, 1);
        var br = new Browser();
        br.Get("/MIS/crm/client_trace_plan_notice.aspx");
        Assert.Contains("甲" + a, br.Html);
        Assert.Contains("乙" + b, br.Html);
        Assert.DoesNotContain("丙" + c, br.Html);
        // client_name filters on the name stored on the plan, not on the client row.
        br.Submit("/MIS/crm/client_trace_plan_notice.aspx", new() { ["client_name"] = "乙" + b });
        Assert.Contains("乙" + b, br.Html);
        Assert.DoesNotContain("甲" + a, br.Html);
    }

    [Fact]
    public void InfoViewPlan_lists_only_this_clients_plans()
    {
        string a = Key(), b = Key();
        Client(a, "甲" + a); Client(b, "乙" + b);
        // Client a has an open and a finished plan and client b an open one, so the page must
        // filter both by client and by rDone.
        Plan(a, "甲开" + a); Plan(a, "甲结" + a, 1); Plan(b, "乙开" + b);
        string url = "/MIS/crm/client_info_view_plan.aspx?client_id=" + Id($"select cid from CRM_client where c_flow_id='{a}'");
        var br = new Browser();
        br.Get(url);
        Assert.Contains("甲开" + a, br.Html);
        Assert.DoesNotContain("甲结" + a, br.Html);
        Assert.DoesNotContain("乙开" + b, br.Html);
        // Posting rDone empty drops the default open-only filter and shows the finished plan as
        // well, still only for client a.
        br.Submit(url, new() { ["rDone"] = "" });
        Assert.Contains("甲开" + a, br.Html);
        Assert.Contains("甲结" + a, br.Html);
        Assert.DoesNotContain("乙开" + b, br.Html);
    }

    [Fact]
    public void TracePlanFinish_closes_the_plan_records_it_notifies_reviewers_and_deletes()
    {
        string a = Key(), purpose = "回访" + a, reviewer = a + "rev";
        Client(a, "甲" + a);
        Plan(a, "甲" + a); Plan(a, "删" + a);
        string rId = Id($"select rId from CRM_recordsPlan where client_name=N'甲{a}'"), rId2 = Id($"select rId from CRM_recordsPlan where client_name=N'删{a}'");
        // A visit-purpose row (sort_id '1005') whose template_content3 lists the reviewer between
        // commas; the finally block deletes it so the purpose does not stay in the shared
        // configuration.
        Db.Exec($"insert into cdm_base_inf (sort_id,sort_name,sort_level,sort_number,sort_content_name,state,template_content3,template_content5) values ('1005',N'拜访目的',2,9,N'{purpose}',0,',{reviewer},','')");
        try
        {
            var br = new Browser();
            string url = "/MIS/crm/client_trace_plan_finish.aspx?rId=" + rId;
            br.Get(url);
            Assert.Contains("value=\"甲" + a + "\"", br.Html);
            // The page numbers its purpose inputs; the regex finds the number k of the input whose
            // value is this purpose, and the result field for that purpose is named
            // follow_up_result + k. If no input matches, k is empty and the field name is just
            // follow_up_result.
            string k = Regex.Match(br.Html, "name=\"rtype_name_(\\d+)\" id=\"rtype_name_\\d+\" value=\"" + purpose + "\"").Groups[1].Value;
            // Two purposes are checked, so finishing writes two CRM_records rows, both linked to
            // the plan through plan_rid.
            br.Submit(url, new() { ["submit_str"] = "finish", ["checked_rtype_list"] = "日常拜访," + purpose, ["follow_up_result" + k] = "<p>客户满意</p>" });
            Assert.Contains("alert('拜访计划结案成功！')", br.Html);
            Assert.Equal(1L, Convert.ToInt64(Db.Scalar($"select rDone from CRM_recordsPlan where rId={rId}")));
            Assert.Equal(2, Convert.ToInt32(Db.Scalar($"select count(*) from CRM_records where client_flow_id='{a}'")));
            Assert.Equal(2, Convert.ToInt32(Db.Scalar($"select count(*) from CRM_records where plan_rid='{rId}'")));
            // The purpose's record takes the posted result as rContent and copies the reviewer
            // list, commas included, into popedom_username.
            Assert.Equal("<p>客户满意</p>|," + reviewer + ",", Db.Scalar($"select rContent+'|'+popedom_username from CRM_records where client_flow_id='{a}' and rType=N'{purpose}'"));
            // The client's last follow-up record is set to the checked purpose list as posted.
            Assert.Equal("日常拜访," + purpose, Db.Scalar($"select client_last_follow_up_record from CRM_client where c_flow_id='{a}'"));
            // Finishing also leaves one follow_up_feedback log row for the reviewer and sends the
            // reviewer a mail and a message, both checked through Sent.
            Assert.Equal(1, Convert.ToInt32(Db.Scalar($"select count(*) from crm_file_brower_log where username='{reviewer}' and file_type='follow_up_feedback'")));
            Assert.Contains(Sent.Mails(), m => m.To == reviewer + "@example.com");
            Assert.Contains("\"" + reviewer + "\"", Sent.WebapiLog());

            url = "/MIS/crm/client_trace_plan_finish.aspx?rId=" + rId2;
            br.Get(url);
            // Delete removes the second plan's row outright, while the finished plan remains.
            br.Submit(url, new() { ["submit_str"] = "delete" });
            Assert.Contains("alert('拜访计划删除成功！')", br.Html);
            Assert.Equal(0, Convert.ToInt32(Db.Scalar($"select count(*) from CRM_recordsPlan where rId={rId2}")));
            Assert.Equal(1, Convert.ToInt32(Db.Scalar($"select count(*) from CRM_recordsPlan where rId={rId}")));
        }
        finally
        {
            Db.Exec($"delete from cdm_base_inf where sort_id='1005' and sort_content_name=N'{purpose}'");
        }
    }

    [Fact]
    public void Pages_check_their_id_and_the_users_permission_first()
    {
        // Opens a Browser as the given user (null for none), fetches the url and returns the text
        // inside the first element with class htm_end, up to the next '<'; if there is no such
        // element the failed match yields an empty string, so the assertion fails on the text
        // instead of throwing.
        string End(string user, string url) { var br = new Browser(user); br.Get(url); return Regex.Match(br.Html, "class=\"htm_end\"[^>]*>([^<]*)<").Groups[1].Value; }
        string tooLong = new string('1', 21);
        Assert.Equal("联系人ID参数传入错误！", End("admin", "/MIS/crm/client_contact_edit.aspx"));
        Assert.Equal("参数非法赋值！", End("admin", "/MIS/crm/client_contact_edit.aspx?contact_id=" + tooLong));
        Assert.Equal("联系人ID参数传入错误！", End("admin", "/MIS/crm/client_contact_view.aspx"));
        Assert.Equal("参数非法赋值！", End("admin", "/MIS/crm/client_contact_view.aspx?contact_id=" + tooLong));
        Assert.Equal("联系人ID参数传入错误！", End("admin", "/MIS/crm/client_trace_plan_add_info.aspx"));
        Assert.Equal("客户ID参数传入错误！", End("admin", "/MIS/crm/client_info_view_plan.aspx"));
        // Unlike the other pages, client_info_view_plan answers a 21-character id with the
        // id-parameter error rather than 参数非法赋值.
        Assert.Equal("客户ID参数传入错误！", End("admin", "/MIS/crm/client_info_view_plan.aspx?client_id=" + tooLong));
        Assert.Equal("拜访计划ID参数传入错误！", End("admin", "/MIS/crm/client_trace_plan_finish.aspx"));
        Assert.Equal("参数非法赋值！", End("admin", "/MIS/crm/client_trace_plan_finish.aspx?rId=" + tooLong));

        // Each page is paired with the code expected right after the refusal text; StartsWith
        // allows further text after the code.
        foreach (var (url, code) in new[] {
            ("client_contact_management.aspx", "19.101810"), ("client_contact_edit.aspx?contact_id=1", "19.101810"),
            ("client_contact_view.aspx?contact_id=1", "19.101810"), ("client_contact_birthday.aspx", "19.101810"),
            ("client_trace_plan_add.aspx", "101730"), ("client_trace_plan_add_info.aspx?check_client_id=1", "19.101730"),
            ("client_trace_plan_notice.aspx", "19.101731"), ("client_info_view_plan.aspx?client_id=1", "19.101723"),
            ("client_trace_plan_finish.aspx?rId=1", "19.101730") })
            Assert.StartsWith("你未被授权访问本页面，如有需要请联系你的主管领导解决！" + code, End("nobody", "/MIS/crm/" + url));
        // 没有用户cookie：同样拒绝，而不是出错
        foreach (var (url, code) in new[] {
            ("client_contact_management.aspx", "19.101810"), ("client_contact_birthday.aspx", "19.101810"),
            ("client_trace_plan_add_info.aspx?check_client_id=1", "19.101730"), ("client_info_view_plan.aspx?client_id=1", "19.101723") })
            Assert.StartsWith("你未被授权访问本页面，如有需要请联系你的主管领导解决！" + code, End(null, "/MIS/crm/" + url));
    }

}
