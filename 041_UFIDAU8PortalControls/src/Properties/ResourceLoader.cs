/*
 * Loads skin images from disk and caches them by full path. Static setup takes the install root
 * from a registry value under HKLM, or the application's startup folder if that fails. It then
 * reads Skin.xml from the icons/Skin folder there, which picks the image subfolder and the style
 * set on SkinFormStyleTable. GetImage serves every lookup, and ResetResourcePath rereads the
 * configuration from another folder.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using UFIDA.U8.Portal.Controls.StyleForms;

namespace UFIDA.U8.Portal.Controls.Properties
{
    public class ResourceLoader
    {
        private static Dictionary<string, Image> imageDic = new Dictionary<string, Image> { };
        private static string skinPath;
        private static string subKey = @"SOFTWARE\Selsaro\WF\V8.700\Install\CurrentInstPath";
        private static string IMAGE_PATH = Path.Combine(GetU8Path(), "icons", "Skin") + Path.DirectorySeparatorChar;
        private static string u8Path;

        static ResourceLoader()
        {
            LoadXmlConfig();
        }

        public static Image GetImage(string imageName)
        {
            try
            {
                string path = skinPath + imageName;

                if (!imageDic.ContainsKey(path))
                {
                    // Image.FromFile keeps the file open until the image is disposed. A failed
                    // load returns null and is not cached, so it is tried again on the next call.
                    imageDic.Add(path, Image.FromFile(path));
                }

                return imageDic[path];
            }
            catch (Exception)
            {
            }

            return null;
        }

        private static string GetU8Path()
        {
            if (string.IsNullOrEmpty(u8Path))
            {
                try
                {
                    // If the key is missing, OpenSubKey returns null; the exception that follows
                    // sends the code to the startup-folder fallback.
                    RegistryKey regKey = Registry.LocalMachine.OpenSubKey(subKey, false);

                    u8Path = regKey.GetValue(string.Empty).ToString();
                }
                catch (Exception)
                {
                    u8Path = Application.StartupPath;
                }
            }

            return u8Path;
        }
        
        private static void LoadXmlConfig()
        {
            string xmlPath = IMAGE_PATH + "Skin.xml";

            if (File.Exists(xmlPath))
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(xmlPath);

                XmlNode xnResouce = xmlDoc.SelectSingleNode("config/resource");

                if (xnResouce != null)
                {                   
                    // A missing path attribute throws here, which makes the type's static
                    // initialization fail.
                    skinPath = IMAGE_PATH + xnResouce.Attributes["path"].Value + Path.DirectorySeparatorChar;

                    if (xnResouce.Attributes["style"] != null)
                    {
                        WindowStyle style;

                        // TryParse also accepts numbers, so IsDefined rejects numeric values
                        // outside the enum. A rejected value leaves the style unchanged.
                        if (Enum.TryParse(xnResouce.Attributes["style"].Value, out style) && Enum.IsDefined(typeof(WindowStyle), style))
                        {
                            SkinFormStyleTable.Style = style;
                        }
                    }
                    else
                    {
                        SkinFormStyleTable.Style = WindowStyle.Flat;
                    }
                }
            }
        }

        /// <summary>
        /// path is joined to "Skin.xml" by plain concatenation, so it needs a trailing separator.
        /// Images already cached stay under their old full paths.
        /// </summary>
        public static void ResetResourcePath(string path)
        {
            IMAGE_PATH = path;

            LoadXmlConfig();
        }
    }
}
