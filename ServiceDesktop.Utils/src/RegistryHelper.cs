using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;

namespace ServiceDesktop.Utils
{
    public static class RegistryHelper
    {
        /// <summary>
        /// Starts the program with Windows: the current user's Run entry starts it with /autorun.
        /// </summary>
        public static void InstallRunBoot()
        {
            using (RegistryKey run = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run"))
                run.SetValue(Path.GetFileNameWithoutExtension(Application.ExecutablePath), "\"" + Application.ExecutablePath + "\" /autorun");
        }
    }

    public static class RegAsmHelper
    {
        /// <summary>
        /// Registers a .NET assembly for COM with the framework's RegAsm, silently.
        /// </summary>
        public static void RegAsm(string assemblyPath)
        {
            string regAsm = Path.Combine(RuntimeEnvironment.GetRuntimeDirectory(), "RegAsm.exe");
            RunHidden(regAsm, "\"" + assemblyPath + "\" /codebase /silent");
        }

        internal static void RunHidden(string fileName, string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo(fileName, arguments);
            info.CreateNoWindow = true;
            info.UseShellExecute = false;
            using (Process process = Process.Start(info))
                process.WaitForExit();
        }
    }

    public static class Regsvr32Helper
    {
        /// <summary>
        /// Registers a native COM server with regsvr32, silently.
        /// </summary>
        public static void Regsvr32(string dllPath)
        {
            RegAsmHelper.RunHidden("regsvr32.exe", "/s \"" + dllPath + "\"");
        }
    }

    public static class OperateTrustSiteHelper
    {
        /// <summary>
        /// Puts the site's host into the current user's trusted-sites zone (zone 2) for its scheme.
        /// </summary>
        public static void AddTrustSite(string url)
        {
            Uri uri = new Uri(url);
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Internet Settings\ZoneMap\Domains\" + uri.Host))
                key.SetValue(uri.Scheme, 2, RegistryValueKind.DWord);
        }
    }
}
