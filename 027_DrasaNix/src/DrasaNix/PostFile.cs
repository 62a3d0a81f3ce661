using System.IO;
using System.Net;
using System.Text;
using System.Xml;

namespace DrasaNix
{
    /// <summary>
    /// Uploads a question's attachment to the ticket system's file service, whose address is
    /// iSDURL/UpLoadFileURL in iSDLocalURL.xml beside the program. The reply is the JSON form of
    /// UpLoadFileInfo.
    /// </summary>
    public static class PostFile
    {
        public static string UpLoadFile(string filePath, string userName, string systemCode)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(Path.Combine(Path.GetDirectoryName(typeof(PostFile).Assembly.Location), "iSDLocalURL.xml"));
            string url = doc.SelectSingleNode("iSDURL/UpLoadFileURL").InnerText;
            using (WebClient client = new WebClient())
            {
                client.Proxy = WebRequest.DefaultWebProxy;
                client.QueryString["userName"] = userName;
                client.QueryString["systemCode"] = systemCode;
                return Encoding.UTF8.GetString(client.UploadFile(url, filePath));
            }
        }
    }
}
