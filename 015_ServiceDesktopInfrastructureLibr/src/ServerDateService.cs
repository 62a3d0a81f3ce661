/*
 * Fetches the server's date and time from a remote service and returns it as text, falling back to
 * the local date when anything fails.
 */
using System;
using ServiceDesktop.Infrastructure.Interface.Services;
using System.Xml;
using ServiceDesktop.Utils;

namespace ServiceDesktop.Infrastructure.Library.Services
{
    public class ServerDateService:IServerDateService
    {
        public string GetServerDate()
        {
            string serverDateValue = DateTime.Today.ToString ();
            try
            {
                    string remoteUrl =UrlConfig.U8ServiceManageURL + "Service/PrivilegeService.svc/GetServerDateTime";
                    HttpRequestHelper helper = new HttpRequestHelper();
                    string xml = helper.GetRequest(remoteUrl);
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(xml);
                    // InnerText joins all the text in the reply; request and parse errors are
                    // swallowed below, which keeps the local default.
                    serverDateValue = doc.InnerText;             
            }
            catch
            {
            }
            return serverDateValue;

        }
    }
}
