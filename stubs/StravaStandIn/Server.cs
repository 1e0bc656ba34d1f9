// Stand-in for the Strava token helper page (/talvinor/StravaToken.php) and Strava's
// uploads API (POST /api/v3/uploads), for local runs and tests only. It is NOT the real services.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Newtonsoft.Json;

namespace StravaStandIn
{
    public class Server : IDisposable
    {
        readonly int port;
        readonly TextWriter log;
        readonly object sync = new object();
        readonly HttpListener listener = new HttpListener();
        readonly RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();
        readonly Dictionary<string, bool> codes = new Dictionary<string, bool>();          // code -> used
        readonly HashSet<string> refreshTokens = new HashSet<string>();
        readonly Dictionary<string, (string Refresh, long ExpiresAt)> accessTokens = new Dictionary<string, (string, long)>();
        readonly Dictionary<string, long> kept = new Dictionary<string, long>();           // external_id -> activity id
        long nextUploadId = 1001, nextActivityId = 5001;

        public Server(int port, TextWriter log) { this.port = port; this.log = log; }

        public void Start()
        {
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(Loop) { IsBackground = true }.Start();
        }

        public void Stop() { if (listener.IsListening) listener.Stop(); }
        public void Dispose() { Stop(); listener.Close(); }

        static void Main(string[] args)
        {
            int port = int.Parse(args[0]);
            new Server(port, Console.Out).Start();
            Console.WriteLine("StravaStandIn listening on http://127.0.0.1:" + port + "/");
            Thread.Sleep(Timeout.Infinite);
        }

