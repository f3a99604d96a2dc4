/*
 * Integration tests for the client legal-representative, shareholder, investment and
 * intellectual-property tabs and their iframe fill pages. They drive the site through Browser and
 * check both the returned HTML and the rows read through Db. Each tab test makes a fresh key with
 * Key(), creates a protected client owned by another user with Client, seeds rows with Seed, and
 * runs the shared AddEditDelete flow. The last two tests check the script the iframe pages write
 * for one row, and the error and permission messages for bad ids or an unpermitted user.
 */
using Xunit;

namespace MIS.Tests;

// 客户的法人代表、股东、投融资、知识产权分页及其 iframe 填表脚本
[Collection("site")]
public class ClientLegalShareholderTabsTests
{
    // 建一个受保护、归属他人的客户，返回 cid；flow 为它的 c_flow_id
    static string Client(string flow)
    {
        // The client is protected (client_protect_status 1) and owned by "i7other". Its company
        // name is flow + "公司", which AddEditDelete later expects to find in belong_client_name.
        Db.Exec($"insert into CRM_client (c_flow_id, cCompany, client_status, client_protect_status, cUsername) values ('{flow}', N'{flow}公司', 1, 1, 'i7other')");
        return Db.Scalar($"select cid from CRM_client where c_flow_id='{flow}'").ToString();
    }

    /// <summary>
    /// "i7" plus the first 10 hex digits of a new GUID, so the rows of different tests and runs do
    /// not share keys.
    /// </summary>
    static string Key() => "i7" + Guid.NewGuid().ToString("N").Substring(0, 10);

    // 新增（含查重）、修改、作废：每次回发后页面弹出提示并转回本页
    static void AddEditDelete(string page, string cid, string flow, string table, string nameCol, string codeCol, string statusCol, string codeField,
                              Dictionary<string, string> add, string name, string dupAlert, string newName)
    {
        // Every POST follows a fresh GET of the page, and all three actions post to the same URL,
        // with submit_str choosing add, edit or delete.
        var b = new Browser();
        string url = $"/MIS/crm/{page}.aspx?client_id={cid}";
        b.Get(url);
        // The list shows only this client's active rows: the seeded "-1" and "-2" appear, while
        // the void row and the other client's row do not.
        Assert.Contains(name + "-1", b.Html);
        Assert.Contains(name + "-2", b.Html);
        Assert.DoesNotContain(name + "-other", b.Html);
        Assert.DoesNotContain(name + "-void", b.Html);

        // The add form is the caller's fields plus the action, the client id and the client flow
        // id.
        var f = new Dictionary<string, string>(add) { ["submit_str"] = "add", ["cid"] = cid, ["belong_client_flow_id"] = flow };
        b.Post(url, f);
        Assert.Contains($"window.self.location='{page}.aspx?client_id={cid}'", b.Html);
        // The two active seeded rows plus the new one make 3.
        Assert.Equal(3, Convert.ToInt32(Db.Scalar($"select count(*) from {table} where belong_client_flow_id='{flow}' and {statusCol}=1")));
        Assert.Equal(flow + "公司", Db.Scalar($"select belong_client_name from {table} where {nameCol}=N'{add[nameCol]}'"));
        // For tabs with a duplicate check, posting the same name again must show the alert and
        // leave the active count at 3. Passing null skips this step.
        if (dupAlert != null)
        {
            b.Get(url);
            b.Post(url, f);
            Assert.Contains(dupAlert, b.Html);
            Assert.Equal(3, Convert.ToInt32(Db.Scalar($"select count(*) from {table} where belong_client_flow_id='{flow}' and {statusCol}=1")));
        }

        b.Get(url);
        // Edit picks the seeded row by its code "-c1" through codeField and renames it.
        b.Post(url, new() { ["submit_str"] = "edit", ["cid"] = cid, [codeField] = name + "-c1", [nameCol] = newName });
        Assert.Equal(newName, Db.Scalar($"select {nameCol} from {table} where {codeCol}='{name}-c1'"));
        b.Get(url);
        b.Post(url, new() { ["submit_str"] = "delete", ["cid"] = cid, [codeField] = name + "-c2" });
        // Delete voids rather than removes: "-c2" keeps its row with status 0, "-c1" stays active,
        // and exactly one mis_action_log entry is written for "-c2".
        Assert.Equal(0, Convert.ToInt32(Db.Scalar($"select {statusCol} from {table} where {codeCol}='{name}-c2'")));
        Assert.Equal(1, Convert.ToInt32(Db.Scalar($"select {statusCol} from {table} where {codeCol}='{name}-c1'")));
        Assert.True(Convert.ToInt32(Db.Scalar($"select count(*) from mis_action_log where source_id='{name}-c2'")) == 1);
    }

