// Stand-in for the web server of the U8 application server (IIS there, or its Apache at port 14319), which
// serves the web folder out/U8Application, the dongle service 030 among it, at /U8Application, and any other
// web folder given after the port at /<its name> (the patch server stand-in out/UfidaSpusInfo, whose bin/
// holds a copy of this program). Debian's xsp4 (4.2) can't start on Debian's Mono 6.8: it needs TLS classes
// that Mono.Security no longer has. This console program serves the folders with Mono's own ASP.NET runtime
// instead, on 127.0.0.1 only (port 14319, the Apache port that the desktop and the patch tool try first,
// unless another is given): each HTTP request is handed to HttpRuntime as it comes. It writes one line for
// each folder once all listen. Enter or Ctrl+C stops it.
//   mono out/U8Application/bin/U8ApplicationHost.exe [port [folder ...]]
using System;
using System.Collections.Generic;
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
            var folders = new List<string> { Path.GetDirectoryName(Path.GetDirectoryName(Path.GetFullPath(typeof(Program).Assembly.Location))) };
            for (int i = 1; i < args.Length; i++)
                folders.Add(Path.GetFullPath(args[i]).TrimEnd(Path.DirectorySeparatorChar));
            // One listener for the port; each request goes to the application whose folder its path names.
            var hosts = new Dictionary<string, Host>(StringComparer.OrdinalIgnoreCase);
            var listener = new HttpListener();
            foreach (string folder in folders)
            {
                // ASP.NET runs the application's assemblies from shadow copies, where no native library
                // lies beside them: the ones in bin/ are loaded first, so that their names resolve.
                foreach (string library in Directory.GetFiles(Path.Combine(folder, "bin"), "*.so"))
                    dlopen(library, RTLD_NOW | RTLD_GLOBAL);
                string name = Path.GetFileName(folder);
                hosts[name] = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/" + name, folder);
                listener.Prefixes.Add("http://127.0.0.1:" + port + "/" + name + "/");
            }
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    HttpListenerContext context = listener.GetContext();
                    Host host;
                    if (hosts.TryGetValue(context.Request.Url.Segments[1].TrimEnd('/'), out host))
                        ThreadPool.QueueUserWorkItem(state => host.Process(new Exchange(context)));
                    else
                        context.Response.Abort();
                }
            }) { IsBackground = true }.Start();
            foreach (string folder in folders)
                Console.WriteLine("Serving " + folder + " at http://127.0.0.1:" + port + "/" + Path.GetFileName(folder) + "/");
            if (Console.In.ReadLine() == null)
                Thread.Sleep(Timeout.Infinite);
        }
    }

    /// <summary>
    /// Lives in the application's domain and passes each request that the listener hands it to ASP.NET.
    /// </summary>
    public class Host : MarshalByRefObject
    {
        public override object InitializeLifetimeService()
        {
            return null;
        }

        public void Process(Exchange exchange)
        {
            HttpRuntime.ProcessRequest(new ListenerWorkerRequest(exchange));
        }
    }

    /// <summary>
    /// One request of the listener and its response, which stay in the listener's domain: the
    /// application's domain reads and writes them through this reference.
    /// </summary>
    public class Exchange : MarshalByRefObject
    {
        private readonly HttpListenerRequest _request;
        private readonly HttpListenerResponse _response;

        public Exchange(HttpListenerContext context)
        {
            _request = context.Request;
            _response = context.Response;
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }

        public string Path { get { return _request.Url.AbsolutePath; } }
        public string Query { get { return _request.Url.Query.TrimStart('?'); } }
        public string RawUrl { get { return _request.RawUrl; } }
        public string Method { get { return _request.HttpMethod; } }
        public string Version { get { return "HTTP/" + _request.ProtocolVersion; } }
        public string RemoteAddress { get { return _request.RemoteEndPoint.Address.ToString(); } }
        public int RemotePort { get { return _request.RemoteEndPoint.Port; } }
        public string LocalAddress { get { return _request.LocalEndPoint.Address.ToString(); } }
        public int LocalPort { get { return _request.LocalEndPoint.Port; } }
        public NameValueCollection Headers { get { return new NameValueCollection(_request.Headers); } }

        public byte[] Read(int size)
        {
            byte[] buffer = new byte[size];
            int read = _request.InputStream.Read(buffer, 0, size);
            Array.Resize(ref buffer, read);
            return buffer;
        }

        public void SetStatus(int statusCode, string statusDescription)
        {
            _response.StatusCode = statusCode;
            _response.StatusDescription = statusDescription;
        }

        public void SetHeader(string name, string value)
        {
            if (string.Equals(name, "Content-Length", StringComparison.OrdinalIgnoreCase))
                _response.ContentLength64 = long.Parse(value);
            else if (!string.Equals(name, "Transfer-Encoding", StringComparison.OrdinalIgnoreCase))
                _response.Headers[name] = value;
        }

        public void Write(byte[] data, int length)
        {
            _response.OutputStream.Write(data, 0, length);
        }

        public void Flush()
        {
            _response.OutputStream.Flush();
        }

        public void End()
        {
            _response.Close();
        }
    }

    /// <summary>
    /// One request of the listener as ASP.NET reads it, and the response as ASP.NET writes it.
    /// </summary>
    internal class ListenerWorkerRequest : HttpWorkerRequest
    {
        private readonly Exchange _exchange;
        private readonly NameValueCollection _headers;

        public ListenerWorkerRequest(Exchange exchange)
        {
            _exchange = exchange;
            _headers = exchange.Headers;
        }

        public override string GetUriPath() { return _exchange.Path; }
        public override string GetQueryString() { return _exchange.Query; }
        public override string GetRawUrl() { return _exchange.RawUrl; }
        public override string GetHttpVerbName() { return _exchange.Method; }
        public override string GetHttpVersion() { return _exchange.Version; }
        public override string GetRemoteAddress() { return _exchange.RemoteAddress; }
        public override int GetRemotePort() { return _exchange.RemotePort; }
        public override string GetLocalAddress() { return _exchange.LocalAddress; }
        public override int GetLocalPort() { return _exchange.LocalPort; }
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
            return _headers[GetKnownRequestHeaderName(index)];
        }

        public override string GetUnknownRequestHeader(string name)
        {
            return _headers[name];
        }

        public override string[][] GetUnknownRequestHeaders()
        {
            NameValueCollection headers = _headers;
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
            byte[] read = _exchange.Read(size);
            Array.Copy(read, buffer, read.Length);
            return read.Length;
        }

        public override void SendStatus(int statusCode, string statusDescription)
        {
            _exchange.SetStatus(statusCode, statusDescription);
        }

        public override void SendKnownResponseHeader(int index, string value)
        {
            SendUnknownResponseHeader(GetKnownResponseHeaderName(index), value);
        }

        public override void SendUnknownResponseHeader(string name, string value)
        {
            _exchange.SetHeader(name, value);
        }

        public override void SendResponseFromMemory(byte[] data, int length)
        {
            _exchange.Write(data, length);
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
                _exchange.Write(buffer, read);
            }
        }

        public override void FlushResponse(bool finalFlush)
        {
            _exchange.Flush();
        }

        public override void EndOfRequest()
        {
            _exchange.End();
        }
    }
}
