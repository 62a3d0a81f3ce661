/*
 * Builds absolute paths for the client's files and folders by joining fixed names to the directory
 * that holds this assembly. That directory is found once, in the static constructor. Each property
 * combines it with a name from the private Names class on every read. Nothing here checks that a
 * file or folder exists.
 */
using System.IO;
using System.Reflection;
using SysInterface = System.Collections.Generic.Dictionary<string, string>;
using ServiceDesktop.Utils;

namespace ServiceDesktop
{
    /// <summary>
    /// 用户文件的路径
    /// </summary>
    /// <remarks>
    /// iSDUserConfig.xml,iSD用户配置信息
    /// iSDLocalURL.xml,接口
    /// iSDLocalURLData.xml,本地URL数据
    /// </remarks>
    public static class PathConfig
    {
        #region 常量
        #region 名字
        /// <summary>
        /// Bare names relative to StartupPath; changing one changes where every caller of the
        /// matching property reads or writes.
        /// </summary>
        private class Names
        {
            public const string iSDUserConfig = "iSDUserConfig.xml";
            public const string iSDLocalURL = "iSDLocalURL.xml";
            public const string UpdateList = "UpdateList.xml";
            public const string Logs = "Logs";
            public const string uuTools = "uuTools";
            public const string DB = "DB";
            public const string UULogin = "UULogin";
            public const string Updater = "BrariDor.Tools.DesktopUpdater.exe";

        }
        #endregion
        #endregion

        #region 静态构造
        static PathConfig()
        {
            // The assembly file's location is used rather than the process working directory, so
            // the paths do not depend on the directory the program is launched from.
            _startupPath = Path.GetDirectoryName( 
                typeof(PathConfig).Assembly.Location);
        }
        #endregion

        #region 公共属性
        private static string _startupPath;
        public static string StartupPath
        {
            get { return _startupPath; }
        }

        public static string iSDUserConfig
        {
            get { return Get(Names.iSDUserConfig); }
        }

        public static string iSDLocalURL
        {
            get { return Get(Names.iSDLocalURL); }
        }

        public static string Logs
        {
            get { return Get(Names.Logs); }
        }

        public static string uuTools
        {
            get { return Get(Names.uuTools); }
        }

        public static string DB
        {
            get { return Get(Names.DB); }
        }

        public static string UULogin
        {
            get { return Get(Names.UULogin); }
        }

        public static string Updater
        {
            get { return Get(Names.Updater); }
        }

        public static string UpdateList
        {
            get { return Get(Names.UpdateList); }
        }
         #endregion

        #region 读写操作
        private static string Get(string name)
        {
            // Path.Combine joins the directory and the name; for example, StartupPath "C:\App" and
            // "Logs" give "C:\App\Logs".
            return Path.Combine(_startupPath, name);
        }
        #endregion
    }
}
