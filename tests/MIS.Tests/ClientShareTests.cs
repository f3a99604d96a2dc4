/*
 * Drives the CRM client pool pages through a Browser and checks both the rendered HTML and the
 * CRM_client rows read with Db. It covers claiming and giving up clients, recovering claimed
 * clients to the pool, listing and saving share rights, and binding clients to weixin groups
 * stored as cdm_base_inf rows. Each test seeds its rows under a fresh random prefix from Key, so
 * substring assertions only match that test's data even though every test shares one database.
 * Client and Group insert a row and read its id back, Col reads one column back by client code,
 * and page tests GET a page before posting to it.
 */
using Xunit;

namespace MIS.Tests;

// 客户领用/放弃/回收、共享客户、微信群组绑定
[Collection("site")]
public class ClientShareTests
{
    /// <summary>
    /// All pages under test sit under this path; URLs are built by appending a page name and its
    /// query string.
    /// </summary>
    const string Crm = "/MIS/crm/";

    /// <summary>
    /// Builds a per-test prefix from "i6" and the first 8 hex digits of a GUID (format N has no
    /// dashes). Tests append 1, 2 and 3 to form client codes, so a search on the bare prefix lists
    /// that test's clients and no one else's.
    /// </summary>
    static string Key() => "i6" + Guid.NewGuid().ToString("N").Substring(0, 8);

    // 种一条客户：编码 code，名称 company，领用状态 state（1 未领用 0 已领用），业务员 username
    static int Client(string code, string company, int state = 1, string username = "", string more = "", string moreValues = "")
    {
        // client_status is always 1, and cUser gets a placeholder display name only when username
        // is non-empty. more must begin with a comma and name extra columns, and moreValues must
        // give matching SQL literals in the same order, e.g. more ",client_protect_status" with
        // moreValues ",1".
        Db.Exec("insert into CRM_client (c_flow_id,cCompany,client_status,cUser_state,cUser,cUsername,history_time" + more + ") values ('"
            + code + "',N'" + company + "',1," + state + ",N'" + (username == "" ? "" : "某人") + "','" + username + "',getdate()" + moreValues + ")");
        // Reads the generated cid back by code, which the Key prefix keeps unique for each test.
        return Convert.ToInt32(Db.Scalar("select cid from CRM_client where c_flow_id='" + code + "'"));
    }

    /// <summary>
    /// Returns one column of the client with that code as text; Convert.ToString turns null or
    /// DBNull into "", which is what the assertions use for cleared fields.
    /// </summary>
    static string Col(string code, string col) => Convert.ToString(Db.Scalar("select " + col + " from CRM_client where c_flow_id='" + code + "'"));

    static int Group(string name, string template)
    {
        // Adds a level-2 weixin option whose template_content holds the member client codes as a
        // comma-wrapped list such as ",c1,c2,", then returns its id by looking up the name.
        Db.Exec("insert into cdm_base_inf (sort_id,sort_level,sort_content_name,template_content) values ('weixin',2,N'" + name + "','" + template + "')");
        return Convert.ToInt32(Db.Scalar("select id from cdm_base_inf where sort_content_name=N'" + name + "'"));
    }

    [Fact]
    public void ClientUseManagement_lists_unclaimed_by_default_and_own_claimed_on_search()
    {
        string k = Key();
        // Clients 1 and 2 are unclaimed by the default state 1, while client 3 is claimed by
        // admin, the user that the parameterless Browser acts as, as the claim test below records.
        Client(k + "1", k + "甲");
        Client(k + "2", k + "乙");
        Client(k + "3", k + "丙", 0, "admin");
        var b = new Browser();
        // The plain GET lists only unclaimed clients, so the claimed client 3 must be absent.
        b.Get(Crm + "client_use_management.aspx");
        Assert.Contains("<td>" + k + "1</td>", b.Html);
        Assert.Contains("<td>" + k + "2</td>", b.Html);
        Assert.DoesNotContain("<td>" + k + "3</td>", b.Html);

        // Searching by the prefix with cUser_state 0 switches the list to claimed clients, so
        // client 3 appears with its claimed label and unclaimed client 1 drops out.
        b.Post(Crm + "client_use_management.aspx", new() { ["c_flow_id"] = k, ["cUser_state"] = "0", ["show_row"] = "30" });
        Assert.Contains("<td>" + k + "3</td>", b.Html);
        Assert.DoesNotContain("<td>" + k + "1</td>", b.Html);
        Assert.Contains("已领用", b.Html);
    }

