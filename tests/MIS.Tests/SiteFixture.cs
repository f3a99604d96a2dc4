/*
 * Shared test infrastructure: SiteFixture starts the whole site once for the "site" collection on
 * a fresh database file and stops it afterwards. Browser plays a cookie-authenticated browser
 * against the site, Db reads and writes the same database directly, and Sent reads what the site
 * emitted. The fixture constructor returns only after index.aspx answers 200, so tests can use
 * Browser and Db right away. Browser keeps the last page's HTML, and Post and Submit build their
 * form from it, so the page must be fetched before posting to it.
 */
using System.Diagnostics;
using System.Net;
using System.Text.RegularExpressions;
using Microsoft.Data.SqlClient;
using Xunit;

namespace MIS.Tests;

// 用 ./start 在新的数据库文件上起整个网站，测试完后停掉
public class SiteFixture : IDisposable
{
    /// <summary>
    /// Base address used both by the start-up poll and by every Browser.
    /// </summary>
    public const string Root = "http://127.0.0.1:8080";
    public const string ConnString = "Data Source=127.0.0.1,1433;Initial Catalog=MIS;User ID=mis;Password=mis;Encrypt=False;TrustServerCertificate=True";
    /// <summary>
    /// Computed once, the first time the class is used.
    /// </summary>
    public static readonly string RepoDir = FindRepo();
    readonly Process start;

    public SiteFixture()
    {
        // A new GUID-named file each run keeps rows from earlier runs out of this one; ./start
        // receives it through MIS_DB.
        string db = Path.Combine(RepoDir, "data", "test-" + Guid.NewGuid().ToString("N") + ".db");
        var psi = new ProcessStartInfo("bash", "./start") { WorkingDirectory = RepoDir, UseShellExecute = false };
        psi.Environment["MIS_DB"] = db;
        start = Process.Start(psi);
        using var http = new HttpClient { Timeout = TimeSpan.FromSeconds(60) };
        var until = DateTime.Now.AddMinutes(5);
        // Polls once a second for up to five minutes, with each request allowed 60 seconds.
        // Connection errors while the site boots are swallowed, and the loop throws if the
        // deadline passes or the start script exits first.
        while (true)
        {
            try
            {
                if (http.GetAsync(Root + "/index.aspx").Result.StatusCode == HttpStatusCode.OK) break;
            }
            catch (Exception) { }
            if (DateTime.Now > until || start.HasExited) throw new Exception("the site did not start");
            Thread.Sleep(1000);
        }
    }

    static string FindRepo()
    {
        // Walks up from the test binary's directory until a folder holding MIS.csproj is found.
        var dir = new DirectoryInfo(AppContext.BaseDirectory);
        while (!File.Exists(Path.Combine(dir.FullName, "MIS.csproj"))) dir = dir.Parent;
        return dir.FullName;
    }

    public void Dispose()
    {
        // Sends TERM to the start process through the kill command, then waits up to 30 seconds
        // for it to exit.
        Process.Start("kill", "-TERM " + start.Id).WaitForExit();
        start.WaitForExit(30000);
    }
}

/// <summary>
/// Tests in this collection share one SiteFixture instance, and xUnit does not run them in parallel
/// with each other.
/// </summary>
[CollectionDefinition("site")]
public class SiteCollection : ICollectionFixture<SiteFixture> { }

// 测试里当浏览器用：带 oabusyusername cookie，回发时带上页面给的 __VIEWSTATE 等隐藏字段
public class Browser
{
    readonly HttpClient http;
    public string Html;

    /// <summary>
    /// A null user sends no oabusyusername cookie. Redirects are not followed, so Html holds the
    /// body of a redirect response itself.
    /// </summary>
    public Browser(string user = "admin")
    {
        var cookies = new CookieContainer();
        if (user != null) cookies.Add(new Uri(SiteFixture.Root), new Cookie("oabusyusername", user));
        http = new HttpClient(new HttpClientHandler { CookieContainer = cookies, AllowAutoRedirect = false }) { BaseAddress = new Uri(SiteFixture.Root) };
    }

    public HttpResponseMessage Get(string url)
    {
        var r = http.GetAsync(url).Result;
        Html = r.Content.ReadAsStringAsync().Result;
        return r;
    }

