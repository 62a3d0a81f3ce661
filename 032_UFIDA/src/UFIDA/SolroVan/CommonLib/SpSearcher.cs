using System;
using System.Xml;
using Microsoft.Win32;
using UFIDA.SolroVan.CommonLib.Stategies;

namespace UFIDA.SolroVan.CommonLib
{
    /// <summary>
    /// Looks up patches on a patch server's SpusInfoService (the local patch server's
    /// http://css/UfidaSpusInfo/SpusInfoService.asmx, or the update centre's ussurl/SpusInfoService.asmx).
    /// A search sends one query XML built from SpusConfig.xml and SolroVanInfo.xml:
    /// &lt;spquery mode="sub|all" u8appserver=""&gt; the u8 setupinfo element and the enabled sub
    /// elements of subscribinfo &lt;/spquery&gt;; the server answers &lt;splist&gt;&lt;spinfo .../&gt;...&lt;/splist&gt;.
    /// </summary>
    public class SpSearcher
    {
        /// <summary>
        /// True when the SpusInfoService at url answers its Test call; a server that can't be
        /// reached throws its WebException, which the callers report.
        /// </summary>
        public bool TestLink(string url)
        {
            new SolroVanWebServiceProxy(url).Test();
            return true;
        }

        /// <summary>
        /// True when the patch source is set: the local patch server's address, or the update
        /// centre's address for an internet source. Then css is that address; else it is the
        /// message that asks for one.
        /// </summary>
        public bool IsSpServerSet(out string css)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(ConfigFiles.SpusConfig);
                XmlElement net = (XmlElement)doc.SelectSingleNode("/configuration/csc/netsetting");
                css = net.GetAttribute("loadfrom").Trim().ToUpper() == "LOCAL"
                    ? ((XmlElement)net.SelectSingleNode("localsetting")).GetAttribute("css").Trim()
                    : ((XmlElement)doc.SelectSingleNode("/configuration/csc/othersetting/ussurl")).GetAttribute("value").Trim();
                if (css.Length > 0)
                    return true;
            }
            catch (Exception ex)
            {
                LogManager.WriteLogFile(ex);
            }
            css = "您还没有设置补丁服务器，请先设置补丁服务器！";
            return false;
        }

        /// <summary>
        /// Whether the configured patch server answers; url is its SpusInfoService address,
        /// loadfrom "local" or "internet", IsShowList the netsetting's showlist.
        /// </summary>
        public bool IsConnectedEx(out string url, out string loadfrom, out bool IsShowList)
        {
            return WebServerContext.IsConnectedEx(out url, out loadfrom, out IsShowList);
        }

        /// <summary>
        /// The older form of IsConnectedEx: msg is where the patches come from, isPhysical the
        /// netsetting's showlist.
        /// </summary>
        public bool IsConnected(out string url, out string msg, out bool isPhysical)
        {
            return IsConnectedEx(out url, out msg, out isPhysical);
        }

        /// <summary>
        /// The server downloads the patches it finds without asking (setting "autodownload").
        /// </summary>
        public bool IsAtuoDownload(string url)
        {
            return GetSetting(url, "autodownload");
        }

        /// <summary>
        /// The server installs every patch of the product, not only the subscribed ones (setting "allinstall").
        /// </summary>
        public bool IsAllInstall(string url)
        {
            return GetSetting(url, "allinstall");
        }

        /// <summary>
        /// The client chooses the patches to install (setting "clientchoose").
        /// </summary>
        public bool IsClientChoose(string url)
        {
            return GetSetting(url, "clientchoose");
        }

        /// <summary>
        /// The patches of the subscribed modules.
        /// </summary>
        public string SearchSp(string url)
        {
            return Search(url, "sub", "");
        }

        /// <summary>
        /// The patches of the subscribed modules, asked for on behalf of the U8 application server
        /// (the automatic subscription of its clients).
        /// </summary>
        public string SearchSp(string url, string u8AppServer)
        {
            return Search(url, "sub", u8AppServer);
        }

        /// <summary>
        /// Every patch of the installed product and version.
        /// </summary>
        public string SearchAllSp(string url)
        {
            return Search(url, "all", "");
        }

        /// <summary>
        /// A patch counts as installed when the product's SPINFO key holds it with a non-empty
        /// default value.
        /// </summary>
        public bool IsSpSetup(string spName)
        {
            RegistryKey spInfo = new RegOperator().GetLocationOfSpInfo();
            if (spInfo == null)
                return false;
            using (RegistryKey sp = spInfo.OpenSubKey(spName.Trim()))
            {
                string value = sp == null ? null : sp.GetValue("") as string;
                return value != null && value.Trim().Length > 0;
            }
        }

        private bool GetSetting(string url, string key)
        {
            try
            {
                return new SolroVanWebServiceProxy(url).GetSettingInfo(key).Trim().ToUpper() == "Y";
            }
            catch (Exception ex)
            {
                LogManager.WriteLogFile(ex);
                return false;
            }
        }

        private string Search(string url, string mode, string u8AppServer)
        {
            string query = BuildQuery(mode, u8AppServer);
            LogManager.WriteLogFile("SpSearcher", "GetSupsInfo " + url + " " + query);
            try
            {
                return WebServerContext.SearchSp(u => new SolroVanWebServiceProxy(u).GetSupsInfo(query), url);
            }
            catch (System.Net.WebException ex)
            {
                throw new SpServerException(ex);
            }
        }

        private static string BuildQuery(string mode, string u8AppServer)
        {
            XmlDocument query = new XmlDocument();
            XmlElement root = query.CreateElement("spquery");
            root.SetAttribute("mode", mode);
            root.SetAttribute("u8appserver", u8AppServer);
            query.AppendChild(root);

            XmlDocument info = new XmlDocument();
            info.Load(ConfigFiles.SolroVanInfo);
            XmlNode setup = info.SelectSingleNode("/userinfotoken/selsaro[@name='u8']/setupinfo");
            if (setup != null)
                root.AppendChild(query.ImportNode(setup, true));

            XmlDocument config = new XmlDocument();
            config.Load(ConfigFiles.SpusConfig);
            foreach (XmlElement sub in config.SelectNodes("/configuration/csc/subscribinfo/sub"))
            {
                if (sub.GetAttribute("enabled").Trim().ToUpper() != "N")
                    root.AppendChild(query.ImportNode(sub, true));
            }
            return query.OuterXml;
        }
    }
}