    [Fact]
    public void ClientUseGiveUp_claims_then_gives_up_and_clears_erp_saler_when_set()
    {
        string k = Key();
        Client(k + "1", k + "甲");
        Client(k + "2", k + "乙");
        Client(k + "3", k + "丙");
        // Gives client 1 a scm_client_inf row whose main_saler is admin, so the give-up step can
        // be shown to empty it.
        Db.Exec("insert into scm_client_inf (client_code,main_saler,main_saler_name) values ('" + k + "1','admin',N'管理员')");
        var b = new Browser();
        // client_all_code is a comma-wrapped list naming only clients 1 and 2; client 3 is left
        // out as a control that must stay unclaimed.
        string use = Crm + "client_use_give_up.aspx?client_all_code=," + k + "1," + k + "2,&action=use";
        b.Get(use);
        Assert.Equal("1", Col(k + "1", "cUser_state"));   // 只打开页面不动数据
        // An empty-body POST performs the claim: cUser_state goes to 0, cUsername to admin,
        // last_use_name to the display name, and the page sends its parent back to the management
        // list.
        b.Post(use, new());
        Assert.Contains("领用客户成功！", b.Html);
        Assert.Contains("window.parent.location.href='client_use_management.aspx'", b.Html);
        Assert.Equal("0|admin|管理员", Col(k + "1", "cUser_state") + "|" + Col(k + "1", "cUsername") + "|" + Col(k + "1", "last_use_name"));
        Assert.Equal("0|admin", Col(k + "2", "cUser_state") + "|" + Col(k + "2", "cUsername"));
        Assert.Equal("1", Col(k + "3", "cUser_state"));

        // Switches on the setting row that makes giving up also empty main_saler; the finally
        // block sets it back to 否 so other tests in the shared database see the original value.
        Db.Exec("update all_around_information set info_content_0=N'是' where interid=100238");
        try
        {
            // Gives up client 1 alone, so client 2 must stay claimed afterwards.
            string giveUp = Crm + "client_use_give_up.aspx?client_all_code=" + k + "1&action=give_up";
            b.Get(giveUp);
            b.Post(giveUp, new());
            Assert.Contains("放弃客户成功！", b.Html);
        }
        finally
        {
            Db.Exec("update all_around_information set info_content_0=N'否' where interid=100238");
        }
        // Giving up returns client 1 to state 1 with an empty cUsername and records the user who
        // gave it up in last_give_up_username.
        Assert.Equal("1||admin", Col(k + "1", "cUser_state") + "|" + Col(k + "1", "cUsername") + "|" + Col(k + "1", "last_give_up_username"));
        Assert.Equal("0", Col(k + "2", "cUser_state"));
        Assert.Equal("", Convert.ToString(Db.Scalar("select main_saler from scm_client_inf where client_code='" + k + "1'")));
    }

    [Fact]
    public void ClientAssigneRecovery_returns_claimed_clients_to_pool_with_remark()
    {
        string k = Key();
        Client(k + "1", k + "甲", 0, "zhang");
        Client(k + "2", k + "乙", 0, "li");
        Client(k + "3", k + "丙", 0, "li");
        var b = new Browser();
        // The trailing comma in the query string is gone in the page's hidden value, which the
        // next assertion expects as k1,k2.
        string url = Crm + "client_assigne_recovery.aspx?client_all_code=" + k + "1," + k + "2,";
        b.Get(url);
        Assert.Contains("value=\"" + k + "1," + k + "2\"", b.Html);
        // submit_str add triggers the recovery of the codes in client_code: each goes back to
        // state 1 with no user and the posted remark, while client 3, owned by li, keeps its
        // claim.
        b.Post(url, new() { ["submit_str"] = "add", ["last_give_up_remark"] = "长期未跟进", ["client_code"] = k + "1," + k + "2" });
        Assert.Contains("回收客户成功！", b.Html);
        foreach (var c in new[] { "1", "2" })
            Assert.Equal("1||长期未跟进", Col(k + c, "cUser_state") + "|" + Col(k + c, "cUsername") + "|" + Col(k + c, "last_give_up_remark"));
        Assert.Equal("0|li", Col(k + "3", "cUser_state") + "|" + Col(k + "3", "cUsername"));
    }