    // 给客户 flow 种两条有效、一条作废的记录，另一客户一条
    static void Seed(string table, string cols, string flow, string name, string code, string statusCol, string other)
    {
        // Writes four rows: "-c1" and "-c2" active for flow, "-c3" void for flow, and "-c4" active
        // for other. The single name column in cols gets name plus "-1", "-2", "-void" and
        // "-other".
        Db.Exec($"insert into {table} (belong_client_flow_id, {code}, {cols}, {statusCol}) values ('{flow}', '{name}-c1', N'{name}-1', 1);" +
                $"insert into {table} (belong_client_flow_id, {code}, {cols}, {statusCol}) values ('{flow}', '{name}-c2', N'{name}-2', 1);" +
                $"insert into {table} (belong_client_flow_id, {code}, {cols}, {statusCol}) values ('{flow}', '{name}-c3', N'{name}-void', 0);" +
                $"insert into {table} (belong_client_flow_id, {code}, {cols}, {statusCol}) values ('{other}', '{name}-c4', N'{name}-other', 1)");
    }

    [Fact]
    public void Legal_lists_adds_checks_duplicate_edits_and_voids()
    {
        string k = Key(), cid = Client(k);
        Seed("crm_client_legal_inf", "contact_name", k, k + "L", "contact_flow_id", "contact_status", k + "x");
        AddEditDelete("client_info_edit_legal", cid, k, "crm_client_legal_inf", "contact_name", "contact_flow_id", "contact_status", "contact_code",
            new() { ["contact_name"] = k + "丙", ["contact_mobile"] = "139", ["contact_pic_1"] = "<img src=\"a.jpg\">" }, k + "L", "法人代表：“" + k + "丙”已存在！", k + "新名");
        // The picture field is stored exactly as posted, HTML included.
        Assert.Equal("<img src=\"a.jpg\">", Db.Scalar($"select contact_pic_1 from crm_client_legal_inf where contact_name=N'{k}丙'"));
        var b = new Browser();
        b.Get("/MIS/crm/client_info_edit_legal.aspx?client_id=" + cid);
        Assert.Contains("<tr id=\"s1\"", b.Html);   // 行号从 1 起
        // Cuts out the markup of the first row. Splitting it on "<td" yields one more piece than
        // there are cells, hence the minus one.
        string row = b.Html.Split("<tr id=\"s1\"")[1].Split("</tr>")[0];
        Assert.Equal(9, row.Split("<td").Length - 1);   // 与表头九列对齐，末列为编辑
    }

    [Fact]
    public void Shareholder_lists_adds_checks_duplicate_edits_and_voids()
    {
        string k = Key(), cid = Client(k);
        Seed("crm_client_shareholder_inf", "contact_name", k, k + "S", "contact_flow_id", "contact_status", k + "x");
        AddEditDelete("client_info_edit_shareholder", cid, k, "crm_client_shareholder_inf", "contact_name", "contact_flow_id", "contact_status", "contact_code",
            new() { ["contact_name"] = k + "丁", ["contact_share_proportion"] = "30%", ["contact_pic_2"] = "<p>x</p>" }, k + "S", "股东：“" + k + "丁”已存在！", k + "新股东");
        Assert.Equal("30%", Db.Scalar($"select contact_share_proportion from crm_client_shareholder_inf where contact_name=N'{k}丁'"));
    }

    [Fact]
    public void Investment_lists_adds_edits_and_voids()
    {
        string k = Key(), cid = Client(k);
        Seed("crm_client_investment_inf", "investment_organization", k, k + "I", "investment_flow_id", "investment_status", k + "x");
        AddEditDelete("client_info_edit_investment", cid, k, "crm_client_investment_inf", "investment_organization", "investment_flow_id", "investment_status", "investment_code",
            new() { ["investment_organization"] = k + "红杉", ["investment_type"] = "A轮", ["investment_price"] = "500", ["investment_remark"] = "首轮" }, k + "I", null, k + "新机构");
        // The posted "500" is stored as the decimal 500.
        Assert.Equal(500m, Db.Scalar($"select investment_price from crm_client_investment_inf where investment_organization=N'{k}红杉'"));
        // 列表各值落在各自表头下：编号、序号、投资组织、投资类型、金额、备注
        var b = new Browser();
        b.Get($"/MIS/crm/client_info_edit_investment.aspx?client_id={cid}");
        // In the list, each value is followed by a space before its cell closes, and the price
        // shows two decimals.
        Assert.Matches($"{k}红杉 </td>\\s*<td[^>]*>A轮 </td>\\s*<td[^>]*>500.00 </td>\\s*<td[^>]*>首轮 </td>", b.Html);
    }

