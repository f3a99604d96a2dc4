/*
 * Pushes one app notification to the listed user names by alias. It builds the JSON body from
 * nested dictionaries and posts it through Weixinfuwu.HttpPost. Nothing is sent when no name is
 * left or getui_api is unset. Errors are swallowed, so the caller gets no result either way.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Web.Script.Serialization;

namespace Send_getuiNamespace
{
    /// <summary>
    /// 个推消息发送：按用户名（别名）推送通知给 app。
    /// 接口地址取 web.config appSettings["getui_api"]，POST {getui_api}/push/list/alias
    /// </summary>
    public class Send_getui
    {
        public void send_notice(string usernames, string title)
        {
            // True for null as well as for empty, since null + "CS" is "CS".
            if (usernames + "CS" == "CS") return;
            List<string> alias = new List<string>();
            foreach (string name in usernames.Split(','))
            {
                // " a, ,b" gives the alias list [a, b].
                if (name.Trim() != "") alias.Add(name.Trim());
            }
            if (alias.Count == 0) return;

            string apiBase = ConfigurationManager.AppSettings["getui_api"];
            if (apiBase + "CS" == "CS") return;

            try
            {
                Dictionary<string, object> audience = new Dictionary<string, object>();
                audience["alias"] = alias;
                Dictionary<string, object> notification = new Dictionary<string, object>();
                notification["title"] = title ?? "";
                notification["body"] = title ?? "";
                Dictionary<string, object> pushMessage = new Dictionary<string, object>();
                pushMessage["notification"] = notification;
                Dictionary<string, object> message = new Dictionary<string, object>();
                // A new request_id on each call, 32 hex digits without hyphens.
                message["request_id"] = Guid.NewGuid().ToString("N");
                message["audience"] = audience;
                message["push_message"] = pushMessage;
                // The body serializes as
                // {"request_id":…,"audience":{"alias":[…]},"push_message":{"notification":{"title":…,"body":…}}},
                // with title filling both fields; TrimEnd('/') prevents a double slash before the
                // path.
                WeixinfuwuNameSpace.Weixinfuwu.HttpPost(apiBase.TrimEnd('/') + "/push/list/alias", new JavaScriptSerializer().Serialize(message));
            }
            catch
            {
                // 推送失败不影响页面
            }
        }
    }
}
