using System.IO;
using System.Xml;

namespace ServiceDesktop.Utils
{
    /// <summary>
    /// Reads and writes appSettings entries (configuration/appSettings/add key value) of a
    /// settings file: iSDUserConfig.xml beside the program unless a file is given. A missing key
    /// reads as ""; writing a missing key adds it.
    /// </summary>
    public static class DataHelper
    {
        private static readonly object _lock = new object();

        public static string DefaultFile
        {
            get { return Path.Combine(Path.GetDirectoryName(typeof(DataHelper).Assembly.Location), "iSDUserConfig.xml"); }
        }

        public static string GetAppSetting(string key)
        {
            return GetAppSetting(DefaultFile, key);
        }

        public static string GetAppSetting(string xmlPath, string key)
        {
            lock (_lock)
            {
                XmlElement node = Find(Load(xmlPath), key);
                return node == null ? "" : node.GetAttribute("value");
            }
        }

        public static void SetAppSetting(string key, string value)
        {
            SetAppSetting(DefaultFile, key, value);
        }

        public static void SetAppSetting(string xmlPath, string key, string value)
        {
            lock (_lock)
            {
                XmlDocument doc = Load(xmlPath);
                XmlElement node = Find(doc, key);
                if (node == null)
                {
                    XmlNode settings = doc.SelectSingleNode("configuration/appSettings")
                        ?? doc.DocumentElement.AppendChild(doc.CreateElement("appSettings"));
                    node = (XmlElement)settings.AppendChild(doc.CreateElement("add"));
                    node.SetAttribute("key", key);
                }
                node.SetAttribute("value", value);
                doc.Save(xmlPath);
            }
        }

        /// <summary>
        /// Encrypts a value to keep in a user's files, with the given key (EncryptHelper's DES).
        /// </summary>
        public static string Encrypt(string text, string key)
        {
            return EncryptHelper.DESEncryptOfGB2312(text, key);
        }

        private static XmlDocument Load(string xmlPath)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(xmlPath);
            return doc;
        }

        private static XmlElement Find(XmlDocument doc, string key)
        {
            foreach (XmlElement add in doc.SelectNodes("configuration/appSettings/add"))
                if (add.GetAttribute("key") == key)
                    return add;
            return null;
        }
    }
}
