using System.Drawing;
using System.Globalization;
using System.Resources;

namespace ServiceDesktop.Plugins.U8QA.Properties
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
                    resourceMan = new ResourceManager("ServiceDesktop.Plugins.U8QA.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        private static Bitmap Get(string name)
        {
            return (Bitmap)ResourceManager.GetObject(name, Culture);
        }

        internal static Bitmap submit_questions1
        {
            get { return Get("submit_questions1"); }
        }

        internal static Bitmap submit_questions2
        {
            get { return Get("submit_questions2"); }
        }

        internal static Bitmap submit_questions3
        {
            get { return Get("submit_questions3"); }
        }

        internal static Bitmap submitted_questions1
        {
            get { return Get("submitted_questions1"); }
        }

        internal static Bitmap submitted_questions2
        {
            get { return Get("submitted_questions2"); }
        }

        internal static Bitmap submitted_questions3
        {
            get { return Get("submitted_questions3"); }
        }

        internal static Bitmap submitted_to_me1
        {
            get { return Get("submitted_to_me1"); }
        }

        internal static Bitmap submitted_to_me2
        {
            get { return Get("submitted_to_me2"); }
        }

        internal static Bitmap submitted_to_me3
        {
            get { return Get("submitted_to_me3"); }
        }
    }
}
