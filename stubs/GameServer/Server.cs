// Stand-in for the game's servers on 127.0.0.1: the master HTTP server (login, notice, server list, OSS files) and the TCP game server.
// The world is read from WorldDir at every request:
//   master.json: {"accounts": [{"user", "password", "locked"?}], "notice": {"<language type>": "text"},
//                 "serverList": {"recommend": [ServerVo], "common": [ServerVo], "minVersion", "maxVersion"}} (ip and port are set to this server's)
//   <ENetModule name>.json: {"<cmd>": [{"when": {subset of the request body}?, "send": [{"module": "<ENetModule name>"?, "cmd": N, "body": {...}?}]}]}
//   The first case whose "when" matches answers the request with its "send" messages, in order; module defaults to the request's.
//   A case may also name "session": a subset of every field the connection's requests have sent so far (the last value wins),
//   e.g. {"user": "newbie"} after that account's login, and, under "<module>/<cmd>", the body that request last had.
//   The string "$now" (or "$now+N", "$now-N") in a body is sent as the current Unix time in ms (plus or minus N ms);
//   the string "$request.F" (F a field, or a dotted path into one, an array's element by its index) as the value the connection's
//   requests last sent for F, this request's own first; "$request.F@T" as the entry of world/T.json ({"<value>": entry}) named by
//   that value, or, for an array, the array of the entries its values name ("$request.F@T.G": field G of that entry).
// A TCP frame, both ways: int32 len (16 + body) | int64 ID | int32 module | int32 cmd | UTF-8 JSON body; big-endian.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

namespace GameServer
{
    public class Server
    {
        static readonly string[] Modules = { null, "Account", "Role", "Chat", "Card", "Bag", "Battle", "Copy", "Equipment", "JJC", "FRIEND", "EMAIL", "QIANDAO", "MINING", "SHOP", "WELFARE", "TASK", "ACTIVITY", "UNION", "TRAINING_CAMP", "MIRACLE", "CONVOY", "OPERACTIVITIES", "ACTIVITY_FUBEN", "WORK_SHOP", "TEAM_FUBEN", "BLESS", "EVALUATE", "RANK_ARENA" };
        static readonly JsonSerializerOptions Plain = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        public readonly string WorldDir, DataDir;
        public int HttpPort { get; private set; }
        public int TcpPort { get; private set; }
        public string MasterAddress => "http://127.0.0.1:" + HttpPort;
        // Every line received and sent, e.g. "tcp <- Account(1)/1 {...}", "http <- GET /UseLogin?...".
        public event Action<string> Log;

        HttpListener http;
        TcpListener tcp;
        readonly List<TcpClient> clients = new List<TcpClient>();

        public Server(string worldDir = null, string dataDir = null)
        {
            string root = Directory.GetCurrentDirectory();
            for (var d = new DirectoryInfo(root); d != null; d = d.Parent)
                if (File.Exists(Path.Combine(d.FullName, "Game.sln")))
                {
                    root = d.FullName;
                    break;
                }
            WorldDir = Path.GetFullPath(worldDir ?? Path.Combine(root, "stubs", "GameServer", "world"));
            DataDir = Path.GetFullPath(dataDir ?? Path.Combine(root, "data"));
        }

        public void Start(int httpPort = 0, int tcpPort = 0)
        {
            tcp = new TcpListener(IPAddress.Loopback, tcpPort);
            tcp.Start();
            TcpPort = ((IPEndPoint)tcp.LocalEndpoint).Port;
            if (httpPort == 0)
            {
                var free = new TcpListener(IPAddress.Loopback, 0);
                free.Start();
                httpPort = ((IPEndPoint)free.LocalEndpoint).Port;
                free.Stop();
            }
            HttpPort = httpPort;
            http = new HttpListener();
            http.Prefixes.Add(MasterAddress + "/");
            http.Start();
            _ = AcceptHttp();
            _ = AcceptTcp();
        }

        public void Stop()
        {
            http.Close();
            tcp.Stop();
            lock (clients)
                clients.ForEach(c => c.Close());
        }

        void Print(string line) => Log?.Invoke(line);

        async Task AcceptHttp()
        {
            while (true)
            {
                HttpListenerContext ctx;
                try { ctx = await http.GetContextAsync(); }
                catch (Exception) { return; }
                Answer(ctx);
            }
        }

        void Answer(HttpListenerContext ctx)
        {
            var req = ctx.Request;
            string form = new StreamReader(req.InputStream).ReadToEnd();
            Print("http <- " + req.HttpMethod + " " + req.RawUrl + (form.Length > 0 ? " " + form : ""));
            string path = req.Url.AbsolutePath, text = null;
            byte[] bytes = null;
            int status = 200;
            try
            {
                if (path.StartsWith("/oss/Android/"))
                    bytes = Oss(Uri.UnescapeDataString(path.Substring(13)));
                else
                    text = Master(path, req.QueryString);
            }
            catch (Exception e)
            {
                status = 500;
                text = e.Message;
            }
            if (text != null)
                bytes = Encoding.UTF8.GetBytes(text);
            else if (bytes == null)
                status = 404;
            Print("http -> " + status + " " + (text ?? (bytes?.Length ?? 0) + " bytes"));
            ctx.Response.StatusCode = status;
            if (bytes != null)
                ctx.Response.OutputStream.Write(bytes);
            ctx.Response.Close();
        }

