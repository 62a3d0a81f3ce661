// Stand-in for the vendor's service site that the desktop calls at the addresses of iSDLocalURL.xml
// (http://127.0.0.1:8080/...); the vendor ran it and it is not part of this code. A small working
// replacement: a console program on 127.0.0.1 (port 8080 unless another is given) that works out each
// answer from its data file (ServiceSiteData.xml) and the request, in the formats that the desktop's
// callers send and parse, and keeps changes while it runs. It answers the account service
// (FeedBackURL, AccountService.cs), the question service of the U8QA plug-in and the home tab's
// question counts (U8ServiceManageURL, U8QAMessageURL; QuestionService.cs), the broadcast messages
// and ads (BroadcastMessageURL), the licence's server date and report and the online service's SOAP
// count (iCCURL) (HomeServices.cs). Left out: the ticket system (DrasaNix), whose requests only
// the vendor's key can read, and the web pages.
//   mono ServiceSite.exe [port] [data file]
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace ServiceSite
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            XElement data = XElement.Load(args.Length > 1 ? args[1] : Path.Combine(folder, "ServiceSiteData.xml"));
            var accounts = new AccountService(data);
            AccountService.Port = port;
            var questions = new QuestionService(data, accounts.NameOf);
            var home = new HomeServices(data, Path.Combine(folder, "ServiceSite", "ads"));
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("Service site stand-in listening on http://127.0.0.1:{0}/ (Ctrl+C stops it)", port);
            // One request at a time: the state needs no locks.
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    string path = context.Request.Url.AbsolutePath;
                    string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    Reply reply = accounts.Answer(path, context.Request.QueryString, body) ?? questions.Answer(path, body) ?? home.Answer(path, body);
                    Console.WriteLine("{0} {1} -> {2}", context.Request.HttpMethod, path, reply == null ? "404" : "200");
                    context.Response.StatusCode = reply == null ? 404 : 200;
                    if (reply != null)
                    {
                        context.Response.ContentType = reply.ContentType;
                        context.Response.OutputStream.Write(reply.Body, 0, reply.Body.Length);
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                    context.Response.StatusCode = 500;
                }
                context.Response.Close();
            }
        }
    }

    /// <summary>An answer: XML text in UTF-8, or a file's bytes.</summary>
    public class Reply
    {
        public string ContentType = "text/xml; charset=utf-8";
        public byte[] Body;

        public static Reply Xml(XElement xml)
        {
            return new Reply { Body = new UTF8Encoding(false).GetBytes(xml.ToString(SaveOptions.DisableFormatting)) };
        }

        /// <summary>The XML with every element of it in the namespace.</summary>
        public static Reply Xml(XElement xml, XNamespace ns)
        {
            foreach (XElement element in xml.DescendantsAndSelf())
                element.Name = ns + element.Name.LocalName;
            return Xml(xml);
        }
    }
}
