/*
 * Abstracts where an XmlDocument comes from, so UrlConfig's source can be swapped.
 */
using System.Xml;

namespace ServiceDesktop.Infrastructure
{
    public interface IXmlLoader
    {
        /// <summary>
        /// 获取Xml文档
        /// </summary>
        /// <returns></returns>
        XmlDocument Load();
    }
}
