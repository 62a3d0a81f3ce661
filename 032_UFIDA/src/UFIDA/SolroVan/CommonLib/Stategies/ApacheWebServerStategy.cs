/*
 * Web server strategy for Apache that keeps the host of a server address and replaces its port
 * with one read from the configuration file.
 */
using System;
using System.Xml;

namespace UFIDA.SolroVan.CommonLib.Stategies
{
    public class ApacheWebServerStategy : WebServerStategy
    {
        private const int DEFAULT_PORT = 14319;
        private int _port;

        public ApacheWebServerStategy()
        {
            try
            {
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(ConfigFiles.SpusConfig);

                XmlElement port_ele = xmldoc.DocumentElement.SelectSingleNode("/configuration/ApacheSettings") as XmlElement;
                string port_str = port_ele.GetAttribute("port");
                int port_num = int.Parse(port_str);
                if (!(port_num <= 0 || port_num >= 65536))
                    _port = port_num;
            }
            catch
            {
                // A missing file, element or attribute, or a port that is not a number, falls back
                // to DEFAULT_PORT.
                _port = DEFAULT_PORT;
            }
        }

        public override string GetFinalAddress(string originalAddress)
        {
            if (originalAddress == null || originalAddress.Trim().Length == 0)
                return originalAddress;

            // Only the part before the first ':' is kept: with port 14319, "srv:80" and "srv" both
            // become "srv:14319"; null or blank input comes back unchanged.
            string[] strSplit = originalAddress.Split(':');
            return string.Format("{0}:{1}", strSplit[0], _port);
        }
    }
}