    [Fact]
    public void ClientShareManagement_lists_share_fields_and_filters_by_code()
    {
        string k = Key();
        // Client 1 gets check and edit share names plus an industry value unique to this test;
        // client 2 gets only a check position name.
        Client(k + "1", k + "甲", 1, "", ",check_name,edit_name,cTrade", ",N'张三,',N'李四,',N'" + k + "制造业'");
        Client(k + "2", k + "乙", 1, "", ",check_position_name", ",N'销售部,'");
        var b = new Browser();
        b.Get(Crm + "client_share_management.aspx");
        Assert.Contains("<td>" + k + "甲</td>", b.Html);
        Assert.Contains("<td>张三,</td>", b.Html);
        Assert.Contains("<td>李四,</td>", b.Html);
        Assert.Contains("<td>" + k + "乙</td>", b.Html);

        // Filtering by the full code of client 2 drops client 1, although the bare prefix search
        // further down matches both.
        b.Post(Crm + "client_share_management.aspx", new() { ["c_flow_id"] = k + "2", ["show_row"] = "30" });
        Assert.Contains("<td>" + k + "乙</td>", b.Html);
        Assert.Contains("<td>销售部,</td>", b.Html);
        Assert.DoesNotContain("<td>" + k + "甲</td>", b.Html);

        b.Post(Crm + "client_share_management.aspx", new() { ["cTrade"] = k + "制造业", ["show_row"] = "30" });   // 行业选项是名称（cdm_base_inf 1003）
        Assert.Contains("<td>" + k + "甲</td>", b.Html);
        Assert.DoesNotContain("<td>" + k + "乙</td>", b.Html);

        // 没有 19.101724 的用户：不保护的和自己的保护客户看得到，别的岗位业务员的保护客户看不到
        Db.Exec($"insert into popedom_user (username,position_inner_id,Y_InterID,popedom) values ('{k}u','','19.101728',1)");
        Db.Exec($"insert into userinf_view (username,name,position_all_code,assist_position_all_code) values ('{k}u',N'下属','0299','')");
        // Client 3 is unprotected, client 4 is protected and owned by the new user, and client 5
        // is protected and owned by admin.
        Client(k + "3", k + "丙", 1, "", ",client_protect_status", ",0");
        Client(k + "4", k + "丁", 1, k + "u", ",client_protect_status", ",1");
        Client(k + "5", k + "戊", 1, "admin", ",client_protect_status", ",1");
        var low = new Browser(k + "u");
        low.Get(Crm + "client_share_management.aspx");
        low.Post(Crm + "client_share_management.aspx", new() { ["c_flow_id"] = k, ["show_row"] = "30" });
        Assert.Contains("<td>" + k + "丙</td>", low.Html);
        Assert.Contains("<td>" + k + "丁</td>", low.Html);
        // The check is on the bare name rather than a table cell, so admin's protected client may
        // appear nowhere in the page.
        Assert.DoesNotContain(k + "戊", low.Html);

        // 岗位代码为空的用户也看不到
        Db.Exec($"insert into popedom_user (username,position_inner_id,Y_InterID,popedom) values ('{k}e','','19.101728',1)");
        // Same setup as above but with an empty position_all_code: unprotected client 3 still
        // shows, and admin's protected client 5 still does not.
        Db.Exec($"insert into userinf_view (username,name,position_all_code,assist_position_all_code) values ('{k}e',N'无岗位','','')");
        var none = new Browser(k + "e");
        none.Get(Crm + "client_share_management.aspx");
        none.Post(Crm + "client_share_management.aspx", new() { ["c_flow_id"] = k, ["show_row"] = "30" });
        Assert.Contains("<td>" + k + "丙</td>", none.Html);
        Assert.DoesNotContain(k + "戊", none.Html);
    }

