using System.Drawing;
using System.Globalization;
using System.Resources;

namespace UFIDA.U8.Portal.ISD.Properties
{
    /// <summary>
    /// 门户插件的图片（Resources.resx）；每次读取返回新的 Bitmap。
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("UFIDA.U8.Portal.ISD.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        private static Bitmap Get(string name)
        {
            return (Bitmap)ResourceManager.GetObject(name, Culture);
        }

        internal static Bitmap icon_iSD_onlinecustomer
        {
            get { return Get("icon_iSD_onlinecustomer"); }
        }

        internal static Bitmap icon_iSD_search
        {
            get { return Get("icon_iSD_search"); }
        }

        internal static Bitmap icon_iSD_question
        {
            get { return Get("icon_iSD_question"); }
        }

        internal static Bitmap icon_iSD_message
        {
            get { return Get("icon_iSD_message"); }
        }

        internal static Bitmap num_bg_one
        {
            get { return Get("num_bg_one"); }
        }

        internal static Bitmap num_bg_two
        {
            get { return Get("num_bg_two"); }
        }

        internal static Bitmap num_bg_three
        {
            get { return Get("num_bg_three"); }
        }
    }
}
