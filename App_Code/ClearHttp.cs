/*
 * Turns absolute links that point at the host of the current request into root-relative ones and
 * leaves other hosts untouched.
 */
using System;
using System.Text.RegularExpressions;
using System.Web;

namespace ClearHttpNameSpace
{
    /// <summary>
    /// 去掉内容中指向本站的绝对地址前缀（http://本站主机），链接和图片改为站内相对地址
    /// </summary>
    public class ClearHttp
    {
        public string GetClearHttp(string html)
        {
            if (html == null) return "";
            string host = "";
            if (HttpContext.Current != null) host = HttpContext.Current.Request.Url.Authority;
            // Outside a request there is no host to match, so the text comes back unchanged.
            if (host == "") return html;
            return Regex.Replace(html, @"https?://" + Regex.Escape(host) + @"(?=/)", "", RegexOptions.IgnoreCase);
        }
    }
}