        string Master(string path, NameValueCollection q)
        {
            var world = JsonNode.Parse(File.ReadAllText(Path.Combine(WorldDir, "master.json")));
            switch (path)
            {
                case "/GetOssClient":
                    return "\"" + MasterAddress + "/oss\"";
                case "/GetNotice":
                    return (string)world["notice"][q["type"] ?? ""] ?? "";
                case "/UseLogin":
                    if (!string.IsNullOrEmpty(q["visitor_name"]))
                        return "success";
                    var account = world["accounts"].AsArray().FirstOrDefault(a => (string)a["user"] == q["user"]);
                    return account == null ? "usename_not_exist"
                        : (string)account["password"] != q["password"] ? "password_error"
                        : (bool?)account["locked"] == true ? "accout_locked" : "success";
                case "/GetServerList":
                    var list = world["serverList"];
                    foreach (var s in list["recommend"].AsArray().Concat(list["common"].AsArray()))
                    {
                        s["ip"] = "127.0.0.1";
                        s["port"] = TcpPort;
                    }
                    return list.ToJsonString(Plain);
            }
            return null;
        }

        // The OSS: /oss/Android/<file> is data/SJ_RES/<file>; a bundle kept as a directory (*.ab) goes as a zip of its files.
        // Unless data/ holds them, UpdateABMap.ab lists every bundle and file of data/SJ_RES as [{abName, abHash, size}]
        // (abHash: SHA-1 of what /oss/Android/<abName> serves) and Android.zip holds them all.
        byte[] Oss(string file)
        {
            string res = Path.Combine(DataDir, "SJ_RES"), full = Path.GetFullPath(Path.Combine(res, file));
            if (!full.StartsWith(res + Path.DirectorySeparatorChar))
                return null;
            if (File.Exists(full))
                return File.ReadAllBytes(full);
            if (Directory.Exists(full) && full.EndsWith(".ab"))
                return Zip(Directory.GetFiles(full, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal)
                    .Select(f => (Path.GetRelativePath(full, f).Replace('\\', '/'), File.ReadAllBytes(f))));
            if (file == "UpdateABMap.ab")
                return JsonSerializer.SerializeToUtf8Bytes(Bundles(res, res).Select(b => new { abName = b.name, abHash = Convert.ToHexString(SHA1.HashData(b.bytes)), size = b.bytes.Length }));
            return file == "Android.zip" ? Zip(Bundles(res, res)) : null;
        }

        IEnumerable<(string name, byte[] bytes)> Bundles(string dir, string res)
        {
            foreach (string f in Directory.GetFiles(dir).Concat(Directory.GetDirectories(dir)).OrderBy(f => f, StringComparer.Ordinal))
            {
                string name = Path.GetRelativePath(res, f).Replace('\\', '/');
                if (File.Exists(f) || f.EndsWith(".ab"))
                    yield return (name, Oss(name));
                else
                    foreach (var b in Bundles(f, res))
                        yield return b;
            }
        }

        static byte[] Zip(IEnumerable<(string name, byte[] bytes)> files)
        {
            var m = new MemoryStream();
            using (var zip = new ZipArchive(m, ZipArchiveMode.Create, true))
                foreach (var (name, bytes) in files)
                {
                    var e = zip.CreateEntry(name);
                    e.LastWriteTime = new DateTimeOffset(1980, 1, 1, 0, 0, 0, TimeSpan.Zero);
                    using (var s = e.Open())
                        s.Write(bytes);
                }
            return m.ToArray();
        }

        async Task AcceptTcp()
        {
            while (true)
            {
                TcpClient c;
                try { c = await tcp.AcceptTcpClientAsync(); }
                catch (Exception) { return; }
                lock (clients)
                    clients.Add(c);
                _ = Serve(c);
            }
        }

