using System.Collections.Generic;
using ServiceDesktop.Plugins.U8QA.drasaNix;

namespace ServiceDesktop.Plugins.U8QA
{
    /// <summary>
    /// Thin static wrappers. Each call builds a new DrasaNix.Utility from the two configured
    /// service URLs, so nothing carries over between requests.
    /// </summary>
    class ysUtility
    {
        /// <summary>
        /// 发送业务请求，一般api请调用此方法
        /// </summary>
        /// <param name="type">0需要重新请求token,1不需要重新请求token</param>
        /// <param name="paras">对应的参数</param>
        /// <returns></returns>
        public static string SendRequest(int type, Dictionary<string, string> paras)
        {
            DrasaNix.Utility utility = new DrasaNix.Utility(UrlConfig.getTokenServiceURL, UrlConfig.drasaNixServiceURL);
            return utility.SendRequest(type, paras);
        }
        /// <summary>
        /// 带文件请求
        /// </summary>
        /// <param name="type">请求类型</param>
        /// <param name="paras">请求参数</param>
        /// <param name="files">文件的路径</param>
        /// <returns></returns>
        public static string SendRequest(int type, Dictionary<string, string> paras, List<Dictionary<string, string>> files)
        {
            DrasaNix.Utility utility = new DrasaNix.Utility(UrlConfig.getTokenServiceURL, UrlConfig.drasaNixServiceURL);
            return utility.SendRequest(type, paras, files);
        }
        /// <summary>
        /// 发送xml格式数据
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        public static string SendXml(string xml)
        {
            DrasaNix.Utility utility = new DrasaNix.Utility(UrlConfig.getTokenServiceURL, UrlConfig.drasaNixServiceURL);
            return utility.SendXml(xml);
        }
    }
}
