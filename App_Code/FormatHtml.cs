/*
 * Turns plain text into HTML for display: it encodes the text first, then maps every line-break
 * style to <br />.
 */
using System;
using System.Web;

namespace FormatHtmlNamespace
{
    /// <summary>
    /// 标准化 html：文本编码为 HTML，换行转成 &lt;br /&gt;
    /// </summary>
    public class FormatHtml
    {
        public string GetFormatHtml(string text)
        {
            if (text == null) return "";
            string s = HttpUtility.HtmlEncode(text);
            // \r\n is folded first so a Windows line break yields one <br />, not two.
            s = s.Replace("\r\n", "\n").Replace("\r", "\n").Replace("\n", "<br />");
            return s;
        }
    }
}