        void Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); } catch { return; }
                ThreadPool.QueueUserWorkItem(_ => Handle(ctx));
            }
        }

        void Log(string line) { lock (sync) { log.WriteLine(line); log.Flush(); } }

        string Hex(int bytes)
        {
            var b = new byte[bytes];
            lock (sync) rng.GetBytes(b);
            return BitConverter.ToString(b).Replace("-", "").ToLowerInvariant();
        }

        static void Reply(HttpListenerContext ctx, int status, string type, string body)
        {
            var bytes = Encoding.UTF8.GetBytes(body);
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = type + "; charset=utf-8";
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }

        void Handle(HttpListenerContext ctx)
        {
            var req = ctx.Request;
            Log(req.HttpMethod + " " + req.Url.AbsolutePath + req.Url.Query);
            try
            {
                if (req.HttpMethod == "GET" && req.Url.AbsolutePath == "/talvinor/StravaToken.php") TokenPage(ctx);
                else if (req.HttpMethod == "POST" && req.Url.AbsolutePath == "/api/v3/uploads") Upload(ctx);
                else Reply(ctx, 404, "text/plain", "Not Found");
            }
            catch (Exception e) { Log("  error: " + e.Message); try { Reply(ctx, 500, "text/plain", "Error: " + e.Message); } catch { } }
        }

        void TokenPage(HttpListenerContext ctx)
        {
            string code = ctx.Request.QueryString["code"], token = ctx.Request.QueryString["token"];
            long expires = DateTimeOffset.UtcNow.AddHours(6).ToUnixTimeSeconds();
            string result;
            if (code == null && token == null)
            {
                string newCode = Hex(10);
                lock (sync) codes[newCode] = false;
                Log("  issued code " + newCode);
                Reply(ctx, 200, "text/html", "<html><body><p>Your TalviNor authorization code:</p><p><code>" + newCode + "</code></p></body></html>");
                return;
            }
            string access = Hex(20), refresh = null;
            lock (sync)
            {
                if (code != null && codes.TryGetValue(code, out bool used) && !used)
                {
                    codes[code] = true;
                    refreshTokens.Add(refresh = Hex(20));
                }
                else if (code == null && refreshTokens.Contains(token)) refresh = token;
                else if (code == null && accessTokens.TryGetValue(token, out var a)) refresh = a.Refresh;
                if (refresh != null) accessTokens[access] = (refresh, expires);
            }
            if (refresh != null) result = "Bearer;" + access + ";" + refresh + ";" + expires;
            else result = code != null ? "Error: unknown or used code" : "Error: unknown token";
            Log("  -> " + result);
            Reply(ctx, 200, "text/plain", result);
        }

        void Upload(HttpListenerContext ctx)
        {
            var req = ctx.Request;
            var ms = new MemoryStream();
            req.InputStream.CopyTo(ms);
            var fields = new Dictionary<string, string>();
            byte[] file = null; string fileName = null;
            foreach (var part in ParseMultipart(ms.ToArray(), req.ContentType ?? ""))
            {
                if (part.Name == "file") { file = part.Body; fileName = part.FileName; Log("  file = " + fileName + " (" + file.Length + " bytes)"); }
                else { fields[part.Name] = Encoding.UTF8.GetString(part.Body); Log("  " + part.Name + " = " + fields[part.Name]); }
            }
            string auth = req.Headers["Authorization"] ?? "";
            bool ok;
            lock (sync)
                ok = auth.StartsWith("Bearer ") && accessTokens.TryGetValue(auth.Substring(7), out var a)
                     && a.ExpiresAt > DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            if (!ok)
            {
                Log("  -> 401 Authorization Error");
                Reply(ctx, 401, "application/json", JsonConvert.SerializeObject(new { message = "Authorization Error" }));
                return;
            }
            // Only a FIT file passes here, and the data_type field is never read, whereas Strava
            // also takes GPX and TCX uploads, chosen by data_type.
            if (file == null || !IsValidFit(file))
            {
                Log("  -> 400 not a valid FIT file");
                Reply(ctx, 400, "application/json", JsonConvert.SerializeObject(new { message = "Bad Request",
                    errors = new[] { new { resource = "Upload", field = "file", code = "not a valid FIT file" } } }));
                return;
            }
            fields.TryGetValue("external_id", out string extId);
            long uploadId; long? activityId = null; string error = null;
            lock (sync)
            {
                uploadId = nextUploadId++;
                // This server decides the duplicate and assigns the activity id within the POST
                // reply itself. Strava instead answers the POST with a processing status and a
                // null activity_id, and a duplicate shows up only as the upload's error when the
                // upload is read again later.
                if (!string.IsNullOrEmpty(extId) && kept.TryGetValue(extId, out long earlier))
                    error = fileName + " duplicate of activity " + earlier;
                else if (!string.IsNullOrEmpty(extId)) kept[extId] = (activityId = nextActivityId++).Value;
                else activityId = nextActivityId++;
            }
            string json = JsonConvert.SerializeObject(new { id = uploadId, external_id = extId, error,
                status = error == null ? "Your activity is still being processed." : "There was an error processing your activity.",
                activity_id = activityId });
            Log("  -> 201 " + json);
            Reply(ctx, 201, "application/json", json);
        }

        class Part { public string Name, FileName; public byte[] Body; }

        static List<Part> ParseMultipart(byte[] body, string contentType)
        {
            var parts = new List<Part>();
            int bi = contentType.IndexOf("boundary=", StringComparison.OrdinalIgnoreCase);
            if (bi < 0) return parts;
            string boundary = contentType.Substring(bi + 9).Split(';')[0].Trim().Trim('"');
            byte[] delim = Encoding.ASCII.GetBytes("--" + boundary);
            int pos = IndexOf(body, delim, 0);
            while (pos >= 0)
            {
                int start = pos + delim.Length;
                if (start + 1 < body.Length && body[start] == '-' && body[start + 1] == '-') break;   // closing delimiter
                start += 2;                                                                         // CRLF after delimiter
                int next = IndexOf(body, delim, start);
                if (next < 0) break;
                int headerEnd = IndexOf(body, Encoding.ASCII.GetBytes("\r\n\r\n"), start);
                if (headerEnd < 0 || headerEnd > next) break;
                string headers = Encoding.UTF8.GetString(body, start, headerEnd - start);
                int bodyStart = headerEnd + 4, bodyLen = Math.Max(0, next - 2 - bodyStart);          // CRLF before delimiter
                var part = new Part { Body = new byte[bodyLen] };
                Array.Copy(body, bodyStart, part.Body, 0, bodyLen);
                foreach (var line in headers.Split(new[] { "\r\n" }, StringSplitOptions.None))
                    if (line.StartsWith("Content-Disposition", StringComparison.OrdinalIgnoreCase))
                        foreach (var item in line.Split(';'))
                        {
                            var kv = item.Trim().Split(new[] { '=' }, 2);
                            if (kv.Length < 2) continue;
                            string v = kv[1].Trim().Trim('"');
                            if (kv[0] == "name") part.Name = v; else if (kv[0] == "filename") part.FileName = v;
                        }
                if (part.Name != null) parts.Add(part);
                pos = next;
            }
            return parts;
        }

        static int IndexOf(byte[] hay, byte[] needle, int from)
        {
            for (int i = from, j; i <= hay.Length - needle.Length; i++)
            {
                for (j = 0; j < needle.Length && hay[i + j] == needle[j]; j++) { }
                if (j == needle.Length) return i;
            }
            return -1;
        }

        static readonly ushort[] CrcTable = { 0x0000, 0xCC01, 0xD801, 0x1400, 0xF001, 0x3C00, 0x2800, 0xE401,
                                              0xA001, 0x6C00, 0x7800, 0xB401, 0x5000, 0x9C01, 0x8801, 0x4400 };

        static ushort FitCrc(byte[] data, int count)
        {
            ushort crc = 0;
            for (int i = 0; i < count; i++)
            {
                byte b = data[i];
                ushort tmp = CrcTable[crc & 0xF];
                crc = (ushort)(((crc >> 4) & 0x0FFF) ^ tmp ^ CrcTable[b & 0xF]);
                tmp = CrcTable[crc & 0xF];
                crc = (ushort)(((crc >> 4) & 0x0FFF) ^ tmp ^ CrcTable[(b >> 4) & 0xF]);
            }
            return crc;
        }

        static bool IsValidFit(byte[] f)
        {
            int header = f.Length < 14 ? 0 : f[0];
            if ((header != 12 && header != 14) || Encoding.ASCII.GetString(f, 8, 4) != ".FIT") return false;
            if (header + (long)BitConverter.ToUInt32(f, 4) + 2 != f.Length) return false;
            if (header == 14 && (f[12] != 0 || f[13] != 0) && BitConverter.ToUInt16(f, 12) != FitCrc(f, 12)) return false;
            return BitConverter.ToUInt16(f, f.Length - 2) == FitCrc(f, f.Length - 2);
        }
    }
}
