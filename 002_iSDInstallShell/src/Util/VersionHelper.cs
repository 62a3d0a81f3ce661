using System.Windows.Forms;

namespace iSDInstallShell.Util
{
    public static class VersionHelper
    {
        /// <summary>
        /// The version this installer brings: the SysVersion of the UpdateList.xml that ships beside
        /// it, read the same way as an installed copy's. "" when the file is missing.
        /// </summary>
        public static string GetCurrentVersion()
        {
            return new EnviromentCheck().GetISDVersionFromInstallDir(Application.StartupPath);
        }
    }
}
