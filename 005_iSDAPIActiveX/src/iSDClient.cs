/*
 * Starts a client executable from one of two install locations recorded in the registry, for
 * callers that reach the object through COM by its ProgId. RuniSDClient checks the two
 * registrations in a fixed order and pairs each check with a path lookup under HKLM. When neither
 * registration matches, it shows a message box instead.
 */
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace iSD.API.ActiveX
{
    [ProgId("iSD.API.ActiveX.iSDClient"), 
        ClassInterface(ClassInterfaceType.AutoDual),
        GuidAttribute("102b5a42-2091-4e83-892e-860d2158e966")]
        [ComVisible(true)]
    public class iSDClient : iSDObjectSafety
    {
        /// <summary>
        /// The first registration is checked before the second, so when both exist the executable
        /// in the first location is started.
        /// </summary>
        [ComVisible(true)]
        public void RuniSDClient()
        {
            if (this.IsInstallU8iSD())
            {
                // The stored path is treated as a folder with no trailing separator, so a
                // subfolder and the file name are appended with backslashes.
                System.Diagnostics.Process.Start(this.GetU8iSDInstallPath()+"\\iSD\\BrariDor.exe");
            }
            else if(this.IsInstalliSD())
            {
                // InstallPath is joined directly here, so it must end with a separator:
                // "C:\Tools\" gives "C:\Tools\BrariDor.exe".
                System.Diagnostics.Process.Start(this.GetiSDInstallPath()+ "BrariDor.exe");
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("客户端没有安装iSD用友绿色服务桌面！");
            }
        }

        private bool IsInstallU8iSD()
        {
            RegistryKey rk = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Selsaro\WF\V8.700\Install\Installed\ISD");
            if (rk != null)
            {
                // Returns true only when the key holds at least one value and its default value
                // equals the expected text exactly.
                if (rk.GetValueNames().Length > 0 && rk.GetValue("") != null && rk.GetValue("").ToString() == "绿色服务桌面")
                {
                    return true;
                }
            }
            return false;
        }

        private string  GetU8iSDInstallPath()
        {
            string isdInstallPath = string.Empty;
            RegistryKey rk = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Selsaro\WF\V8.700\Install\CurrentInstPath");
            // If the key is absent, the method returns an empty string.
            if (rk != null)
            {
                isdInstallPath = rk.GetValue("").ToString();
            }
            return isdInstallPath;
        }

        private bool IsInstalliSD()
        {
            RegistryKey rk = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\iSD");
            if (rk != null)
            {
                if (rk.GetValueNames().Length > 0 && rk.GetValue("InstallValue") != null && rk.GetValue("InstallValue").ToString() == "iSD")
                {
                    return true;
                }
            }
            return false;
        }

        private string GetiSDInstallPath()
        {
            string isdInstallPath = string.Empty;
            RegistryKey rk = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\iSD");
            if (rk != null)
            {
                isdInstallPath = rk.GetValue("InstallPath").ToString();
            }
            return isdInstallPath;
        }
    }
}
