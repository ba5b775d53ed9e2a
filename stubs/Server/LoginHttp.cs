// Stand-in for the game's servers: the login server over HTTP (config file, /login, /sign, /usecdkey),
// and the lottery card partner's draw (/lottery).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using com.game.proto;

namespace ServerStandIn
{
    /// <summary>
    /// Serves the files under www/ (the config XML) and answers the login screen's posts
    /// (UILogin.cs). /login and /sign answer with a bare protobuf ResServerInfosMessage;
    /// /usecdkey answers with a one-character text code.
    /// </summary>
    public class LoginHttp
    {
        /// <summary>Login reply codes, as UILogin's error switch reads them.</summary>
        public const int CODE_OK = 0;
        /// <summary>Known account, other password (tip 700355).</summary>
        public const int CODE_WRONG_PASSWORD = 12;
        /// <summary>/sign of a name already taken (tip 700357).</summary>
        public const int CODE_ACCOUNT_EXISTS = 20;
        /// <summary>The account must be activated with a CD key: the client opens the CDK box.</summary>
        public const int CODE_NEED_ACTIVATION = 1001;

        /// <summary>/usecdkey text replies (UILogin.SendHttpActionCDK): 1 tip 720310, 2 tip 720312, 3 tip 720313, other tip 720311.</summary>
        public const string CDK_OK = "1";
        public const string CDK_INVALID = "2";
        public const string CDK_USED = "3";
        public const string CDK_FAILED = "0";

        /// <summary>The one game server in the list.</summary>
        public const int ZONE_ID = 1;
        public const string ZONE_NAME = "1";
        public const int SERVER_ID = 1;
        public const string SERVER_NAME = "127.0.0.1";
        /// <summary>The client enters only a server of this version (UILogInServer.cs).</summary>
        public const string SERVER_VERSION = "32569";

        private readonly GameState state;
        private readonly Func<int> tcpPort;
        private readonly string wwwRoot;
        private HttpListener listener;
        private Thread thread;

        public LoginHttp(GameState state, Func<int> tcpPort)
        {
            this.state = state;
            this.tcpPort = tcpPort;
            string www = Path.Combine(AppContext.BaseDirectory, "www");
            wwwRoot = Directory.Exists(www) ? www : GameState.FindUp(Path.Combine("stubs", "Server", "www"));
        }

        public void Start(int port)
        {
            listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            thread = new Thread(Loop) { IsBackground = true, Name = "LoginHttp" };
            thread.Start();
        }

        public void Stop()
        {
            if (listener != null)
            {
                listener.Close();
                listener = null;
            }
        }

        private void Loop()
        {
            HttpListener l = listener;
            while (l != null && l.IsListening)
            {
                HttpListenerContext ctx;
                try
                {
                    ctx = l.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    Handle(ctx);
                }
                catch (Exception e)
                {
                    Console.WriteLine("[http] " + ctx.Request.Url.AbsolutePath + " failed: " + e.Message);
                    try { ctx.Response.StatusCode = 500; ctx.Response.Close(); } catch (Exception) { }
                }
            }
        }

        private void Handle(HttpListenerContext ctx)
        {
            string path = ctx.Request.Url.AbsolutePath;
            if (ctx.Request.HttpMethod == "POST")
            {
                Dictionary<string, string> form = ReadForm(ctx.Request);
                switch (path)
                {
                    case "/login":
                        Reply(ctx, Serialize(Login(Field(form, "username"), Field(form, "password"))), "application/octet-stream");
                        return;
                    case "/sign":
                        Reply(ctx, Serialize(Sign(Field(form, "username"), Field(form, "password"))), "application/octet-stream");
                        return;
                    case "/usecdkey":
                        Reply(ctx, Encoding.UTF8.GetBytes(UseCdKey(Field(form, "userid"), Field(form, "username"), Field(form, "cdkey"))), "text/plain");
                        return;
                    case "/lottery":
                        Reply(ctx, Encoding.UTF8.GetBytes(Lottery(Field(form, "action"), Field(form, "appId"), Field(form, "appUserId"), Field(form, "appAccountId"), Field(form, "sign"))), "application/json");
                        return;
                }
            }
            else if (ctx.Request.HttpMethod == "GET" && wwwRoot != null)
            {
                string file = Path.GetFullPath(Path.Combine(wwwRoot, Uri.UnescapeDataString(path).TrimStart('/')));
                if (file.StartsWith(Path.GetFullPath(wwwRoot), StringComparison.Ordinal) && File.Exists(file))
                {
                    Reply(ctx, File.ReadAllBytes(file), file.EndsWith(".xml", StringComparison.OrdinalIgnoreCase) ? "text/xml" : "application/octet-stream");
                    return;
                }
            }
            Console.WriteLine("[http] " + ctx.Request.HttpMethod + " " + path + ": not found");
            ctx.Response.StatusCode = 404;
            ctx.Response.Close();
        }

        /// <summary>
        /// No registration is needed: an unknown name makes an account with that password. A known
        /// name must give its password.
        /// </summary>
        public ResServerInfosMessage Login(string name, string password)
        {
            lock (state)
            {
                Account account = state.FindAccount(name) ?? state.AddAccount(name, password);
                if (account.Password != password)
                {
                    return new ResServerInfosMessage { code = CODE_WRONG_PASSWORD };
                }
                return Answer(account);
            }
        }

