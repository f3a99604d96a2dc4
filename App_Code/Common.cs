/*
 * Static shortcuts for page code. Most methods create one of the instance helper classes and pass
 * the call on; the rest are string and parse helpers. HtmEnd ends the response, so code after a
 * call to it does not run, while Alert and AlertUrl only write a script and the page goes on.
 */
using System;
using System.Globalization;

/// <summary>
/// 公用函数（静态）：调用各实例帮助类完成同样的工作
/// </summary>
public static class Common
{
    /// <summary>过滤请求值，同 FilterWord.GetFilterWord</summary>
    public static string FilterWord(string value)
    {
        return new FilterWordNameSpace.FilterWord().GetFilterWord(value);
    }

    /// <summary>输出提示并结束页面，同 HtmEnd.GetHtmEnd</summary>
    public static void HtmEnd(string message)
    {
        new HtmEndNameSpace.HtmEnd().GetHtmEnd(message);
    }

    /// <summary>弹出提示，同 HtmEnd.GetAlert</summary>
    public static void Alert(string message)
    {
        new HtmEndNameSpace.HtmEnd().GetAlert(message);
    }

    /// <summary>弹出提示并转向，同 HtmEnd.GetAlertUrl</summary>
    public static void AlertUrl(string message, string url)
    {
        new HtmEndNameSpace.HtmEnd().GetAlertUrl(message, url);
    }

    /// <summary>保存用，同 HtmlToNtext.GetNtext</summary>
    public static string HtmlToText(string html)
    {
        return new HtmlToNtextNameSpace.HtmlToNtext().GetNtext(html);
    }

    /// <summary>显示用，同 HtmlToNtext.GetHtml</summary>
    public static string TextToHtml(string text)
    {
        return new HtmlToNtextNameSpace.HtmlToNtext().GetHtml(text);
    }

    /// <summary>左取 length 个字符（不足时取全部）</summary>
    public static string Left(string s, int length)
    {
        // Left(null, 3) and Left("abc", 0) give "", and Left("abc", 5) gives "abc" where Substring
        // alone would throw.
        if (s == null || length <= 0) return "";
        if (length >= s.Length) return s;
        return s.Substring(0, length);
    }

    /// <summary>右取 length 个字符（不足时取全部）</summary>
    public static string Right(string s, int length)
    {
        if (s == null || length <= 0) return "";
        if (length >= s.Length) return s;
        // Right("abcdef", 2) starts at 6 - 2 = 4 and gives "ef".
        return s.Substring(s.Length - length);
    }

    /// <summary>是否数字</summary>
    public static bool IsNumeric(string s)
    {
        if (s == null) return false;
        decimal d;
        // Uses the invariant culture with NumberStyles.Number: "1,234.5" and " -3 " pass, but
        // "1.2e3" and "¥5" do not.
        return decimal.TryParse(s.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out d);
    }

    /// <summary>是否日期</summary>
    public static bool IsDate(string s)
    {
        if (s == null || s.Trim() == "") return false;
        DateTime d;
        // Tries the server culture first and then the invariant one, so a string that either
        // culture reads counts as a date.
        return DateTime.TryParse(s.Trim(), out d)
            || DateTime.TryParse(s.Trim(), CultureInfo.InvariantCulture, DateTimeStyles.None, out d);
    }
}
