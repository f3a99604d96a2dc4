/*
 * Checks that the public index page takes the company name and link and the logo markup from rows
 * 100024 and 100031 of all_around_information, and that changes to those rows show on the next
 * request. The finally block writes the seeded values back so later tests see them unchanged.
 */
using Xunit;

namespace MIS.Tests;

[Collection("site")]
public class IndexTests
{
    [Fact]
    public void Index_shows_company_link_and_logo_from_settings()
    {
        var b = new Browser(null);
        b.Get("/index.aspx");
        Assert.Contains("<a href=\"http://127.0.0.1:8080/\"", b.Html);
        Assert.Contains("示例公司</a>", b.Html);
        Assert.Contains("src=\"/images/logo.png\"", b.Html);

        Db.Exec("update all_around_information set info_content_0=N'另一家公司' where interid=100024;" +
                "update all_around_information set info_content_1='<img src=\"/images/new.png\">' where interid=100031");
        try
        {
            b.Get("/index.aspx");
            Assert.Contains("另一家公司</a>", b.Html);
            Assert.Contains("src=\"/images/new.png\"", b.Html);
        }
        finally
        {
            Db.Exec("update all_around_information set info_content_0=N'示例公司' where interid=100024;" +
                    "update all_around_information set info_content_1='<img src=\"/images/logo.png\">' where interid=100031");
        }
    }
}
