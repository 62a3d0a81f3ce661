/*
 * Shared base for the per-server-type strategies. Subclasses only translate a server address
 * through GetFinalAddress. The base methods use that translation to build the patch info service
 * URL, test whether it answers, read network settings from the configuration file, and rewrite
 * URLs before a search. IsConnectedEx chooses between a local server, tested through SpSearcher,
 * and an internet route, tested through SolroVanServiceClient with the configured method, host,
 * port, credentials and domain.
 */
using System;
using System.Net;
using System.Xml;
using System.Threading;
using System.Text.RegularExpressions;

namespace UFIDA.SolroVan.CommonLib.Stategies
{
    public abstract class WebServerStategy
    {
        /// <summary>
        /// 获取IIS的地址。对于IIS，返回参数地址。对于Apache，查找映射表并返回映射后的地址。
        /// </summary>
        /// <param name="originalAddress"></param>
        /// <returns></returns>
        public abstract string GetFinalAddress(string originalAddress);

        /// <summary>
        /// 是否能访问到该SP服务器
        /// </summary>
        /// <param name="spServer"></param>
        /// <returns></returns>
        public bool TestSpServerConnect(string spServer)
        {
            // The address is translated first, so with the Apache strategy the test goes to the
            // configured port rather than the one given.
            string address = GetFinalAddress(spServer);
            string url = "http://" + address + "/UfidaSpusInfo/SpusInfoService.asmx";
            SpSearcher searcher = new SpSearcher();
            return searcher.TestLink(url);
        }

        [Obsolete]
        private bool TestConnectOld(string spServer)
        {
            // Retries only on ReceiveFailure: each such failure waits one second, and the fifth is
            // rethrown, so at most five requests are made; any other WebException is rethrown at
            // once.
            int retryNum = 0;
            while (true)
            {
                try
                {
                    string address = GetFinalAddress(spServer);
                    string url = "http://" + address + "/UfidaSpusInfo/SpusInfoService.asmx";
                    System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)WebRequest.Create(url);
                    request.KeepAlive = false;
                    LogManager.WriteLogFile("request.GetResponse()");
                    request.GetResponse();
                }
                catch (WebException ex)
                {
                    LogManager.WriteLogFile(ex, false);
                    if (ex.Status == WebExceptionStatus.ReceiveFailure)
                    {
                        retryNum++;
                        if (retryNum < 5)
                        {
                            Thread.Sleep(1000);
                            continue;
                        }
                    }

                    throw ex;
                }
                break;
            }
            return true;
        }

        /// <summary>   
        /// 判断网络连接是否正常   
        /// </summary>   
        /// <param name="url">url</param>   
        /// <param name="loadfrom">loadfrom</param>   
        /// <param name="IsShowList">IsShowList</param>   
        /// <returns></returns>   
        public bool IsConnectedEx(out string url, out string loadfrom, out bool IsShowList)
        {
            LogManager.WriteLogFile("判断网络连接是否正常   IsConnected(out string url,out string loadfrom,out bool IsShowList)");
            try
            {
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(ConfigFiles.SpusConfig);
                XmlElement xmlele;
                string css, requireauth, username, userpwd;
                xmlele = (XmlElement)xmldoc.DocumentElement.SelectSingleNode("/configuration/csc/netsetting");

                // Attribute values are compared trimmed and upper-cased, so "y" and "local" also
                // match.
                if (xmlele.Attributes.GetNamedItem("showlist").Value.Trim().ToUpper() == "Y")
                    IsShowList = true;
                else
                    IsShowList = false;

                if (xmlele.Attributes.GetNamedItem("loadfrom").Value.Trim().ToUpper() == "LOCAL")
                {
                    loadfrom = "local";
                    // 本地测试
                    xmlele = (XmlElement)xmldoc.DocumentElement.SelectSingleNode("/configuration/csc/netsetting/localsetting");
                    css = xmlele.Attributes.GetNamedItem("css").Value.Trim();
                    requireauth = xmlele.Attributes.GetNamedItem("requireauth").Value.Trim();
                    username = xmlele.Attributes.GetNamedItem("username").Value.Trim();
                    userpwd = xmlele.Attributes.GetNamedItem("userpwd").Value.Trim();
                    xmlele = null;

                    // css is the local server address; it goes through GetFinalAddress just as in
                    // TestSpServerConnect.
                    url = "http://" + GetFinalAddress(css) + @"/UfidaSpusInfo/SpusInfoService.asmx";

                    LogManager.WriteLogFile("判断网络连接是否正常,url " + url);

                    System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)WebRequest.Create(url);
                    SpSearcher searcher = new SpSearcher();
                    // The local branch reports the result of TestLink.
                    return searcher.TestLink(url);
                }
                else
                {
                    // 远程查找
                    loadfrom = "internet";
                    xmlele = (XmlElement)xmldoc.DocumentElement.SelectSingleNode("/configuration/csc/netsetting/internetsetting");
                    var method = xmlele.Attributes.GetNamedItem("method").Value.Trim();
                    string host = xmlele.Attributes.GetNamedItem("host").Value.Trim();
                    var port = xmlele.Attributes.GetNamedItem("port").Value.Trim();
                    // A blank port becomes 80; a non-numeric one makes Convert.ToInt32 below
                    // throw, which the general catch turns into false.
                    if (port.Trim().Length == 0)
                    {
                        port = "80";
                    }
                    username = xmlele.Attributes.GetNamedItem("username").Value.Trim();
                    userpwd = xmlele.Attributes.GetNamedItem("userpwd").Value.Trim();
                    var requiredomain = xmlele.Attributes.GetNamedItem("requiredomain").Value.Trim();
                    var domain = xmlele.Attributes.GetNamedItem("domain").Value.Trim();
                    XmlElement urlEle = (XmlElement)xmldoc.DocumentElement.SelectSingleNode("/configuration/csc/othersetting/ussurl");
                    // The tested URL comes from othersetting/ussurl, while host and port go to the
                    // client that performs the test.
                    url = urlEle.GetAttribute("value") + "/SpusInfoService.asmx";
                    SolroVanServiceClient client = new SolroVanServiceClient(Convert.ToInt32(method), host, Convert.ToInt32(port), username, userpwd, requiredomain, domain, 2);
                    client.TimeOut = 30000;
                    if (client.TestLink(url))
                    {
                        return true;
                    }
                    else
                    {
                        // A failed test returns an empty url alongside false.
                        url = "";
                        return false;
                    }
                }
            }
            catch (WebException ex)
            {
                // A WebException is wrapped in SpServerException and passed to the caller; every
                // other exception is absorbed by the next catch.
                throw new SpServerException(ex);
            }
            catch
            {
                // Out parameters must be assigned on every path, so this catch sets all three,
                // whatever point the failure came from.
                IsShowList = false;
                loadfrom = "";
                url = "";
                return false;
            }
        }

        public string SearchSp(Func<string, string> searchSqFunc, string url)
        {
            string regex = @"http://(?<add>[^/]+)/";
            Regex r = new Regex(regex);
            var m = r.Match(url);
            string address = m.Groups["add"].Value;
            string togetAddress = GetFinalAddress(address);
            string replace = string.Format("http://{0}/", togetAddress);
            string newUrl = r.Replace(url, replace);

            // searchSqFunc performs the actual search on the rewritten URL, and its result is
            // returned as is.
            return searchSqFunc(newUrl);
        }

    }
}