        async Task Serve(TcpClient c)
        {
            Print("tcp connect " + c.Client.RemoteEndPoint);
            var stream = c.GetStream();
            var buf = new byte[8192];
            var session = new JsonObject();
            int n = 0;
            try
            {
                while (true)
                {
                    if (n == buf.Length)
                        Array.Resize(ref buf, n * 2);
                    int read = await stream.ReadAsync(buf, n, buf.Length - n);
                    if (read == 0)
                        break;
                    n += read;
                    int at = 0;
                    while (n - at >= 4 && n - at - 4 >= BinaryPrimitives.ReadInt32BigEndian(buf.AsSpan(at)))
                    {
                        int len = BinaryPrimitives.ReadInt32BigEndian(buf.AsSpan(at));
                        long id = BinaryPrimitives.ReadInt64BigEndian(buf.AsSpan(at + 4));
                        int module = BinaryPrimitives.ReadInt32BigEndian(buf.AsSpan(at + 12));
                        int cmd = BinaryPrimitives.ReadInt32BigEndian(buf.AsSpan(at + 16));
                        string body = Encoding.UTF8.GetString(buf, at + 20, len - 16);
                        at += 4 + len;
                        await Reply(stream, id, module, cmd, body, session);
                    }
                    Buffer.BlockCopy(buf, at, buf, 0, n - at);
                    n -= at;
                }
            }
            catch (Exception e)
            {
                if (!(e is IOException || e is ObjectDisposedException))
                    Print("tcp !! " + e.Message);
            }
            lock (clients)
                clients.Remove(c);
            c.Close();
            Print("tcp close");
        }

        static string Name(int module) => Modules.ElementAtOrDefault(module) + "(" + module + ")";

        async Task Reply(Stream stream, long id, int module, int cmd, string body, JsonObject session)
        {
            Print("tcp <- " + Name(module) + "/" + cmd + " " + body);
            var request = body.Length > 0 ? JsonNode.Parse(body) : null;
            if (request is JsonObject fields)
                foreach (var p in fields)
                    session[p.Key] = p.Value?.DeepClone();
            session[Modules.ElementAtOrDefault(module) + "/" + cmd] = request?.DeepClone();
            string file = Path.Combine(WorldDir, Modules.ElementAtOrDefault(module) + ".json");
            var cases = File.Exists(file) ? JsonNode.Parse(File.ReadAllText(file))[cmd.ToString()]?.AsArray() : null;
            var hit = cases?.FirstOrDefault(c => (c["when"] == null || Matches(c["when"], request)) && (c["session"] == null || Matches(c["session"], session)));
            if (hit == null)
            {
                Print("tcp -- no case for " + Name(module) + "/" + cmd);
                return;
            }
            foreach (var m in hit["send"].AsArray())
            {
                int sendModule = m["module"] == null ? module : Array.IndexOf(Modules, (string)m["module"]), sendCmd = (int)m["cmd"];
                string text = m["body"] == null ? "" : System.Text.RegularExpressions.Regex.Replace(m["body"].ToJsonString(Plain), "\"\\$now([+-][0-9]+)?\"",
                    t => (DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + (t.Groups[1].Success ? long.Parse(t.Groups[1].Value) : 0)).ToString());
                text = System.Text.RegularExpressions.Regex.Replace(text, "\"\\$request\\.([^\"@]+)(@[^\"]+)?\"",
                    t => Sent(session, t.Groups[1].Value, t.Groups[2].Value.TrimStart('@'))?.ToJsonString(Plain) ?? "null");
                Print("tcp -> " + Name(sendModule) + "/" + sendCmd + " " + text);
                byte[] b = Encoding.UTF8.GetBytes(text), frame = new byte[20 + b.Length];
                BinaryPrimitives.WriteInt32BigEndian(frame, 16 + b.Length);
                BinaryPrimitives.WriteInt64BigEndian(frame.AsSpan(4), id);
                BinaryPrimitives.WriteInt32BigEndian(frame.AsSpan(12), sendModule);
                BinaryPrimitives.WriteInt32BigEndian(frame.AsSpan(16), sendCmd);
                b.CopyTo(frame, 20);
                await stream.WriteAsync(frame);
            }
        }

        /// <summary>The value at the dotted path (an array's element by its index) in what the connection sent; with a table,
        /// each of its values (or the one) replaced by the entry that world/TABLE.json names after it ("TABLE.path": that entry's field).</summary>
        JsonNode Sent(JsonObject session, string path, string table)
        {
            JsonNode value = path.Split('.').Aggregate((JsonNode)session, (node, key) => node is JsonArray a ? a.ElementAtOrDefault(int.Parse(key)) : node?[key]);
            if (table.Length == 0 || value == null)
                return value;
            string[] at = table.Split('.', 2);
            var rows = JsonNode.Parse(File.ReadAllText(Path.Combine(WorldDir, at[0] + ".json")));
            Func<JsonNode, JsonNode> entry = id => (at.Length > 1 ? Sent(rows[id.ToString()]?.AsObject(), at[1], "") : rows[id.ToString()])?.DeepClone();
            return value is JsonArray ids ? new JsonArray(ids.Select(entry).ToArray()) : entry(value);
        }

        static bool Matches(JsonNode want, JsonNode got) => want is JsonObject o
            ? got is JsonObject g && o.All(p => g.TryGetPropertyValue(p.Key, out var v) && Matches(p.Value, v))
            : JsonNode.DeepEquals(want, got);
    }
}
