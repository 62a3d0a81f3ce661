// Part of the service site stand-in (see ServiceSite.cs): the broadcast messages and ads that the
// message box (023) and the home tab (019) show, the licence's server date and report
// (U8ServiceManageURL) and the online service's count of resolved consultations (021's SOAP proxy at
// <iCCURL>icc_api/services/ServiceApi), which comes from the data file's Consultation records. The
// requests and answers are plain XML in the WCF data-contract namespaces that the callers write and
// strip (the message services spell Sucess as they do).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace ServiceSite
{
    public class HomeServices
    {
        private const string MessageService = "http://schemas.datacontract.org/2004/07/Peldavik.U8ISD.MessageBackgroundService";
        private const string Serialization = "http://schemas.microsoft.com/2003/10/Serialization/";
        private readonly XElement _data;
        private readonly string _adFolder;

        public HomeServices(XElement data, string adFolder)
        {
            _data = data;
            _adFolder = adFolder;
        }

        public Reply Answer(string path, string body)
        {
            XElement request = body.Length == 0 ? new XElement("Empty") : XElement.Parse(body);
            switch (path)
            {
                case "/BroadcastMessage/Service.svc/GetBMessages":
                    return Message("BMessageQueryResponseData", new XElement("BroadcastMessages", _data.Elements("Message").Select(m =>
                        new XElement("BMessageQuery", new XElement("BMessage",
                            new XElement("MessageId", (string)m.Attribute("Id")),
                            new XElement("State", (bool)m.Attribute("Read") ? "001003" : "001001"),
                            new XElement("ThurmbnailImage", string.Empty),
                            new XElement("Title", (string)m.Attribute("Title")),
                            new XElement("PublishTime", (string)m.Attribute("PublishTime")),
                            new XElement("Description", (string)m.Attribute("Description")))))));
                case "/BroadcastMessage/Service.svc/ReadBMessage":
                    _data.Elements("Message").Where(m => (string)m.Attribute("Id") == Value(request, "MessageId")).ToList().ForEach(m => m.SetAttributeValue("Read", true));
                    return Message("BMessageResponseData");
                case "/BroadcastMessage/Service.svc/GetAdvertisements":
                    return Message("AdvertisementsResponseData", new XElement("Advertisements", _data.Elements("Ad").Select(ad =>
                        new XElement("Advertisement", new XElement("ImageUrl", (string)ad.Attribute("ImageUrl")), new XElement("Link", (string)ad.Attribute("Link"))))));
                case "/U8ServiceManage/Service/PrivilegeService.svc/GetServerDateTime":
                    return Reply.Xml(new XElement(XName.Get("dateTime", Serialization), DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss")));
                case "/U8ServiceManage/Service/BoundAccountsService.svc/IsValidated":
                    // The report is sealed with a key that it does not carry: it is taken as it is.
                    return Reply.Xml(new XElement(XName.Get("boolean", Serialization), true));
                case "/icc/icc_api/services/ServiceApi":
                    return Resolved(request);
            }
            string file = path.StartsWith("/BroadcastMessage/ads/") ? Path.Combine(_adFolder, Path.GetFileName(path)) : null;
            return file != null && File.Exists(file) ? new Reply { ContentType = "image/png", Body = File.ReadAllBytes(file) } : null;
        }

        /// <summary>
        /// getResolvedNumByUser(serviceCode, isAdmin, userEmail): the resolved consultations of the
        /// enterprise for its administrator ("1"), else the user's, as the SOAP 1.1 reply of 021's proxy.
        /// </summary>
        private Reply Resolved(XElement envelope)
        {
            string serviceCode = Value(envelope, "serviceCode");
            bool all = Value(envelope, "isAdmin") == "1";
            string user = Value(envelope, "userEmail");
            int resolved = _data.Elements("Consultation").Count(c => (string)c.Attribute("ServiceSign") == serviceCode && (bool)c.Attribute("Resolved") && (all || (string)c.Attribute("UserName") == user));
            XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
            XNamespace icc = "http://iccws.ufida.com.cn";
            // The wrapper is qualified with a prefix: its children are in no namespace.
            return Reply.Xml(new XElement(soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", soap), new XElement(soap + "Body",
                new XElement(icc + "getResolvedNumByUserResponse", new XAttribute(XNamespace.Xmlns + "ns", icc),
                    new XElement("return", new XElement("serviceUsed", new XElement("resolved", resolved)))))));
        }

        /// <summary>A message service's answer: Head/Sucess true, and the body when there is one.</summary>
        internal static Reply Message(string root, XElement body = null)
        {
            return Reply.Xml(new XElement(root, new XElement("Head", new XElement("Sucess", true), new XElement("Message", string.Empty)), new XElement("Body", body)), MessageService);
        }

        /// <summary>The first element of this name anywhere in the request, whatever its namespace.</summary>
        internal static string Value(XElement request, string name)
        {
            XElement element = request.Descendants().FirstOrDefault(e => e.Name.LocalName == name);
            return element == null ? null : element.Value;
        }
    }
}