    // 按上次取回的页面回发表单：页面的隐藏字段加上 fields
    public HttpResponseMessage Post(string url, Dictionary<string, string> fields)
    {
        var form = new Dictionary<string, string>();
        // Only hidden inputs named __ plus uppercase letters are taken, such as __VIEWSTATE, and
        // only when their attributes appear in exactly the order type, name, id, value. Html is
        // null before the first Get, which yields no hidden fields.
        foreach (Match m in Regex.Matches(Html ?? "", "<input type=\"hidden\" name=\"(__[A-Z]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
            form[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
        // Caller fields are applied last and win over hidden ones.
        foreach (var f in fields) form[f.Key] = f.Value;
        var r = http.PostAsync(url, new FormUrlEncodedContent(form)).Result;
        Html = r.Content.ReadAsStringAsync().Result;
        return r;
    }

    // 像浏览器一样回发上次取回的表单，再盖上 fields
    public HttpResponseMessage Submit(string url, Dictionary<string, string> fields) => Post(url, Form(Html, fields));

    // 浏览器回发的整张表单：页面上的 input（按钮除外，复选框、单选框只取勾上的）、select 的选中项（或第一项）、textarea，再盖上 overrides
    static Dictionary<string, string> Form(string html, Dictionary<string, string> overrides)
    {
        var f = new Dictionary<string, string>();
        string Attr(string tag, string name) { var m = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"", RegexOptions.IgnoreCase); return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null; }
        // The pattern skips over > inside quoted attribute values, so such a value does not end
        // the tag early.
        foreach (Match m in Regex.Matches(html, "<input\\s(?:[^>\"']|\"[^\"]*\"|'[^']*')*>", RegexOptions.IgnoreCase))
        {
            string name = Attr(m.Value, "name"), type = (Attr(m.Value, "type") ?? "text").ToLower();
            if (name == null || type is "button" or "submit" or "image" or "file") continue;
            // Checkboxes and radios are sent only when checked, and default to "on" when they have
            // no value attribute.
            if (type is "checkbox" or "radio") { if (Regex.IsMatch(m.Value, "\\schecked[\\s=/>]", RegexOptions.IgnoreCase)) f[name] = Attr(m.Value, "value") ?? "on"; }
            else f[name] = Attr(m.Value, "value") ?? "";
        }
        foreach (Match m in Regex.Matches(html, "<select\\s([^>]*)>(.*?)</select>", RegexOptions.Singleline | RegexOptions.IgnoreCase))
        {
            // Matches only the exact form selected="selected" value=; otherwise the first option
            // with a value is used. A select with no name or no option is left out.
            var o = Regex.Match(m.Groups[2].Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
            if (!o.Success) o = Regex.Match(m.Groups[2].Value, "<option[^>]*value=\"([^\"]*)\"");
            string name = Attr(" " + m.Groups[1].Value, "name");
            if (name != null && o.Success) f[name] = WebUtility.HtmlDecode(o.Groups[1].Value);
        }
        // Case-sensitive, and the name attribute must come before the tag's closing >.
        foreach (Match m in Regex.Matches(html, "<textarea[^>]*name=\"([^\"]*)\"[^>]*>(.*?)</textarea>", RegexOptions.Singleline))
            f[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
        // Overrides are applied last so they replace anything read from the page.
        foreach (var o in overrides) f[o.Key] = o.Value;
        return f;
    }
}

// 直接读写替身数据库，和网站自己读到的是同一份
public static class Db
{
    /// <summary>
    /// Each call opens and disposes its own connection and returns the affected-row count.
    /// </summary>
    public static int Exec(string sql)
    {
        using var conn = new SqlConnection(SiteFixture.ConnString);
        conn.Open();
        return new SqlCommand(sql, conn).ExecuteNonQuery();
    }

    public static object Scalar(string sql)
    {
        using var conn = new SqlConnection(SiteFixture.ConnString);
        conn.Open();
        // Returns the first column of the first row, or null when no row matches.
        return new SqlCommand(sql, conn).ExecuteScalar();
    }
}

// 网站发出的东西：data/mail 下的邮件（收件人、解开 base64 的正文）和 Web API 替身收到的消息
public static class Sent
{
    public static List<(string To, string Body)> Mails() =>
        Directory.GetFiles(Path.Combine(SiteFixture.RepoDir, "data", "mail"), "*.eml").Select(File.ReadAllText).Select(t =>
        {
            // The body starts after the first blank line; its line breaks are removed before
            // base64 decoding, and the result is read as UTF-8.
            int i = t.IndexOf("\r\n\r\n");
            return (Regex.Match(t, "^To: (.*?)\r$", RegexOptions.Multiline).Groups[1].Value,
                    System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(t[(i + 4)..].Replace("\r\n", "").Trim())));
        }).ToList();

    public static string WebapiLog()
    {
        var f = Path.Combine(SiteFixture.RepoDir, "data", "webapi.log");
        // Returns an empty string when nothing has been logged yet, so callers see no lines rather
        // than an exception.
        return File.Exists(f) ? File.ReadAllText(f) : "";
    }
}
