using System;
using Microsoft.Win32;

namespace UFIDA.SolroVan
{
    /// <summary>
    /// The registry values that the patch tool reads and writes: U8's under
    /// HKLM\SOFTWARE\Selsaro\WF\V8.700, the tool's own under HKLM\SOFTWARE\UFIDA\Spus.
    /// </summary>
    public static class RegHelper
    {
        private const string U8Key = @"SOFTWARE\Selsaro\WF\V8.700";
        private const string SpusKey = @"SOFTWARE\UFIDA\Spus";
        private const string ISDFlag = "ISDFlag";

        /// <summary>
        /// Whether the user may choose the subscribed patches (value AllowSubscribe of the tool's
        /// key; allowed unless it is "0"). When not, every installed module is subscribed.
        /// </summary>
        public static bool AllowSubscribe
        {
            get
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(SpusKey))
                {
                    object value = key == null ? null : key.GetValue("AllowSubscribe");
                    return value == null || value.ToString().Trim() != "0";
                }
            }
        }

        /// <summary>
        /// The installed U8 version (the default value of U8's Version key, e.g. "12.000"), or null
        /// when U8 is not installed.
        /// </summary>
        public static Version GetU8Version()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(U8Key + @"\Version"))
            {
                object value = key == null ? null : key.GetValue("");
                Version version;
                return value != null && Version.TryParse(value.ToString().Trim(), out version) ? version : null;
            }
        }

        /// <summary>
        /// Marks that the desktop is installing a patch, for U8's patch packages, while msiexec runs.
        /// </summary>
        public static void AddISDFlag()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(U8Key))
            {
                key.SetValue(ISDFlag, "1");
            }
        }

        public static void DeleteISDFlag()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(U8Key, true))
            {
                if (key != null)
                    key.DeleteValue(ISDFlag, false);
            }
        }
    }
}
