/*
 * Rewrites request text character by character. Quotes, angle brackets, semicolons and backslashes
 * become full-width forms, tabs and line breaks become spaces, and other control characters are
 * dropped. SQL comment markers are then collapsed and the ends trimmed.
 */
using System;
using System.Text;

namespace FilterWordNameSpace
{
    /// <summary>
    /// 过滤特殊字符函数集：接收过滤 XSS 攻击和 SQL 注入的字符串
    /// 结果可直接放进 SQL 单引号字符串；null 返回 ""
    /// </summary>
    public class FilterWord
    {
        public string GetFilterWord(string value)
        {
            if (value == null) return "";
            StringBuilder sb = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                switch (c)
                {
                    case '\'': sb.Append('’'); break;   // 单引号换成全角
                    case '"': sb.Append('”'); break;
                    case '<': sb.Append('＜'); break;
                    case '>': sb.Append('＞'); break;
                    case ';': sb.Append('；'); break;
                    case '\\': sb.Append('＼'); break;
                    case '\r':
                    case '\n':
                    case '\t': sb.Append(' '); break;
                    default:
                        // Other control characters, such as NUL, are dropped rather than replaced.
                        if (!char.IsControl(c)) sb.Append(c);
                        break;
                }
            }
            string s = sb.ToString();
            // SQL 注释符
            while (s.IndexOf("--", StringComparison.Ordinal) >= 0) s = s.Replace("--", "-");
            s = s.Replace("/*", "/").Replace("*/", "/");
            return s.Trim();
        }
    }
}
