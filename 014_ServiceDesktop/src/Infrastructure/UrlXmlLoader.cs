/*
 * Default IXmlLoader. It loads the local URL file from the path PathConfig builds beside the
 * assembly, and reads it again on every call. A missing or malformed file makes Load throw.
 */
using System.Xml;
using ServiceDesktop.Utils;

namespace ServiceDesktop.Infrastructure
{
    public class UrlXmlLoader : IXmlLoader
    {
        #region IXmlLoader 成员

        public XmlDocument Load()
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(PathConfig.iSDLocalURL);
            return doc;
        }

        #endregion
    }
}
