// Stand-in of the game's HTTP side (not its code), on 127.0.0.1: the remote config that AssetManager
// reads (UpdateConfigs, every URL pointing back here), the gateway's lorvotoSdkLogin, accountToken and
// getServerList (one server: this stand-in's TCP port), the notice and faq, and the Lorvoto account SDK's calls
// (a login answers a token made from the request, a bind or a password change the account the request names;
// purchase verification always answers unpaid).
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Newtonsoft.Json;

namespace StandIn
{
    public class Gateway : IDisposable
    {
        readonly HttpListener http = new HttpListener();
        readonly GameServer server;
        readonly string serverName;
        public readonly int Port;

        public Gateway(GameServer server, int port, string serverName = "Tornevex 1")
        {
            this.server = server;
            this.serverName = serverName;
            Port = port;
            http.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        string Base { get { return "http://127.0.0.1:" + Port; } }

        public void Start()
        {
            http.Start();
            new Thread(() =>
            {
                while (http.IsListening)
                {
                    HttpListenerContext ctx;
                    try { ctx = http.GetContext(); }
                    catch (Exception) { return; }
                    ThreadPool.QueueUserWorkItem(_ => Handle(ctx));
                }
            }) { IsBackground = true }.Start();
        }

        void Handle(HttpListenerContext ctx)
        {
            string path = ctx.Request.Url.AbsolutePath;
            string answer = null;
            try { answer = Answer(path.Trim('/'), ctx.Request.QueryString); }
            catch (Exception e) { server.log.WriteLine(path + ": " + e.Message); }
            server.log.WriteLine(ctx.Request.HttpMethod + " " + path + (answer == null ? " 404" : ""));
            ctx.Response.StatusCode = answer == null ? 404 : 200;
            byte[] bytes = Encoding.UTF8.GetBytes(answer ?? "");
            ctx.Response.ContentType = (answer ?? "").StartsWith("{") ? "application/json; charset=utf-8" : "text/plain; charset=utf-8";
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }

        string Answer(string path, NameValueCollection q)
        {
            if (path.StartsWith("lorvoto/")) return Lorvoto(path.Substring(8), q);
            switch (path)
            {
                case "config": return Json(Config());
                case "lorvotoSdkLogin": return Json(new { ret = 0, token = "gw_" + q["token"] });
                case "accountToken": return Json(new { ret = 0, token = "gw_" + Token(q["uid"], q["pwd"]) });
                case "getServerList":
                    return Json(new
                    {
                        ret = 0,
                        servers = new[] { new { index = "1", server_id = 1, name = serverName, ip = "127.0.0.1", port = server.Port, status = 1, title = new { na = "" } } }
                    });
                case "notice":
                case "faq":
                    string file = Path.Combine(server.DataFolder, path + ".txt");
                    return File.Exists(file) ? File.ReadAllText(file) : "";
            }
            return null;
        }

        object Config()
        {
            return new
            {
                configs = new[]
                {
                    new
                    {
                        name = "default", resourceUrl = Base + "/res", resourceVer = 0, minVerion = 0, gatewayUrl = Base, ipv6 = false,
                        updateUrl = Base + "/update", reviewPostUrl = Base + "/review", sharePostUrl = Base + "/share",
                        noticeUrl = Base + "/notice", faqUrl = Base + "/faq", lorvotoUrl = Base + "/lorvoto/",
                        silentBytes = 0, exceptionQuit = false, slientReport = true, changeLocation = true,
                        admob_enable = true, admob_rwd_1001 = "rwd-offline-gold", admob_rwd_1002 = "rwd-gold-double"
                    }
                },
                locations = new[] { new { name = "local", lang = "en", prefix = "" }, new { name = "asia", lang = "tw", prefix = "asia_" } },
                whiteList = new string[0]
            };
        }

        // The account SDK: a login (account, phone or guest) answers a token made from the request.
        string Lorvoto(string call, NameValueCollection q)
        {
            if (call.StartsWith("verify")) return Json(new { status = 1, paid = false });
            if (call == "login" || call == "create" || call == "plogin" || call == "pcreate")
            {
                // A guest is a create with no account: the device's random id names it, its password is made from the name.
                string account = Given(q["account"]) ?? Given(q["telphone"]) ?? "guest_" + (Given(q["rand"]) ?? Given(q["device"]) ?? "0");
                string pwd = Given(q["pwd"]) ?? Token(account, "guest").Substring(0, 8);
                if (account.StartsWith("guest_") && pwd != Token(account, "guest").Substring(0, 8)) return Json(new { status = 1001 });
                // a name the player registered has no phone or email bound yet
                bool binding = Given(q["account"]) == null || account.StartsWith("guest_");
                return Json(new { status = 0, openId = "o_" + account, binding = binding, token = Token(account, pwd), account = account, pwd = pwd });
            }
            // A code is sent to any phone or email given; a bind or a new password takes any code given (no codes kept).
            bool phone = call == "pcode" || call == "bphone" || call == "cpwdp";
            string to = phone ? Given(q["telphone"]) : Given(q["email"]);
            if (call == "pcode" || call == "ecode") return Json(new { status = to == null ? 1 : 0 });
            if (call == "bphone" || call == "bemail" || call == "cpwdp" || call == "cpwde")
            {
                if (to == null) return Json(new { status = 1 });
                if (Given(q["code"]) == null) return Json(new { status = phone ? 1006 : 1007 });
                if (call.StartsWith("cpwd")) return Json(new { status = Given(q["pwd"]) == null ? 1 : 0, account = to, pwd = q["pwd"] });
                return Json(new { status = 0 });
            }
            return Json(new { status = 0, ad = false });
        }

        static string Given(string v) { return string.IsNullOrEmpty(v) ? null : v; }

        static string Token(string account, string pwd)
        {
            byte[] hash = SHA1.HashData(Encoding.UTF8.GetBytes(account + ":" + pwd));
            return Convert.ToHexString(hash).ToLowerInvariant();
        }

        static string Json(object o) { return JsonConvert.SerializeObject(o); }

        public void Dispose() { http.Close(); }
    }
}