        public ResServerInfosMessage Sign(string name, string password)
        {
            lock (state)
            {
                if (state.FindAccount(name) != null)
                {
                    return new ResServerInfosMessage { code = CODE_ACCOUNT_EXISTS };
                }
                return Answer(state.AddAccount(name, password));
            }
        }

        /// <summary>The account's id and name always; a fresh token and the server list once it is activated.</summary>
        private ResServerInfosMessage Answer(Account account)
        {
            ResServerInfosMessage res = new ResServerInfosMessage { userID = account.UserID, username = account.Name };
            if (state.NeedActivation.Contains(account.Name))
            {
                res.code = CODE_NEED_ACTIVATION;
                return res;
            }
            account.Token = Guid.NewGuid().ToString("N");
            res.code = CODE_OK;
            res.token = account.Token;
            res.serverlist.Add(new ServerInfo
            {
                zoneid = ZONE_ID, zonename = ZONE_NAME, name = SERVER_NAME, id = SERVER_ID, web = "",
                ip = "127.0.0.1", port = tcpPort(),
                state = (int)ESERVERSTATE.ESERVER_FLU,
                version = SERVER_VERSION,
            });
            return res;
        }

        /// <summary>The lottery card's key and id as the client signs with them (UILotteryCard APPKEY, APPID).</summary>
        public const string LOTTERY_APP_KEY = "YOUR_APP_KEY";
        public const string LOTTERY_APP_ID = "YOUR_APP_ID";
        /// <summary>Lottery reply codes (UILotteryCard): 0 the prize text, 1004 already drawn, others refused.</summary>
        public const string LOTTERY_OK = "0";
        public const string LOTTERY_BAD_SIGN = "1001";
        public const string LOTTERY_ALREADY_DRAWN = "1004";
        private readonly HashSet<string> lotteryDrawn = new HashSet<string>();

        /// <summary>
        /// The lottery card's draw (UILotteryCard.HttpReqLottery): the sign must be the SHA-256 of
        /// action, account id, app id, user id and key; each iLucky user id draws once an action. The
        /// prize text names a prize code made from the user id and the action. JSON retCode and retMessage.
        /// </summary>
        public string Lottery(string action, string appId, string appUserId, string appAccountId, string sign)
        {
            string expected;
            using (var sha = System.Security.Cryptography.SHA256.Create())
            {
                expected = Convert.ToHexString(sha.ComputeHash(Encoding.UTF8.GetBytes(action + appAccountId + appId + appUserId + LOTTERY_APP_KEY))).ToLowerInvariant();
            }
            string code, message = "";
            lock (lotteryDrawn)
            {
                if (appId != LOTTERY_APP_ID || string.IsNullOrEmpty(appUserId) || sign != expected)
                {
                    code = LOTTERY_BAD_SIGN;
                }
                else if (!lotteryDrawn.Add(action + "/" + appUserId))
                {
                    code = LOTTERY_ALREADY_DRAWN;
                }
                else
                {
                    code = LOTTERY_OK;
                    message = "iLucky prize for " + appUserId + ": code " + expected.Substring(0, 8).ToUpperInvariant();
                }
            }
            return System.Text.Json.JsonSerializer.Serialize(new Dictionary<string, string> { { "retCode", code }, { "retMessage", message } });
        }

        /// <summary>Activates the named account with a valid, unused key; the key is then used up.</summary>
        public string UseCdKey(string userID, string name, string key)
        {
            lock (state)
            {
                long id;
                Account account = long.TryParse(userID, out id) ? state.FindAccount(id) : null;
                if (account == null || account.Name != name)
                {
                    return CDK_FAILED;
                }
                if (state.UsedCdKeys.Contains(key))
                {
                    return CDK_USED;
                }
                if (!state.ValidCdKeys.Remove(key))
                {
                    return CDK_INVALID;
                }
                state.UsedCdKeys.Add(key);
                state.NeedActivation.Remove(account.Name);
                return CDK_OK;
            }
        }

        private static byte[] Serialize(object msg)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                ProtoBuf.Meta.RuntimeTypeModel.Default.Serialize(stream, msg);
                return stream.ToArray();
            }
        }

        private static void Reply(HttpListenerContext ctx, byte[] body, string contentType)
        {
            ctx.Response.StatusCode = 200;
            ctx.Response.ContentType = contentType;
            ctx.Response.ContentLength64 = body.Length;
            ctx.Response.OutputStream.Write(body, 0, body.Length);
            ctx.Response.Close();
        }

        private static string Field(Dictionary<string, string> form, string name)
        {
            string value;
            return form.TryGetValue(name, out value) ? value : "";
        }

        /// <summary>An application/x-www-form-urlencoded body (what WWWForm posts).</summary>
        private static Dictionary<string, string> ReadForm(HttpListenerRequest request)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            string body;
            using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
            {
                body = reader.ReadToEnd();
            }
            var parsed = System.Web.HttpUtility.ParseQueryString(body, Encoding.UTF8);
            foreach (string key in parsed.AllKeys)
            {
                form[key ?? ""] = parsed[key];
            }
            return form;
        }
    }
}
