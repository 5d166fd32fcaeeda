using System;
using System.IO;
using System.Net;
using System.Web;
using System.Web.Hosting;

namespace Rallato.OBROTIX.Web
{
    /// <summary>
    /// Serves the web folder (the parent of this program's bin folder) with System.Web's own
    /// runtime on http://address:port/. It takes xsp4's place: Debian's mono-xsp4 4.2 does not
    /// start on Mono 6.8, whose Mono.Security no longer has the TLS types xsp4 was built against.
    ///   mono 010_RallatoOBROTIXWeb/bin/RallatoOBROTIXWeb.exe 127.0.0.1 8080
    /// </summary>
    public class Host : MarshalByRefObject
    {
        public static void Main(string[] args)
        {
            string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".."));
            while (true)
            {
                // A change to bin or web.config unloads the application; a new one takes over.
                try { ((Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", root)).Run("http://" + args[0] + ":" + args[1] + "/", root); }
                catch (AppDomainUnloadedException) { }
            }
        }

        public void Run(string prefix, string root)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine("Serving " + root + " at " + prefix);
            while (true)
            {
                HttpRuntime.ProcessRequest(new Request(listener.GetContext()));
            }
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }
    }

    /// <summary>
    /// One HttpListener request as System.Web sees it: headers, body and response pass through.
    /// </summary>
    class Request : SimpleWorkerRequest
    {
        private HttpListenerContext c;

        public Request(HttpListenerContext c)
            : base(Uri.UnescapeDataString(c.Request.Url.AbsolutePath).TrimStart('/'), c.Request.Url.Query.TrimStart('?'), TextWriter.Null)
        {
            this.c = c;
        }

        public override string GetHttpVerbName() { return c.Request.HttpMethod; }
        public override string GetRemoteAddress() { return c.Request.RemoteEndPoint.Address.ToString(); }
        public override int GetLocalPort() { return c.Request.Url.Port; }
        public override string GetKnownRequestHeader(int index) { return c.Request.Headers[GetKnownRequestHeaderName(index)]; }
        public override string GetUnknownRequestHeader(string name) { return c.Request.Headers[name]; }
        public override int ReadEntityBody(byte[] buffer, int size) { return c.Request.InputStream.Read(buffer, 0, size); }
        public override void SendStatus(int statusCode, string statusDescription) { c.Response.StatusCode = statusCode; }
        public override void SendKnownResponseHeader(int index, string value) { SendUnknownResponseHeader(GetKnownResponseHeaderName(index), value); }

        public override void SendUnknownResponseHeader(string name, string value)
        {
            // The listener writes the length and the connection headers itself.
            if (name == "Content-Type") c.Response.ContentType = value;
            else if (name != "Content-Length" && name != "Transfer-Encoding" && name != "Connection") c.Response.AppendHeader(name, value);
        }

        public override void SendResponseFromMemory(byte[] data, int length) { c.Response.OutputStream.Write(data, 0, length); }

        public override void SendResponseFromFile(string filename, long offset, long length)
        {
            using (FileStream f = File.OpenRead(filename))
            {
                f.Seek(offset, SeekOrigin.Begin);
                byte[] data = new byte[length < 0 ? f.Length - offset : length];
                SendResponseFromMemory(data, f.Read(data, 0, data.Length));
            }
        }

        public override void FlushResponse(bool finalFlush) { }
        public override void EndOfRequest() { c.Response.Close(); }
    }
}
