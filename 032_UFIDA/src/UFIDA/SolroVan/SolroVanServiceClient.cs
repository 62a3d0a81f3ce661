using System.Net;
using System.Xml;
using UFIDA.SolroVan.CommonLib;

namespace UFIDA.SolroVan
{
    /// <summary>
    /// Client of the internet update centre's SpusInfoService, reached as the internet settings
    /// say: method 1 without a proxy, 2 through the given proxy (with the domain when requireDomain
    /// is "y"), any other value through the browser's default proxy. The calls made here do not
    /// depend on kind (1 when the server list is read, 2 when a link is tested).
    /// </summary>
    public class SolroVanServiceClient
    {
        private readonly IWebProxy _proxy;

        public SolroVanServiceClient(int method, string host, int port, string userName, string userPwd, string requireDomain, string domain, int kind)
        {
            if (method != 2)
            {
                _proxy = method == 1 ? new WebProxy() : WebRequest.GetSystemWebProxy();
                return;
            }
            WebProxy proxy = new WebProxy(host, port);
            if (!string.IsNullOrEmpty(userName))
                proxy.Credentials = requireDomain != null && requireDomain.ToLower() == "y"
                    ? new NetworkCredential(userName, userPwd, domain)
                    : new NetworkCredential(userName, userPwd);
            _proxy = proxy;
        }

        /// <summary>
        /// Milliseconds a call may take.
        /// </summary>
        public int TimeOut { get; set; } = 100000;

        /// <summary>
        /// True when the SpusInfoService at url answers its Test call.
        /// </summary>
        public bool TestLink(string url)
        {
            try
            {
                SolroVanWebServiceProxy service = new SolroVanWebServiceProxy(url) { Timeout = TimeOut, Proxy = _proxy };
                service.Test();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The update centre's list of patch servers (its GetUssList), asked at the ussurl of
        /// SpusConfig.xml.
        /// </summary>
        public string GetUssListFromWebService()
        {
            XmlDocument config = new XmlDocument();
            config.Load(ConfigFiles.SpusConfig);
            string url = ((XmlElement)config.SelectSingleNode("/configuration/csc/othersetting/ussurl")).GetAttribute("value").Trim() + "/SpusInfoService.asmx";
            return new SolroVanWebServiceProxy(url) { Timeout = TimeOut, Proxy = _proxy }.GetUssList();
        }
    }
}
