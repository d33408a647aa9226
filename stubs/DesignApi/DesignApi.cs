// Stand-in for the design web API that CodeSender (004, RenreRix.exe) uploads to; the real service is not available.
// Listens on 127.0.0.1 at the given URL prefix (the URL that CodeSender gets, ending in '/'):
//   POST {URL}Auth                        checks {"id","password"} against the ones given at start; answers the token JSON
//                                         (authenticated, created, expiration, accessToken, message), refused: authenticated false
//   GET  {URL}{schema}/Design/{name}      204 for a design it does not hold, else the design (Bearer token required)
//   POST {URL}{schema}/Design             holds the design under its top-level JSON "name"; 202, empty body
//   POST {URL}{schema}/Design/Items|Users, PATCH {URL}{schema}/Design/Items   stored; 202, empty body
// Every request is stored in the record file as one line: verb TAB path TAB Authorization TAB body. While a file
// <record file>.refuse exists, every POST/PATCH to {schema}/Design... is answered 503 (the service down), empty body.
// Usage: mono DesignApi.exe <URL> <id> <password> <record file>
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Json;

namespace DesignApi
{
    static class Program
    {
        private static readonly Dictionary<string, string> fDesigns = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private static readonly HashSet<string> fTokens = new HashSet<string>();
        private static string fRefuseFile;

        private static int Main(string[] args)
        {
            if (args.Length != 4)
            {
                Console.Error.WriteLine("usage: DesignApi.exe <URL ending in /> <id> <password> <record file>");
                return 1;
            }

            string basePath = new Uri(args[0]).AbsolutePath;
            fRefuseFile = args[3] + ".refuse";
            var listener = new HttpListener();
            listener.Prefixes.Add(args[0]);
            listener.Start();
            Console.WriteLine("Listening on " + args[0]);

            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                HttpListenerRequest request = context.Request;
                string body;
                using (var reader = new StreamReader(request.InputStream, request.ContentEncoding ?? Encoding.UTF8))
                {
                    body = reader.ReadToEnd();
                }
                string auth = request.Headers["Authorization"] ?? String.Empty;
                string path = request.Url.AbsolutePath;
                string line = request.HttpMethod + "\t" + path + "\t" + auth + "\t" + body;
                File.AppendAllText(args[3], line + "\n");
                Console.WriteLine(line);

                int status;
                string answer;
                try
                {
                    answer = Answer(request.HttpMethod, path.StartsWith(basePath) ? path.Substring(basePath.Length) : path,
                                    auth, body, args[1], args[2], out status);
                }
                catch (Exception)
                {
                    status = 400;
                    answer = String.Empty;
                }
                context.Response.StatusCode = status;
                byte[] bytes = Encoding.UTF8.GetBytes(answer);
                if (bytes.Length > 0)
                {
                    context.Response.ContentType = "application/json";
                }
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        private static string Answer(string verb, string entry, string auth, string body, string id, string password, out int status)
        {
            status = 404;
            if (entry == "Auth")
            {
                if (verb != "POST")
                {
                    return String.Empty;
                }
                status = 200;
                JsonElement login = JsonDocument.Parse(body).RootElement;
                bool ok = Text(login, "id") == id && Text(login, "password") == password;
                string token = ok ? Guid.NewGuid().ToString("N") : String.Empty;
                if (ok)
                {
                    fTokens.Add(token);
                }
                DateTime now = DateTime.Now;
                return JsonSerializer.Serialize(new Dictionary<string, object> {
                    { "authenticated", ok },
                    { "created", now.ToString("s") },
                    { "expiration", ok ? now.AddHours(1).ToString("s") : now.ToString("s") },
                    { "accessToken", token },
                    { "message", ok ? "OK" : "Invalid id or password" } });
            }

            int slash = entry.IndexOf('/');
            string route = slash < 0 ? String.Empty : entry.Substring(slash);
            if (!route.StartsWith("/Design"))
            {
                return String.Empty;
            }
            if (!auth.StartsWith("Bearer ") || !fTokens.Contains(auth.Substring(7)))
            {
                status = 401;
                return String.Empty;
            }

            if (verb == "GET" && route.StartsWith("/Design/"))
            {
                string held;
                status = fDesigns.TryGetValue(Uri.UnescapeDataString(route.Substring(8)), out held) ? 200 : 204;
                return held ?? String.Empty;
            }
            if ((verb == "POST" && (route == "/Design" || route == "/Design/Items" || route == "/Design/Users")) ||
                (verb == "PATCH" && route == "/Design/Items"))
            {
                if (File.Exists(fRefuseFile))
                {
                    status = 503;
                    return String.Empty;
                }
                if (route == "/Design")
                {
                    string name = DesignName(body);
                    if (name != null)
                    {
                        fDesigns[name] = body;
                    }
                }
                status = 202;
            }
            return String.Empty;
        }

        private static string DesignName(string body)
        {
            try
            {
                JsonElement design = JsonDocument.Parse(body).RootElement;
                return design.ValueKind == JsonValueKind.Object ? Text(design, "name") : null;
            }
            catch (JsonException)
            {
                return null;
            }
        }

        private static string Text(JsonElement element, string name)
        {
            foreach (JsonProperty property in element.EnumerateObject())
            {
                if (String.Equals(property.Name, name, StringComparison.OrdinalIgnoreCase) && property.Value.ValueKind == JsonValueKind.String)
                {
                    return property.Value.GetString();
                }
            }
            return null;
        }
    }
}
