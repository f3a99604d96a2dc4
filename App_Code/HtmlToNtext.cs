using System;

namespace HtmlToNtextNameSpace
{
    /// <summary>
    /// 富文本保存/显示转换：GetNtext 转成可放进 SQL 单引号字符串的内容，GetHtml 还原显示
    /// </summary>
    public class HtmlToNtext
    {
        /// <summary>
        /// HTML 转 NTEXT（单引号换成 &amp;#39;），null 返回 ""
        /// </summary>
        public string GetNtext(string html)
        {
            if (html == null) return "";
            return html.Replace("'", "&#39;");
        }

        /// <summary>
        /// NTEXT 还原为 HTML
        /// </summary>
        public string GetHtml(string ntext)
        {
            if (ntext == null) return "";
            return ntext.Replace("&#39;", "'");
        }
    }
}
