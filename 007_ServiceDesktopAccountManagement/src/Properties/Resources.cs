using System.Drawing;
using System.Globalization;
using System.Resources;

namespace ServiceDesktop.AccountManagement.Properties
{
    /// <summary>
    /// The module's images (Resources.resx); each getter returns a new Bitmap.
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// Created on first use and reused for every later lookup.
        /// </summary>
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("ServiceDesktop.AccountManagement.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// Null makes ResourceManager use the current UI culture.
        /// </summary>
        internal static CultureInfo Culture { get; set; }

        /// <summary>
        /// The name must match the .resx key exactly. An unknown key gives null rather than an
        /// exception.
        /// </summary>
        private static Bitmap Get(string name)
        {
            return (Bitmap)ResourceManager.GetObject(name, Culture);
        }

        internal static Bitmap Header_pic
        {
            get { return Get("Header_pic"); }
        }

        internal static Bitmap UserInfo_Header_pic
        {
            get { return Get("UserInfo_Header_pic"); }
        }

        internal static Bitmap Account_associate
        {
            get { return Get("Account_associate"); }
        }

        internal static Bitmap change_passwords
        {
            get { return Get("change_passwords"); }
        }

        internal static Bitmap enterprise_information
        {
            get { return Get("enterprise_information"); }
        }

        internal static Bitmap personal_information
        {
            get { return Get("personal_information"); }
        }

        internal static Bitmap DefaultButton_Normal
        {
            get { return Get("DefaultButton_Normal"); }
        }

        internal static Bitmap Checked
        {
            get { return Get("Checked"); }
        }

        internal static Bitmap icon_attention_16
        {
            get { return Get("icon_attention_16"); }
        }

        /// <summary>
        /// Property names mirror the resource keys, including the Chinese ones. Renaming a property
        /// does not rename its entry.
        /// </summary>
        internal static Bitmap 对号
        {
            get { return Get("对号"); }
        }

        internal static Bitmap 注册TAB标签1
        {
            get { return Get("注册TAB标签1"); }
        }

        internal static Bitmap 注册TAB标签2
        {
            get { return Get("注册TAB标签2"); }
        }

        internal static Bitmap 注册TAB标签3
        {
            get { return Get("注册TAB标签3"); }
        }
    }
}
