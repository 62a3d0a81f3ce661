using System.Drawing;
using System.Globalization;
using System.Resources;

namespace ServiceDesktop.Plugins.MsgBox.Properties
{
    /// <summary>
    /// The plug-in's images (Resources.resx); each getter returns a new Bitmap.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("ServiceDesktop.Plugins.MsgBox.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        private static Bitmap Get(string name)
        {
            return (Bitmap)ResourceManager.GetObject(name, Culture);
        }

        internal static Bitmap peldavik_radio_picture
        {
            get { return Get("peldavik_radio_picture"); }
        }

        internal static Bitmap dashed
        {
            get { return Get("dashed"); }
        }

        internal static Bitmap icon_info_32
        {
            get { return Get("icon_info_32"); }
        }
    }
}
