namespace iSDInstallShell.Properties
{
    /// <summary>
    /// Strongly typed access to Resources.resx: the wizard's banner and its minimise and close images.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("iSDInstallShell.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static System.Drawing.Bitmap setup_banner
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("setup_banner", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap min_green
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("min_green", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap close_green
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("close_green", resourceCulture))); }
        }
    }
}
