// Stand-in for the outside update server that 012's ZennenexUpdateServerProxy and DownloadManager call.
// It answers the routes they use from files in one folder on this machine:
//   POST api/services/app/AppUpdate/CheckForUpdate         -> CheckForUpdate.json (the result object)
//   POST api/services/app/AppUpdate/CreateUpdateLog        -> request body appended to UpdateLogs.txt
//   POST api/services/app/AppUpdate/CreateFileUpdateRequest -> request body appended to FileUpdateRequests.txt
//   POST FileUpload/UploadCustomFile?offlineCustomerId=..   -> file stored in OfflineCustomerFiles/{id}/
//   GET  anything else                                      -> the file of that path (setup and script files)
// Usage: UpdateServer.exe FOLDER [http://localhost:8085/]
using System;
using System.IO;
using System.Net;
using System.Text;

namespace UpdateServer
{
    public class UpdateServer
    {
        private readonly string root;
        private readonly HttpListener listener = new HttpListener();

        public UpdateServer(string root, string prefix)
        {
            this.root = root;
            listener.Prefixes.Add(prefix);
        }

        public static void Main(string[] args)
        {
            var server = new UpdateServer(args[0], args.Length > 1 ? args[1] : "http://localhost:8085/");
            server.Start();
            Console.WriteLine("Update server on " + (args.Length > 1 ? args[1] : "http://localhost:8085/") + " serving " + args[0] + "; Enter stops it.");
            Console.ReadLine();
            server.Stop();
        }

        public void Start()
        {
            listener.Start();
            listener.BeginGetContext(OnRequest, null);
        }

        public void Stop()
        {
            listener.Close();
        }

        private void OnRequest(IAsyncResult ar)
        {
            HttpListenerContext context;
            try
            {
                context = listener.EndGetContext(ar);
                listener.BeginGetContext(OnRequest, null);
            }
            catch (Exception)
            {
                return;
            }
            try
            {
                Answer(context);
            }
            catch (Exception ex)
            {
                context.Response.StatusCode = 500;
                Write(context.Response, ex.Message, "text/plain");
            }
        }

        private void Answer(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath.Trim('/');
            byte[] body;
            using (var memory = new MemoryStream())
            {
                context.Request.InputStream.CopyTo(memory);
                body = memory.ToArray();
            }
            switch (path)
            {
                case "api/services/app/AppUpdate/CheckForUpdate":
                    Write(context.Response, "{\"success\":true,\"result\":" + File.ReadAllText(Path.Combine(root, "CheckForUpdate.json")) + "}", "application/json");
                    return;
                case "api/services/app/AppUpdate/CreateUpdateLog":
                    File.AppendAllText(Path.Combine(root, "UpdateLogs.txt"), Encoding.UTF8.GetString(body) + Environment.NewLine);
                    Write(context.Response, "{\"success\":true}", "application/json");
                    return;
                case "api/services/app/AppUpdate/CreateFileUpdateRequest":
                    File.AppendAllText(Path.Combine(root, "FileUpdateRequests.txt"), Encoding.UTF8.GetString(body) + Environment.NewLine);
                    Write(context.Response, "{\"success\":true}", "application/json");
                    return;
                case "FileUpload/UploadCustomFile":
                    string fileName = SaveUpload(context.Request, body);
                    Write(context.Response, "{\"success\":true,\"result\":{\"fileName\":\"" + fileName + "\"}}", "application/json");
                    return;
            }
            string file = Path.Combine(root, Uri.UnescapeDataString(path).Replace('/', Path.DirectorySeparatorChar));
            if (!File.Exists(file))
            {
                context.Response.StatusCode = 404;
                context.Response.Close();
                return;
            }
            context.Response.ContentType = "application/octet-stream";
            using (var stream = File.OpenRead(file))
            {
                context.Response.ContentLength64 = stream.Length;
                stream.CopyTo(context.Response.OutputStream);
            }
            context.Response.Close();
        }

        // Stores the first part of a multipart/form-data body under OfflineCustomerFiles/{customer id}/.
        private string SaveUpload(HttpListenerRequest request, byte[] body)
        {
            string boundary = "--" + request.ContentType.Split(new[] { "boundary=" }, StringSplitOptions.None)[1].Trim('"');
            string text = Encoding.GetEncoding(28591).GetString(body);
            int partStart = text.IndexOf(boundary, StringComparison.Ordinal) + boundary.Length;
            int headersEnd = text.IndexOf("\r\n\r\n", partStart, StringComparison.Ordinal);
            string headers = text.Substring(partStart, headersEnd - partStart);
            int nameAt = headers.IndexOf("filename=", StringComparison.Ordinal) + "filename=".Length;
            string fileName = Path.GetFileName(headers.Substring(nameAt).Split(';', '\r')[0].Trim('"'));
            int dataStart = headersEnd + 4;
            int dataEnd = text.IndexOf("\r\n" + boundary, dataStart, StringComparison.Ordinal);
            string folder = Path.Combine(root, "OfflineCustomerFiles", request.QueryString["offlineCustomerId"]);
            Directory.CreateDirectory(folder);
            var data = new byte[dataEnd - dataStart];
            Array.Copy(body, dataStart, data, 0, data.Length);
            File.WriteAllBytes(Path.Combine(folder, fileName), data);
            return fileName;
        }

        private static void Write(HttpListenerResponse response, string text, string contentType)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            response.ContentType = contentType;
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.Close();
        }
    }
}
