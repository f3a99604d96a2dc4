/*
 * Stops the page with a login notice when the oabusyusername cookie is missing or empty. Because
 * GetHtmEnd ends the response, code after a call to GetUserEfficacy runs only for requests that
 * carry the cookie.
 */
using System;
using System.Web;

namespace UserEfficacyNameSpace
{
    /// <summary>
    /// 网站当前用户权限验证：没有登录 cookie（oabusyusername）时提示并结束页面
    /// </summary>
    public class UserEfficacy
    {
        public void GetUserEfficacy()
        {
            HttpCookie cookie = HttpContext.Current.Request.Cookies["oabusyusername"];
            if (cookie == null || cookie.Value + "CS" == "CS")
            {
                new HtmEndNameSpace.HtmEnd().GetHtmEnd("你还没有登录或登录已过期，请重新登录！");
            }
        }
    }
}
