using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using UFIDA.U8.ECE.UTU.Client.UI.Base;
using UFIDA.U8.ECE.UTU.Common;
using UFIDA.U8.ECE.UTU.Common.DB;
using UFIDA.U8.ECE.UTU.Common.MessageProcess;

namespace UFIDA.U8.ECE.UTU.Client.UI.UTUData
{
    /// <summary>The signed-in user's settings in the local store, by name; the context's UserConfig follows each save.</summary>
    public class UserConfigOperation
    {
        /// <summary>Whether the user's settings were ever saved here.</summary>
        public bool HasData
        {
            // Any row counts, including the one ContactGroup keeps its version under.
            get { return Read().Count > 0; }
        }

        public void Save(Dictionary<string, object> values)
        {
            using (SQLiteDBHelper db = UTUDataStore.Open())
            {
                foreach (KeyValuePair<string, object> pair in values)
                {
                    // A Color is kept in HTML form and a FontFamily by its name, the forms Apply
                    // reads back with FromHtml and new FontFamily.
                    object value = pair.Value is Color ? ColorTranslator.ToHtml((Color)pair.Value) : pair.Value is FontFamily ? ((FontFamily)pair.Value).Name : pair.Value;
                    // All other values are kept as invariant-culture text, and null as NULL.
                    db.ExecuteNonQuery("INSERT OR REPLACE INTO Setting (Name, Value) VALUES (@Name, @Value)",
                        UTUDataStore.Parameters(db, new Dictionary<string, object> { { "Name", pair.Key }, { "Value", value == null ? null : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture) } }));
                }
            }
            // The context's config is updated only when it has one.
            if (UTUContext.Current.UserConfig != null)
            {
                Apply(UTUContext.Current.UserConfig, values.ToDictionary(pair => pair.Key, pair => pair.Value == null ? null : Convert.ToString(pair.Value, System.Globalization.CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>The user's settings; the defaults for those never saved.</summary>
        public UTUConfig.UserConfig GetUserConfig()
        {
            // Files received are saved in the user's folder unless another is set.
            UTUConfig.UserConfig config = new UTUConfig.UserConfig { UserID = UTUContext.Current.UserID, DefaultSavePath = Path.Combine(UTUContext.Current.UserPath, "FileRecv") };
            // Saved values override these defaults.
            Apply(config, Read());
            return config;
        }

        private static Dictionary<string, string> Read()
        {
            using (SQLiteDBHelper db = UTUDataStore.Open())
            {
                return db.ExecuteDataTable("SELECT Name, Value FROM Setting").Rows.Cast<DataRow>()
                    .ToDictionary(row => (string)row["Name"], row => row["Value"] as string);
            }
        }

        private static void Apply(UTUConfig.UserConfig config, Dictionary<string, string> values)
        {
            string value;
            // Only saved names are applied; the rest keep what config already holds. Names not
            // listed here are ignored.
            if (values.TryGetValue("AutoLogin", out value)) config.AutoLogin = Utlis.ChangeType(value, config.AutoLogin);
            if (values.TryGetValue("SavePassword", out value)) config.SavePassword = Utlis.ChangeType(value, config.SavePassword);
            if (values.TryGetValue("Password", out value)) config.Password = value;
            if (values.TryGetValue("OnlineState", out value)) config.OnlineState = Utlis.ChangeType(value, config.OnlineState);
            if (values.TryGetValue("CurrentCulture", out value)) config.CurrentCulture = value;
            if (values.TryGetValue("DefaultSavePath", out value)) config.DefaultSavePath = value;
            // An empty font name or colour leaves the default.
            if (values.TryGetValue("FontName", out value) && !string.IsNullOrEmpty(value)) config.FontName = new FontFamily(value);
            if (values.TryGetValue("FontSize", out value)) config.FontSize = Utlis.ChangeType(value, config.FontSize);
            if (values.TryGetValue("EditorForeColor", out value) && !string.IsNullOrEmpty(value)) config.EditorForeColor = ColorTranslator.FromHtml(value);
            if (values.TryGetValue("IsBlod", out value)) config.IsBlod = Utlis.ChangeType(value, config.IsBlod);
            if (values.TryGetValue("IsItalic", out value)) config.IsItalic = Utlis.ChangeType(value, config.IsItalic);
            if (values.TryGetValue("IsUnderline", out value)) config.IsUnderline = Utlis.ChangeType(value, config.IsUnderline);
            if (values.TryGetValue("IsHideFormWhenCapture", out value)) config.IsHideFormWhenCapture = Utlis.ChangeType(value, config.IsHideFormWhenCapture);
            if (values.TryGetValue("IsNoticeHotKeyConflict", out value)) config.IsNoticeHotKeyConflict = Utlis.ChangeType(value, config.IsNoticeHotKeyConflict);
            if (values.TryGetValue("HotKey4Capture", out value)) config.HotKey4Capture = HotKey.Parse(value, config.HotKey4Capture);
            if (values.TryGetValue("HotKey4GetMessage", out value)) config.HotKey4GetMessage = HotKey.Parse(value, config.HotKey4GetMessage);
            if (values.TryGetValue("HotKey4SendMessage", out value)) config.HotKey4SendMessage = HotKey.Parse(value, config.HotKey4SendMessage);
        }
    }
}
