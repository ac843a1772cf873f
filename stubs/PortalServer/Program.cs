// Stand-in for the insurers' web portals (outside servers that can't be had here). A plain HTTP
// server on 127.0.0.1 that answers any method with the file at the request's path in a folder
// (404 when there is none) and logs each request with its body.
// Usage: PortalServer.exe <port> <folder>
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace PortalServer
{
    public class Program
    {
        readonly HttpListener listener = new HttpListener();
        readonly string folder;
        /// <summary>Each request: method, path with query, and body.</summary>
        public readonly List<string> Log = new List<string>();

        public Program(int port, string folder)
        {
            this.folder = Path.GetFullPath(folder);
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public static void Main(string[] args)
        {
            new Program(int.Parse(args[0]), args[1]).Start();
            Console.WriteLine("portal stand-in on 127.0.0.1:" + args[0] + " serving " + args[1]);
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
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

        void OnRequest(IAsyncResult ar)
        {
            HttpListenerContext ctx;
            try { ctx = listener.EndGetContext(ar); } catch (Exception) { return; }
            listener.BeginGetContext(OnRequest, null);
            string body;
            using (var reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                body = reader.ReadToEnd();
            string entry = ctx.Request.HttpMethod + " " + ctx.Request.Url.PathAndQuery + (body.Length > 0 ? "\n" + body : "");
            lock (Log) Log.Add(entry);
            Console.WriteLine(entry);
            string path = Path.GetFullPath(Path.Combine(folder, Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath).TrimStart('/')));
            if (path.StartsWith(folder) && File.Exists(path))
            {
                byte[] bytes = File.ReadAllBytes(path);
                ctx.Response.ContentType = path.EndsWith(".html") || path.EndsWith(".htm") ? "text/html" : path.EndsWith(".json") ? "application/json" : "text/plain";
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            }
            else
            {
                ctx.Response.StatusCode = 404;
            }
            ctx.Response.Close();
        }
    }
}
