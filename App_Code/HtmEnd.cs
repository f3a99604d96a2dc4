/*
 * Writes user messages straight into the current response. GetHtmEnd prints an HTML-encoded notice
 * and ends the request, while GetAlert and GetAlertUrl emit a script block and let the page go on.
 * JsEscape lets any message or address sit inside the single-quoted JavaScript strings those
 * scripts use. All three read HttpContext.Current, so they need a live request.
 */
using System;
using System.Web;

namespace HtmEndNameSpace
{
    /// <summary>
    /// 异常处理函数类：输出提示并结束页面 / 弹出提示
    /// </summary>
    public class HtmEnd
    {
        /// <summary>
        /// 把字符串转成 javascript 单引号字符串可用的内容
        /// </summary>
        private static string JsEscape(string s)
        {
            if (s == null) return "";
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (char c in s)
            {
                switch (c)
                {
                    case '\\': sb.Append("\\\\"); break;
                    case '\'': sb.Append("\\'"); break;
                    case '"': sb.Append("\\\""); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\n': sb.Append("\\n"); break;
                    // Escaping < and > keeps a message that holds </script> from closing the
                    // script block early.
                    case '<': sb.Append("\\x3C"); break;
                    case '>': sb.Append("\\x3E"); break;
                    // U+2028 and U+2029 end a line inside older JavaScript string literals, so
                    // they are escaped like \n.
                    case '\u2028': sb.Append("\\u2028"); break;
                    case '\u2029': sb.Append("\\u2029"); break;
                    default: sb.Append(c); break;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// 输出提示信息并结束本页面
        /// </summary>
        public void GetHtmEnd(string message)
        {
            HttpResponse response = HttpContext.Current.Response;
            response.Write("<div class=\"htm_end\" style=\"margin:20px;padding:10px;border:1px solid #ccc;\">" + HttpUtility.HtmlEncode(message ?? "") + "</div>");
            // Response.End stops the request by throwing ThreadAbortException, so nothing after
            // the call runs, and a try/catch around a caller will see that exception.
            response.End();
        }

        /// <summary>
        /// 弹出提示框（不结束页面）
        /// </summary>
        public void GetAlert(string message)
        {
            HttpContext.Current.Response.Write("<script type=\"text/javascript\" language=\"javascript\">alert('" + JsEscape(message) + "');</script>");
        }

        /// <summary>
        /// 弹出提示框后转到指定地址
        /// </summary>
        public void GetAlertUrl(string message, string url)
        {
            // Both message and url are escaped; a url a'b becomes a\'b inside
            // window.self.location='...'.
            HttpContext.Current.Response.Write("<script type=\"text/javascript\" language=\"javascript\">alert('" + JsEscape(message) + "');window.self.location='" + JsEscape(url) + "';</script>");
        }
    }
}
