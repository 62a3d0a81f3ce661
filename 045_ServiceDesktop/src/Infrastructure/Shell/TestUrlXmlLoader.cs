/*
 * Builds an XmlDocument of test URLs from an XML file embedded in this assembly.
 */
using System.IO;
using System.Reflection;
using System.Xml;

namespace ServiceDesktop.Infrastructure.Shell
{

    internal class TestUrlXmlLoader : IXmlLoader
    {

        /// <summary>
        /// 加载URL地址XML
        /// </summary>
        public XmlDocument Load()
        {
            // The name must match the embedded resource's manifest name exactly.
            string xmlEmbedResName = "ServiceDesktop.Infrastructure.Shell.iSDLocalURL-Test.xml";
            using (Stream stream = GetType().Assembly.GetManifestResourceStream(xmlEmbedResName))
            {
                XmlDocument doc = new XmlDocument();
                // Load reads the whole stream here, so disposing it afterwards leaves the returned
                // document complete.
                doc.Load(stream);
                return doc;
            }
        }
    }
}