    [Fact]
    public void ClientShareSave_saves_who_may_view_and_edit()
    {
        string k = Key();
        int cid = Client(k + "1", k + "甲");
        Client(k + "2", k + "乙");
        var b = new Browser();
        string url = Crm + "client_share_save.aspx?client_id=" + cid;
        b.Get(url);
        Assert.Contains("value=\"" + k + "甲\"", b.Html);
        // Display names and comma-wrapped code lists are posted side by side; the edit_position
        // fields are posted empty, so edit_position_code must end up empty.
        b.Post(url, new()
        {
            ["submit_str"] = "edit", ["cid"] = cid.ToString(), ["c_flow_id"] = k + "1", ["cCompany"] = k + "甲",
            ["check_name"] = "王五,", ["check_username"] = ",wangwu,", ["check_position_name"] = "销售部,", ["check_position_code"] = ",02,",
            ["edit_name"] = "赵六,", ["edit_username"] = ",zhaoliu,", ["edit_position_name"] = "", ["edit_position_code"] = ""
        });
        Assert.Contains("共享客户信息编辑成功！", b.Html);
        Assert.Equal(",wangwu,|,02,|,zhaoliu,|", Col(k + "1", "check_username") + "|" + Col(k + "1", "check_position_code") + "|" + Col(k + "1", "edit_username") + "|" + Col(k + "1", "edit_position_code"));
        // The untouched client 2 keeps no check users, and exactly one action-log row names client
        // 1's code.
        Assert.Equal("", Col(k + "2", "check_username"));
        Assert.Equal("1", Convert.ToString(Db.Scalar("select count(*) from mis_action_log where description like '%共享客户信息：" + k + "1%'")));
    }

    [Fact]
    public void WeixinGroupDeleteBand_lists_only_the_groups_clients_and_filters()
    {
        string k = Key();
        Client(k + "1", k + "甲");
        Client(k + "2", k + "乙");
        Client(k + "3", k + "丙");
        // The group's members are clients 1 and 2; client 3 is the outsider that must not show up
        // anywhere in the page.
        int g = Group(k + "群", "," + k + "1," + k + "2,");
        var b = new Browser();
        string url = Crm + "client_management_weixin_group_delete_band.aspx?sort_id=" + g;
        b.Get(url);
        Assert.Contains("value=\"" + k + "1\"", b.Html);
        Assert.Contains("value=\"" + k + "2\"", b.Html);
        Assert.DoesNotContain(k + "3", b.Html);

        // Filtering by company name within the group keeps only client 2.
        b.Post(url, new() { ["cCompany"] = k + "乙", ["show_row"] = "30" });
        Assert.Contains("value=\"" + k + "2\"", b.Html);
        Assert.DoesNotContain("value=\"" + k + "1\"", b.Html);
    }

    [Fact]
    public void WeixinGroupSave_adds_clients_to_group()
    {
        string k = Key();
        Client(k + "1", k + "甲");
        // Client 2 already belongs to another group, which shows that the new group name is
        // appended and does not overwrite the old one.
        Client(k + "2", k + "乙", 1, "", ",weixin_group", ",N',老群,'");
        Client(k + "3", k + "丙");
        int g = Group(k + "群", "");
        var b = new Browser();
        b.Get(Crm + "iframe_client_management_weixin_group_save.aspx");
        // add_client is a plain comma list, and the group's member list is stored comma-wrapped.
        // Each client's weixin_group gains the group name followed by a comma: "" becomes ",k群,"
        // and ",老群," becomes ",老群,k群,".
        b.Post(Crm + "iframe_client_management_weixin_group_save.aspx", new() { ["sort_id"] = g.ToString(), ["add_client"] = k + "1," + k + "2" });
        Assert.Contains("添加成功！", b.Html);
        Assert.Equal("," + k + "1," + k + "2,", Convert.ToString(Db.Scalar("select template_content from cdm_base_inf where id=" + g)));
        Assert.Equal("," + k + "群,", Col(k + "1", "weixin_group"));
        Assert.Equal(",老群," + k + "群,", Col(k + "2", "weixin_group"));
        Assert.Equal("", Col(k + "3", "weixin_group"));
    }