    [Fact]
    public void Property_right_lists_adds_edits_and_voids()
    {
        string k = Key(), cid = Client(k);
        Seed("crm_client_property_right_inf", "property_right_type", k, k + "P", "property_right_flow_id", "property_right_status", k + "x");
        AddEditDelete("client_info_edit_property_right", cid, k, "crm_client_property_right_inf", "property_right_type", "property_right_flow_id", "property_right_status", "property_right_code",
            new() { ["property_right_type"] = k + "专利", ["property_right_remark"] = "发明", ["property_right_pic_1"] = "<img src=\"p.jpg\">" }, k + "P", null, k + "商标");
        Assert.Equal("<img src=\"p.jpg\">", Db.Scalar($"select property_right_pic_1 from crm_client_property_right_inf where property_right_type=N'{k}专利'"));
    }

    [Fact]
    public void Iframe_pages_write_the_fill_script_of_their_row()
    {
        string k = Key();
        // These rows are inserted directly, with no owning client; O''Hare is SQL quoting for
        // O'Hare.
        Db.Exec($"insert into crm_client_legal_inf (contact_flow_id, contact_name, contact_tel, contact_address, contact_status) values ('{k}a', N'{k}法人', '010', N'北京', 1);" +
                $"insert into crm_client_legal_inf (contact_flow_id, contact_name, contact_status) values ('{k}b', N'{k}作废', 0);" +
                $"insert into crm_client_shareholder_inf (contact_flow_id, contact_name, contact_share_proportion, contact_address, contact_status) values ('{k}c', N'{k}股东', '30%', N'O''Hare', 1);" +
                $"insert into crm_client_investment_inf (investment_flow_id, investment_organization, investment_type, investment_price, investment_remark, investment_status) values ('{k}d', N'{k}机构', N'A轮', 500, N'首轮', 1);" +
                $"insert into crm_client_property_right_inf (property_right_flow_id, property_right_type, property_right_remark, property_right_pic_1, property_right_status) values ('{k}e', N'{k}专利', N'发明', '<img src=\"p.jpg\">', 1)");
        var b = new Browser();
        b.Get($"/MIS/crm/iframe_client_info_add_legal.aspx?contact_code={k}a");
        Assert.Contains($"getElementById('contact_name').value='{k}法人';", b.Html);
        Assert.Contains("getElementById('contact_address').value='北京';", b.Html);
        b.Get($"/MIS/crm/iframe_client_info_add_legal.aspx?contact_code={k}b");
        // The void row (status 0) yields no script at all.
        Assert.DoesNotContain("<script", b.Html);
        b.Get($"/MIS/crm/iframe_client_info_add_shareholder.aspx?contact_code={k}c");
        Assert.Contains("getElementById('contact_share_proportion').value='30%';", b.Html);
        Assert.Contains("getElementById('contact_address').value='O\\u0027Hare';", b.Html);
        b.Get($"/MIS/crm/iframe_client_info_add_investment.aspx?investment_code={k}d");
        Assert.Contains($"getElementById('investment_organization').value='{k}机构';", b.Html);
        Assert.Contains("getElementById('investment_price').value='500.00';", b.Html);
        b.Get($"/MIS/crm/iframe_client_info_add_property_right.aspx?property_right_code={k}e");
        Assert.Contains($"getElementById('property_right_type').value='{k}专利';", b.Html);
        Assert.Contains("innerHTML+'\\u003cimg src=\\\"p.jpg\\\"\\u003e';", b.Html);
    }

    [Fact]
    public void Pages_refuse_missing_or_too_long_ids_and_users_without_permission()
    {
        string cid = Client(Key());
        var admin = new Browser();
        // A second Browser built with "nobody", which the assertions below expect to get the
        // permission refusal.
        var nobody = new Browser("nobody");
        // Each tuple pairs a tab's page suffix with the noun in its bad-id message; the
        // shareholder page says 股东 where the others say 客户.
        foreach (var (page, what) in new[] { ("legal", "客户"), ("shareholder", "股东"), ("investment", "客户"), ("property_right", "客户") })
        {
            admin.Get($"/MIS/crm/client_info_edit_{page}.aspx");
            Assert.Contains(what + "ID参数传入错误！", admin.Html);
            // A 21-digit client_id is rejected as an illegal value.
            admin.Get($"/MIS/crm/client_info_edit_{page}.aspx?client_id=123456789012345678901");
            Assert.Contains("参数非法赋值！", admin.Html);
            nobody.Get($"/MIS/crm/client_info_edit_{page}.aspx?client_id={cid}");
            Assert.Contains("权限，请先开通101724权限或取消该客户的保护状态！", nobody.Html);
            // The refused page must not render the Repeater1 list.
            Assert.DoesNotContain("Repeater1", nobody.Html);
        }
        foreach (var (page, what) in new[] { ("legal", "法人代表"), ("shareholder", "股东"), ("investment", "投融资"), ("property_right", "知识产权") })
        {
            // Each iframe page opened without its code parameter reports a parameter error that
            // names its tab.
            admin.Get($"/MIS/crm/iframe_client_info_add_{page}.aspx");
            Assert.Contains(what + "参数传入错误！", admin.Html);
        }
    }
}
