/*
 * Calls the WeChat HTTP API through small GET and POST helpers that read the whole reply as UTF-8
 * text. GetWebOpenid trades a page authorization code for the user's openid. SendWexinMsgNew2
 * reads appid, secret and template id from one global setting, fetches an access token and posts a
 * template message. Both swallow errors, and Send_getui also uses HttpPost for its push call.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;

namespace WeixinfuwuNameSpace
{
    /// <summary>
    /// 微信服务：网页授权取 openid、发送模板消息。
    /// 接口地址取 web.config appSettings["weixin_api"]（正式为 https://api.weixin.qq.com）
    /// </summary>
    public class Weixinfuwu
    {
        private string ApiBase()
        {
            string url = ConfigurationManager.AppSettings["weixin_api"];
            // A missing or empty setting falls back to the public API address; the trailing slash
            // is trimmed so paths that start with / join cleanly.
            if (url + "CS" == "CS") url = "https://api.weixin.qq.com";
            return url.TrimEnd('/');
        }

        private static string HttpGet(string url)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "GET";
            // A 10-second limit. A timeout, like an HTTP error status, surfaces as a WebException
            // from GetResponse, which every caller here catches.
            request.Timeout = 10000;
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// internal so other classes in the assembly can post, as Send_getui does; it throws on
        /// failure and leaves the handling to the caller.
        /// </summary>
        internal static string HttpPost(string url, string body)
        {
            byte[] data = Encoding.UTF8.GetBytes(body);
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.Timeout = 10000;
            request.ContentType = "application/json; charset=utf-8";
            // ContentLength is the byte count of the UTF-8 body, not the character count: a
            // Chinese character takes 3 bytes.
            request.ContentLength = data.Length;
            using (Stream s = request.GetRequestStream())
            {
                s.Write(data, 0, data.Length);
            }
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        // 读取 JSON 对象中的字符串字段，没有时返回 ""
        private static string JsonValue(string json, string key)
        {
            try
            {
                Dictionary<string, object> obj = new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(json);
                object value;
                // A reply without the key, such as an error reply, gives "", and so does text that
                // is not a JSON object.
                if (obj != null && obj.TryGetValue(key, out value) && value != null) return value.ToString();
            }
            catch
            {
            }
            return "";
        }

        /// <summary>
        /// 网页授权：用 code 换取 openid，出错返回 ""
        /// </summary>
        public string GetWebOpenid(string appid, string secret, string code)
        {
            // With no code there is nothing to exchange, so this returns "" without a request.
            if (code + "CS" == "CS") return "";
            try
            {
                // Each value is URL-encoded so characters such as & or + inside it cannot split
                // the query.
                string url = ApiBase() + "/sns/oauth2/access_token?appid=" + HttpUtility.UrlEncode(appid ?? "")
                    + "&secret=" + HttpUtility.UrlEncode(secret ?? "")
                    + "&code=" + HttpUtility.UrlEncode(code)
                    + "&grant_type=authorization_code";
                return JsonValue(HttpGet(url), "openid");
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// 发送模板消息：appid、secret、模板id 取全局设置 100236（"appid@@secret@@模板id"）
        /// </summary>
        public void SendWexinMsgNew2(string first, string keyword1, string keyword2, string remark, string openid, string url)
        {
            if (openid + "CS" == "CS") return;
            try
            {
                // Reads column 0 of setting 100236 and splits it on "@@": "a@@b@@c" gives appid a,
                // secret b and template c, and fewer than three parts sends nothing.
                string setting = new AllAroundinfoNameSpace.AllAroundinfo().Get_allaroundinfo(100236, 0);
                string[] parts = setting.Split(new string[] { "@@" }, StringSplitOptions.None);
                if (parts.Length < 3) return;
                string appid = parts[0].Trim();
                string secret = parts[1].Trim();
                string templateId = parts[2].Trim();

                string tokenUrl = ApiBase() + "/cgi-bin/token?grant_type=client_credential&appid=" + HttpUtility.UrlEncode(appid)
                    + "&secret=" + HttpUtility.UrlEncode(secret);
                // A new token is requested for every message, and without a token nothing is sent.
                string accessToken = JsonValue(HttpGet(tokenUrl), "access_token");
                if (accessToken == "") return;

                Dictionary<string, object> data = new Dictionary<string, object>();
                data["first"] = Item(first);
                data["keyword1"] = Item(keyword1);
                data["keyword2"] = Item(keyword2);
                data["remark"] = Item(remark);
                Dictionary<string, object> message = new Dictionary<string, object>();
                message["touser"] = openid;
                message["template_id"] = templateId;
                message["url"] = url ?? "";
                message["data"] = data;
                // Serializes as
                // {"touser":…,"template_id":…,"url":…,"data":{"first":{"value":…,"color":…},…}}.
                string body = new JavaScriptSerializer().Serialize(message);

                // The reply text is discarded; only a thrown error ends in the catch below.
                HttpPost(ApiBase() + "/cgi-bin/message/template/send?access_token=" + HttpUtility.UrlEncode(accessToken), body);
            }
            catch
            {
                // 消息发送失败不影响页面
            }
        }

        /// <summary>
        /// Wraps one template field as {value, color}, with null turned into "" so the value key is
        /// always present.
        /// </summary>
        private static Dictionary<string, object> Item(string value)
        {
            Dictionary<string, object> item = new Dictionary<string, object>();
            item["value"] = value ?? "";
            item["color"] = "#173177";
            return item;
        }
    }
}
