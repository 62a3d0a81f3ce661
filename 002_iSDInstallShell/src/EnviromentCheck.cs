/*
 * Checks whether the machine is ready for an install, finds any earlier iSD install and removes
 * it. It reads HKLM registry keys for the U8 install path and version, for the iSD directory
 * values, and for two fixed uninstall keys. Detect3264 picks the key path: on a machine it judges
 * 64-bit, every lookup uses the Wow6432Node copy of each key, and otherwise the plain path. The
 * removal path starts with CheckInstalliSD(string), which asks the user and stops two named
 * processes; then come UnInstallMsi, the registry-delete helpers and
 * DeleteAllFileISDorU8InstallISD, which keeps user data and log files. Most lookups log exceptions
 * and return "" or false, so callers read "" as "not found".
 */
using iSDInstallShell.Util;
using Microsoft.Win32;
using ServiceDesktop.Log;
using ServiceDesktop.Utils;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace iSDInstallShell
{
    public class EnviromentCheck
    {
        /// <summary>
        /// Static, so one setting covers every instance; when true, UnInstallMsi runs MsiZap after
        /// msiexec.
        /// </summary>
        public static bool _isClear = false;
        /// <summary>
        /// Written only by CheckInstallU8; it stays "" until that method reads the install path
        /// key.
        /// </summary>
        private string U8InstallPath = "";
        

        public EnviromentCheck()
        {
        }

        #region CheckInstallU8
        /// <summary>
        /// Builds the path to csc.exe under the Windows folder's Microsoft.NET\Framework\v3.5
        /// directory and tests the file version. Any exception, such as a missing file, is logged,
        /// and the method returns false.
        /// </summary>
        public bool CheckNetFramework35()
        {
            bool flag = false;
            
            try
            {
                //确定CSC.exe路径
                string sysDir = Environment.GetFolderPath(Environment.SpecialFolder.System);
                // Drops the last path segment of the System folder, for example
                // C:\Windows\System32 becomes C:\Windows.
                sysDir = sysDir.Substring(0, sysDir.LastIndexOf("\\"));

                sysDir += @"\Microsoft.NET\Framework\v3.5\csc.exe";
            

                FileVersionInfo cscVersionInfo = FileVersionInfo.GetVersionInfo(sysDir);
                int fileMajorPart = cscVersionInfo.FileMajorPart;
                int fileMinorPart = cscVersionInfo.FileMinorPart;
                int fileBuildPart = cscVersionInfo.FileBuildPart;
                int filePrivatePart = cscVersionInfo.FilePrivatePart;

                // This accepts only file version 3.5, and then either build 30729 or private part 1.
                // The >= clauses add nothing beyond the == tests. A missing csc.exe means no .NET 3.5:
                // GetVersionInfo throws, and the check fails.
                flag = (fileMajorPart == 3 && fileMinorPart == 5 && (((fileBuildPart == 30729) && (fileBuildPart >= 30729)) || ((filePrivatePart == 1) && (filePrivatePart >= 1))));
            
            }
            catch (Exception ex)
            {
                Logger.Error("[EnviromentCheck] - CheckNetFramework35() - catch exception " + ex.Message);
            }
            return flag;
        }

        /// <summary>
        /// Reads the default value of CurrentInstPath into U8InstallPath, then parses the default
        /// value of the Version key as a double. It returns true only when the version is at least
        /// 11. The install path is stored even when the version check fails, so GetU8InstallPath
        /// can return a path while this method returns false.
        /// </summary>
        public bool CheckInstallU8()
        {
            bool flag = false;
            double U8Version = 0;
            try
            {
                RegistryKey U8KeyGreenService;
                // Detect3264 only returns "32" or "64", so exactly one of the two branches runs;
                // each call checks the file system again.
                if (Detect3264() == "32")
                {
                    U8KeyGreenService = Registry.LocalMachine;
                    // The key is opened with write access, so the process needs that right; if it
                    // lacks it, OpenSubKey throws and the catch returns false. If the default
                    // value is absent, GetValue returns null and ToString throws, with the same
                    // result.
                    U8KeyGreenService = U8KeyGreenService.OpenSubKey(@"SOFTWARE\Selsaro\WF\V8.700\Install\CurrentInstPath", true);
                    if (U8KeyGreenService != null)
                    {
                        U8InstallPath = U8KeyGreenService.GetValue("").ToString();
                        U8KeyGreenService.Close();

                        U8KeyGreenService = Registry.LocalMachine;
                        U8KeyGreenService = U8KeyGreenService.OpenSubKey("SOFTWARE\\Selsaro\\WF\\V8.700\\Version", true);
                        if (U8KeyGreenService != null)
                        {
                            U8Version = Convert.ToDouble(U8KeyGreenService.GetValue("").ToString());
                            U8KeyGreenService.Close();
                        }
                        // Example: a stored "12.1" parses to 12.1, so the method returns true;
                        // "10.0" gives false. A missing Version key leaves U8Version at 0, which
                        // also gives false.
                        if (U8Version >= 11)
                        {
                            flag = true;
                        }
                        
                    }
                }
                // Same reads as the 32-bit branch, but under Wow6432Node.
                if (Detect3264() == "64")
                {
                    U8KeyGreenService = Registry.LocalMachine;
                    U8KeyGreenService = U8KeyGreenService.OpenSubKey("SOFTWARE\\Wow6432Node\\Selsaro\\WF\\V8.700\\Install\\CurrentInstPath", true);
                    if (U8KeyGreenService != null)
                    {
                        U8InstallPath = U8KeyGreenService.GetValue("").ToString();
                        U8KeyGreenService.Close();
                        U8KeyGreenService = Registry.LocalMachine;
                        U8KeyGreenService = U8KeyGreenService.OpenSubKey("SOFTWARE\\Wow6432Node\\Selsaro\\WF\\V8.700\\Version", true);
                        if (U8KeyGreenService != null)
                        {
                            U8Version = Convert.ToDouble(U8KeyGreenService.GetValue("").ToString());
                            U8KeyGreenService.Close();
                        }
                        if (U8Version >= 11)
                        {
                            flag = true;
                        }
                    }

                }
                
            }
            catch (Exception ex)
            {
                Logger.Error("[EnviromentCheck] - CheckInstallU8() - catch exception " + ex.Message);
            }

            return flag;
        }

        /// <summary>
        /// Returns the value stored by the last CheckInstallU8 call on this instance, or "" if that
        /// method has not run or found no key.
        /// </summary>
        public string GetU8InstallPath()
        {
            return U8InstallPath;
        }

        #endregion CheckInstallU8

        #region CheckInstalliSD

        /// <summary>
        /// True when GetU8InstallPath(U8) finds anything at all: either a directory value or an
        /// uninstall-key GUID.
        /// </summary>
        public bool CheckInstalliSD(bool U8)
        {
            string strGuid = "";
            strGuid = GetU8InstallPath(U8);

            if (strGuid.Equals(""))
            {
                return false;
            }
            else
                return true;

        }


        /// <summary>
        /// Returns the default value of the SPINFO U8ERP-GreenService-ISD key, or "" when the key
        /// is missing or the value is empty. CheckInstalliSD(string) passes this value to
        /// GetISDVersionFromInstallDir as a directory.
        /// </summary>
        public string GetU8InstallISDGUID()
        {
            string iSDGUID = "";
            string U8InstallISD = "";
            try
            {
                RegistryKey U8KeyGreenService;
                RegistryKey GreenServiceForU8KeyGreenService;
                if (Detect3264() == "32")
                {
                    U8KeyGreenService = null;
                    U8KeyGreenService = Registry.LocalMachine;
                    U8KeyGreenService = U8KeyGreenService.OpenSubKey("SOFTWARE\\Selsaro\\WF\\V8.700\\SPINFO\\U8ERP-GreenService-ISD", true);
                    if (U8KeyGreenService != null)
                    {
                        iSDGUID = U8KeyGreenService.GetValue("").ToString();

                        // An empty value leaves the result at "", so callers see the same thing as
                        // for a missing key.
                        if (iSDGUID != "")
                        {
                            U8InstallISD = iSDGUID;
                        }
                        U8KeyGreenService.Close();
                    }
                }
                if (Detect3264() == "64")
                {
                    GreenServiceForU8KeyGreenService = null;
                    GreenServiceForU8KeyGreenService = Registry.LocalMachine;
                    GreenServiceForU8KeyGreenService = GreenServiceForU8KeyGreenService.OpenSubKey("SOFTWARE\\Wow6432Node\\Selsaro\\WF\\V8.700\\SPINFO\\U8ERP-GreenService-ISD", true);
                    if (GreenServiceForU8KeyGreenService != null)
                    {
                        iSDGUID = GreenServiceForU8KeyGreenService.GetValue("").ToString();

                        if (iSDGUID != "")
                        {
                            U8InstallISD = iSDGUID;
                        }
                        GreenServiceForU8KeyGreenService.Close();
                    }
                }
               
            }
            catch (Exception ex)
            {
                Logger.Error("[EnviromentCheck] - GetU8InstallISDGUID() - catch exception " + ex.Message);
            }
            return U8InstallISD;
        }

        /// <summary>
        /// Returns the InstallPath value under SOFTWARE\iSD, or "" when the key is missing. If the
        /// key exists but has no InstallPath value, GetValue returns null, ToString throws, and the
        /// catch also yields "".
        /// </summary>
        public string GetISDInstallISDDirectory()
        {
            string iSDGUID = "";
            string U8InstallISD = "";
            try
            {
                RegistryKey KeyisD;
                RegistryKey KeyisDForWOW6432;
                if (Detect3264() == "32")
                {
                    KeyisD = Registry.LocalMachine;
                    KeyisD = KeyisD.OpenSubKey("SOFTWARE\\iSD", true);
                    if (KeyisD != null)
                    {
                        iSDGUID = KeyisD.GetValue("InstallPath").ToString();

                        if (iSDGUID != "")
                        {
                            U8InstallISD = iSDGUID;
                        }
                        KeyisD.Close();
                    }
                }
                if (Detect3264() == "64")
                {
                    KeyisDForWOW6432 = Registry.LocalMachine;
                    KeyisDForWOW6432 = KeyisDForWOW6432.OpenSubKey("SOFTWARE\\Wow6432Node\\iSD", true);
                    if (KeyisDForWOW6432 != null)
                    {
                        iSDGUID = KeyisDForWOW6432.GetValue("InstallPath").ToString();

                        if (iSDGUID != "")
                        {
                            U8InstallISD = iSDGUID;
                        }
                        KeyisDForWOW6432.Close();
                    }

                }
                
            }
            catch (Exception ex)
            {
                Logger.Error("[EnviromentCheck] - GetISDInstallISDDirectory() - catch exception " + ex.Message);
            }
            return U8InstallISD;
        }

        /// <summary>
        /// Tests only whether this fixed uninstall key exists. If it does, the method returns the
        /// key's GUID without braces; if not, it returns "".
        /// </summary>
        public string ISU8SetupISDRetain()
        {
            string iSDGUID = "";
            try
            {
                RegistryKey U8KeyGreenService;
                RegistryKey GreenServiceForU8KeyGreenService;
                if (Detect3264() == "32")
                {
                    U8KeyGreenService = null;
                    U8KeyGreenService = Registry.LocalMachine;
                    U8KeyGreenService = U8KeyGreenService.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\{8DE00D6E-7467-4286-A9DA-CC4FC3E02CF5}", true);
                    if (U8KeyGreenService != null)
                    {
                        iSDGUID = "8DE00D6E-7467-4286-A9DA-CC4FC3E02CF5";
                        U8KeyGreenService.Close();
                    }
                }
                if (Detect3264() == "64")
                {
                    GreenServiceForU8KeyGreenService = null;
                    GreenServiceForU8KeyGreenService = Registry.LocalMachine;
                    GreenServiceForU8KeyGreenService = GreenServiceForU8KeyGreenService.OpenSubKey(@"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall\{8DE00D6E-7467-4286-A9DA-CC4FC3E02CF5}", true);
                    if (GreenServiceForU8KeyGreenService != null)
                    {
                        iSDGUID = "8DE00D6E-7467-4286-A9DA-CC4FC3E02CF5";
                        GreenServiceForU8KeyGreenService.Close();
                    }
                }
                
            }
            catch (Exception ex)
            {
                Logger.Error("[EnviromentCheck] - ISU8SetupISDRetain() - catch exception " + ex.Message);
            }

            return iSDGUID;
        }

        /// <summary>
        /// Same presence test as ISU8SetupISDRetain, for the second fixed uninstall key.
        /// </summary>
        public string ISISDSetupISDRetain()
        {
            string iSDGUID = "";
            try
            {
                RegistryKey U8KeyGreenService;
                RegistryKey KeyisDForWOW6432;
                if (Detect3264() == "32")
                {
                    U8KeyGreenService = null;
                    U8KeyGreenService = Registry.LocalMachine;
                    U8KeyGreenService = U8KeyGreenService.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\{1AB35E03-F52A-4EBA-8002-F4FC3FE2788C}", true);
                    if (U8KeyGreenService != null)
                    {
                        iSDGUID = "1AB35E03-F52A-4EBA-8002-F4FC3FE2788C";
                        U8KeyGreenService.Close();
                    }
                }
                if (Detect3264() == "64")
                {
                    KeyisDForWOW6432 = null;
                    KeyisDForWOW6432 = Registry.LocalMachine;
                    KeyisDForWOW6432 = KeyisDForWOW6432.OpenSubKey(@"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall\{1AB35E03-F52A-4EBA-8002-F4FC3FE2788C}", true);
                    if (KeyisDForWOW6432 != null)
                    {
                        iSDGUID = "1AB35E03-F52A-4EBA-8002-F4FC3FE2788C";
                        KeyisDForWOW6432.Close();
                    }
                }

            }
            catch (Exception ex)
            {
                Logger.Error("[EnviromentCheck] - ISISDSetupISDRetain() - catch exception " + ex.Message);
            }

            return iSDGUID;
        }

        /// <summary>
        /// 能返回注册表 则达到返回安装卸载路径判断是否已安装的作用
        /// </summary>
        /// <param name="U8"></param>
        /// <returns></returns>
        public string GetU8InstallPath(bool U8)
        {
            string iSDGUID = "";
            string iSDGUIDInstallPath="";
            string iSDGUIDInstallSetup = "";
            try
            {
                // U8 true uses the U8 SPINFO value and its uninstall key; false uses the
                // standalone SOFTWARE\iSD directory and the other uninstall key.
                if (U8)
                {
                    iSDGUIDInstallPath = GetU8InstallISDGUID();
                    iSDGUIDInstallSetup = ISU8SetupISDRetain();
                    if (iSDGUIDInstallPath != "")
                    {
                        // The uninstall-key result is checked after the directory, so it wins when
                        // both exist. Example: directory "D:\iSD" plus an existing key returns the
                        // GUID; with no key, "D:\iSD" is returned; with neither, "".
                        iSDGUID = iSDGUIDInstallPath;
                    }
                    if (iSDGUIDInstallSetup != "")
                    {
                        iSDGUID = iSDGUIDInstallSetup;
                    }
                }
                else
                { 
                    iSDGUIDInstallPath = GetISDInstallISDDirectory();
                    iSDGUIDInstallSetup = ISISDSetupISDRetain();
                    if (iSDGUIDInstallPath != "")
                    {
                        iSDGUID = iSDGUIDInstallPath;
                    }
                    if (iSDGUIDInstallSetup != "")
                    {
                        iSDGUID = iSDGUIDInstallSetup;
                    }
                }
               
            }
            catch (Exception ex)
            {
                Logger.Error("[EnviromentCheck] - GetU8InstallPath() - catch exception " + ex.Message);
            }
            
            return iSDGUID;
        }

        /// <summary>
        /// 能返回注册表 则达到返回安装卸载路径判断是否已安装的作用
        /// </summary>
        /// <param name="strGuid"></param>
        /// <returns></returns>
        public bool CheckInstalliSD(string strGuid)
        {
            bool flag = true; 
            
            RegistryKey Key = Registry.LocalMachine;
            RegistryKey KeyWOW6432 = Registry.LocalMachine;

            string confirmMsg = "";
            string curVer = "";
            //读取安装目录内的版本信息,取出比对
            if (!string.IsNullOrEmpty(GetU8InstallISDGUID()))
            {
                // Prefers the directory from the U8 SPINFO key over SOFTWARE\iSD. Each call reads
                // the registry again. If neither is set, curVer stays "".
                curVer = GetISDVersionFromInstallDir(GetU8InstallISDGUID());
            }
            else if (!string.IsNullOrEmpty(GetISDInstallISDDirectory()))
            {
                curVer = GetISDVersionFromInstallDir(GetISDInstallISDDirectory());
            }
            // CompareVersion(installed, current) returns 1 when the current version is newer, so
            // the installed copy is lower. Example: "1.2" against "1.3" gives 1. An empty curVer
            // gives -2 and picks the generic message in the last branch.
            int result = CompareVersion(curVer, VersionHelper.GetCurrentVersion());
            if (result == 0)
            {
                confirmMsg = "检测到已经安装了当前版本的iSD用友绿色服务桌面，继续安装将先卸载原有版本并安装(V" + curVer + ")版本，请确认是否继续？";
            }
            else if (result == 1)
            {
                confirmMsg = "检测到已经安装了较低版本的iSD用友绿色服务桌面(V" + curVer + "),继续安装将先卸载原有版本并安装(V" + VersionHelper.GetCurrentVersion() + ")版本，请确认是否继续？";
            }
            else if (result == -1)
            {
                confirmMsg = "检测到已经安装了更高版本的iSD用友绿色服务桌面(V" + curVer + "),继续安装将先卸载原有版本并安装(V" + VersionHelper.GetCurrentVersion() + ")版本，请确认是否继续？";
            }
            else
            {
                confirmMsg = "检测到已经安装了当前版本的iSD用友绿色服务桌面，继续安装将先卸载原有版本并安装新版本，请确认是否继续？";
            }

            //已经安装iSD
            if (UnInstallMessageBox.Show(Form.ActiveForm, confirmMsg) == DialogResult.Yes)
            {
                //询问过之后判断iSD是否在运行
                if (!CheckProcessRunning("BrariDor", true) || !CheckProcessRunning("EnterprisePortal", true))
                {
                    // The || short-circuits: if the user refuses to stop the first process, the
                    // second is not checked and the method returns false.
                    return false;
                }

                // True tells the caller the user agreed and both process checks passed, so
                // uninstalling may go ahead.
                flag = true;
            }
            else
            {
                flag = false;
            }

            return flag;
        }

        /// <summary>
        /// Compares every running process to processName, ignoring case. Each match gets its own
        /// Yes/No prompt when isShow is true. No returns false at once and leaves the other matches
        /// running; otherwise the match is killed. Returns true when nothing matched or every match
        /// was handled, even if a kill failed and was only logged.
        /// </summary>
        public bool CheckProcessRunning(string processName, bool isShow)
        {
            Process[] PS = Process.GetProcesses();
            foreach (Process P in PS)
            {
                if (P.ProcessName.Equals(processName, StringComparison.OrdinalIgnoreCase))
                {

                    if (isShow)
                    {
                        if (MessageBox.Show(Form.ActiveForm, "检测到U8或iSD用友绿色服务桌面正在运行中，必须退出使用才能完成安装，请确认是否继续？", "iSD用友绿色服务桌面", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            return false;
                    }

                    try
                    {
                        // Kill does not wait for the process to end, so it may still be exiting
                        // when the caller goes on to delete files.
                        P.Kill();
                    }
                    catch (Exception ex)
                    {
                        Logger.Error("[EnviromentCheck] - CheckProcessRunning() - catch exception " + ex.Message);
                    }
                }
            }
            return true;
        }


        /// <summary>
        /// Runs msiexec.exe from this application's startup folder, not the system copy. It
        /// uninstalls the given product code silently with a full log, and blocks until it exits. A
        /// failure to start msiexec is not caught here and reaches the caller.
        /// </summary>
        public void UnInstallMsi(string MsiGUID)
        {
            string StartPath = Application.StartupPath;
            // Removes double quotes, and turns null into "", so the code cannot end the quoted
            // argument early.
            string safeGuid = (MsiGUID ?? "").Replace("\"", "");
            
            // The next line replaces the file name passed to this constructor, so only that
            // assignment decides what runs.
            ProcessStartInfo MsiGUIDUnInstall = new ProcessStartInfo(MsiGUID);
            MsiGUIDUnInstall.FileName = StartPath + "\\msiexec.exe";
            MsiGUIDUnInstall.WindowStyle = ProcessWindowStyle.Hidden;
            // Example: MsiGUID "{X}" gives /uninstall "{X}" /qn /norestart /l*
            // "<startup>\isduninstllxxxxxxxxxx.log": no UI, no reboot, all log options on.
            MsiGUIDUnInstall.Arguments = string.Format("/uninstall \"{0}\" /qn /norestart /l* ", safeGuid) + "\"" + StartPath + "\\isduninstllxxxxxxxxxx.log\"";
            MsiGUIDUnInstall.UseShellExecute = false;

            //如果进程使用Process.Start返回，说明卸载进程已结束
            Process.Start(MsiGUIDUnInstall).WaitForExit();



            #region 对Msi的注册进行破坏性删除
            // Runs only when _isClear is set and MsiZap.exe sits beside the application. It passes
            // the same quote-stripped code with the t option and waits. Errors are only logged.
            if (_isClear)
            {
                try
                {
                    ProcessStartInfo isDUninstLOG = new ProcessStartInfo();
                    isDUninstLOG.FileName = StartPath + "\\MsiZap.exe";
                    if (File.Exists(isDUninstLOG.FileName))
                    {

                        isDUninstLOG.WindowStyle = ProcessWindowStyle.Minimized;
                        isDUninstLOG.Arguments = string.Format(" t \"{0}\"", safeGuid);
                        isDUninstLOG.UseShellExecute = true;
                        Process.Start(isDUninstLOG).WaitForExit();
                    }
                }
                catch (Exception ex)
                {
                    Logger.Error("[EnviromentCheck] - UnInstallMsi() - catch exception " + ex.Message);
                }
            }
            #endregion
        }

        /// <summary>
        /// Does the same check for the plain and the Wow6432Node views. When SOFTWARE\iSD exists
        /// but the first fixed uninstall key does not, it runs MsiZap for the second fixed product
        /// code. Each view has its own try, so a failure in the first does not skip the second, and
        /// errors are discarded without logging.
        /// </summary>
        public void DeleteMsiInformationALL()
        {
            RegistryKey key = Registry.LocalMachine;
            RegistryKey installisdU8Key = Registry.LocalMachine;
            try
            {
                key = key.OpenSubKey(@"SOFTWARE\iSD", true);
                installisdU8Key = installisdU8Key.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\{8DE00D6E-7467-4286-A9DA-CC4FC3E02CF5}", true);

                if (installisdU8Key == null && key != null)
                {
                    ProcessStartInfo isDUninstLOG = new ProcessStartInfo();
                    string StartPath = Application.StartupPath;
                    isDUninstLOG.FileName = StartPath + "\\MsiZap.exe"; ;
                    if (File.Exists(isDUninstLOG.FileName))
                    {

                        isDUninstLOG.WindowStyle = ProcessWindowStyle.Minimized;
                        isDUninstLOG.Arguments = string.Format(" t {0}", "{1AB35E03-F52A-4EBA-8002-F4FC3FE2788C}");
                        isDUninstLOG.UseShellExecute = true;
                        Process.Start(isDUninstLOG).WaitForExit();
                    }

                }
            }
            catch (Exception)
            {
            }

            try
            {
                
                // Both variables are reset to LocalMachine because the first block replaced them
                // with subkeys or null.
                key = Registry.LocalMachine;
                key = key.OpenSubKey(@"SOFTWARE\Wow6432Node\iSD", true);
                installisdU8Key = Registry.LocalMachine;
                installisdU8Key = installisdU8Key.OpenSubKey(@"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall\{8DE00D6E-7467-4286-A9DA-CC4FC3E02CF5}", true);

                if (installisdU8Key == null && key != null)
                {
                    ProcessStartInfo isDUninstLOG = new ProcessStartInfo();
                    string StartPath = Application.StartupPath;
                    isDUninstLOG.FileName = StartPath + "\\MsiZap.exe"; ;
                    if (File.Exists(isDUninstLOG.FileName))
                    {

                        isDUninstLOG.WindowStyle = ProcessWindowStyle.Minimized;
                        isDUninstLOG.Arguments = string.Format(" t {0}", "{1AB35E03-F52A-4EBA-8002-F4FC3FE2788C}");
                        isDUninstLOG.UseShellExecute = true;
                        Process.Start(isDUninstLOG).WaitForExit();
                    }

                }
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// 删除U8安装iSD时的注册表项目
        /// </summary>
        public void DeleteU8installISDRegister()
        {
            // Deletes the U8ERP-GreenService-ISD child key in both views. The single try means an
            // access error in the first call skips the second.
            try
            {
                this.DelRegisterKeyValue(@"SOFTWARE\Selsaro\WF\V8.700\SPINFO", "U8ERP-GreenService-ISD");
                this.DelRegisterKeyValue(@"SOFTWARE\Wow6432Node\Selsaro\WF\V8.700\SPINFO", "U8ERP-GreenService-ISD");
            }
            catch (Exception ex)
            {
                Logger.Error("[EnviromentCheck] - DeleteU8installISDRegister() - catch exception " + ex.Message);
            }
        }

        public void DeleteRegisterISDorU8isd()
        {
            try
            {
                // Removes both fixed uninstall keys in both views. All four calls share one try,
                // so an early failure skips the rest.
                this.DelRegisterKeyValue(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\", "{8DE00D6E-7467-4286-A9DA-CC4FC3E02CF5}");
                this.DelRegisterKeyValue(@"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall\", "{8DE00D6E-7467-4286-A9DA-CC4FC3E02CF5}");

                this.DelRegisterKeyValue(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\", "{1AB35E03-F52A-4EBA-8002-F4FC3FE2788C}");
                this.DelRegisterKeyValue(@"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall\", "{1AB35E03-F52A-4EBA-8002-F4FC3FE2788C}");
            }
            catch (Exception ex)
            {
                Logger.Error("[EnviromentCheck] - DeleteRegisterISDorU8isd() - catch exception " + ex.Message);
            }
        }

        public void DeleteISDRegister()
        {
            try
            {
                // Deletes the child key named ISD, matched without case, so this also removes the
                // whole SOFTWARE\iSD tree, including its InstallPath value.
                this.DelRegisterKeyValue(@"SOFTWARE\Selsaro\WF\V8.700\Install\Installed", "ISD");
                this.DelRegisterKeyValue(@"SOFTWARE", "ISD");

                this.DelRegisterKeyValue(@"SOFTWARE\Wow6432Node\Selsaro\WF\V8.700\Install\Installed", "ISD");
                this.DelRegisterKeyValue(@"SOFTWARE\Wow6432Node", "ISD");
            }
            catch (Exception ex)
            {
                Logger.Error("[EnviromentCheck] - DeleteISDRegister() - catch exception " + ex.Message);
            }
        }

        public void DeleteAllFileISDorU8InstallISD(string dir)
        {
            // Kills the two processes without asking and ignores the return values; then deletes
            // files under dir.
            CheckProcessRunning("BrariDor", false);
            CheckProcessRunning("EnterprisePortal", false);

            string iSDGUIDPath = "";
            iSDGUIDPath = dir;

            
            DeleteDirectoryTree(iSDGUIDPath);

        }

        /// <summary>
        /// 删除文件等
        /// </summary>
        /// <param name="m_needdirectory"></param>
        /// <returns></returns>
        public bool DeleteDirectoryTree(string m_needdirectory)
        {
            // Deletes files only: directories stay in place, and files kept by
            // IsDeleteFileORDirectory survive. Returns false only when the directory does not
            // exist. A locked file makes File.Delete throw out of this method, since nothing here
            // catches it.
            bool flag = false;
            if (!Directory.Exists(m_needdirectory))
            {
                return flag;
            }
            string[] names = Directory.GetFiles(m_needdirectory, "*", SearchOption.AllDirectories);
            foreach (string file in names)
            {
                if (File.Exists(file) && IsDeleteFileORDirectory(file))
                {
                    // Clears read-only and other attributes first; otherwise File.Delete fails on
                    // read-only files.
                    File.SetAttributes(file, FileAttributes.Normal);
                    File.Delete(file);
                }
            }
            flag = true;
            return flag;
        }

        public bool IsDeleteFileORDirectory(string file)
        {
            bool isDel = true;
            // The path tests ignore case. Any file inside a \logs\ folder or under the csc tool
            // folder is kept.
            if (file.ToLower().Contains(@"uuTools\UT20130228000001\csc".ToLower()) || file.ToLower().Contains(@"uuTools\UT20130228000001\csc\SpusLog".ToLower()) || file.ToLower().Contains(@"\logs\".ToLower()))
            {
                isDel = false;
            }
            FileInfo fi = new FileInfo(file);
            string fileName = fi.Name;
            String extension = fi.Extension;
            // The name and extension tests ignore case. Example: "a.log" is kept because its
            // extension contains ".log"; so is "cfg\iSDUserConfig.xml.bak", whose name contains a
            // protected name.
            if (fileName.ToLower().Contains(@"userinfo.dat".ToLower()) || fileName.ToLower().Contains(@"IObjectSafetyTLB.DLL".ToLower())
                || fileName.ToLower().Contains(@"Interop.U8AllInOne.dll".ToLower()) || extension.ToLower().Contains(@".log".ToLower()) || fileName.ToLower().Contains(@"iSDUserConfig.xml".ToLower()) || fileName.ToLower().Contains(@"FavoriteApps.xml".ToLower()))
            {
                isDel = false;
            }
            return isDel;
        }
        #endregion CheckInstalliSD
        #region 通用
        /// <summary>
        /// 返回操作系统版本号 64或者32
        /// </summary>
        /// <returns></returns>
        public string Detect3264()
        {
            // Reports "64" only when System32\cmd.exe, SysWOW64\cmd.exe and SysWOW64\msiexec.exe
            // all exist; in every other case it reports "32".
            string result = null;

            string sysDir = Environment.GetFolderPath(Environment.SpecialFolder.System); //C:\Windows\System32
            // Strips the last segment of the System folder and appends SysWOW64.
            string sys64Dir = sysDir.Substring(0, sysDir.LastIndexOf("\\")) + @"\SysWOW64"; //C:\Windows\SysWOW64

            if (File.Exists(sysDir + @"\cmd.exe") && File.Exists(sys64Dir + @"\cmd.exe") && File.Exists(sys64Dir + @"\msiexec.exe"))
            {
                result = "64";
            }
            else
            {
                result = "32";
            }

            return result;
        }

        /// <summary>
        /// 智能的比较两个版本号，当版本2比版本1高，返回1，一样返回0，版本2比版本1低时返回-1，判断失败返回-2
        /// </summary>
        /// <param name="version1">版本1，数字+若干小数点格式字符串</param>
        /// <param name="version2">版本2，数字+若干小数点格式字符串</param>
        /// <returns>当版本2比版本1高，返回1，一样返回0，版本2比版本1低时返回-1，判断失败返回-2</returns>
        public static int CompareVersion(string version1, string version2)
        {
            // Compares dot-separated parts as integers, left to right, and treats missing parts as
            // 0. Examples: "1.2" vs "1.2.0" gives 0; "1.10" vs "1.9" gives -1, since version2 is
            // lower. A part that is not a number throws FormatException, which the catch turns
            // into -2.
            if (string.IsNullOrEmpty(version1)|| string.IsNullOrEmpty(version2)) return -2;
            string[] astr1 = version1.Split(new char[]{'.'});
            string[] astr2 = version2.Split(new char[]{'.'});
            int i;
            int n1, n2;
            try
            {
                for (i = 0; ; )
                {
                    if (astr1.Length <= i)
                        n1 = 0;
                    else
                        n1 = Convert.ToInt32(astr1[i]);
                    if (astr2.Length <= i)
                        n2 = 0;
                    else
                        n2 = Convert.ToInt32(astr2[i]);
                    if (n1 == n2)
                    {
                        i++;
                        // i advances only on equal parts; the loop ends only through a return once
                        // both arrays are used up or the parts differ.
                        if (astr1.Length <= i && astr2.Length <= i)
                        {
                            return 0;
                        }
                    }
                    else if (n1 > n2)
                    {
                        return -1;
                    }
                    else if (n1 < n2)
                    {
                        return 1;
                    }
                }
            }
            catch
            {
                return -2;
            }
        }

        /// <summary>
        /// Under HKLM\name, this deletes the whole subtree of a direct child whose name matches
        /// subkey, ignoring case as registry key names do. A missing parent key is ignored.
        /// Access errors propagate to the caller's catch.
        /// </summary>
        private void DelRegisterKeyValue(string name, string subkey)
        {
            RegistryKey Key = Registry.LocalMachine;
            Key = Key.OpenSubKey(name, true);
            if (Key != null)
            {
                // Only direct children are listed, so a subkey argument that contains a backslash
                // never matches anything.
                string[] subKeyArry = Key.GetSubKeyNames();
                foreach (string s in subKeyArry)
                {
                    if (string.Equals(s, subkey, StringComparison.OrdinalIgnoreCase)) Key.DeleteSubKeyTree(s);
                }
                if (Key != null) Key.Close();
            }
        }

        /// <summary>
        /// 获取ISD在安装目录下的版本
        /// </summary>
        /// <param name="installDir">安装目录</param>
        public string GetISDVersionFromInstallDir(string installDir)
        {
            //读取升级配置文件获取系统版本
            string xmlFile = installDir + "\\UpdateList.xml";
            // Returns the text of AutoUpdater/Updater/SysVersion in UpdateList.xml. It returns ""
            // when the file is missing, cannot be parsed, or lacks the node; a missing node throws
            // NullReferenceException, which the catch logs.
            try
            {
                if (File.Exists(xmlFile))
                {
                    XmlDocument doc = new XmlDocument();
                    // With no resolver, Load does not fetch external DTDs or entities that the
                    // file refers to.
                    doc.XmlResolver = null;
                    doc.Load(xmlFile);
                    // Example:
                    // <AutoUpdater><Updater><SysVersion>1.2.3</SysVersion></Updater></AutoUpdater>
                    // returns "1.2.3".
                    return doc.SelectSingleNode("AutoUpdater/Updater/SysVersion").InnerText;
                }
            }
            catch (Exception ex)
            {
                Logger.Error("[EnviromentCheck] - GetISDVersionFromInstallDir() - catch exception " + ex.Message);
            }
            return "";
        }
        #endregion

    }
}
