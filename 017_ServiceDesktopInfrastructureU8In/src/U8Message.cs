/*
 * Parses an XML string into an object holding menu, sub, server, user and app values, each read
 * from the root element through GetEleValue by its element name.
 */
using System.Xml.Linq;

namespace ServiceDesktop.Infrastructure.U8Interop
{
    /// <summary>
    /// U8消息通讯
    /// </summary>
    internal class U8Message
    {
        /// <summary>
        /// 菜单ID
        /// </summary>
        public string MenuID { get; set; }
        /// <summary>
        /// 菜单
        /// </summary>
        public string MenuName { get; set; }
        /// <summary>
        /// 从表ID
        /// </summary>
        public string SubID { get; set; }
        /// <summary>
        /// 服务器
        /// </summary>
        public string AppServer { get; set; }
        /// <summary>
        /// 用户ID
        /// </summary>
        public string UserID { get; set; }
        /// <summary>
        /// APPID
        /// </summary>
        public string AppID { get; set; }

        /// <summary>
        /// Parameterless constructor that lets the object initializer in Load set each property.
        /// </summary>
        public U8Message()
        {
        }

        /// <summary>
        /// Returns null instead of throwing when parsing or reading any field fails, so callers
        /// must check for null before use.
        /// </summary>
        public static U8Message Load(string xml)
        {
            try
            {
                // XElement.Parse throws on null or malformed XML, and the catch below turns that
                // into a null result.
                XElement root = XElement.Parse(xml);  
                
                var msg = new U8Message()
                {
                    MenuID = root.GetEleValue("MenuID"),
                    MenuName = root.GetEleValue("MenuName"),
                    SubID = root.GetEleValue("SubID"),
                    AppServer = root.GetEleValue("AppServer"),
                    UserID = root.GetEleValue("UserID"),
                    AppID = root.GetEleValue("AppID")
                };

                return msg;
            }
            catch
            {
                return null;
            }
        }
    }
}
