/*
 * Reduces HTML to plain text in four passes: drop script and style blocks with their content,
 * strip the remaining tags, decode entities, then turn non-breaking spaces into plain spaces.
 */
using System;
using System.Text.RegularExpressions;
using System.Web;

namespace ClearHtmlNamespace
{
    /// <summary>
    /// 清理 HTML：去掉标签和 &amp;nbsp; 等实体，返回纯文本
    /// </summary>
    public class ClearHtml
    {
        public string GetClearHtml(string html)
        {
            if (html == null) return "";
            // The \1 backreference makes <script> close only on </script>, and Singleline lets .*?
            // run across line breaks.
            string s = Regex.Replace(html, @"<(script|style)[^>]*>.*?</\1\s*>", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            s = Regex.Replace(s, @"<[^>]*>", "");
            s = HttpUtility.HtmlDecode(s);
            // HtmlDecode turns &nbsp; into U+00A0; this makes the ones inside the text ordinary
            // spaces.
            s = s.Replace('\u00a0', ' ');
            return s.Trim();
        }
    }
}
