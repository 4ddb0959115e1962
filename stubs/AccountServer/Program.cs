// Stand-in for the app's remote account server (createAccountV2 / logInV2 / autoLoginV2 / getProductsV2); never grants premium.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;

class Account { public string userID, email, displayName, salt, hash, created; }
class Session { public string userID, uuid, created; }
class Store
{
    public Dictionary<string, Account> accounts = new Dictionary<string, Account>(); // key: normalized email
    public Dictionary<string, Session> sessions = new Dictionary<string, Session>();  // key: sessionID
}

static class Program
{
    static Store store;
    static string storePath;
    static Dictionary<string, string> prices;
    static readonly RandomNumberGenerator Rng = RandomNumberGenerator.Create();

    static int Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 8787;
        storePath = Path.GetFullPath(args.Length > 1 ? args[1] : "accounts.json");
        try
        {
            store = File.Exists(storePath) ? JsonConvert.DeserializeObject<Store>(File.ReadAllText(storePath)) ?? new Store() : new Store();
            var pricesPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "prices.json");
            prices = JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(pricesPath));
        }
        catch (Exception e) { Console.Error.WriteLine("account server: cannot load data: " + e.Message); return 1; }

        var listener = new HttpListener();
        listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        try { listener.Start(); }
        catch (Exception e) { Console.Error.WriteLine($"account server: cannot listen on port {port}: {e.Message}"); return 1; }
        Console.WriteLine($"account server: listening on http://127.0.0.1:{port}/");
        while (true)   // runs until killed; requests are handled one at a time, so no locking is needed
        {
            HttpListenerContext ctx;
            try { ctx = listener.GetContext(); } catch (HttpListenerException) { break; }
            Handle(ctx);
        }
        return 0;
    }

    static void Handle(HttpListenerContext ctx)
    {
        var req = ctx.Request;
        string endpoint = req.Url.AbsolutePath.TrimEnd('/').Split('/').Last();
        int http = 200;
        Dictionary<string, string> reply;
        try
        {
            var form = req.HttpMethod == "POST" ? ParseForm(req) : null;
            switch (form == null ? "" : endpoint)
            {
                case "createAccountV2": reply = CreateAccount(form); break;
                case "logInV2": reply = LogIn(form); break;
                case "autoLoginV2": reply = AutoLogin(form); break;
                case "getProductsV2": reply = new Dictionary<string, string>(prices) { ["status"] = "200" }; break;
                default: http = 404; reply = Status("404"); break;
            }
        }
        catch (Exception e) { http = 500; reply = Status("500", "internal error"); Console.Error.WriteLine(e); }
        Console.WriteLine($"{DateTime.Now:HH:mm:ss} {req.HttpMethod} {req.Url.AbsolutePath} -> {http} status={reply["status"]}");
        try
        {
            var bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(reply));
            ctx.Response.StatusCode = http;
            ctx.Response.ContentType = "application/json; charset=utf-8";
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }
        catch (Exception e) { Console.Error.WriteLine("account server: reply failed: " + e.Message); }
    }

    static Dictionary<string, string> CreateAccount(Dictionary<string, string> f)
    {
        string email = Get(f, "email").Trim(), password = Get(f, "password");
        if (email == "" || password == "") return Status("400", "email and password are required");
        string key = Norm(email);
        if (store.accounts.ContainsKey(key)) return Status("409", "an account with this email already exists");
        string salt = RandomHex(16);
        var acc = new Account { userID = RandomHex(12), email = email, displayName = Get(f, "displayName"),
                                salt = salt, hash = Hash(salt, password), created = Now() };
        store.accounts[key] = acc;
        return NewSession(acc, Get(f, "UUID"));
    }

    static Dictionary<string, string> LogIn(Dictionary<string, string> f)
    {
        string password = Get(f, "password");
        if (!store.accounts.TryGetValue(Norm(Get(f, "email")), out var acc) || acc.hash != Hash(acc.salt, password))
            return Status("401", "wrong email or password");
        return NewSession(acc, Get(f, "UUID"));
    }

    static Dictionary<string, string> AutoLogin(Dictionary<string, string> f)
    {
        // requestCode = UUID + "+" + sessionID + "+" + appID; session IDs never contain '+', so take the part before the app ID.
        var parts = Get(f, "requestCode").Split('+');
        string sid = parts.Length >= 3 ? parts[parts.Length - 2] : "";
        string userID = Get(f, "userID");
        if (sid == "" || userID == "" || !store.sessions.TryGetValue(sid, out var s) || s.userID != userID
            || !store.accounts.TryGetValue(Norm(Get(f, "email_req")), out var acc) || acc.userID != userID)
            return Status("401", "unknown session");
        return new Dictionary<string, string> { ["status"] = "200", ["userID"] = userID, ["sessionID"] = sid, ["isPremium"] = "false" };
    }

    static Dictionary<string, string> NewSession(Account acc, string uuid)
    {
        string sid = RandomHex(16);
        store.sessions[sid] = new Session { userID = acc.userID, uuid = uuid, created = Now() };
        Save();
        return new Dictionary<string, string> { ["status"] = "200", ["sessionID"] = sid, ["userID"] = acc.userID, ["isPremium"] = "false" };
    }

    static void Save()
    {
        File.WriteAllText(storePath, JsonConvert.SerializeObject(store, Formatting.Indented));
    }

    static Dictionary<string, string> ParseForm(HttpListenerRequest req)
    {
        string body;
        using (var r = new StreamReader(req.InputStream, Encoding.UTF8)) body = r.ReadToEnd();
        var form = new Dictionary<string, string>();
        foreach (var pair in body.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
        {
            int eq = pair.IndexOf('=');
            string k = eq < 0 ? pair : pair.Substring(0, eq), v = eq < 0 ? "" : pair.Substring(eq + 1);
            form[Unescape(k)] = Unescape(v);
        }
        return form;
    }

    static string Unescape(string s) => Uri.UnescapeDataString(s.Replace('+', ' '));
    static string Get(Dictionary<string, string> f, string k) => f.TryGetValue(k, out var v) ? v ?? "" : "";
    static string Norm(string email) => email.Trim().ToLowerInvariant();
    static string Now() => DateTime.UtcNow.ToString("o");
    static Dictionary<string, string> Status(string code, string message = null) =>
        message == null ? new Dictionary<string, string> { ["status"] = code }
                        : new Dictionary<string, string> { ["status"] = code, ["message"] = message };

    static string RandomHex(int bytes)
    {
        var b = new byte[bytes];
        Rng.GetBytes(b);
        return string.Concat(b.Select(x => x.ToString("x2")));
    }

    static string Hash(string salt, string password)
    {
        using (var sha = SHA256.Create())
            return string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes(salt + ":" + password)).Select(x => x.ToString("x2")));
    }
}
