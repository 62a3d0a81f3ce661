using System.Globalization;
using System.Resources;

namespace UFIDA.U8.ECE.UTU.Common.Resource
{
    /// <summary>
    /// The strings of TextResource.resx, in the current UI culture.
    /// </summary>
    public class TextResource
    {
        private static ResourceManager resourceManager;

        public static ResourceManager ResourceManager
        {
            get
            {
                return resourceManager ?? (resourceManager = new ResourceManager(typeof(TextResource).FullName, typeof(TextResource).Assembly));
            }
        }

        public static CultureInfo Culture { get; set; }

        public static string Attachments
        {
            get { return ResourceManager.GetString("Attachments", Culture); }
        }

        public static string DatabaseConnectionNotExit
        {
            get { return ResourceManager.GetString("DatabaseConnectionNotExit", Culture); }
        }

        public static string SQLNull
        {
            get { return ResourceManager.GetString("SQLNull", Culture); }
        }

        public static string HostNotFound
        {
            get { return ResourceManager.GetString("HostNotFound", Culture); }
        }
    }
}
