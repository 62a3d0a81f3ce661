namespace UFIDA.SolroVan.SearchAndDownSpLib.Properties
{
    /// <summary>
    /// The pictures of the patch tool's windows (Resources.resx).
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("UFIDA.SolroVan.SearchAndDownSpLib.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap BackgroundImage
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("BackgroundImage"); }
        }

        internal static System.Drawing.Bitmap LabelImage
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("LabelImage"); }
        }
    }
}
