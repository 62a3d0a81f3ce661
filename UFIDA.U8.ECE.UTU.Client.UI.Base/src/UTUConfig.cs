using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using UFIDA.U8.ECE.UTU.Common;
using UFIDA.U8.ECE.UTU.Common.MessageProcess;

namespace UFIDA.U8.ECE.UTU.Client.UI.Base
{
    /// <summary>
    /// The program's settings in UTUConfig.xml beside it: the language, the last account, and for
    /// each account and server how it signs in (the password only when it is remembered, and
    /// then protected for the Windows user).
    /// </summary>
    public class UTUConfig
    {
        /// <summary>
        /// Built on first use of Instance and kept for the process.
        /// </summary>
        private static UTUConfig _instance;
        private readonly string _path;
        /// <summary>
        /// Every account of every server; UserConfigs may be a filtered copy of it.
        /// </summary>
        private readonly List<UserConfig> _all = new List<UserConfig>();

        private UTUConfig(string path)
        {
            _path = path;
            // At first UserConfigs is this same list; after GetUserConfigsByServerID it is a copy,
            // and accounts added later show only in _all.
            UserConfigs = _all;
            CurrentCulture = "zh-CN";
            // Without the file the defaults stay, and nothing is written until Save.
            if (!System.IO.File.Exists(path))
            {
                return;
            }
            XElement root = XDocument.Load(path).Root;
            CurrentCulture = Utlis.GetXAttributeValue(root, "CurrentCulture", CurrentCulture);
            DefaultUserID = Utlis.GetXAttributeValue<string>(root, "DefaultUserID", null);
            DefaultServerID = Utlis.GetXAttributeValue(root, "DefaultServerID", 0L);
            foreach (XElement element in root.Elements("User"))
            {
                // The file-level culture just read is passed as each account's default culture.
                _all.Add(new UserConfig
                {
                    UserID = Utlis.GetXAttributeValue<string>(element, "UserID", null),
                    ServerID = Utlis.GetXAttributeValue(element, "ServerID", 0L),
                    Server = Utlis.GetXAttributeValue<string>(element, "Server", null),
                    Password = Utlis.GetXAttributeValue(element, "Password", string.Empty),
                    AutoLogin = Utlis.GetXAttributeValue(element, "AutoLogin", false),
                    SavePassword = Utlis.GetXAttributeValue(element, "SavePassword", false),
                    OnlineState = Utlis.GetXAttributeValue(element, "OnlineState", OnlineStateEnum.Online),
                    CurrentCulture = Utlis.GetXAttributeValue(element, "CurrentCulture", CurrentCulture)
                });
            }
        }

        public static UTUConfig Instance
        {
            get { return _instance ?? (_instance = new UTUConfig(Utlis.GetFilePath("UTUConfig.xml"))); }
        }

        public string CurrentCulture { get; set; }
        public string DefaultUserID { get; set; }
        public long DefaultServerID { get; set; }
        /// <summary>The accounts of the server last loaded by GetUserConfigsByServerID; at first all of them.</summary>
        public List<UserConfig> UserConfigs { get; private set; }

        public UserConfig GetUserConfig(string userID, long serverID)
        {
            // Matches the server ID exactly and the user ID through Utlis.UserIDIsEquals; the
            // first match wins.
            return _all.FirstOrDefault(config => config.ServerID == serverID && Utlis.UserIDIsEquals(config.UserID, userID));
        }

        /// <summary>Loads the accounts of this server into UserConfigs.</summary>
        public List<UserConfig> GetUserConfigsByServerID(long serverID)
        {
            // A new list each call, so a list taken earlier no longer follows UserConfigs.
            UserConfigs = _all.Where(config => config.ServerID == serverID).ToList();
            return UserConfigs;
        }

        /// <summary>The account's settings, added when it has none yet.</summary>
        public UserConfig AddNewUserConfig(string userID, long serverID)
        {
            // Returns the existing entry, so one account and server never appear twice.
            UserConfig config = GetUserConfig(userID, serverID);
            if (config == null)
            {
                // Starts with the class defaults and the current culture; it stays in memory only
                // until Save.
                config = new UserConfig { UserID = userID, ServerID = serverID, CurrentCulture = CurrentCulture };
                _all.Add(config);
            }
            return config;
        }

