// The local service server of the tests that run the shell's modules and plug-ins (linked into
// MainWorkbench.Tests and Plugins.Tests).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using ServiceDesktop;
using ServiceDesktop.Infrastructure;

namespace Tests.Common
{
    /// <summary>
    /// The service addresses of iSDLocalURL.xml, all on one local port whose answers a test sets;
    /// the requests are kept in order.
    /// </summary>
    internal static class TestServer
    {
        public static int Port;
        public static Func<string, string, string> Answer = (path, body) => null;
        public static readonly List<string> Requests = new List<string>();
        private static HttpListener _listener;

        public static void Start()
        {
            // Requests are cleared on every call, even when the listener is already running, so
            // each test sees only its own requests. The listener and its thread are made once per
            // process.
            lock (Requests) Requests.Clear();
            if (_listener != null) return;
            // Binding to port 0 lets the system pick a free loopback port. It is released again so
            // that HttpListener can take it.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _listener = new HttpListener();
            _listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
            string xml = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "iSDLocalURL.xml")).Replace("127.0.0.1:8080", "127.0.0.1:" + Port);
            UrlConfig.XmlLoader = new UrlXml(xml);
        }

        private static void Serve()
        {
            while (true)
            {
                HttpListenerContext c = _listener.GetContext();
                // The whole body is read before Answer runs. It is recorded as "path body", for
                // example "/a/b <x/>".
                string body = new StreamReader(c.Request.InputStream).ReadToEnd();
                lock (Requests) Requests.Add(c.Request.Url.AbsolutePath + " " + body);
                string reply = Answer(c.Request.Url.AbsolutePath, body);
                // The default Answer returns null, so any path that a test does not answer gets
                // 404.
                if (reply == null)
                    c.Response.StatusCode = 404;
                else
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(reply);
                    c.Response.ContentType = "text/xml; charset=utf-8";
                    c.Response.OutputStream.Write(bytes, 0, bytes.Length);
                }
                c.Response.Close();
            }
        }

        private class UrlXml : IXmlLoader
        {
            private readonly string _xml;
            public UrlXml(string xml) { _xml = xml; }
            public XmlDocument Load()
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(_xml);
                return doc;
            }
        }
    }
}
