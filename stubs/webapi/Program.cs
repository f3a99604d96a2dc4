// Stand-in for WeChat's web API (api.weixin.qq.com) and the Getui (个推) push service,
// which can't be reached here. It answers the calls that App_Code/Weixinfuwu.cs and
// App_Code/Send_getui.cs make and appends every message it is sent to a log file.
//
//   dotnet stubs/webapi/bin/webapi.dll [port=8090] [log=data/webapi.log]
//
//   GET  /sns/oauth2/access_token?appid&secret&code  -> {"access_token":..,"openid":"openid-of-<code>",..}
//   GET  /cgi-bin/token?appid&secret                  -> {"access_token":..,"expires_in":7200}
//   POST /cgi-bin/message/template/send?access_token  -> {"errcode":0,"errmsg":"ok"}
//   POST /push/list/alias                             -> {"result":"ok"}
//
// Log: one line per request that carries a message body: "<path> <body>" (body on one line).
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Json;

static class Program
{
    static readonly object LogLock = new object();
    static string logPath;

    static int Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 8090;
        logPath = Path.GetFullPath(args.Length > 1 ? args[1] : "data/webapi.log");
        Directory.CreateDirectory(Path.GetDirectoryName(logPath));

        HttpListener listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        Console.WriteLine("webapi stand-in on http://127.0.0.1:" + port + "/, log " + logPath);

        while (true)
        {
            HttpListenerContext context;
            try { context = listener.GetContext(); }
            catch (HttpListenerException) { break; }
            try { Handle(context); }
            catch (Exception e) { Console.Error.WriteLine(e); try { context.Response.Abort(); } catch { } }
        }
        return 0;
    }

    static void Handle(HttpListenerContext context)
    {
        HttpListenerRequest request = context.Request;
        string path = request.Url.AbsolutePath.TrimEnd('/');
        string body = "";
        if (request.HasEntityBody)
        {
            using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
                body = reader.ReadToEnd();
        }

        string answer;
        int status = 200;
        switch (path)
        {
            case "/sns/oauth2/access_token":
            {
                string code = request.QueryString["code"] ?? "";
                // Any non-empty code passes and the secret is never checked, while WeChat rejects
                // an unknown code or a wrong secret; here the tokens and openid are built from the
                // code.
                if (code == "" || (request.QueryString["appid"] ?? "") == "")
                    answer = Json(new { errcode = 40029, errmsg = "invalid code" });
                else
                    answer = Json(new
                    {
                        access_token = "web-token-" + code,
                        expires_in = 7200,
                        refresh_token = "refresh-" + code,
                        openid = "openid-of-" + code,
                        scope = "snsapi_base"
                    });
                break;
            }
            case "/cgi-bin/token":
            {
                string appid = request.QueryString["appid"] ?? "";
                // Any non-empty appid and secret pass, whereas WeChat checks the secret against
                // the appid.
                if (appid == "" || (request.QueryString["secret"] ?? "") == "")
                    answer = Json(new { errcode = 40013, errmsg = "invalid appid" });
                else
                    answer = Json(new { access_token = "token-of-" + appid, expires_in = 7200 });
                break;
            }
            case "/cgi-bin/message/template/send":
                // The access_token is only logged, never checked, so every send succeeds, unlike
                // WeChat, which rejects an expired or unknown token.
                Log(path + "?" + request.Url.Query.TrimStart('?'), body);
                answer = Json(new { errcode = 0, errmsg = "ok", msgid = DateTime.UtcNow.Ticks });
                break;
            case "/push/list/alias":
                Log(path, body);
                answer = Json(new { result = "ok" });
                break;
            default:
                if (body != "") Log(path, body);
                status = 404;
                answer = Json(new { errcode = 404, errmsg = "not found" });
                break;
        }

        byte[] bytes = Encoding.UTF8.GetBytes(answer);
        context.Response.StatusCode = status;
        context.Response.ContentType = "application/json; charset=utf-8";
        context.Response.ContentLength64 = bytes.Length;
        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        context.Response.Close();
    }

    static string Json(object value)
    {
        return JsonSerializer.Serialize(value);
    }

    static void Log(string path, string body)
    {
        string line = path + " " + body.Replace("\r", " ").Replace("\n", " ");
        lock (LogLock)
        {
            File.AppendAllText(logPath, line + "\n", new UTF8Encoding(false));
        }
    }
}
