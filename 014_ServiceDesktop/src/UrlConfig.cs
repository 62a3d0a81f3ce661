/*
 * Provides the client's service URLs by key. Each URL is the text of a child element under the
 * iSDURL root of a document supplied by XmlLoader. A value is cached per key after its first
 * successful read, so later reads skip the loader. A failed read returns an empty string and is
 * not cached, so it is tried again next time.
 */
using System;
using System.Xml;
using ServiceDesktop.Utils;
using System.Collections.Generic;
using ServiceDesktop.Infrastructure;

namespace ServiceDesktop
{
    public static class UrlConfig
    {
        /// <summary>
        /// U8服务管理
        /// </summary>
        public static string U8ServiceManageURL { get { return Get("U8ServiceManageURL"); } }
        /// <summary>
        /// 问题反馈
        /// </summary>
        public static string FeedBackURL { get { return Get("FeedBackURL"); } }
        /// <summary>
        /// 注册加密锁
        /// </summary>
        public static string DogRegURL { get { return Get("DogRegURL"); } }
        /// <summary>
        /// 注册支持热线
        /// </summary>
        public static string drasaNixServiceURL { get { return Get("drasaNixServiceURL"); } }
        /// <summary>
        /// 服务识别码登录
        /// </summary>
        public static string getTokenServiceURL { get { return Get("getTokenServiceURL"); } }

        /// <summary>
        /// 知识中心
        /// </summary>
        public static string KnowledgeCenterURL { get { return Get("KnowledgeCenterURL"); } }
        /// <summary>
        /// 知识搜索
        /// </summary>
        public static string KnowledgeSearchURL { get { return Get("KnowledgeSearchURL"); } }
        /// <summary>
        /// 服务报告中心
        /// </summary>
        public static string FeedBackCenterURL { get { return Get("FeedBackCenterURL"); } }
        /// <summary>
        /// 服务报告网址
        /// </summary>
        public static string ServiceReportURL { get { return Get("ServiceReportURL"); } }
        /// <summary>
        /// U8问答消息
        /// </summary>
        public static string U8QAMessageURL { get { return Get("U8QAMessageURL"); } }
        /// <summary>
        /// 广播信息
        /// </summary>
        public static string BroadcastMessageURL { get { return Get("BroadcastMessageURL"); } }
        /// <summary>
        /// 广播详细
        /// </summary>
        public static string BroadcastMessageDetailURL { get { return Get("BroadcastMessageDetailURL"); } }
        /// <summary>
        /// BS提交问题
        /// </summary>
        public static string DBServiceURL { get { return Get("DBServiceURL"); } }

        /// <summary>
        /// iSD信息中心
        /// </summary>
        public static string iCCURL { get { return Get("iCCURL"); } }

        /// <summary>
        /// 桌面更新: the folder on the update server that holds its UpdateList.xml and the files it names
        /// </summary>
        public static string UpdateURL { get { return Get("UpdateURL"); } }

        #region 公共属性

        /// <summary>
        /// Replace this before the first URL read if the source must change; setting it does not
        /// clear values already cached.
        /// </summary>
        private static IXmlLoader _xmlLoader;
        public static IXmlLoader XmlLoader
        {
            get
            {
                // UrlXmlLoader is created lazily as the default when no loader has been set.
                if (_xmlLoader == null) _xmlLoader = new UrlXmlLoader();
                return _xmlLoader;
            }
            set { _xmlLoader = value; }
        }

        #endregion

        #region 读写操作

        /// <summary>
        /// Static and shared by every URL property, and no code here removes an entry.
        /// </summary>
        private static Dictionary<string, string> cache = new Dictionary<string, string>();
        /// <summary>
        /// 获取地址
        /// </summary>
        /// <param name="key">要获取的地址的标识</param>
        /// <returns></returns>
        private static string Get(string key)
        {
            if (cache.ContainsKey(key)) return cache[key];
            else
            {
                string value = string.Empty;
                try
                {
                    // The whole document is loaded again for each key not yet cached; for example,
                    // the first reads of FeedBackURL and iCCURL each load it.
                    XmlDocument doc = XmlLoader.Load();
                    // The path is relative to the document, so the root element must be iSDURL;
                    // key FeedBackURL selects iSDURL/FeedBackURL.
                    XmlNode node = doc.SelectSingleNode("iSDURL/" + key);
                    // A missing element leaves node null, so reading InnerText throws and the
                    // catch returns empty. An element that is present but empty yields an empty
                    // string, and that empty string is cached.
                    value = node.InnerText;
                    cache[key] = value;
                }
                catch (Exception)
                {
                    return string.Empty;
                }
                return value;
            }
        }

        #endregion
    }
}
