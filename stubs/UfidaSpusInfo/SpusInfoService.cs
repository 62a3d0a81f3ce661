// Stand-in for the local patch server's web service (SpusInfoService at
// http://<patch server>/UfidaSpusInfo/SpusInfoService.asmx, SOAP namespace UFIDA) that the patch tool asks
// through 032's SolroVanWebServiceProxy. It answers from SpusCatalogue.xml beside the page: the server's
// settings, the update centres, and the patches that match the client's query; each patch's spurl is its
// file under Files/ at the address the client asked. The U8 application server named by an automatic
// subscription (u8appserver) is not looked at.
using System;
using System.Linq;
using System.Web.Hosting;
using System.Web.Services;
using System.Xml;

namespace UfidaSpusInfo
{
    [WebService(Namespace = "UFIDA")]
    public class SpusInfoService : WebService
    {
        [WebMethod]
        public string Test()
        {
            return "ok";
        }

        /// <summary>
        /// A setting of the server (autodownload, allinstall, clientchoose): "y" or "n".
        /// </summary>
        [WebMethod]
        public string GetSettingInfo(string strKey)
        {
            string value = Settings.GetAttribute(strKey).Trim();
            return value.Length == 0 ? "n" : value;
        }

        [WebMethod]
        public string GetUssList()
        {
            return Settings.GetAttribute("usslist");
        }

        /// <summary>
        /// The patches of the query's product version (its setupinfo): in mode "all" every one, else the
        /// KB- patches and those that one of the query's subscriptions takes (a module, its language and
        /// its patch type).
        /// </summary>
        [WebMethod]
        public string GetSupsInfo(string queryXml)
        {
            XmlDocument query = new XmlDocument();
            query.LoadXml(queryXml);
            XmlElement setup = (XmlElement)query.DocumentElement.SelectSingleNode("setupinfo");
            string version = setup == null ? "" : setup.GetAttribute("version").Trim();
            bool all = query.DocumentElement.GetAttribute("mode") == "all";
            XmlElement[] subs = query.DocumentElement.SelectNodes("sub").Cast<XmlElement>().ToArray();

            XmlDocument result = new XmlDocument();
            result.LoadXml("<splist />");
            foreach (XmlElement sp in Catalogue.SelectNodes("/spuscatalogue/splist/spinfo"))
            {
                if (version.Length > 0 && !string.Equals(sp.GetAttribute("version"), version, StringComparison.OrdinalIgnoreCase))
                    continue;
                if (!all && !sp.GetAttribute("spname").StartsWith("KB-") && !subs.Any(sub => Takes(sub, sp)))
                    continue;
                XmlElement found = (XmlElement)result.ImportNode(sp, false);
                found.SetAttribute("spurl", new Uri(Context.Request.Url, "Files/" + sp.GetAttribute("file")).AbsoluteUri);
                found.RemoveAttribute("file");
                result.DocumentElement.AppendChild(found);
            }
            return result.OuterXml;
        }

        private static XmlDocument Catalogue
        {
            get
            {
                XmlDocument catalogue = new XmlDocument();
                catalogue.Load(HostingEnvironment.MapPath("~/SpusCatalogue.xml"));
                return catalogue;
            }
        }

        private static XmlElement Settings
        {
            get { return (XmlElement)Catalogue.SelectSingleNode("/spuscatalogue/settings"); }
        }

        private static bool Takes(XmlElement sub, XmlElement sp)
        {
            return Shares(sub.GetAttribute("module"), sp.GetAttribute("modules"))
                && (sub.GetAttribute("language").Trim().Length == 0 || Shares(sub.GetAttribute("language"), sp.GetAttribute("lang")))
                && (sub.GetAttribute("sptype").Trim().Length == 0 || Shares(sub.GetAttribute("sptype"), sp.GetAttribute("sptype")));
        }

        private static bool Shares(string list, string other)
        {
            return list.ToLower().Split('|').Intersect(other.ToLower().Split('|')).Any(item => item.Trim().Length > 0);
        }
    }
}
