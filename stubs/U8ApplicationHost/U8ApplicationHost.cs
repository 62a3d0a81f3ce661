// Stand-in for the web server of the U8 application server (IIS there), which serves the web folder
// out/U8Application, the dongle service 030 among it, at /U8Application. Debian's xsp4 (4.2) can't
// start on Debian's Mono 6.8: it needs TLS classes that Mono.Security no longer has. This console
// program serves the folder with Mono's own ASP.NET runtime instead, on 127.0.0.1 only (port 14319,
// the Apache port that the desktop tries first, unless another is given): each HTTP request is
// handed to HttpRuntime as it comes. Enter or Ctrl+C stops it.
//   mono out/U8Application/bin/U8ApplicationHost.exe [port]
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace U8ApplicationHost
{
    public static class Program
    {
        private const int RTLD_NOW = 2;
        private const int RTLD_GLOBAL = 0x100;

        [DllImport("libdl.so.2")]
        private static extern IntPtr dlopen(string file, int mode);

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 14319;
            string folder = Path.GetDirectoryName(Path.GetDirectoryName(Path.GetFullPath(typeof(Program).Assembly.Location)));
            // ASP.NET runs the application's assemblies from shadow copies, where no native library
            // lies beside them: the ones in bin/ are loaded first, so that their names resolve.
            foreach (string library in Directory.GetFiles(Path.Combine(folder, "bin"), "*.so"))
                dlopen(library, RTLD_NOW | RTLD_GLOBAL);
            var host = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/U8Application", folder);
            string prefix = "http://127.0.0.1:" + port + "/U8Application/";
            host.Start(prefix);
            Console.WriteLine("Serving " + folder + " at " + prefix);
            if (Console.In.ReadLine() == null)
                Thread.Sleep(Timeout.Infinite);
        }
    }

    /// <summary>
    /// Lives in the application's domain and passes every request of the listener to ASP.NET.
    /// </summary>
    public class Host : MarshalByRefObject
    {
        private HttpListener _listener;

        public override object InitializeLifetimeService()
        {
            return null;
        }

        public void Start(string prefix)
        {
            _listener = new HttpListener();
            _listener.Prefixes.Add(prefix);
            _listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    HttpListenerContext context = _listener.GetContext();
                    ThreadPool.QueueUserWorkItem(state => HttpRuntime.ProcessRequest(new ListenerWorkerRequest(context)));
                }
            }) { IsBackground = true }.Start();
        }
    }

    /// <summary>
    /// One request of the listener as ASP.NET reads it, and the response as ASP.NET writes it.
    /// </summary>
    internal class ListenerWorkerRequest : HttpWorkerRequest
    {
        private readonly HttpListenerContext _context;
        private readonly HttpListenerRequest _request;
        private readonly HttpListenerResponse _response;

        public ListenerWorkerRequest(HttpListenerContext context)
        {
            _context = context;
            _request = context.Request;
            _response = context.Response;
        }

        public override string GetUriPath() { return _request.Url.AbsolutePath; }
        public override string GetQueryString() { return _request.Url.Query.TrimStart('?'); }
        public override string GetRawUrl() { return _request.RawUrl; }
        public override string GetHttpVerbName() { return _request.HttpMethod; }
        public override string GetHttpVersion() { return "HTTP/" + _request.ProtocolVersion; }
        public override string GetRemoteAddress() { return _request.RemoteEndPoint.Address.ToString(); }
        public override int GetRemotePort() { return _request.RemoteEndPoint.Port; }
        public override string GetLocalAddress() { return _request.LocalEndPoint.Address.ToString(); }
        public override int GetLocalPort() { return _request.LocalEndPoint.Port; }
        public override string GetAppPath() { return HttpRuntime.AppDomainAppVirtualPath; }
        public override string GetAppPathTranslated() { return HttpRuntime.AppDomainAppPath; }

        public override string GetFilePath()
        {
            string path = GetUriPath();
            int asmx = path.IndexOf(".asmx", StringComparison.OrdinalIgnoreCase);
            return asmx < 0 ? path : path.Substring(0, asmx + 5);
        }

        public override string GetPathInfo()
        {
            return GetUriPath().Substring(GetFilePath().Length);
        }

        public override string GetFilePathTranslated()
        {
            return MapPath(GetFilePath());
        }

        public override string MapPath(string virtualPath)
        {
            string relative = virtualPath.StartsWith(GetAppPath(), StringComparison.OrdinalIgnoreCase)
                ? virtualPath.Substring(GetAppPath().Length) : virtualPath;
            return Path.Combine(GetAppPathTranslated(), relative.TrimStart('/').Replace('/', Path.DirectorySeparatorChar));
        }

        public override string GetKnownRequestHeader(int index)
        {
            return _request.Headers[GetKnownRequestHeaderName(index)];
        }

        public override string GetUnknownRequestHeader(string name)
        {
            return _request.Headers[name];
        }

        public override string[][] GetUnknownRequestHeaders()
        {
            NameValueCollection headers = _request.Headers;
            var unknown = new System.Collections.Generic.List<string[]>();
            foreach (string name in headers.AllKeys)
                if (GetKnownRequestHeaderIndex(name) < 0)
                    unknown.Add(new[] { name, headers[name] });
            return unknown.ToArray();
        }

        public override byte[] GetPreloadedEntityBody() { return null; }
        public override bool IsEntireEntityBodyIsPreloaded() { return false; }

        public override int ReadEntityBody(byte[] buffer, int size)
        {
            return _request.InputStream.Read(buffer, 0, size);
        }

        public override void SendStatus(int statusCode, string statusDescription)
        {
            _response.StatusCode = statusCode;
            _response.StatusDescription = statusDescription;
        }

        public override void SendKnownResponseHeader(int index, string value)
        {
            SendUnknownResponseHeader(GetKnownResponseHeaderName(index), value);
        }

        public override void SendUnknownResponseHeader(string name, string value)
        {
            if (string.Equals(name, "Content-Length", StringComparison.OrdinalIgnoreCase))
                _response.ContentLength64 = long.Parse(value);
            else if (!string.Equals(name, "Transfer-Encoding", StringComparison.OrdinalIgnoreCase))
                _response.Headers[name] = value;
        }

        public override void SendResponseFromMemory(byte[] data, int length)
        {
            _response.OutputStream.Write(data, 0, length);
        }

        public override void SendResponseFromFile(string filename, long offset, long length)
        {
            using (FileStream file = File.OpenRead(filename))
                SendResponseFromFile(file.SafeFileHandle.DangerousGetHandle(), offset, length);
        }

        public override void SendResponseFromFile(IntPtr handle, long offset, long length)
        {
            using (var file = new FileStream(new Microsoft.Win32.SafeHandles.SafeFileHandle(handle, false), FileAccess.Read))
            {
                file.Seek(offset, SeekOrigin.Begin);
                byte[] buffer = new byte[length];
                int read = file.Read(buffer, 0, buffer.Length);
                _response.OutputStream.Write(buffer, 0, read);
            }
        }

        public override void FlushResponse(bool finalFlush)
        {
            _response.OutputStream.Flush();
        }

        public override void EndOfRequest()
        {
            _response.Close();
        }
    }
}
