/*
 * Exposes the user's settings as static properties. Each property maps to a key of the same name
 * in the user config file whose path PathConfig supplies. Every get and set goes through
 * DataHelper, and this class keeps no copy. All values are strings except MiniUUAutoRun, which is
 * parsed as a bool on read.
 */
using ServiceDesktop.Utils;

namespace ServiceDesktop
{
    /// <summary>
    /// 用户配置
    /// </summary>
    public static class UserConfig
    {

        #region 公共属性
        /// <summary>
        /// U8应用服务器地址
        /// </summary>
        public static string U8AppServer
        {
            get { return Get("U8AppServer"); }
            set { Set("U8AppServer", value); }
        }

        /// <summary>
        /// U8序列号服务器地址
        /// </summary>
        public static string U8KeyServer
        {
            get { return Get("U8KeyServer"); }
            set { Set("U8KeyServer", value); }
        }

        /// <summary>
        /// 是否启用代理
        /// </summary>
        public static string EnableProxy
        {
            // ProxyHelper reads this value: "1" selects the custom proxy, "2" the system proxy,
            // and anything else no proxy address.
            get { return Get("EnableProxy"); }
            set { Set("EnableProxy", value); }
        }

        /// <summary>
        /// 服务器地址
        /// </summary>
        public static string ProxyServer
        {
            get { return Get("ProxyServer"); }
            set { Set("ProxyServer", value); }
        }

        /// <summary>
        /// 端口
        /// </summary>
        public static string ProxyPort
        {
            // ProxyHelper puts this text into the proxy URI, so a non-numeric value makes it fall
            // back to a proxy with no address.
            get { return Get("ProxyPort"); }
            set { Set("ProxyPort", value); }
        }

        /// <summary>
        /// 用户名
        /// </summary>
        public static string ProxyUser
        {
            get { return Get("ProxyUser"); }
            set { Set("ProxyUser", value); }
        }

        /// <summary>
        /// 密码
        /// </summary>
        public static string ProxyPassword
        {
            // Used for proxy credentials only when ProxyUser is also non-empty.
            get { return Get("ProxyPassword"); }
            set { Set("ProxyPassword", value); }
        }

        /// <summary>
        /// 是否显示迷你UU关闭提示
        /// </summary>
        public static string UUCloseTips
        {
            get { return Get("UUCloseTips"); }
            set { Set("UUCloseTips", value); }
        }

        /// <summary>
        /// 系统启动时自动开启服务台
        /// </summary>
        public static string IsAutoRun
        {
            get { return Get("IsAutoRun"); }
            set { Set("IsAutoRun", value); }
        }

        /// <summary>
        /// 服务台启动时隐藏主窗口
        /// </summary>
        public static string HideMainForm
        {
            get { return Get("HideMainForm"); }
            set { Set("HideMainForm", value); }
        }

        /// <summary>
        /// 迷你UU是否自动运行
        /// </summary>
        public static bool MiniUUAutoRun
        {
            get
            {
                bool value = false;
                // TryParse accepts "true" or "false" in any letter case; any other text, or a
                // missing value, leaves false.
                bool.TryParse(Get("MiniUUAutoRun"), out value);
                return value;
            }
            // The value is stored through bool.ToString as "True" or "False", which the getter
            // parses back.
            set { Set("MiniUUAutoRun", value); }
        }

        /// <summary>
        /// 点关闭时是隐藏还是退出0隐藏,1退出
        /// </summary>
        public static string CloseToQuit
        {
            // Per the summary, "0" hides and "1" quits; this class does not check the value.
            get { return Get("CloseToQuit"); }
            set { Set("CloseToQuit", value); }
        }

        /// <summary>
        /// 是否提示
        /// </summary>
        public static string IsShowTips
        {
            get { return Get("IsShowTips"); }
            set { Set("IsShowTips", value); }
        }

        #endregion

        #region 读写操作

        private static string Get(string key)
        {
            return DataHelper.GetAppSetting(PathConfig.iSDUserConfig, key);
        }

        private static void Set(string key, object value)
        {
            // A null value is stored as an empty string, and any other value as its ToString text.
            DataHelper.SetAppSetting(PathConfig.iSDUserConfig,
                key,
                value == null ? string.Empty : value.ToString());
        }

        #endregion
    }
}
