using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Microsoft.Win32;
using UFIDA.U8.ECE.UTU.Common.Contracts;

namespace UFIDA.U8.ECE.UTU.Common
{
    /// <summary>
    /// Helpers shared by the chat client's libraries: logging, compression and encryption of
    /// contract payloads, user IDs (through UserIDInfo), worker threads, paths and small text
    /// conversions.
    /// </summary>
    public static class Utlis
    {
        private static readonly object LogLock = new object();

        #region 日志
        /// <summary>
        /// Appends one line to Log\UTUyyyyMMdd.log under the program's folder; Disabled writes
        /// nothing, and a failure to write is ignored.
        /// </summary>
        public static void WriteLog(string message, LogLevelEnum level)
        {
            if (level == LogLevelEnum.Disabled)
            {
                return;
            }
            try
            {
                string folder = GetFilePath("Log");
                lock (LogLock)
                {
                    Directory.CreateDirectory(folder);
                    File.AppendAllText(Path.Combine(folder, "UTU" + DateTime.Now.ToString("yyyyMMdd") + ".log"),
                        string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}{3}", DateTime.Now, level, message, Environment.NewLine));
                }
            }
            catch (Exception)
            {
                //日志写不进去时不影响调用者
            }
        }

        public static void WriteLog(string message, Exception ex, bool isWriteStackTrace)
        {
            WriteLog(message + " " + (isWriteStackTrace ? ex.ToString() : ex.Message), LogLevelEnum.Error);
        }

        public static void WriteLog(string message, Exception ex)
        {
            WriteLog(message, ex, true);
        }

        public static void WriteLog(Exception ex, bool isWriteStackTrace)
        {
            WriteLog(string.Empty, ex, isWriteStackTrace);
        }

        public static void WriteFormatLog(string format, params object[] args)
        {
            WriteLog(string.Format(format, args), LogLevelEnum.Info);
        }
        #endregion

        #region 压缩与加密
        public static byte[] Compress(byte[] info)
        {
            using (var ms = new MemoryStream())
            {
                using (var zip = new GZipStream(ms, CompressionMode.Compress))
                {
                    zip.Write(info, 0, info.Length);
                }
                return ms.ToArray();
            }
        }

