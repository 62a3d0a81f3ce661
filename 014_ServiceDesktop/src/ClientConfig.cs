/*
 * Exposes client-wide settings as static properties. The iSD version is read lazily from the
 * SysVersion element of the update list XML whose path PathConfig builds, and the result is
 * cached. RunOutofISD is a plain flag that other code sets and reads.
 */
using System;
using System.Xml;
using System.IO;
using ServiceDesktop.Utils;
using ServiceDesktop.Infrastructure;

namespace ServiceDesktop
{
    /// <summary>
    /// 用户端程序配置
    /// </summary>
    public static class ClientConfig
    {
        private static Version _isdVersion;
        private static Version _u8Vertion;

        /// <summary>
        /// “方便的维护程序版本”
        /// </summary>
        /// <remarks>
        /// (xx.xx.yy.zz) 主程序|客户端版本信息
        /// xx.xx.yy.zz：主要版本.次要版本.内部版本.修正版本
        /// 更新规则示例：主模块依赖于xx.xx或者yy及更高的版本的Dlls,需升级iSD主程序.
        /// DLL更新以外的升级，修改zz即可.DLL有更新时，升读宋向zz---yy---xx,超过255后从0开始.
        /// </remarks>
        public static Version iSDVersion
        {
            get
            {
                // The file is read only while no version is cached, so a missing file means it is
                // checked again on every read.
                if (_isdVersion == null)
                {
                    string filePath = PathConfig.UpdateList;
                    // If the file does not exist, _isdVersion stays null and the getter returns
                    // null.
                    if (File.Exists(filePath))
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.Load(filePath);
                        // The "//" path matches a SysVersion element at any depth, and the first
                        // one found is used.
                        string strVersion = doc.SelectSingleNode("//SysVersion").InnerText;
                        _isdVersion = new Version(strVersion);
                    }
                }
                return _isdVersion;
            }
        }

        /// <summary>
        /// U8程序版本号
        /// </summary>
        public static Version U8Version
        {
            get
            {
                return _u8Vertion;
            }
        }

        /// <summary>
        /// Defaults to false until it is assigned.
        /// </summary>
        private static bool _ofISD = false;
        public static bool RunOutofISD
        {
            get { return _ofISD; }
            set { _ofISD = value; }
        }
    }
}