    [Fact]
    public void WeixinGroupDelete_removes_clients_from_group()
    {
        string k = Key();
        Client(k + "1", k + "甲", 1, "", ",weixin_group", ",N'," + k + "群,'");
        Client(k + "2", k + "乙", 1, "", ",weixin_group", ",N',老群," + k + "群,'");
        int g = Group(k + "群", "," + k + "1," + k + "2,");
        var b = new Browser();
        b.Get(Crm + "iframe_client_management_weixin_group_delete.aspx");
        // Removing client 1 drops it from the member list and drops the group name from its
        // weixin_group, while client 2's memberships stay intact.
        b.Post(Crm + "iframe_client_management_weixin_group_delete.aspx", new() { ["sort_id"] = g.ToString(), ["delete_client"] = k + "1" });
        Assert.Contains("删除成功！", b.Html);
        Assert.Equal("," + k + "2,", Convert.ToString(Db.Scalar("select template_content from cdm_base_inf where id=" + g)));
        Assert.Equal("", Col(k + "1", "weixin_group"));
        Assert.Equal(",老群," + k + "群,", Col(k + "2", "weixin_group"));

        // 删除的编码是另一个成员编码的前缀：另一个成员不受影响
        Db.Exec("update cdm_base_inf set template_content='," + k + "2," + k + "21,' where id=" + g);
        b.Post(Crm + "iframe_client_management_weixin_group_delete.aspx", new() { ["sort_id"] = g.ToString(), ["delete_client"] = k + "2" });
        // Members are matched as whole comma-delimited entries: ",k2,k21," with k2 removed leaves
        // ",k21,".
        Assert.Equal("," + k + "21,", Convert.ToString(Db.Scalar("select template_content from cdm_base_inf where id=" + g)));
    }

    [Fact]
    public void IframeWeixinGroup_fills_parent_with_names_and_codes()
    {
        string k = Key();
        Client(k + "1", k + "甲");
        Client(k + "2", k + "乙");
        int g = Group(k + "群", "," + k + "1," + k + "2,");
        var b = new Browser();
        // The iframe writes into its parent page: the names joined with 、 in member order, and the
        // raw comma-wrapped code list.
        b.Get(Crm + "iframe_client_management_weixin_group.aspx?id=" + g);
        Assert.Contains("parent.document.getElementById('band_client_name').value='" + k + "甲、" + k + "乙';", b.Html);
        Assert.Contains("parent.document.getElementById('band_client').value='," + k + "1," + k + "2,';", b.Html);
    }

    [Fact]
    public void Use_share_and_group_pages_check_id_and_permission_first()
    {
        // A 21-character id, which each id check below rejects with either a length message or an
        // illegal-value message.
        const string tooLong = "123456789012345678901";
        var b = new Browser();
        // Each refusal renders an htm_end block carrying its message.
        void Ends(string url, string message)
        {
            b.Get(url);
            Assert.Contains("<div class=\"htm_end\"", b.Html);
            Assert.Contains(message, b.Html);
        }
        Ends(Crm + "iframe_client_management_weixin_group.aspx", "ID参数传入错误！");
        Ends(Crm + "iframe_client_management_weixin_group.aspx?id=" + tooLong, "ID参数长度传入错误！");
        Ends(Crm + "client_share_save.aspx", "客户ID参数传入错误！");
        Ends(Crm + "client_share_save.aspx?client_id=" + tooLong, "参数非法赋值！");
        Ends(Crm + "client_management_weixin_group_delete_band.aspx", "ID参数传入错误");
        Ends(Crm + "client_assigne_recovery.aspx", "未选择需要回收的客户");
        // These two pages take the group id from the posted sort_id, so the over-long id is sent
        // in the POST body.
        foreach (var page in new[] { "iframe_client_management_weixin_group_save.aspx", "iframe_client_management_weixin_group_delete.aspx" })
        {
            b.Get(Crm + page);
            b.Post(Crm + page, new() { ["sort_id"] = tooLong });
            Assert.Contains("ID参数长度传入错误！", b.Html);
        }

        // A user named nobody lacks rights to these pages and gets the not-authorized text on each
        // one.
        var nobody = new Browser("nobody");
        foreach (var page in new[] { "client_use_management.aspx", "client_share_management.aspx", "client_share_save.aspx?client_id=1", "client_management_weixin_group_delete_band.aspx?sort_id=1" })
        {
            nobody.Get(Crm + page);
            Assert.Contains("你未被授权访问本页面", nobody.Html);
        }
    }
}