        /// <summary>Writes the file; with delete the account's settings are taken out first.</summary>
        public void Save(UserConfig config, bool delete)
        {
            if (delete)
            {
                // Removing from both is harmless when they are the same list: the second Remove
                // returns false.
                _all.Remove(config);
                UserConfigs.Remove(config);
            }
            // Null strings are written as empty attributes.
            XElement root = new XElement("UTUConfig",
                new XAttribute("CurrentCulture", CurrentCulture ?? string.Empty),
                new XAttribute("DefaultUserID", DefaultUserID ?? string.Empty),
                new XAttribute("DefaultServerID", DefaultServerID));
            // The whole file is rebuilt from every account; config matters only when delete is
            // set.
            foreach (UserConfig user in _all)
            {
                root.Add(new XElement("User",
                    new XAttribute("UserID", user.UserID ?? string.Empty),
                    new XAttribute("ServerID", user.ServerID),
                    new XAttribute("Server", user.Server ?? string.Empty),
                    new XAttribute("Password", user.Password ?? string.Empty),
                    new XAttribute("AutoLogin", user.AutoLogin),
                    new XAttribute("SavePassword", user.SavePassword),
                    new XAttribute("OnlineState", user.OnlineState),
                    new XAttribute("CurrentCulture", user.CurrentCulture ?? string.Empty)));
            }
            new XDocument(root).Save(_path);
        }

        /// <summary>
        /// One account's settings: how it signs in (kept in UTUConfig.xml) and how its chat
        /// windows work (kept in the user's local store by UserConfigOperation).
        /// </summary>
        public class UserConfig
        {
            public UserConfig()
            {
                OnlineState = OnlineStateEnum.Online;
                FontName = FontFamily.GenericSansSerif;
                FontSize = 10;
                EditorForeColor = Color.Black;
                IsNoticeHotKeyConflict = true;
                // Defaults: capture Ctrl+Alt+A, get message Ctrl+Alt+Z, send with plain Enter.
                HotKey4Capture = new HotKey(Keys.Control | Keys.Alt, Keys.A);
                HotKey4GetMessage = new HotKey(Keys.Control | Keys.Alt, Keys.Z);
                HotKey4SendMessage = new HotKey(Keys.None, Keys.Enter);
            }

            public string UserID { get; set; }
            public long ServerID { get; set; }
            public string Server { get; set; }
            public string Password { get; set; }
            public bool AutoLogin { get; set; }
            public bool SavePassword { get; set; }
            public OnlineStateEnum OnlineState { get; set; }
            public string CurrentCulture { get; set; }
            public string DefaultSavePath { get; set; }
            public FontFamily FontName { get; set; }
            public int FontSize { get; set; }
            public Color EditorForeColor { get; set; }
            public bool IsBlod { get; set; }
            public bool IsItalic { get; set; }
            public bool IsUnderline { get; set; }
            public bool IsHideFormWhenCapture { get; set; }
            public bool IsNoticeHotKeyConflict { get; set; }
            public HotKey HotKey4Capture { get; set; }
            public HotKey HotKey4GetMessage { get; set; }
            public HotKey HotKey4SendMessage { get; set; }

            /// <summary>The settings by name, as UserConfigOperation stores them.</summary>
            public Dictionary<string, object> ToDictionary()
            {
                // ServerID is not included. FontName goes as its name and the colour as HTML:
                // Color.Black gives "Black", Color.FromArgb(255, 0, 0) gives "#FF0000"; alpha is
                // dropped.
                return new Dictionary<string, object>
                {
                    { "UserID", UserID }, { "Server", Server }, { "Password", Password }, { "AutoLogin", AutoLogin },
                    { "SavePassword", SavePassword }, { "OnlineState", OnlineState }, { "CurrentCulture", CurrentCulture },
                    { "DefaultSavePath", DefaultSavePath }, { "FontName", FontName.Name }, { "FontSize", FontSize },
                    { "EditorForeColor", ColorTranslator.ToHtml(EditorForeColor) }, { "IsBlod", IsBlod }, { "IsItalic", IsItalic },
                    { "IsUnderline", IsUnderline }, { "IsHideFormWhenCapture", IsHideFormWhenCapture },
                    { "IsNoticeHotKeyConflict", IsNoticeHotKeyConflict }, { "HotKey4Capture", HotKey4Capture },
                    { "HotKey4GetMessage", HotKey4GetMessage }, { "HotKey4SendMessage", HotKey4SendMessage }
                };
            }

            /// <summary>A password as it is kept: protected for the current Windows user.</summary>
            public static string Encrypt(string password)
            {
                // Null is protected as an empty string; with CurrentUser scope only the same
                // Windows user can unprotect it.
                byte[] data = ProtectedData.Protect(Encoding.UTF8.GetBytes(password ?? string.Empty), null, DataProtectionScope.CurrentUser);
                // Base64 turns the protected bytes into text that can be kept as a string.
                return Convert.ToBase64String(data);
            }

            public static string Decrypt(string password)
            {
                if (string.IsNullOrEmpty(password))
                {
                    return string.Empty;
                }
                // Text that isn't Base64 throws FormatException; data protected by another Windows
                // user throws CryptographicException.
                return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(password), null, DataProtectionScope.CurrentUser));
            }
        }
    }
}
