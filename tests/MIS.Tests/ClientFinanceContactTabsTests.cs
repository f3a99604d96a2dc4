/*
 * These tests drive the CRM client tabs for finance, rent payment, product binding and contacts
 * through the `Browser` helper, and they check both the rendered HTML and the rows the pages
 * write. Each test creates its own client with a random flow id, so tests in the shared "site"
 * collection never match one another's rows. Every `Submit` in this file follows a `Get` of the
 * same url. Edits and voids are found by ids read back from the database after the adds. The last
 * test walks a table of pages to check their refusal messages for missing, too long or
 * unauthorised ids.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace MIS.Tests;

// 客户的财务状况、租金缴纳、产品绑定、联系人选项卡
[Collection("site")]
public class ClientFinanceContactTabsTests
{
    /// <summary>
    /// All page urls in this class are built from this prefix.
    /// </summary>
    const string Crm = "/MIS/crm/";

    // 新建一个客户，返回 (cid, c_flow_id)
    static (string cid, string code) Client(string owner = "admin", int protect = 0)
    {
        // The code is "i8" plus the first 12 hex digits of a GUID, so 14 characters. Product
        // codes, contact names and lookups in the tests below all derive from it. `owner` goes to
        // cUsername and `protect` to client_protect_status, and the cid is read back by that code.
        string code = "i8" + Guid.NewGuid().ToString("N").Substring(0, 12);
        Db.Exec($"insert into CRM_client (c_flow_id, cCompany, cUsername, client_protect_status) values ('{code}', N'客户{code}', '{owner}', {protect})");
        return (Db.Scalar($"select cid from CRM_client where c_flow_id='{code}'").ToString(), code);
    }

    /// <summary>
    /// Reads one field of the client's key/value rows, where other_flow_id is the key. Numeric
    /// fields are in other_content_n by default, and the tests pass other_content_t for text. The
    /// `?.` lets a missing value come back as null instead of throwing.
    /// </summary>
    static string Other(string code, string key, string col = "other_content_n") =>
        Db.Scalar($"select {col} from crm_client_other_inf where belong_client_flow_id='{code}' and other_flow_id='{key}'")?.ToString();

    [Fact]
    public void Finance_tab_rewrites_its_rows_and_shows_them()
    {
        var (cid, code) = Client();
        // One seeded finance_sales row of 1 lets the first `Get` prove the page shows a stored
        // value before anything is edited.
        Db.Exec($"insert into crm_client_other_inf (belong_client_flow_id, other_flow_id, other_content_n) values ('{code}', 'finance_sales', '1')");
        var b = new Browser();
        string url = Crm + "client_info_edit_finance.aspx?client_id=" + cid;
        b.Get(url);
        Assert.Contains("value=\"1\" maxlength", b.Html);

        b.Submit(url, new() { ["submit_str"] = "edit", ["finance_sales"] = "120", ["finance_profit"] = "30", ["finance_remark"] = "稳定" });
        Assert.Contains("财务状况编辑成功！", b.Html);
        // Exactly 6 rows after one seeded row and three posted fields shows that the save replaces
        // the client's finance rows with a fixed set. It does not append to what was there.
        Assert.Equal(6, Convert.ToInt32(Db.Scalar($"select count(*) from crm_client_other_inf where belong_client_flow_id='{code}'")));
        Assert.Equal("120", Other(code, "finance_sales"));
        Assert.Equal("30", Other(code, "finance_profit"));
        // The remark is text, so it is read from other_content_t and not from the numeric column.
        Assert.Equal("稳定", Other(code, "finance_remark", "other_content_t"));

        b.Get(url);
        Assert.Contains("value=\"120\" maxlength", b.Html);
        Assert.Contains("value=\"稳定\"", b.Html);
    }

    [Fact]
    public void Rent_pay_tab_rewrites_its_rows_and_shows_them()
    {
        var (cid, code) = Client();
        var b = new Browser();
        string url = Crm + "client_info_edit_rent_pay.aspx?client_id=" + cid;
        b.Get(url);
        b.Submit(url, new() { ["submit_str"] = "edit", ["rent_pay_start_time"] = "2026-01-05", ["rent_pay_area"] = "100",
            ["rent_pay_price"] = "3.5", ["rent_pay_type"] = "季付", ["rent_pay_remark"] = "按季" });
        Assert.Contains("租金缴纳编辑成功！", b.Html);
        // Rent pay writes 7 rows. rent_pay_deposit was not posted but is still stored as "0", and
        // the start time is stored as a date in other_content_d.
        Assert.Equal(7, Convert.ToInt32(Db.Scalar($"select count(*) from crm_client_other_inf where belong_client_flow_id='{code}'")));
        Assert.Equal("100", Other(code, "rent_pay_area"));
        Assert.Equal("0", Other(code, "rent_pay_deposit"));
        Assert.Equal("季付", Other(code, "rent_pay_type", "other_content_t"));
        Assert.Equal(new DateTime(2026, 1, 5), (DateTime)Db.Scalar($"select other_content_d from crm_client_other_inf where belong_client_flow_id='{code}' and other_flow_id='rent_pay_start_time'"));

        b.Get(url);
        // Reloading must mark the saved pay type as the selected option, which proves the round
        // trip through the text column.
        Assert.Contains("<option selected=\"selected\" value=\"季付\">", b.Html);
        Assert.Contains("value=\"按季\"", b.Html);
    }

    [Fact]
    public void Product_tab_binds_edits_and_voids_products()
    {
        var (cid, code) = Client();
        // Suffixing the random client code keeps both product codes unique to this test.
        string p1 = code + "a", p2 = code + "b";
        Db.Exec($"insert into scm_product_list (product_code, product_name, product_spec) values ('{p1}', N'螺丝', 'M3');" +
                $"insert into scm_product_list (product_code, product_name, product_spec) values ('{p2}', N'螺母', 'M4')");
        var b = new Browser();
        string url = Crm + "client_info_edit_product.aspx?client_id=" + cid;
        // Binds the two products one after another, and 12.5 checks that a fractional quantity is
        // accepted.
        foreach (var (p, q) in new[] { (p1, "12.5"), (p2, "3") })
        {
            b.Get(url);
            b.Submit(url, new() { ["submit_str"] = "add", ["product_code"] = p, ["demanded_quantity"] = q });
            Assert.Contains("产品绑定信息保存成功！", b.Html);
        }
        b.Get(url);
        // Posting p1 a second time must be refused as already bound rather than adding a second
        // row.
        b.Submit(url, new() { ["submit_str"] = "add", ["product_code"] = p1 });
        Assert.Contains("已绑定！", b.Html);

        // The lookup by product_code alone is unique because the codes carry the random client
        // code.
        string id1 = Db.Scalar($"select id from crm_client_product_inf where product_code='{p1}'").ToString();
        string id2 = Db.Scalar($"select id from crm_client_product_inf where product_code='{p2}'").ToString();
        b.Get(url);
        Assert.Contains("<td>" + p1 + "</td>", b.Html);
        Assert.Contains("<td>螺母</td>", b.Html);
        b.Submit(url, new() { ["submit_str"] = "edit", ["id"] = id1, ["product_code"] = p1, ["demanded_quantity"] = "20" });
        Assert.Contains("绑定产品信息编辑成功！", b.Html);
        b.Get(url);
        b.Submit(url, new() { ["submit_str"] = "delete", ["id"] = id2, ["product_code"] = p2 });
        Assert.Contains("作废绑定产品成功！", b.Html);

        Assert.Equal(20m, (decimal)Db.Scalar($"select demanded_quantity from crm_client_product_inf where id={id1}"));
        // Voiding sets bind_status to 4 but keeps the row, so the client still has 2 binding rows.
        // The list below must hide the voided one.
        Assert.Equal(4, Convert.ToInt32(Db.Scalar($"select bind_status from crm_client_product_inf where id={id2}")));
        Assert.Equal(2, Convert.ToInt32(Db.Scalar($"select count(*) from crm_client_product_inf where belong_client_flow_id='{code}'")));
        b.Get(url);
        Assert.Contains("<td>" + p1 + "</td>", b.Html);
        Assert.DoesNotContain("<td>" + p2 + "</td>", b.Html);
    }

    // 两条绑定、一条作废、一条别的客户的：查看页只列前两条；iframe 页为绑定的那条写脚本
    [Fact]
    public void Product_view_lists_bound_products_and_iframe_fills_one()
    {
        var (cid, code) = Client();
        // A second client supplies a bound row that must not show on the first client's page.
        var (_, other) = Client();
        // Only {code}a gets a product master row. {code}b has none and is still expected in the
        // list, {code}c is voided with status 4, and {code}d belongs to the other client.
        Db.Exec($"insert into scm_product_list (product_code, product_name, product_spec, product_unit) values ('{code}a', N'螺丝', 'M3', N'个');" +
                $"insert into crm_client_product_inf (belong_client_flow_id, product_code, demanded_quantity, bind_status) values ('{code}', '{code}a', 12.5, 0);" +
                $"insert into crm_client_product_inf (belong_client_flow_id, product_code, demanded_quantity, bind_status) values ('{code}', '{code}b', 3, 0);" +
                $"insert into crm_client_product_inf (belong_client_flow_id, product_code, demanded_quantity, bind_status) values ('{code}', '{code}c', 1, 4);" +
                $"insert into crm_client_product_inf (belong_client_flow_id, product_code, demanded_quantity, bind_status) values ('{other}', '{other}d', 1, 0)");
        var b = new Browser();
        b.Get(Crm + "client_info_view_product.aspx?client_id=" + cid);
        Assert.Contains(">" + code + "a</td>", b.Html);
        Assert.Contains(">螺丝</td>", b.Html);
        // 每行和表头一样 10 格，物料编码在第 4 格
        var row = Regex.Match(b.Html, "<tr id=\"s\\d+\"[^>]*>(.*?)</tr>", RegexOptions.Singleline).Groups[1].Value;
        Assert.Equal(10, Regex.Matches(row, "<td").Count);
        // Index 3 is the fourth cell, where the product code must sit.
        Assert.Contains(">" + code + "a</td>", Regex.Matches(row, "<td[^>]*>.*?</td>")[3].Value);
        Assert.Contains(">12.5</td>", b.Html);
        Assert.Contains(">" + code + "b</td>", b.Html);
        Assert.DoesNotContain(code + "c", b.Html);
        Assert.DoesNotContain(other + "d", b.Html);
        // A value of 2 is expected in the page, matching the two bound rows.
        Assert.Contains("value=\"2\"", b.Html);

        string id = Db.Scalar($"select id from crm_client_product_inf where product_code='{code}a'").ToString();
        // The iframe page takes a binding row id and writes script that fills the parent form. For
        // the voided row it writes no script at all.
        b.Get(Crm + "iframe_client_info_add_product.aspx?id=" + id);
        Assert.Contains("parent.document.getElementById('product_code').value='" + code + "a';", b.Html);
        Assert.Contains("parent.document.getElementById('product_name').value='螺丝';", b.Html);
        Assert.Contains("parent.document.getElementById('demanded_quantity').value='12.5';", b.Html);
        string voided = Db.Scalar($"select id from crm_client_product_inf where product_code='{code}c'").ToString();
        b.Get(Crm + "iframe_client_info_add_product.aspx?id=" + voided);
        Assert.DoesNotContain("<script", b.Html);
    }

    // 添加两个联系人、编辑一个、作废一个：列表只剩有效的；url 为 065 或 068 的页面
    void Contacts_add_edit_void(string url, string code)
    {
        // One browser serves the whole add, edit and void sequence against the given url.
        var b = new Browser();
        foreach (var name in new[] { code + "甲", code + "乙" })
        {
            b.Get(url);
            // The mobile number is "138" plus the name length. The 14-character code plus one
            // character gives 15, so "13815".
            b.Submit(url, new() { ["submit_str"] = "add", ["contact_name"] = name, ["contact_mobile"] = "138" + name.Length, ["contact_birthday"] = "1980-02-03" });
            Assert.Contains("客户联系人信息保存成功！", b.Html);
        }
        // Lookups by name are unique because every name starts with the random client code.
        string f1 = Db.Scalar($"select contact_flow_id from cdm_client_contact_inf where contact_name='{code}甲'").ToString();
        string f2 = Db.Scalar($"select contact_flow_id from cdm_client_contact_inf where contact_name='{code}乙'").ToString();
        b.Get(url);
        Assert.Contains(code + "甲</td>", b.Html);
        Assert.Contains(code + "乙</td>", b.Html);
        // The edit is keyed by contact_code, which holds the contact's flow id. It renames 甲 to 丙
        // and sets the msn and tel fields.
        b.Submit(url, new() { ["submit_str"] = "edit", ["contact_code"] = f1, ["contact_name"] = code + "丙", ["contact_msn"] = "msn1", ["contact_tel"] = "0571" });
        Assert.Contains("客户联系人信息编辑成功！", b.Html);
        b.Get(url);
        b.Submit(url, new() { ["submit_str"] = "delete", ["contact_code"] = f2 });
        Assert.Contains("客户联系人信息删除成功！", b.Html);

        Assert.Equal("0571", Db.Scalar($"select contact_tel from cdm_client_contact_inf where contact_flow_id='{f1}'"));
        Assert.Equal("msn1", Db.Scalar($"select contact_msn from cdm_client_contact_inf where contact_flow_id='{f1}'"));
        // Delete sets contact_status to 0 and keeps the row, and the list below must then leave it
        // out.
        Assert.Equal(0, Convert.ToInt32(Db.Scalar($"select contact_status from cdm_client_contact_inf where contact_flow_id='{f2}'")));
        b.Get(url);
        Assert.Contains(code + "丙</td>", b.Html);
        Assert.DoesNotContain(code + "乙", b.Html);
    }

    [Fact]
    public void Add_contact_page_adds_edits_and_voids_contacts()
    {
        var (_, code) = Client();
        // This page is keyed by the client's flow id through client_code.
        Contacts_add_edit_void(Crm + "client_info_add_contact.aspx?client_code=" + code, code);
    }

    [Fact]
    public void Edit_contact_page_adds_edits_and_voids_contacts()
    {
        var (cid, code) = Client();
        // This page is keyed by the numeric cid through client_id, but it runs the same sequence.
        Contacts_add_edit_void(Crm + "client_info_edit_contact.aspx?client_id=" + cid, code);
    }

    [Fact]
    public void Contact_iframe_fills_the_parent_with_one_active_contact()
    {
        string f = "i8" + Guid.NewGuid().ToString("N").Substring(0, 12);
        // Row {f}1 is active and row {f}2 has status 0. The doubled quote in the SQL literal
        // stores a single apostrophe.
        Db.Exec($"insert into cdm_client_contact_inf (contact_flow_id, contact_name, contact_mobile, city_all_name, contact_status) values ('{f}1', N'赵六', '139', N'Shaanxi Xi''an', 1);" +
                $"insert into cdm_client_contact_inf (contact_flow_id, contact_name, contact_status) values ('{f}2', N'钱七', 0)");
        var b = new Browser();
        b.Get(Crm + "iframe_client_info_add_contact.aspx?contact_code=" + f + "1");
        Assert.Contains("parent.document.getElementById('contact_name').value='赵六';", b.Html);
        Assert.Contains("parent.document.getElementById('contact_mobile').value='139';", b.Html);
        Assert.Contains("parent.document.getElementById('city_all_name').value='Shaanxi Xi\\u0027an';", b.Html);
        b.Get(Crm + "iframe_client_info_add_contact.aspx?contact_code=" + f + "2");
        Assert.DoesNotContain("<script", b.Html);
    }

    [Fact]
    public void Pages_refuse_missing_or_long_ids_and_users_without_permission()
    {
        // 21 characters, which is long enough to hit each page's length check.
        string longId = new string('1', 21);
        var b = new Browser();
        // Each entry gives the page, its query key, the message when the key is missing and the
        // message when it is too long. A null skips the length check for that page.
        foreach (var (page, key, missing, tooLong) in new[] {
            ("client_info_edit_finance.aspx", "client_id", "客户ID参数传入错误！", "参数非法赋值！"),
            ("client_info_edit_rent_pay.aspx", "client_id", "客户ID参数传入错误！", "参数非法赋值！"),
            ("client_info_edit_product.aspx", "client_id", "未保存客户基本信息，请先保存客户基本信息！", "参数非法赋值！"),
            ("client_info_view_product.aspx", "client_id", "客户ID参数传入错误！", "参数非法赋值！"),
            ("client_info_edit_contact.aspx", "client_id", "客户ID参数传入错误！", "参数非法赋值！"),
            ("iframe_client_info_add_product.aspx", "id", "产品参数传入错误！", "产品参数传入错误！"),
            ("client_info_add_contact.aspx", "client_code", "未保存客户基本信息，请先保存客户基本信息！", null),
            ("iframe_client_info_add_contact.aspx", "contact_code", "联系人参数传入错误！", null) })
        {
            b.Get(Crm + page);
            // Each refusal still renders a page that contains the htm_end block.
            Assert.Contains("<div class=\"htm_end\"", b.Html);
            Assert.Contains(missing, b.Html);
            if (tooLong == null) continue;
            b.Get(Crm + page + "?" + key + "=" + longId);
            Assert.Contains(tooLong, b.Html);
        }

        // 受保护的客户（拥有人不在 userinf 里）：无 101724 的用户看不到
        var (cid, code) = Client("i8owner", 1);
        var nobody = new Browser("nobody");
        foreach (var page in new[] { "client_info_edit_finance.aspx", "client_info_edit_rent_pay.aspx", "client_info_edit_product.aspx", "client_info_view_product.aspx", "client_info_edit_contact.aspx" })
        {
            nobody.Get(Crm + page + "?client_id=" + cid);
            Assert.Contains("无查看该客户权限，请先开通101724权限或取消该客户的保护状态！", nobody.Html);
        }
        nobody.Get(Crm + "client_info_add_contact.aspx?client_code=" + code);
        // The add-contact page, keyed by client_code, refuses with a page-level authorisation
        // message instead of the client-protection one.
        Assert.Contains("你未被授权访问本页面，如有需要请联系你的主管领导解决！19.101722", nobody.Html);

        // 产品页先取用户岗位再查看权限：岗位不在客户拥有人之上的用户看不到 admin 的受保护客户
        var (adminCid, _) = Client("admin", 1);
        // The user i8low gets position code 0199 and an empty assist position, and that position
        // is checked against admin's.
        Db.Exec("insert into userinf_view (username, name, position_all_code, assist_position_all_code) values ('i8low', N'下属', '0199', '')");
        var low = new Browser("i8low");
        low.Get(Crm + "client_info_edit_product.aspx?client_id=" + adminCid);
        Assert.Contains("无查看该客户权限", low.Html);
    }
}
