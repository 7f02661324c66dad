// Stand-in for the QuickPass web server, which is not available here. It serves only what
// QuickPass calls: login, the user space (list, download, upload) and the quick-pass upload,
// keeping everything under a data folder.
// Usage: mono QuickPassServer.exe PORT DATA_FOLDER
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;

namespace QuickPassServer
{
    class Program
    {
        static readonly Encoding Latin1 = Encoding.GetEncoding("ISO-8859-1");
        static string data;
        static string address;

        static void Main(string[] args)
        {
            address = "http://127.0.0.1:" + args[0] + "/";
            data = Path.GetFullPath(args[1]);
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(address);
            listener.Start();
            Console.WriteLine("QuickPass server stand-in on " + address + ", data in " + data);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string answer;
                try
                {
                    answer = Handle(context.Request, context.Response);
                }
                catch (Exception ex)
                {
                    context.Response.StatusCode = 500;
                    answer = ex.Message;
                }
                if (answer != null)
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(answer);
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                }
                context.Response.Close();
            }
        }

        static string Handle(HttpListenerRequest request, HttpListenerResponse response)
        {
            string path = request.Url.AbsolutePath.TrimStart('/');
            if (path.StartsWith("files/"))
            {
                byte[] bytes = File.ReadAllBytes(Path.Combine(data, "space", Uri.UnescapeDataString(path.Substring(6))));
                response.OutputStream.Write(bytes, 0, bytes.Length);
                return null;
            }
            string body = new StreamReader(request.InputStream, Latin1).ReadToEnd();
            if (path == "login")
            {
                return Login(HttpUtility.ParseQueryString(Utf8(body)));
            }
            if (path == "space/getFolderContent")
            {
                return FolderContent(HttpUtility.ParseQueryString(Utf8(body)));
            }
            Dictionary<string, string> fields = new Dictionary<string, string>();
            Dictionary<string, string> files = new Dictionary<string, string>();
            ParseMultipart(request.ContentType, body, fields, files);
            if (path == "space/uploadFile")
            {
                return SpaceUpload(fields, files);
            }
            if (path == "quickpass/upload")
            {
                return QuickPassUpload(fields, files);
            }
            response.StatusCode = 404;
            return "not found";
        }

        static string Login(NameValueCollection form)
        {
            string unionId = form["union_id"];
            if (string.IsNullOrEmpty(unionId))
            {
                return Failure("union_id is missing");
            }
            string onlineId = Guid.NewGuid().ToString("N");
            Directory.CreateDirectory(Path.Combine(data, "online"));
            Directory.CreateDirectory(Path.Combine(data, "space", unionId));
            File.WriteAllText(Path.Combine(data, "online", onlineId), unionId);
            return "{\"ResponseFlag\":\"0\",\"FailureMsg\":\"\",\"onlineid\":\"" + onlineId + "\"}";
        }

        static string FolderContent(NameValueCollection form)
        {
            string user = User(form["online_id"]);
            if (user == null)
            {
                return Failure("unknown online_id");
            }
            string parent = form["parent_folder_id"];
            string folder = parent == "0" ? user : Path.Combine(user, parent);
            DirectoryInfo dir = new DirectoryInfo(Path.Combine(data, "space", folder));
            IEnumerable<string> folders = dir.GetDirectories().OrderBy(d => d.Name).Select(d =>
                "{\"id\":" + Json(Relative(user, d.FullName)) + ",\"name\":" + Json(d.Name) + ",\"parent\":" + Json(parent) + "}");
            IEnumerable<string> files = dir.GetFiles().OrderBy(f => f.Name).Select(f =>
                "{\"id\":" + Json(Relative(user, f.FullName)) + ",\"name\":" + Json(f.Name) + ",\"type\":" + Json(f.Extension.TrimStart('.').ToLower()) +
                ",\"file\":" + Json(address + "files/" + string.Join("/", (user + "/" + Relative(user, f.FullName)).Split('/').Select(Uri.EscapeDataString))) + "}");
            return "{\"ResponseFlag\":\"0\",\"FailureMsg\":\"\",\"folders\":[" + string.Join(",", folders) + "],\"files\":[" + string.Join(",", files) + "]}";
        }

        static string SpaceUpload(Dictionary<string, string> fields, Dictionary<string, string> files)
        {
            string user = User(fields["online_id"]);
            if (user == null)
            {
                return Failure("unknown online_id");
            }
            if (!files.ContainsKey("file"))
            {
                return Failure("no file");
            }
            string folder = fields["folder_id"] == "0" ? user : Path.Combine(user, fields["folder_id"]);
            File.WriteAllBytes(Path.Combine(data, "space", folder, files["file"]), Latin1.GetBytes(fields["file"]));
            return "{\"ResponseFlag\":\"0\",\"FailureMsg\":\"\"}";
        }

        static string QuickPassUpload(Dictionary<string, string> fields, Dictionary<string, string> files)
        {
            if (!files.ContainsKey("modelfile"))
            {
                return "ERROR no model file";
            }
            string id = Guid.NewGuid().ToString("N");
            string store = Path.Combine(data, "quickpass", id);
            Directory.CreateDirectory(store);
            foreach (KeyValuePair<string, string> file in files)
            {
                File.WriteAllBytes(Path.Combine(store, file.Value), Latin1.GetBytes(fields[file.Key]));
            }
            File.WriteAllText(Path.Combine(store, "model.txt"), "name=" + Utf8(fields["name"]) + "\ndescription=" + Utf8(fields["description"]) + "\n");
            return "OK " + id;
        }

        /// <summary>
        /// Splits a multipart body (read as Latin-1, so every byte stays one char) into fields; a
        /// part with a filename also records that name in files.
        /// </summary>
        static void ParseMultipart(string contentType, string body, Dictionary<string, string> fields, Dictionary<string, string> files)
        {
            string boundary = "--" + contentType.Substring(contentType.IndexOf("boundary=") + 9);
            foreach (string part in body.Split(new[] { boundary }, StringSplitOptions.None))
            {
                int end = part.IndexOf("\r\n\r\n");
                if (end < 0)
                {
                    continue;
                }
                string headers = part.Substring(0, end);
                string name = Between(headers, "name=\"");
                fields[name] = part.Substring(end + 4, part.Length - end - 6);
                if (headers.Contains("filename=\""))
                {
                    files[name] = Path.GetFileName(Utf8(Between(headers, "filename=\"")));
                }
            }
        }

        static string Between(string text, string start)
        {
            int i = text.IndexOf(start) + start.Length;
            return text.Substring(i, text.IndexOf('"', i) - i);
        }

        static string User(string onlineId)
        {
            string file = Path.Combine(data, "online", onlineId ?? "");
            return string.IsNullOrEmpty(onlineId) || !File.Exists(file) ? null : File.ReadAllText(file);
        }

        static string Relative(string user, string fullName)
        {
            return fullName.Substring(Path.Combine(data, "space", user).Length + 1).Replace('\\', '/');
        }

        static string Utf8(string latin1)
        {
            return Encoding.UTF8.GetString(Latin1.GetBytes(latin1));
        }

        static string Failure(string message)
        {
            return "{\"ResponseFlag\":\"1\",\"FailureMsg\":" + Json(message) + "}";
        }

        static string Json(string text)
        {
            return "\"" + HttpUtility.JavaScriptStringEncode(text) + "\"";
        }
    }
}