        public static byte[] Decompress(byte[] info)
        {
            using (var zip = new GZipStream(new MemoryStream(info), CompressionMode.Decompress))
            using (var ms = new MemoryStream())
            {
                zip.CopyTo(ms);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// AES with a key and IV derived from the given key text.
        /// </summary>
        public static byte[] Encrypt(byte[] info, string key)
        {
            using (Aes aes = CreateAes(key))
            using (ICryptoTransform transform = aes.CreateEncryptor())
            {
                return transform.TransformFinalBlock(info, 0, info.Length);
            }
        }

        public static byte[] Decrypt(byte[] info, string key)
        {
            using (Aes aes = CreateAes(key))
            using (ICryptoTransform transform = aes.CreateDecryptor())
            {
                return transform.TransformFinalBlock(info, 0, info.Length);
            }
        }

        private static Aes CreateAes(string key)
        {
            byte[] keyBytes = Encoding.UTF8.GetBytes(key);
            Aes aes = Aes.Create();
            using (SHA256 sha = SHA256.Create())
            using (MD5 md5 = MD5.Create())
            {
                aes.Key = sha.ComputeHash(keyBytes);
                aes.IV = md5.ComputeHash(keyBytes);
            }
            return aes;
        }
        #endregion

        #region 用户ID
        public static int CompareStringIgnoreCase(string strA, string strB)
        {
            return string.Compare(strA, strB, StringComparison.OrdinalIgnoreCase);
        }

        public static string ConvertUserID(string userID)
        {
            return UserIDInfo.ConvertUserID(userID);
        }

        public static string CreateUserID(string userID)
        {
            return UserIDInfo.CreateUserID(userID);
        }

        public static bool UserIDIsEquals(string userID1, string userID2)
        {
            return UserIDInfo.UserIDIsEquals(userID1, userID2);
        }

        /// <summary>
        /// Item1 is the user code and Item2 the system code; null for a null or empty ID.
        /// </summary>
        public static UTUContractTuple<string, string> GetUserIDInfo(string userID)
        {
            UserIDInfo info = UserIDInfo.Parse(userID);
            return info == null ? null : new UTUContractTuple<string, string>(info.UserCode, info.SystemCode);
        }
        #endregion

        #region 类型转换
        /// <summary>
        /// Null, DBNull and values that can't be converted give defaultValue.
        /// </summary>
        public static T ChangeType<T>(object value, T defaultValue)
        {
            if (value == null || value == DBNull.Value)
            {
                return defaultValue;
            }
            if (value is T)
            {
                return (T)value;
            }
            try
            {
                Type type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
                if (type.IsEnum)
                {
                    return (T)Enum.Parse(type, value.ToString(), true);
                }
                return (T)Convert.ChangeType(value, type);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        public static T GetXAttributeValue<T>(XElement element, string attributeName, T defaultValue)
        {
            XAttribute attribute = element == null ? null : element.Attribute(attributeName);
            return attribute == null ? defaultValue : ChangeType<T>(attribute.Value, defaultValue);
        }
        #endregion

        #region 线程
        /// <summary>
        /// Runs the callback on the thread pool; an exception in it is logged, not thrown.
        /// </summary>
        public static void QueueUserWorkItem(WaitCallback callback)
        {
            ThreadPool.QueueUserWorkItem(state =>
            {
                try
                {
                    callback(state);
                }
                catch (Exception ex)
                {
                    WriteLog("线程池中的任务出错", ex, true);
                }
            });
        }

        /// <summary>
        /// A background thread, not yet started, whose exceptions are logged, not thrown.
        /// </summary>
        public static Thread GetThread(ThreadStart start)
        {
            return new Thread(() =>
            {
                try
                {
                    start();
                }
                catch (Exception ex)
                {
                    WriteLog("线程执行出错", ex, true);
                }
            }) { IsBackground = true };
        }
        #endregion

        #region 网络
        /// <summary>
        /// Splits "host[:port]" and resolves the host to an IPv4 address; the port is defaultPort
        /// when none is given. Null when the host can't be resolved.
        /// </summary>
        public static UTUContractTuple<string, int> GetIPAddressInfo(string hostName, int defaultPort)
        {
            if (string.IsNullOrEmpty(hostName))
            {
                return null;
            }
            string host = hostName.Trim();
            int port = defaultPort;
            int index = host.LastIndexOf(':');
            if (index > 0 && int.TryParse(host.Substring(index + 1), out port))
            {
                host = host.Substring(0, index);
            }
            else
            {
                port = defaultPort;
            }
            IPAddress address;
            if (IPAddress.TryParse(host, out address))
            {
                return new UTUContractTuple<string, int>(address.ToString(), port);
            }
            try
            {
                address = Dns.GetHostAddresses(host).FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork);
            }
            catch (SocketException ex)
            {
                WriteLog("解析服务器地址出错：" + hostName, ex, false);
                return null;
            }
            return address == null ? null : new UTUContractTuple<string, int>(address.ToString(), port);
        }
        #endregion

        #region 路径与注册表
        public static string CombinePath(string path1, string path2)
        {
            return Path.Combine(path1, path2);
        }

        /// <summary>
        /// The program's folder, where its data files, pages and themes are.
        /// </summary>
        public static string GetCurrentWorkDirectory()
        {
            return AppDomain.CurrentDomain.BaseDirectory;
        }

        public static string GetFilePath(string relativePath)
        {
            // The callers write Windows paths (Themes\Default); elsewhere the separator differs.
            return Path.Combine(GetCurrentWorkDirectory(), relativePath.Replace('\\', Path.DirectorySeparatorChar));
        }

        /// <summary>
        /// A value under HKEY_LOCAL_MACHINE; a null name reads the key's default value. Null when
        /// the key or value is missing.
        /// </summary>
        public static string GetSubKeyValueFromRegedit(string subKey, string name)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(subKey))
            {
                object value = key == null ? null : key.GetValue(name);
                return value == null ? null : value.ToString();
            }
        }
        #endregion

        #region 文本
        public static string ConvertToBase64String(string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text ?? string.Empty));
        }

        public static string TransHtmlSpecialChat(string text)
        {
            return WebUtility.HtmlEncode(text);
        }

        /// <summary>
        /// The scroll-bar colours of the chat and history pages, as CSS declarations.
        /// </summary>
        public static string getBarStyle()
        {
            return "scrollbar-face-color:#E3EEF9;scrollbar-highlight-color:#FFFFFF;scrollbar-shadow-color:#B5CBE3;" +
                   "scrollbar-3dlight-color:#B5CBE3;scrollbar-arrow-color:#5A7EA8;scrollbar-track-color:#F4F8FC;" +
                   "scrollbar-darkshadow-color:#FFFFFF;";
        }
        #endregion
    }
}
