/*
 * Installer that runs before, during and after setup to block a repeat install and open up file
 * permissions. Before install it reads a registry key under HKLM and throws InstallException if
 * the key's default value equals a fixed string, which aborts setup. Install runs the base install
 * and queries the processor address width through WMI. After install it reads InstallPath from
 * HKLM\SOFTWARE\iSD and runs cacls to grant the Users group full control on that folder and on a
 * folder under Common Program Files.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Configuration.Install;

using System.ComponentModel;
using System.Diagnostics;
using Microsoft.Win32;
using System.Management;
using System.Collections;

namespace ServiceDesktop.CustomizeInstall
{
    /// <summary>
    /// RunInstaller(true) lets installutil and setup custom actions discover and run this class.
    /// </summary>
    [RunInstaller(true)]
    public class iSDInstaller : Installer
    {
        /// <summary>
        /// Created in InitializeComponent and released in Dispose.
        /// </summary>
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }

        public iSDInstaller()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 判断U8桌面是否已经安装
        /// </summary>
        /// <returns></returns>
        private bool IsInstallU8iSD()
        {
            // OpenSubKey opens the key read-only and returns null when the key is absent.
            RegistryKey regRootSubReg = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Selsaro\WF\V8.700\Install\Installed\ISD");
            bool flagSytem = (regRootSubReg == null);
            if (!flagSytem)
            {
                // The marker counts only if the key has at least one value and its unnamed default
                // value is non-null.
                flagSytem = !((regRootSubReg.GetValueNames().Length > 0) && (regRootSubReg.GetValue("") != null));
                if (!flagSytem)
                {
                    if (regRootSubReg.GetValue("").ToString() == "绿色服务桌面")
                    {
                        return true;
                    }
                 }
            }
            return false;
        }

       /// <summary>
       /// 判断UU桌面是否启动
       /// </summary>
       /// <returns></returns>
        private bool IsExistuRunningiSD()
        {
            // GetProcessesByName takes the process name without the ".exe" extension.
            Process[] localById = Process.GetProcessesByName("BrariDor");
            if (localById.Length > 0)
                return true;
            return false;
        }


        private int GetOSBit()
        {
            try
            {
                string sAddressWidth = string.Empty;
                ConnectionOptions oConn = new ConnectionOptions();
                ManagementScope oMs = new ManagementScope("\\\\localhost", oConn);
                ObjectQuery oQuery = new ObjectQuery("select AddressWidth from Win32_Processor");
                ManagementObjectSearcher oSearcher = new ManagementObjectSearcher(oMs, oQuery);
                ManagementObjectCollection oReturnCollection = oSearcher.Get();

                // With several processors, the last one's AddressWidth wins. With none,
                // sAddressWidth stays empty, int.Parse throws, and the catch returns 32.
                foreach (ManagementObject oReturn in oReturnCollection)
                {
                    sAddressWidth = oReturn["AddressWidth"].ToString();
                }
                return int.Parse(sAddressWidth);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                // Any WMI or parse failure falls back to 32.
                return 32;
            }
        }

        private string GetiSDInstallPath()
        {
            string iSDInstallPath = string.Empty;
            RegistryKey regRootSubReg = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\iSD");
            if (regRootSubReg != null)
            {
                // Stays empty when the iSD key does not exist.
                iSDInstallPath = regRootSubReg.GetValue("InstallPath").ToString();
            }
            return iSDInstallPath;
        }

        protected override void OnBeforeInstall(IDictionary savedState)
        {
            base.OnBeforeInstall(savedState);
            // Throwing here aborts setup before Install runs.
            if (IsInstallU8iSD())
            {
                throw new InstallException("已经安装了iSD用友绿色服务桌面，不能重复安装！");
            }
            
        }

        /// <summary>
        /// 安装过程定制
        /// </summary>
        /// <param name="stateSaver"></param>
        public override void Install(IDictionary stateSaver)
        {
            base.Install(stateSaver);
            //// 取得系统是32位还是64位的
            int OSBit = GetOSBit();
        }

        protected override void OnBeforeUninstall(IDictionary savedState)
        {
            base.OnBeforeUninstall(savedState);
        }

        protected override void OnAfterInstall(IDictionary savedState)
        {
            string iSDInstallPath = GetiSDInstallPath();
            if (iSDInstallPath.Length > 0)
            {
                // Drops the final character, for example "C:\iSD\" becomes "C:\iSD". An empty path
                // is passed on unchanged.
                iSDInstallPath = iSDInstallPath.Substring(0, iSDInstallPath.Length - 1);
            }
            GrantUsersFullControl(iSDInstallPath);
            GrantUsersFullControl(Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles) + @"\UFIDASPUS\csc");
        }

        private static void GrantUsersFullControl(string path)
        {
            using(Process p = new Process())
            {
                p.StartInfo.FileName = "cacls.exe";
                // Quoting keeps paths with spaces intact. /T recurses into subfolders, /E edits
                // the existing ACL instead of replacing it, /C continues past errors, and /G
                // grants Users full (F) access.
                p.StartInfo.Arguments = "\"" + path + "\" /T /E /C /G \"Users\":F";
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.CreateNoWindow = true;
                p.Start();
                // Close frees the process handle without waiting, so cacls may still be running
                // when this method returns.
                p.Close();
            }
        }
    }
}
