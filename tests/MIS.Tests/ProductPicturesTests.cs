/*
 * Exercises the product admin pages under /MIS/new_drp/: the product list, the product picture and
 * shop-page editor, slideshow pictures, order categories with their hidden clients and areas, and
 * per-group pinned products. Tests seed rows with i11-prefixed codes, drive the pages through
 * Browser and read the database back. Picture uploads build a BMP in memory and post it as
 * multipart form data with the page's hidden ASP.NET fields, then read the width stored in the
 * saved file to see whether the page shrank it. Only the slideshow test restores shared settings;
 * the others rely on their unique codes.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace MIS.Tests;

// 产品列表、产品图片、首页滑动图、下单类别、置顶产品（后台）
[Collection("site")]
public class ProductPicturesTests
{
    /// <summary>
    /// Every page under test lives under this path.
    /// </summary>
    const string P = "/MIS/new_drp/";
    /// <summary>
    /// Folder the site writes uploaded images to; SavedWidth reads files back from here.
    /// </summary>
    static readonly string ImageDir = Path.Combine(SiteFixture.RepoDir, "site", "Files", "upload", "image");

    // 宽 width、高 2 的 24 位 BMP 图片
    static byte[] Bmp(int width)
    {
        // Each pixel row is width*3 bytes padded up to a multiple of 4: width 5 gives 15 then 16,
        // width 400 gives 1200 unchanged; the file is a 54-byte header plus two such rows.
        int row = (width * 3 + 3) / 4 * 4, size = 54 + row * 2;
        var b = new byte[size];
        b[0] = (byte)'B'; b[1] = (byte)'M';
        // Header fields go at fixed offsets: file size at 2, pixel data offset at 10, info header
        // size 40 at 14, width at 18, height 2 at 22, one plane at 26 and 24 bits per pixel at 28.
        BitConverter.GetBytes(size).CopyTo(b, 2);
        BitConverter.GetBytes(54).CopyTo(b, 10);
        BitConverter.GetBytes(40).CopyTo(b, 14);
        BitConverter.GetBytes(width).CopyTo(b, 18);
        BitConverter.GetBytes(2).CopyTo(b, 22);
        BitConverter.GetBytes((short)1).CopyTo(b, 26);
        BitConverter.GetBytes((short)24).CopyTo(b, 28);
        // Every pixel byte is the same mid value; only the dimensions matter to the tests.
        for (int i = 54; i < size; i++) b[i] = 0x80;
        return b;
    }

    // 存在 site/Files/upload/image/ 下的图片的宽度（BMP 头）
    static int SavedWidth(string name) => BitConverter.ToInt32(File.ReadAllBytes(Path.Combine(ImageDir, name)), 18);

    // 像浏览器那样以 multipart/form-data 回发上次取回的页面（带隐藏字段）并上传一个文件
    static void Upload(Browser b, string url, Dictionary<string, string> fields, string fileField, byte[] file)
    {
        // The form starts with the page's hidden fields whose names begin with two underscores,
        // copied from b.Html and HTML-decoded since they sit in value attributes, so the post
        // reads as a postback of that page.
        var form = new MultipartFormDataContent();
        foreach (Match m in Regex.Matches(b.Html, "<input type=\"hidden\" name=\"(__[A-Z]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
            form.Add(new StringContent(WebUtility.HtmlDecode(m.Groups[2].Value)), m.Groups[1].Value);
        // fields usually carries the upload button's name, which picks the handler the page runs.
        foreach (var f in fields) form.Add(new StringContent(f.Value), f.Key);
        var content = new ByteArrayContent(file);
        content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("image/bmp");
        // The file name is fixed; the tests expect saved names of 16 hex digits plus .bmp, so the
        // page does not keep this name.
        form.Add(content, fileField, "i11.bmp");
        // A separate HttpClient sends the body with cookies turned off and an explicit Cookie
        // header naming admin, so uploads run as admin whatever user b was created for.
        using var http = new HttpClient(new HttpClientHandler { UseCookies = false }) { BaseAddress = new Uri(SiteFixture.Root) };
        http.DefaultRequestHeaders.Add("Cookie", "oabusyusername=admin");
        // The response replaces b.Html so the following assertions and regexes see the page as it
        // stands after the upload.
        b.Html = http.PostAsync(url, form).Result.Content.ReadAsStringAsync().Result;
    }

    /// <summary>
    /// Gives null when the scalar is null, which lets callers record a setting that does not exist.
    /// </summary>
    static string Str(string sql) => Db.Scalar(sql)?.ToString();

    /// <summary>
    /// Looks up the identity id of the category with the given Y_InterID, the form the pages' id
    /// and sort_id parameters take.
    /// </summary>
    static int SortId(string key) => Convert.ToInt32(Db.Scalar("select id from scm_product_sort where Y_InterID='" + key + "'"));

    static void SeedSort(string key, string itemClass, int showing, string clients = "")
    {
        // key fills both interior id fields and, with 名 appended, the full name the pages show;
        // itemClass decides which lists include the category, showing sets y_showing, and clients
        // goes into content_ntext_2 as a comma-wrapped list.
        Db.Exec("insert into scm_product_sort (Y_shortInterID,Y_InterID,y_fullname,Y_ItemClassID,y_sortname,Y_Level,Y_using,Y_deleted,y_showing,content_ntext_2) " +
                $"values ('{key}','{key}',N'{key}名','{itemClass}',N'成品',1,0,0,{showing},'{clients}')");
    }

    static void SeedProduct(string code, string name, string sortInner = "")
    {
        // Products go into sort '02' with cost 12.5, sale price 20 and sort_num 1; sortInner
        // defaults to empty.
        Db.Exec("insert into scm_product_list (product_code,product_name,product_sort,sort_inner_id,product_spec,product_unit,reference_cost_price,reference_sale_price,sort_num) " +
                $"values ('{code}',N'{name}','02','{sortInner}','S-{code}',N'箱',12.5,20,1)");
    }

    [Fact]
    public void ProductListManagement_lists_products_with_pictures_and_filters()
    {
        SeedProduct("i11lm-p1", "i11列表甲");
        SeedProduct("i11lm-p2", "i11列表乙");
        // Only p1 gets a picture row: content_3 is the thumbnail the list shows, alongside a
        // promotion remark.
        Db.Exec("insert into drp_weixin_product_list (product_code,content_0,content_3,promotion_remark) values ('i11lm-p1','i11lm-big.jpg','i11lm-small.jpg',N'买二送一')");
        var b = new Browser();
        string url = P + "product_list_management.aspx";
        b.Get(url);
        Assert.Contains("共", b.Html);
        // product_code "i11lm-" matches both seeded codes, so the code filter is a partial match.
        b.Post(url, new() { ["product_sort"] = "02", ["product_code"] = "i11lm-", ["show_row"] = "30" });
        Assert.Contains("i11列表甲", b.Html);
        Assert.Contains("i11列表乙", b.Html);
        Assert.Contains("src=\"/Files/upload/image/i11lm-small.jpg\"", b.Html);
        Assert.Contains("买二送一", b.Html);
        // The reference cost 12.5 appears as its own table cell for admin.
        Assert.Contains(">12.5</td>", b.Html);

        b.Post(url, new() { ["product_sort"] = "02", ["product_code"] = "i11lm-p2", ["show_row"] = "30" });
        Assert.Contains("i11列表乙", b.Html);
        Assert.DoesNotContain("i11列表甲", b.Html);

        // 每页 1 条，翻到第 2 页
        Db.Exec("update scm_product_list set sort_num=2 where product_code='i11lm-p2'");
        b.Post(url, new() { ["product_sort"] = "02", ["product_code"] = "i11lm-", ["show_row"] = "1" });
        Assert.Contains("i11列表甲", b.Html);
        Assert.DoesNotContain("i11列表乙", b.Html);
        // Posting __EVENTTARGET AspNetPager1 with argument 2 asks the pager for page 2 under the
        // same filter.
        b.Post(url, new() { ["product_sort"] = "02", ["product_code"] = "i11lm-", ["show_row"] = "1", ["__EVENTTARGET"] = "AspNetPager1", ["__EVENTARGUMENT"] = "2" });
        Assert.Contains("i11列表乙", b.Html);
        Assert.DoesNotContain("i11列表甲", b.Html);

        // 没有 19.101932 的用户看不到价格
        Db.Exec("insert into popedom_user (username,position_inner_id,Y_InterID,popedom) values ('i11noprice','','23.102149',1)");
        var c = new Browser("i11noprice");
        c.Get(url);
        c.Post(url, new() { ["product_sort"] = "02", ["product_code"] = "i11lm-p1", ["show_row"] = "30" });
        Assert.Contains("i11列表甲", c.Html);
        Assert.DoesNotContain(">12.5</td>", c.Html);
    }

    [Fact]
    public void ProductListInfEdit_uploads_picture_and_saves_shop_page()
    {
        SeedProduct("i11ed-p1", "i11编辑甲");
        SeedProduct("i11ed-p2", "i11编辑乙");
        Db.Exec("insert into cdm_base_inf (sort_name,sort_level,sort_number,sort_content_name) values (N'微信群发群组',2,1,'i11ed-g1');" +
                "insert into cdm_base_inf (sort_name,sort_level,sort_number,sort_content_name) values (N'微信群发群组',2,2,'i11ed-g2')");
        var b = new Browser();
        string url = P + "product_list_inf_edit.aspx?choose_code=i11ed-p1";
        b.Get(url);
        Assert.Contains("value=\"i11编辑甲\"", b.Html);

        // 列表缩略图：宽 400 超过 300，另存 300 宽的缩略图
        Upload(b, url, new() { ["btn_upload4"] = "上传" }, "pic_upload4", Bmp(400));
        // After the upload, content_3 names the new file; the 400-wide input was saved 300 wide.
        string small = Str("select content_3 from drp_weixin_product_list where product_code='i11ed-p1'");
        Assert.EndsWith(".bmp", small);
        Assert.Equal(300, SavedWidth(small));
        // The upload response already shows the new thumbnail in pic4.
        Assert.Matches("id=\"pic4\" src=\"/Files/upload/image/[0-9a-f]{16}\\.bmp\"", b.Html);

        // Reloaded so b.Html is the edit page again before the edit post.
        b.Get(url);
        var form = new Dictionary<string, string>
        {
            ["submit_str"] = "edit", ["choose_code"] = "i11ed-p1", ["sort_num"] = "7", ["reference_sale_price"] = "33.5",
            ["promotion_remark"] = "满十箱送一箱", ["promotion_type"] = "1", ["promotion_sale_quantity"] = "10",
            ["promotion_product_code"] = "i11ed-p2", ["promotion_product_name"] = "i11编辑乙", ["promotion_quantity"] = "1",
            ["cInfo"] = "<p>产品说明</p>",
        };
        // Copies the page's group price fields (row count, group name and current price per row)
        // into the form, since the page renders one row per 微信群发群组 entry in the base table and
        // their numbering depends on what that table holds.
        foreach (Match m in Regex.Matches(b.Html, "name=\"(weixin_sort_count|sort_content_name_\\d+|weixin_product_price_\\d+)\" id=\"[^\"]*\" (?:type=\"[a-z]+\" )?value=\"([^\"]*)\""))
            form[m.Groups[1].Value] = m.Groups[2].Value;
        // Sets each row's price by the group name it shows: the single digit after i11ed-g picks
        // 30 for g1 and 31 for g2.
        foreach (Match m in Regex.Matches(b.Html, "name=\"sort_content_name_(\\d+)\" id=\"[^\"]*\" value=\"i11ed-g(\\d)\""))
            form["weixin_product_price_" + m.Groups[1].Value] = m.Groups[2].Value == "1" ? "30" : "31";
        b.Post(url, form);
        Assert.Contains("产品图文信息编辑成功！", b.Html);
        Assert.Contains("product_list_inf_edit.aspx?choose_code=i11ed-p1", b.Html);

        // The edit keeps the uploaded thumbnail in content_3 and stores the remark, the info HTML,
        // the promotion type and the gift product.
        Assert.Equal("满十箱送一箱|<p>产品说明</p>|1|i11ed-p2|" + small, Str("select promotion_remark+'|'+content_ntext_0+'|'+promotion_type+'|'+promotion_product_code+'|'+content_3 from drp_weixin_product_list where product_code='i11ed-p1'"));
        Assert.Equal(7m, Convert.ToDecimal(Db.Scalar("select sort_num from scm_product_list where product_code='i11ed-p1'")));
        Assert.Equal(33.5m, Convert.ToDecimal(Db.Scalar("select reference_sale_price from scm_product_list where product_code='i11ed-p1'")));
        Assert.Equal(30m, Convert.ToDecimal(Db.Scalar("select weixin_product_price from drp_weixin_product_price where product_code='i11ed-p1' and weixin_group='i11ed-g1'")));
        Assert.Equal(31m, Convert.ToDecimal(Db.Scalar("select weixin_product_price from drp_weixin_product_price where product_code='i11ed-p1' and weixin_group='i11ed-g2'")));
        // Still one picture row for p1, so saving updates it; p2, the gift product, keeps its own
        // sort_num; and one action-log row by admin is written.
        Assert.Equal(1, Convert.ToInt32(Db.Scalar("select count(*) from drp_weixin_product_list where product_code='i11ed-p1'")));
        Assert.Equal(0, Convert.ToInt32(Db.Scalar("select count(*) from scm_product_list where product_code='i11ed-p2' and sort_num=7")));
        Assert.Equal(1, Convert.ToInt32(Db.Scalar("select count(*) from mis_action_log where source_id='i11ed-p1' and inputor='admin'")));
    }

    [Fact]
    public void ProductListUploadPic_uploads_and_deletes_slideshow_pictures()
    {
        // Saves the current slideshow settings for slots 9 and 10 so finally can put them back;
        // null means the row did not exist.
        string before9 = Str("select content_ntext_0 from drp_weixin_system_setup where menu_name='frist_pic_9'");
        string before10 = Str("select content_ntext_0 from drp_weixin_system_setup where menu_name='frist_pic_10'");
        try
        {
            var b = new Browser();
            string url = P + "product_list_upload_pic.aspx";
            b.Get(url);
            // 宽 800 超过 768，存 768 宽的缩略图
            Upload(b, url, new() { ["btn_upload9"] = "上传" }, "pic_upload9", Bmp(800));
            string pic9 = Str("select content_ntext_0 from drp_weixin_system_setup where menu_name='frist_pic_9'");
            Assert.Equal(768, SavedWidth(pic9));
            // A 100-wide image is under the limit and is stored at its own width, not enlarged.
            Upload(b, url, new() { ["btn_upload10"] = "上传" }, "pic_upload10", Bmp(100));
            string pic10 = Str("select content_ntext_0 from drp_weixin_system_setup where menu_name='frist_pic_10'");
            Assert.Equal(100, SavedWidth(pic10));
            b.Get(url);
            Assert.Contains("id=\"pic9\" src=\"/Files/upload/image/" + pic9 + "\"", b.Html);
            Assert.Contains("id=\"pic10\" src=\"/Files/upload/image/" + pic10 + "\"", b.Html);

            // Deleting slot 9 removes its settings row and redirects back, leaving slot 10 as it
            // was.
            b.Post(url, new() { ["btn_delete9"] = "删除" });
            Assert.Contains("window.self.location='product_list_upload_pic.aspx'", b.Html);
            Assert.Equal(0, Convert.ToInt32(Db.Scalar("select count(*) from drp_weixin_system_setup where menu_name='frist_pic_9'")));
            Assert.Equal(pic10, Str("select content_ntext_0 from drp_weixin_system_setup where menu_name='frist_pic_10'"));
        }
        finally
        {
            // Clears both slots, then reinserts only the values that existed before the test.
            Db.Exec("delete from drp_weixin_system_setup where menu_name in ('frist_pic_9','frist_pic_10')");
            if (before9 != null) Db.Exec("insert into drp_weixin_system_setup (menu_name,content_ntext_0) values ('frist_pic_9','" + before9 + "')");
            if (before10 != null) Db.Exec("insert into drp_weixin_system_setup (menu_name,content_ntext_0) values ('frist_pic_10','" + before10 + "')");
        }
    }

    [Fact]
    public void OutOrderProductSortSetup_lists_categories_and_uploads_picture()
    {
        // a and b are a shown and a hidden category of class 02; c is class 03, which this page
        // does not list.
        SeedSort("i11ss-a", "02", 1);
        SeedSort("i11ss-b", "02", 0);
        SeedSort("i11ss-c", "03", 1);
        var b = new Browser();
        string url = P + "out_order_product_sort_setup.aspx";
        b.Get(url);
        Assert.Contains("i11ss-a名", b.Html);
        Assert.Contains("i11ss-b名", b.Html);
        Assert.DoesNotContain("i11ss-c名", b.Html);
        // The checkbox is checked for y_showing 1; for 0 the page leaves an empty attribute slot,
        // hence the two spaces.
        Assert.Matches("value=\"" + SortId("i11ss-a") + "\" checked />", b.Html);
        Assert.Matches("value=\"" + SortId("i11ss-b") + "\"  />", b.Html);

        // 宽 300 超过 200，存 200 宽的缩略图
        Upload(b, url, new() { ["sort_id"] = SortId("i11ss-b").ToString(), ["btn_upload"] = "上传" }, "pic_upload", Bmp(300));
        string pic = Str("select content_ntext_0 from scm_product_sort where Y_InterID='i11ss-b'");
        Assert.Equal(200, SavedWidth(pic));
        Assert.Matches("src=\"/Files/upload/image/[0-9a-f]{16}\\.bmp\" id=\"pic\"", b.Html);
        // The other category's picture column stays empty.
        Assert.Equal("", Str("select isnull(content_ntext_0,'') from scm_product_sort where Y_InterID='i11ss-a'"));
    }

    [Fact]
    public void IframeSortPicShowing_sets_shown_flag()
    {
        SeedSort("i11sh-a", "02", 1);
        SeedSort("i11sh-b", "02", 0);
        var b = new Browser();
        // showing_value false sets y_showing to 0 and true sets it to 1, each only on the category
        // named by id.
        b.Get(P + "iframe_product_list_upload_sort_pic_showing.aspx?id=" + SortId("i11sh-a") + "&showing_value=false");
        b.Get(P + "iframe_product_list_upload_sort_pic_showing.aspx?id=" + SortId("i11sh-b") + "&showing_value=true");
        Assert.Equal("0", Str("select y_showing from scm_product_sort where Y_InterID='i11sh-a'"));
        Assert.Equal("1", Str("select y_showing from scm_product_sort where Y_InterID='i11sh-b'"));
    }

    [Fact]
    public void IframeSortPicInf_fills_parent_with_category()
    {
        // Two clients are bound; c3 exists in CRM_client but is not bound.
        SeedSort("i11in-a", "02", 1, ",i11in-c1,i11in-c2,");
        Db.Exec("update scm_product_sort set content_ntext_0='i11in.png',content_ntext_1=',440100,',content_ntext_1_bak=N'广州' where Y_InterID='i11in-a'");
        Db.Exec("insert into CRM_client (c_flow_id,cCompany) values ('i11in-c1',N'甲公司');insert into CRM_client (c_flow_id,cCompany) values ('i11in-c2',N'乙公司');" +
                "insert into CRM_client (c_flow_id,cCompany) values ('i11in-c3',N'丙公司')");
        var b = new Browser();
        // The page answers with script that writes the category's fields into the parent form's
        // inputs.
        b.Get(P + "iframe_product_list_upload_sort_pic_inf.aspx?id=" + SortId("i11in-a"));
        Assert.Contains("getElementById('Y_InterID').value='i11in-a';", b.Html);
        Assert.Contains("getElementById('y_fullname').value='i11in-a名';", b.Html);
        Assert.Contains("getElementById('area_all_code').value=',440100,';", b.Html);
        Assert.Contains("getElementById('area_all_name').value='广州';", b.Html);
        Assert.Contains("getElementById('band_client').value=',i11in-c1,i11in-c2,';", b.Html);
        // Bound client ids are turned into company names from CRM_client and joined with 、, so
        // c3's name must not appear.
        Assert.Contains("getElementById('band_client_name').value='甲公司、乙公司';", b.Html);
        Assert.Contains("getElementById('pic').src='/Files/upload/image/i11in.png';", b.Html);
    }

    [Fact]
    public void IframeClientSave_adds_hidden_clients()
    {
        SeedSort("i11cs-a", "02", 1, ",i11c1,");
        SeedSort("i11cs-b", "02", 1);
        var b = new Browser();
        b.Get(P + "iframe_out_order_product_client_save.aspx");
        // add_client is appended to the existing list: ",i11c1," plus "i11c2,i11c3" becomes
        // ",i11c1,i11c2,i11c3,", and for b's empty list "i11c4" becomes ",i11c4,".
        b.Post(P + "iframe_out_order_product_client_save.aspx", new() { ["sort_id"] = SortId("i11cs-a").ToString(), ["add_client"] = "i11c2,i11c3" });
        Assert.Contains("alert('添加成功！');parent.location.href='out_order_product_sort_setup.aspx';", b.Html);
        b.Post(P + "iframe_out_order_product_client_save.aspx", new() { ["sort_id"] = SortId("i11cs-b").ToString(), ["add_client"] = "i11c4" });
        Assert.Equal(",i11c1,i11c2,i11c3,", Str("select content_ntext_2 from scm_product_sort where Y_InterID='i11cs-a'"));
        Assert.Equal(",i11c4,", Str("select content_ntext_2 from scm_product_sort where Y_InterID='i11cs-b'"));
    }

    [Fact]
    public void IframeClientDeleteSave_removes_hidden_clients()
    {
        SeedSort("i11cd-a", "02", 1, ",i11c1,i11c2,i11c3,");
        SeedSort("i11cd-b", "02", 1, ",i11c2,");
        var b = new Browser();
        b.Get(P + "iframe_out_order_product_client_delete_save.aspx");
        // Each id in delete_client is taken out of a's list only: ",i11c1,i11c2,i11c3," minus
        // i11c2 and i11c3 leaves ",i11c1,", while b's own i11c2 survives.
        b.Post(P + "iframe_out_order_product_client_delete_save.aspx", new() { ["sort_id"] = SortId("i11cd-a").ToString(), ["delete_client"] = ",i11c2,i11c3," });
        Assert.Contains("alert('删除成功！');parent.location.href='out_order_product_sort_setup.aspx';", b.Html);
        Assert.Equal(",i11c1,", Str("select content_ntext_2 from scm_product_sort where Y_InterID='i11cd-a'"));
        Assert.Equal(",i11c2,", Str("select content_ntext_2 from scm_product_sort where Y_InterID='i11cd-b'"));
    }

    [Fact]
    public void IframeAreaSave_sets_and_clears_hidden_areas()
    {
        SeedSort("i11ar-a", "02", 1);
        SeedSort("i11ar-b", "02", 1);
        Db.Exec("update scm_product_sort set content_ntext_1=',110000,',content_ntext_1_bak=N'北京' where Y_InterID='i11ar-b'");
        var b = new Browser();
        string url = P + "iframe_out_order_product_area_save.aspx";
        b.Get(url);
        // Codes and names are stored as posted in content_ntext_1 and content_ntext_1_bak.
        b.Post(url, new() { ["sort_id"] = SortId("i11ar-a").ToString(), ["area_all_code"] = ",440100,310000,", ["area_all_name"] = "广州、上海" });
        Assert.Contains("parent.location.href='out_order_product_sort_setup.aspx';", b.Html);
        Assert.Equal(",440100,310000,|广州、上海", Str("select content_ntext_1+'|'+content_ntext_1_bak from scm_product_sort where Y_InterID='i11ar-a'"));
        b.Get(url);
        // Posting empty strings sets both of b's columns to null rather than empty text, and a's
        // values stay.
        b.Post(url, new() { ["sort_id"] = SortId("i11ar-b").ToString(), ["area_all_code"] = "", ["area_all_name"] = "" });
        Assert.Equal(1, Convert.ToInt32(Db.Scalar("select count(*) from scm_product_sort where Y_InterID='i11ar-b' and content_ntext_1 is null and content_ntext_1_bak is null")));
        Assert.Equal(",440100,310000,", Str("select content_ntext_1 from scm_product_sort where Y_InterID='i11ar-a'"));
    }

    [Fact]
    public void IframeProductTopManangement_fills_parent_with_group_pinned_products()
    {
        SeedProduct("i11tp-p1", "i11置顶甲");
        SeedProduct("i11tp-p2", "i11置顶乙");
        SeedProduct("i11tp-p3", "i11置顶丙");
        // p1 and p2 are pinned in g1 and p3 in g2; the page fills the parent with g1's names
        // joined by 、 and codes joined by commas, in the same order.
        Db.Exec("insert into drp_weixin_product_top (product_code,weixin_group) values ('i11tp-p1','i11tp-g1');" +
                "insert into drp_weixin_product_top (product_code,weixin_group) values ('i11tp-p2','i11tp-g1');" +
                "insert into drp_weixin_product_top (product_code,weixin_group) values ('i11tp-p3','i11tp-g2')");
        var b = new Browser();
        b.Get(P + "iframe_product_top_manangement.aspx?weixin_group=i11tp-g1");
        Assert.Contains("getElementById('band_product_name').value='i11置顶甲、i11置顶乙';", b.Html);
        Assert.Contains("getElementById('band_product_code').value='i11tp-p1,i11tp-p2';", b.Html);
    }

    [Fact]
    public void ProductTopManagementDeleteBand_lists_group_pinned_products_and_filters()
    {
        SeedProduct("i11tb-p1", "i11绑定甲");
        SeedProduct("i11tb-p2", "i11绑定乙");
        SeedProduct("i11tb-p3", "i11绑定丙");
        SeedProduct("i11tb-p4", "i11其他丁");
        // p4 is pinned in g1 too, but its name lacks 绑定, so the name filter below leaves it out.
        Db.Exec("insert into drp_weixin_product_top (product_code,weixin_group) values ('i11tb-p1','i11tb-g1');" +
                "insert into drp_weixin_product_top (product_code,weixin_group) values ('i11tb-p2','i11tb-g1');" +
                "insert into drp_weixin_product_top (product_code,weixin_group) values ('i11tb-p4','i11tb-g1');" +
                "insert into drp_weixin_product_top (product_code,weixin_group) values ('i11tb-p3','i11tb-g2')");
        var b = new Browser();
        string url = P + "product_top_management_delete_band.aspx?weixin_group=i11tb-g1";
        b.Get(url);
        Assert.Contains("i11绑定甲", b.Html);
        Assert.Contains("i11绑定乙", b.Html);
        Assert.DoesNotContain("i11绑定丙", b.Html);

        // product_name matches part of the name.
        b.Post(url, new() { ["product_sort"] = "02", ["product_name"] = "绑定乙", ["show_row"] = "30" });
        Assert.Contains("i11绑定乙", b.Html);
        Assert.DoesNotContain("i11绑定甲", b.Html);

        // 按名称查、每页 1 条，点第 2 页（表单照原样回发）：是查到的另一条
        b.Submit(url, new() { ["product_sort"] = "02", ["product_name"] = "绑定", ["show_row"] = "1" });
        // Which of 甲 and 乙 lands on page 1 is read from the page rather than assumed.
        string first = Regex.Match(b.Html, "i11绑定[甲乙]").Value;
        b.Submit(url, new() { ["__EVENTTARGET"] = "AspNetPager1", ["__EVENTARGUMENT"] = "2" });
        // Page 2 holds exactly one match, and it is the other one.
        Assert.Single(Regex.Matches(b.Html, "i11绑定[甲乙]"));
        Assert.DoesNotContain(first, b.Html);
        Assert.DoesNotContain("i11其他丁", b.Html);
    }

    [Fact]
    public void IframeProductTopManagementDelete_unpins_products_of_group()
    {
        SeedProduct("i11td-p1", "i11取消甲");
        SeedProduct("i11td-p2", "i11取消乙");
        Db.Exec("insert into drp_weixin_product_top (product_code,weixin_group) values ('i11td-p1','i11td-g1');" +
                "insert into drp_weixin_product_top (product_code,weixin_group) values ('i11td-p2','i11td-g1');" +
                "insert into drp_weixin_product_top (product_code,weixin_group) values ('i11td-p1','i11td-g2')");
        var b = new Browser();
        b.Get(P + "iframe_product_top_management_delete.aspx");
        // band_product_delete is a comma-wrapped code list; only g1's pin of p1 goes, while g2's
        // pin of the same product stays.
        b.Post(P + "iframe_product_top_management_delete.aspx", new() { ["weixin_group"] = "i11td-g1", ["band_product_delete"] = ",i11td-p1," });
        Assert.Contains("alert('删除成功！');parent.location.href='product_top_management.aspx';", b.Html);
        Assert.Equal("i11td-p2", Str("select product_code from drp_weixin_product_top where weixin_group='i11td-g1'"));
        Assert.Equal("i11td-p1", Str("select product_code from drp_weixin_product_top where weixin_group='i11td-g2'"));
    }

    [Fact]
    public void Pages_check_ids_and_permissions_first()
    {
        // Without any grant, each page answers with a refusal naming its own code; the category
        // page uses different wording.
        var nobody = new Browser("nobody");
        nobody.Get(P + "product_list_management.aspx");
        Assert.Contains("你未被授权访问本页面，如有需要请联系你的主管领导解决！23.102149", nobody.Html);
        nobody.Get(P + "product_list_inf_edit.aspx?choose_code=x");
        Assert.Contains("你未被授权访问本页面，如有需要请联系你的主管领导解决！23.102149", nobody.Html);
        nobody.Get(P + "product_list_upload_pic.aspx");
        Assert.Contains("你未被授权访问本页面，如有需要请联系你的主管领导解决！23.102143", nobody.Html);
        nobody.Get(P + "out_order_product_sort_setup.aspx");
        Assert.Contains("无权限，请先开通23.102144上传类别图片权限！", nobody.Html);
        nobody.Get(P + "product_top_management_delete_band.aspx?weixin_group=g");
        Assert.Contains("你未被授权访问本页面，如有需要请联系你的主管领导解决！23.102154", nobody.Html);

        var b = new Browser();
        // Missing or malformed parameters are rejected with page-specific messages.
        b.Get(P + "product_list_inf_edit.aspx");
        Assert.Contains("产品编码参数传入错误！", b.Html);
        b.Get(P + "product_top_management_delete_band.aspx");
        Assert.Contains("weixin_group参数传入错误", b.Html);
        b.Get(P + "iframe_product_list_upload_sort_pic_showing.aspx?showing_value=true");
        Assert.Contains("成品类别ID参数传入错误！", b.Html);
        b.Get(P + "iframe_product_list_upload_sort_pic_showing.aspx?id=1");
        Assert.Contains("选择参数传入错误！", b.Html);
        b.Get(P + "iframe_product_list_upload_sort_pic_inf.aspx");
        Assert.Contains("成品类别ID参数传入错误！", b.Html);
        b.Get(P + "iframe_product_top_manangement.aspx");
        Assert.Contains("weixin_group参数传入错误！", b.Html);
        // A 21-character weixin_group is refused by its length.
        b.Get(P + "iframe_product_top_manangement.aspx?weixin_group=" + new string('g', 21));
        Assert.Contains("weixin_group参数长度传入错误！", b.Html);
        foreach (var page in new[] { "iframe_out_order_product_client_save.aspx", "iframe_out_order_product_client_delete_save.aspx", "iframe_out_order_product_area_save.aspx" })
        {
            b.Get(P + page);
            // Posts every field the three pages read, so on each page the 21-character sort_id is
            // what gets rejected.
            b.Post(P + page, new() { ["sort_id"] = new string('1', 21), ["add_client"] = "x", ["delete_client"] = "x", ["area_all_code"] = "x" });
            Assert.Contains("ID参数长度传入错误！", b.Html);
        }
    }
}
