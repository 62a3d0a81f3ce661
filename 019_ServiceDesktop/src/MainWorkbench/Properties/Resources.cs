using System.Drawing;
using System.Globalization;
using System.Resources;

namespace ServiceDesktop.MainWorkbench.Properties
{
    /// <summary>
    /// The module's images (Resources.resx); each getter returns a new Bitmap.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                // The manager is created on first use and then reused for every later lookup.
                if (resourceMan == null)
                    resourceMan = new ResourceManager("ServiceDesktop.MainWorkbench.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// When Culture is null, ResourceManager looks up resources for the current UI culture.
        /// </summary>
        internal static CultureInfo Culture { get; set; }

        /// <summary>
        /// A missing name returns null. A resource that is not a Bitmap throws InvalidCastException
        /// at the cast.
        /// </summary>
        private static Bitmap Get(string name)
        {
            return (Bitmap)ResourceManager.GetObject(name, Culture);
        }

        internal static Bitmap btn_Circle_9
        {
            get { return Get("btn_Circle_9"); }
        }

        internal static Bitmap add_default
        {
            get { return Get("add_default"); }
        }

        internal static Bitmap close_gray
        {
            get { return Get("close_gray"); }
        }

        internal static Bitmap del_14
        {
            get { return Get("del_14"); }
        }

        internal static Bitmap icon_Refresh
        {
            get { return Get("icon_Refresh"); }
        }

        internal static Bitmap icon_download
        {
            get { return Get("icon_download"); }
        }

        internal static Bitmap icon_indicator_8
        {
            get { return Get("icon_indicator_8"); }
        }

        internal static Bitmap message_bg
        {
            get { return Get("message_bg"); }
        }
    }
}
