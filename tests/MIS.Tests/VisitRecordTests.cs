/*
 * Drives the CRM visit-record pages end to end. Each test seeds clients, visit records and related
 * rows with SQL, then loads or posts a page through a Browser and checks both the returned HTML
 * and the resulting table contents. Every key and name starts with U, so this run's rows can be
 * told apart from existing data. Client returns the generated cId that the pages take as
 * client_id. Hidden pulls server-rendered hidden values that a later post must send back.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace MIS.Tests;

// 拜访记录与跟进：添加、编辑、列表、回复结案、编辑按钮脚本、单个客户的拜访记录
[Collection("site")]
public class VisitRecordTests
{
    /// <summary>
    /// Prefix for every crm page URL; each Get or Post appends the page name and query string to
    /// it.
    /// </summary>
    const string P = "/MIS/crm/";
    /// <summary>
    /// "i10" plus the first six hex digits of a fresh GUID without dashes, e.g. "i10" + "3f9a0c"
    /// gives "i103f9a0c". It is set once for the class, so every test shares it and appends its own
    /// suffix (A, E, L1, f1 …) to keep its rows apart.
    /// </summary>
    static readonly string U = "i10" + Guid.NewGuid().ToString("N")[..6];

    // 客户，返回 cId
    static string Client(string code, string name)
    {
        // The client is owned by admin with protect status '0'. The code becomes c_flow_id and cId
        // is assigned by the table, so cId is read back by that code, which must be unique to this
        // run.
        Db.Exec($"insert into CRM_client (c_flow_id, cCompany, cUsername, client_protect_status) values ('{code}', N'{name}', 'admin', '0')");
        return Db.Scalar($"select cId from CRM_client where c_flow_id='{code}'").ToString();
    }

    /// <summary>
    /// rDate is now minus daysAgo, status goes into record_status, rType is always 日常拜访, and
    /// rContent is the id followed by 内容, which later tests look for in the page HTML. visitor
    /// fills rusername, and ruser gets visitor plus 名.
    /// </summary>
    static void Record(string id, string code, string name, int status, int daysAgo, string kind, string visitor = "admin")
    {
        Db.Exec("insert into CRM_records (record_innerid, client_flow_id, client_name, rusername, ruser, rDate, rKind, rType, rContent, record_status) values " +
                $"('{id}', '{code}', N'{name}', '{visitor}', N'{visitor}名', '{DateTime.Now.AddDays(-daysAgo):yyyy-MM-dd HH:mm:ss}', N'{kind}', N'日常拜访', N'{id}内容', {status})");
    }

    /// <summary>
    /// The outer match finds the whole input tag with exactly this id, and the inner match takes
    /// its value attribute wherever it sits in the tag. A missing tag or value yields an empty
    /// string. id is placed into the pattern as is, so it must hold no regex metacharacters.
    /// </summary>
    static string Hidden(string html, string id) =>
        Regex.Match(Regex.Match(html, "<input[^>]*id=\"" + id + "\"[^>]*>").Value, "value=\"([^\"]*)\"").Groups[1].Value;

    [Fact]
    public void Add_visit_record_inserts_a_row_per_purpose_updates_the_client_and_notifies_the_reviewers()
    {
        // rev is the reviewer username that the purpose row carries and that the new record must
        // inherit.
        string c = U + "A", rev = U + "rev";
        string cid = Client(c, U + "添加公司");
        // Creates a visit purpose named U回访 whose template_content3 is ',rev,'. That exact string
        // is later expected in the record's popedom_username, and rev is expected as the one
        // notified.
        Db.Exec($"insert into cdm_base_inf (sort_id, sort_level, sort_number, sort_content_name, state, template_content3, template_content5) values ('1005', 2, 9, N'{U}回访', 0, ',{rev},', '')");
        // An active contact (status 1) for the client, which the add page must list.
        Db.Exec($"insert into cdm_client_contact_inf (belong_client_flow_id, contact_flow_id, contact_name, contact_status) values ('{c}', '{c}k1', N'张三', 1)");
        var b = new Browser();
        b.Get(P + "client_trace_log_add.aspx?client_id=" + cid);
        Assert.Contains("张三", b.Html);
        // Finds the numeric suffix N of the rtype_name_N input that holds this run's purpose; the
        // effect and result fields for that purpose are posted under the same N.
        string no = Regex.Match(b.Html, "name=\"rtype_name_(\\d+)\" id=\"rtype_name_\\d+\" value=\"" + U + "回访\"").Groups[1].Value;
        // Collects every rendered rtype_name_N and rtype_no_N pair so the post echoes all purposes
        // shown. Only the purpose named in checked_rtype_list gets an effect and a result.
        var form = Regex.Matches(b.Html, "name=\"(rtype_(?:name|no)_\\d+)\" id=\"[^\"]*\" value=\"([^\"]*)\"").ToDictionary(m => m.Groups[1].Value, m => m.Groups[2].Value);
        // new(form) starts from the collected fields and the initializer adds the rest;
        // rtype_count is the value the page rendered.
        b.Post(P + "client_trace_log_add.aspx?client_id=" + cid, new(form)
        {
            ["submit_str"] = "add", ["client_flow_id"] = c, ["client_name"] = U + "添加公司", ["contact_flow_id_list"] = c + "k1", ["contact_name_list"] = "张三",
            ["follow_up_time"] = "2026-11-20", ["rKind"] = "上门", ["rUser"] = "管理员", ["rUsername"] = "admin",
            ["checked_rtype_list"] = U + "回访", ["rtype_count"] = Hidden(b.Html, "rtype_count"),
            ["follow_up_effect" + no] = "良好", ["follow_up_result" + no] = "<p>谈妥了</p>"
        });
        Assert.Contains("alert('添加拜访记录成功！')", b.Html);
        // Exactly one row for the checked purpose. Its effect is stored as rResult, its HTML
        // result as rContent unchanged, the reviewer list is copied, and status 0 marks it as
        // open.
        Assert.Equal(1, Db.Scalar($"select count(*) from CRM_records where client_flow_id='{c}' and rType=N'{U}回访' and rKind=N'上门' and rResult=N'良好' and rContent='<p>谈妥了</p>' and popedom_username=',{rev},' and record_status=0"));
        // The client's last follow-up field holds the purpose name.
        Assert.Equal(U + "回访", Db.Scalar($"select client_last_follow_up_record from CRM_client where c_flow_id='{c}'"));
        // The reviewer is notified three ways: a mail linking to the feedback page, a webapi log
        // entry with rev as alias, and a browse-log row of type follow_up_feedback.
        Assert.Contains(Sent.Mails(), m => m.To == rev + "@example.com" && m.Body.Contains("client_trace_follow_up_feedback.aspx?record_innerid="));
        Assert.Contains($"\"alias\":[\"{rev}\"]", Sent.WebapiLog());
        Assert.Equal(1, Db.Scalar($"select count(*) from crm_file_brower_log where username='{rev}' and file_type='follow_up_feedback'"));
    }

    [Fact]
    public void Edit_visit_record_loads_the_record_and_saves_it()
    {
        string c = U + "E";
        Client(c, U + "编辑公司");
        // Two records for the same client; e2 must stay unchanged, proving the save touches only
        // the record named in the query.
        Record(U + "e1", c, U + "编辑公司", 0, 1, "电话");
        Record(U + "e2", c, U + "编辑公司", 0, 1, "电话");
        var b = new Browser();
        b.Get(P + "client_trace_log_edit.aspx?record_innerid=" + U + "e1");
        // The edit page must preselect the stored rKind.
        Assert.Contains("<option selected=\"selected\" value=\"电话\">", b.Html);
        Assert.Contains(U + "e1内容</textarea>", b.Html);
        // follow_up_time is sent back from the page's hidden field so that field round-trips
        // unchanged.
        b.Post(P + "client_trace_log_edit.aspx?record_innerid=" + U + "e1", new()
        {
            ["submit_str"] = "edit", ["client_flow_id"] = c, ["client_name"] = U + "编辑公司", ["follow_up_time"] = Hidden(b.Html, "follow_up_time"),
            ["rKind"] = "上门", ["rType"] = "日常拜访", ["rResult"] = "一般", ["rUser"] = "管理员", ["rUsername"] = "admin", ["rContent"] = "<p>改过了</p>"
        });
        Assert.Contains("alert('编辑拜访记录成功！')", b.Html);
        // Joining the columns with '|' checks kind, result and content in one query.
        Assert.Equal("上门|一般|<p>改过了</p>", Db.Scalar($"select rKind + '|' + rResult + '|' + rContent from CRM_records where record_innerid='{U}e1'"));
        Assert.Equal("电话", Db.Scalar($"select rKind from CRM_records where record_innerid='{U}e2'"));
    }

    [Fact]
    public void Follow_up_list_shows_open_records_and_filters_by_client_code()
    {
        Client(U + "L1", U + "列表一");
        Client(U + "L2", U + "列表二");
        // Statuses: l1 is 0, l2 is 2 (replied) and l3 is 1 (closed).
        Record(U + "l1", U + "L1", U + "列表一", 0, 1, "电话");
        Record(U + "l2", U + "L2", U + "列表二", 2, 2, "上门");
        Record(U + "l3", U + "L2", U + "列表二", 1, 2, "上门");
        var b = new Browser();
        b.Get(P + "client_trace_follow_up.aspx?");
        // The trailing quote keeps l1 from matching a longer id that starts with it.
        Assert.Contains("record_innerid=" + U + "l1\"", b.Html);
        Assert.Contains("record_innerid=" + U + "l2\"", b.Html);
        // The unfiltered list shows statuses 0 and 2 but leaves out status 1.
        Assert.DoesNotContain("record_innerid=" + U + "l3\"", b.Html);
        // Filtering by client code with an empty record_status keeps only L2's records and now
        // includes the closed l3 as well.
        b.Submit(P + "client_trace_follow_up.aspx", new() { ["c_flow_id"] = U + "L2", ["record_status"] = "" });
        Assert.DoesNotContain("record_innerid=" + U + "l1\"", b.Html);
        Assert.Contains("record_innerid=" + U + "l2\"", b.Html);
        Assert.Contains("record_innerid=" + U + "l3\"", b.Html);
    }

    [Fact]
    public void Feedback_adds_a_reply_and_a_superior_finishes_the_record()
    {
        string c = U + "F", sub = U + "sub";
        Client(c, U + "回复公司");
        // The subordinate's position row; sub is placed in it and is the record's visitor.
        Db.Exec($"insert into mis_position (inner_id, position_all_code) values ('{U}p', '0199')");
        Db.Exec($"insert into userinf (username, name, position_inner_id) values ('{sub}', N'下属', '{U}p')");
        Record(U + "f1", c, U + "回复公司", 0, 1, "电话", sub);
        var b = new Browser();
        b.Get(P + "client_trace_follow_up_feedback.aspx?record_innerid=" + U + "f1");
        Assert.Contains("value=\"" + U + "回复公司\"", b.Html);
        // The default Browser is offered a finish button on sub's record.
        Assert.Contains("id=\"finish_button\"", b.Html);
        // One form serves both posts; rId comes from the page's hidden field.
        var form = new Dictionary<string, string>
        {
            ["submit_str"] = "feedback", ["client_name"] = U + "回复公司", ["rId"] = Hidden(b.Html, "rId"), ["rUsername"] = sub, ["rUser"] = "下属",
            ["feedback_content"] = "<p>收到，继续跟进</p>", ["send_username"] = "", ["send_user"] = ""
        };
        b.Post(P + "client_trace_follow_up_feedback.aspx?record_innerid=" + U + "f1", form);
        Assert.Contains("alert('拜访记录回复成功！')", b.Html);
        // After a reply the record moves from 0 to 2.
        Assert.Equal(2, Db.Scalar($"select record_status from CRM_records where record_innerid='{U}f1'"));
        // The match is a prefix match, so text appended after the reply content is still accepted.
        Assert.Equal(1, Db.Scalar($"select count(*) from scm_feedback where feedback_content like '<p>收到，继续跟进</p>%'"));
        // The visitor is mailed, and the mail names the record id.
        Assert.Contains(Sent.Mails(), m => m.To == sub + "@example.com" && m.Body.Contains(U + "f1"));

        // Reloading shows the stored reply.
        b.Get(P + "client_trace_follow_up_feedback.aspx?record_innerid=" + U + "f1");
        Assert.Contains("收到，继续跟进", b.Html);
        // Reusing the form with submit_str finish closes the record.
        form["submit_str"] = "finish";
        form["feedback_content"] = "结案";
        b.Post(P + "client_trace_follow_up_feedback.aspx?record_innerid=" + U + "f1", form);
        // Status 1 is the closed state that the follow-up list hides by default.
        Assert.Equal(1, Db.Scalar($"select record_status from CRM_records where record_innerid='{U}f1'"));
    }

    [Fact]
    public void Edit_button_script_follows_the_record_status()
    {
        // Records with an empty client name: status 0, then status 1.
        Record(U + "b0", U + "B", "", 0, 1, "电话");
        Record(U + "b1", U + "B", "", 1, 1, "电话");
        var b = new Browser();
        b.Get(P + "check_client_trace_follow_up_button.aspx?record_innerid=" + U + "b0");
        // Status 0 gets a script that shows crm_edit; status 1 gets one that hides it.
        Assert.Contains("getElementById('crm_edit').style.display = 'block'", b.Html);
        b.Get(P + "check_client_trace_follow_up_button.aspx?record_innerid=" + U + "b1");
        Assert.Contains("getElementById('crm_edit').style.display = 'none'", b.Html);
    }

    [Fact]
    public void Client_visit_list_shows_that_clients_open_records_and_filters_by_status()
    {
        // V is the viewed client; W is another client whose open record must not appear.
        string cid = Client(U + "V", U + "查看公司");
        Client(U + "W", U + "别的公司");
        Record(U + "v1", U + "V", U + "查看公司", 0, 1, "电话");
        Record(U + "v2", U + "V", U + "查看公司", 1, 2, "上门");
        Record(U + "w1", U + "W", U + "别的公司", 0, 1, "电话");
        var b = new Browser();
        // By default only V's status-0 records show, so v2 (closed) and w1 (other client) are
        // absent.
        b.Get(P + "client_info_view_visit.aspx?client_id=" + cid);
        Assert.Contains(U + "v1内容", b.Html);
        Assert.DoesNotContain(U + "v2内容", b.Html);
        Assert.DoesNotContain(U + "w1内容", b.Html);
        // Posting lookfor=1 with record_status 1 and empty dates switches the list to V's closed
        // records.
        b.Post(P + "client_info_view_visit.aspx?client_id=" + cid, new() { ["lookfor"] = "1", ["record_status"] = "1", ["rDate_start"] = "", ["rDate_end"] = "" });
        Assert.DoesNotContain(U + "v1内容", b.Html);
        Assert.Contains(U + "v2内容", b.Html);
    }

    [Fact]
    public void Pages_refuse_missing_or_too_long_ids_and_users_without_permission()
    {
        var b = new Browser();
        // A missing id and an over-long id get different messages.
        b.Get(P + "client_trace_log_add.aspx");
        Assert.Contains("客户ID参数传入错误！", b.Html);
        // A 21-character client_id is refused.
        b.Get(P + "client_trace_log_add.aspx?client_id=" + new string('1', 21));
        Assert.Contains("参数非法赋值！", b.Html);
        b.Get(P + "client_trace_log_edit.aspx");
        Assert.Contains("拜访记录ID参数传入错误！", b.Html);
        // The edit page refuses a 41-character record id.
        b.Get(P + "client_trace_log_edit.aspx?record_innerid=" + new string('1', 41));
        Assert.Contains("参数非法赋值！", b.Html);
        // The feedback page already refuses a 21-character record id.
        b.Get(P + "client_trace_follow_up_feedback.aspx?record_innerid=" + new string('1', 21));
        Assert.Contains("参数非法赋值！", b.Html);

        // A user without rights gets the add page's label on both the add and edit pages.
        var nobody = new Browser("nobody");
        nobody.Get(P + "client_trace_log_add.aspx?client_id=1");
        Assert.Contains("19.101748添加拜访记录", nobody.Html);
        nobody.Get(P + "client_trace_log_edit.aspx?record_innerid=1");
        Assert.Contains("19.101748添加拜访记录", nobody.Html);
        // With null the edit page gives the same refusal.
        var anonymous = new Browser(null);
        anonymous.Get(P + "client_trace_log_edit.aspx?record_innerid=1");
        Assert.Contains("19.101748添加拜访记录", anonymous.Html);
        // The feedback page refuses with its own label, and the two list pages with a generic
        // message.
        nobody.Get(P + "client_trace_follow_up_feedback.aspx?record_innerid=1");
        Assert.Contains("19.101749添加拜访跟进", nobody.Html);
        nobody.Get(P + "client_info_view_visit.aspx?client_id=1");
        Assert.Contains("你未被授权访问本页面", nobody.Html);
        nobody.Get(P + "client_trace_follow_up.aspx");
        Assert.Contains("你未被授权访问本页面", nobody.Html);
    }

}
