/*
 * Starts the desktop shell process. Main first loads a native download library and passes an
 * application server address, read from the local machine registry, to SmartClient. It then fixes
 * the working directory and stores the arguments. When CommandLine.UpdateUpdater is set it copies
 * updater files and registers components, and after that it refreshes the user config and moves
 * staged U8 files into the install folder. RunApplication hooks global exception handlers and uses
 * a named mutex so only the first instance builds ShellApplication, whose AddServices,
 * AfterShellCreated and Start overrides the CompositeUI base calls while Run builds and shows the
 * shell. The library and registry steps, UpdateUpdater and UpdateU8File catch and log their own
 * errors, so a failure there still lets the shell launch.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using System.IO;
using System.Net;

using ServiceDesktop.Log;
using ServiceDesktop.EnterpriseAuth.Interface;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.WinForms;
using ServiceDesktop.Infrastructure.Interface.Services;
using ServiceDesktop.Infrastructure.Library.Services;
using ServiceDesktop.Infrastructure.Shell.Services;
using ServiceDesktop.MainWorkbench.Interface.Services;
using ServiceDesktop.Infrastructure.U8Interop;
using ServiceDesktop.Controls.ToolStripRendererEx;
using ServiceDesktop.Utils;
using ServiceDesktop.Controls;
using BrariDor.Common;
using iSDInstallShell;

#endregion

namespace ServiceDesktop.Infrastructure.Shell
{
    using Microsoft.Win32;

    public class ShellApplication : FormShellApplication<MainWorkItem, ShellForm>
    {
        #region Static Members

        /// <summary>
        /// Assigned only in RunApplication, and only in the process that created the mutex, so it
        /// stays null in a second instance and before startup reaches that point.
        /// </summary>
        public static ShellApplication Current
        {
            get; private set;
        }

        [STAThread]
        static void Main(string[] args)
        {
            // A zero handle is only traced, not thrown, so startup goes on without the library.
            try
            {
                System.Diagnostics.Trace.Write("Loadlibrary U8SmartDownload.dll");
                IntPtr ptr = ServiceDesktop.Utils.SmartClient.LoadLibraryFromFile("U8SmartDownload.dll");
                if (ptr == IntPtr.Zero)
                {
                    System.Diagnostics.Trace.Write("LoadLibrary U8SmartDownload.dll error");
                }
            }
            catch (Exception ex)
            {
                Logger.Error("[ShellApplication] - Main() - Load U8Smartdownload catch exception " + ex.Message);
            }

            // If the key is missing, OpenSubKey returns null and the next call throws a
            // NullReferenceException, which the catch below logs; SetU8AppServer is then skipped
            // and startup continues.
            try
            {
                string strSmartClient = "";
                RegistryKey hkml = Registry.LocalMachine;
                RegistryKey software = hkml.OpenSubKey(@"SOFTWARE\Selsaro\WF\V8.700\Install\CurrentInstPath");
                strSmartClient = software.GetValue("SmartClientSrv").ToString();
                if (strSmartClient == null)
                {
                    System.Diagnostics.Trace.Write("SmartClientSrv值为空");
                }
                else
                {
                    System.Diagnostics.Trace.Write("[ShellApplication] - Main() - SmartClientSrv值不为空");
                }

                System.Diagnostics.Trace.Write("[ShellApplication] - Main() - 应用程序直接服务器地址打印");
                // The key is closed before the server is set because only the string read from it
                // is needed afterwards.
                software.Close();
                ServiceDesktop.Utils.SmartClient.SetU8AppServer(strSmartClient);
            }
            catch (Exception ex)
            {
                Logger.Error("[ShellApplication] - Main() - Set U8Smartdownload catch exception " + ex.Message);
            }

            try
            {
                // Raises the per-host limit on concurrent HTTP connections that
                // ServicePointManager applies, which defaults to 2 for client applications, so
                // parallel requests to one server are not queued behind each other.
                ServicePointManager.DefaultConnectionLimit = 100;
                // Done before the update steps and Run, so any relative path used later resolves
                // against the executable folder rather than the folder the process was launched
                // from.
                CorrectCurrentDirectory();
                CommandLine.StartupArgs = args;
                // UpdateUpdater treats args[0] as the source folder, so this branch relies on the
                // UpdateUpdater flag only being set when at least one argument was passed.
                if (CommandLine.UpdateUpdater)
                {
                    UpdateUpdater(args[0]);
                }

                UpdateConfig();

                UpdateU8File();

                // Blocks until the message loop ends; every step before it runs only once per
                // launch.
                RunApplication();
            }
            catch (Exception ex)
            {
                Logger.Error("[ShellApplication] - Main() - catch exception " + ex.Message);
            }
        }

        /// <summary>
        /// Loops forever, checking connectivity to a fixed host every 300000 ms (5 minutes). The
        /// catch rethrows, so any exception ends the loop and leaves the thread that runs it.
        /// </summary>
        private static void UploadData()
        {
            while (true)
            {
                try
                {
                    // 设备云api的域名
                    SystemInfoHelper.IsInternetConnected("http://cloudapi.peldavik.com");
                }
                catch (Exception)
                {
                    throw;
                }
                //线程睡5分钟
                Thread.Sleep(300000);
            }
        }

        /// <summary>
        /// Copies the updater exe into the uuTools folder when it is not already there. If a
        /// U8UpdateFile staging folder exists, the installed version is read from the registry and
        /// compared with the U8Version app setting. On a match, the subfolder named after that
        /// version is moved into the install path. Otherwise the whole staging folder is deleted,
        /// so mismatched files are never applied.
        /// </summary>
        private static void UpdateU8File()
        {
            try
            {
                string updaterPath = Application.StartupPath + @"\U8UpdateFile";
                string updaterSourcePath = Application.StartupPath + @"\BrariDor.Tools.DesktopUpdater.exe";
                string updaterDestPath = Application.StartupPath + @"\uuTools\UT20130228000001\BrariDor.Tools.DesktopUpdater.exe";
                string migratedVersion = DataHelper.GetAppSetting("U8Version");

                if (!File.Exists(updaterDestPath))
                {//更新桌面提供替换工具
                    File.Copy(updaterSourcePath, updaterDestPath, true);
                }

                //判断文件夹是否存在
                if (Directory.Exists(updaterPath))
                {
                    //检查版本信息
                    EnviromentCheck eCheck = new EnviromentCheck();
                    RegistryKey hklm = Registry.LocalMachine;
                    string nowVersion = string.Empty;
                    string currentInstpath = null;
                    string wowsoftware = string.Empty;
                    // On a 64-bit system the product's keys are read from the Wow6432Node branch,
                    // which is the 32-bit registry view.
                    if (eCheck.Detect3264() == "32") //如果是32位系统
                    {
                        wowsoftware = @"SOFTWARE\Selsaro\WF\V8.700";
                    }
                    else
                    {
                        wowsoftware = @"SOFTWARE\Wow6432Node\Selsaro\WF\V8.700";
                    }
                    RegistryKey software = hklm.OpenSubKey(wowsoftware + @"\Version", true);

                    if (software != null)
                    {
                        nowVersion = software.GetValue("").ToString();
                        // Keeps everything up to one character past the first dot, for example
                        // "12.10.0": IndexOf('.') is 2, the length is 4, and the result is "12.1".
                        nowVersion = nowVersion.Substring(0, nowVersion.IndexOf('.') + 2);

                        // Contains is a substring test, so a setting of "12.10" also matches an
                        // installed "12.1".
                        if (migratedVersion.Contains(nowVersion))
                        {
                            hklm = Registry.LocalMachine;
                            software = hklm.OpenSubKey(wowsoftware + @"\Install\CurrentInstPath", true);

                            if (software != null)
                            {
                                currentInstpath = software.GetValue("").ToString();
                                // Only the version subfolder is moved, and CutFileFolder removes
                                // it once it is empty. The U8UpdateFile folder itself is not
                                // deleted on this path.
                                CutFileFolder(updaterPath + @"\" + nowVersion, currentInstpath);
                            }
                            else
                            {
                                Logger.Error("[ShellApplication] - UpdateU8File() - 读取U8安装路径错误不替换文件 ");
                                // Deletes the whole staging tree, including every version
                                // subfolder.
                                Directory.Delete(updaterPath, true);
                            }
                        }
                        else
                        {
                            Logger.Error("[ShellApplication] - UpdateU8File() - 该机器的版本是" + nowVersion + "不替换文件 ");
                            Directory.Delete(updaterPath, true);
                        }
                        //关闭注册表
                        software.Close();
                    }
                    else
                    {
                        Logger.Error("[ShellApplication] - UpdateU8File() - 读取版本信息错误不替换文件 ");
                        Directory.Delete(updaterPath, true);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error("[ShellApplication] - UpdateU8File() - catch exception " + ex.Message);
            }

        }
        /// <summary>
        /// Moves every file and subfolder of sourcePath into destPath recursively, creating
        /// destPath when it does not exist. Each source folder is removed only after its contents
        /// have moved. The delete is non-recursive, so it succeeds only on an empty folder.
        /// </summary>
        private static void CutFileFolder(string sourcePath, string destPath)
        {
            try
            {
                if (!Directory.Exists(destPath))
                {
                    Directory.CreateDirectory(destPath);
                }

                //移动文件吧
                foreach (string file in Directory.GetFiles(sourcePath))
                {

                    string fileName = Path.GetFileName(file);

                    // File.Move throws when the target exists, so an existing file is deleted
                    // first, which makes the staged copy replace it.
                    if (File.Exists(destPath + @"\" + fileName))
                    {
                        File.Delete(destPath + @"\" + fileName);
                    }
                    File.Move(sourcePath + @"\" + fileName, destPath + @"\" + fileName);
                }

                DirectoryInfo directory = new DirectoryInfo(sourcePath);
                // Child names are collected first, and each recursive call then empties and
                // deletes its own child folder.
                List<string> directoryList = new List<string>();
                //获取文件夹
                foreach (DirectoryInfo dir in directory.GetDirectories())
                {
                    directoryList.Add(dir.Name);
                }
                //递归循环文件夹
                for (int i = 0; i < directoryList.Count; i++)
                {
                    CutFileFolder(sourcePath + @"\" + directoryList[i], destPath + @"\" + directoryList[i]);
                }
                //删除乱用文件夹
                Directory.Delete(sourcePath, false);
            }
            catch (Exception ex)
            {
                // Each level catches its own errors. A failing subfolder is only logged, the
                // parent keeps going, and the parent's delete then fails because the folder is
                // not empty, so whatever was left in it stays in place.
                Logger.Error("[ShellApplication] - CutFileFolder() - catch exception " + ex.Message);
            }
        }

        /// <summary>
        /// Launches the program at PathConfig.Updater with a fixed argument string. For an .exe it
        /// starts the process directly, with no shell, no error dialog and its working directory
        /// set to the exe's own folder. Other extensions go through the shell's default handling.
        /// The Process object is disposed at once, while the started program keeps running on its
        /// own. Failures are only logged.
        /// </summary>
        private static void StartAutoUpdater()
        {
            try
            {
                string startupPath = PathConfig.Updater;
                ProcessStartInfo startInfo = new ProcessStartInfo(startupPath);
                string ext = Path.GetExtension(startupPath);

                if (ext == ".exe")
                {
                    startInfo.WorkingDirectory = Path.GetDirectoryName(startupPath);
                    startInfo.UseShellExecute = false;
                    startInfo.ErrorDialogParentHandle = IntPtr.Zero;
                    startInfo.ErrorDialog = false;
                    startInfo.Verb = "open";

                    startInfo.RedirectStandardError = false;
                    startInfo.RedirectStandardInput = false;
                    startInfo.RedirectStandardOutput = false;
                }

                startInfo.Arguments = "1.默认,Need";

                Process process = null;
                try
                {
                    process = Process.Start(startInfo);
                }
                finally
                {
                    if (process != null) process.Dispose();
                }
            }
            catch (Exception ex)
            {
                Logger.Error("[ShellApplication] - StartAutoUpdater() - catch exception :", ex);
            }
        }

        /// <summary>
        /// The handlers are attached before the mutex and Run, so exceptions on the UI thread reach
        /// Application_ThreadException and exceptions on other threads reach
        /// AppDomainUnhandledException. The mutex is named after the product and requested as
        /// initially owned. If createNew is false, another instance holds it and this process
        /// returns without showing anything. The using block keeps the mutex for the whole run of
        /// the shell.
        /// </summary>
        private static void RunApplication()
        {
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(AppDomainUnhandledException);

            try
            {
                bool createNew = false;
                using (new Mutex(true, Application.ProductName, out createNew))
                {
                    if (createNew)
                    {
                        // !. Set default font with proper anti-alias, in .NET 2.0
                        Application.SetCompatibleTextRenderingDefault(false);

                        // Current is set before Run so code running while the shell is built can
                        // already reach the application.
                        Current = new ShellApplication();
                        Current.Run();
                    }
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        #endregion

        #region Override

        /// <summary>
        /// The communicator is registered before the message loop starts. With AutoRun,
        /// HideOnStartupApplicationContext wraps the shell, which keeps it hidden at startup;
        /// otherwise the shell is shown as the main form. In both cases Application.Run blocks
        /// until the application exits.
        /// </summary>
        protected override void Start()
        {
            RegisterEventAgent();

            if (CommandLine.AutoRun)
            {
                Application.Run(new HideOnStartupApplicationContext(Shell));
            }
            else
            {
                Application.Run(Shell);
            }
        }

        /// <summary>
        /// The renderer is set globally on ToolStripManager, so every tool strip created afterwards
        /// uses it. IShellService is added before the base call, so it is already in RootWorkItem
        /// when the base step and later startup resolve services.
        /// </summary>
        protected override void AfterShellCreated()
        {
            ToolStripManager.Renderer = new ProfessionalToolStripRendererEx();
            FormBaseEx.MainForm = Shell;

            RootWorkItem.Services.Add<IShellService>(new ShellService(Shell));

            base.AfterShellCreated();
        }

        /// <summary>
        /// The base call comes first, so the framework's default services exist before these are
        /// added. AddNew builds each service immediately and registers it under its interface type,
        /// so a service that needs another must come after it in this list.
        /// </summary>
        protected override void AddServices()
        {
            base.AddServices();

            RootWorkItem.Services.AddNew<PluginEnumerator, IPluginEnumerator>();
            RootWorkItem.Services.AddNew<PluginInvokeService, IPluginInvokeService>();
            RootWorkItem.Services.AddNew<WorkspaceLocatorService, IWorkspaceLocatorService>();
            RootWorkItem.Services.AddNew<ReservedWebServerService, IReservedWebServerService>();
            RootWorkItem.Services.AddNew<ServerDateService, IServerDateService>();
            RootWorkItem.Services.AddNew<PluginCloseService, IPluginCloseService>();
            RootWorkItem.Services.AddNew<ActionRecordService, IActionRecordService>();
            RootWorkItem.Services.AddNew<GetAdminInfoService, IGetAdminInfoService>();
        }

        #endregion

        #region Register communicator

        /// <summary>
        /// Adds the communicator singleton to RootWorkItem's items, then registers the shell form
        /// with it. The numbered Dbg.Log markers show how far this sequence got.
        /// </summary>
        private void RegisterEventAgent()
        {
            Dbg.Log("0");
            U8Communicator U8communicator = U8Communicator.Instance;

            Dbg.Log("1");
            RootWorkItem.Items.Add(U8communicator);
            Dbg.Log("2");
            U8Communicator.Instance.Register(Shell);
            Dbg.Log("3");
        }

        #endregion

        #region Private Members

        /// <summary>
        /// arg is a source folder. From it the method copies the updater exe and each theme's
        /// bg.jpg into the startup folder, creating theme folders as needed. It then turns on
        /// autorun with a boot entry, registers the COM assemblies and the native DLL, and runs
        /// XT.exe with -install_reg hidden. A single try covers all of it, so the first failure,
        /// for example a theme folder without bg.jpg, skips every later step.
        /// </summary>
        private static void UpdateUpdater(string arg)
        {
            try
            {
                if (File.Exists(arg + @"\BrariDor.Tools.DesktopUpdater.exe"))
                {
                    File.Copy(arg + @"\BrariDor.Tools.DesktopUpdater.exe", Application.StartupPath + @"\BrariDor.Tools.DesktopUpdater.exe", true);
                }

                if (Directory.Exists(arg + @"\Themes"))
                {
                    string[] dict = Directory.GetDirectories(arg + @"\Themes");

                    for (int i = 0; i < dict.Length; i++)
                    {
                        string[] tmp = dict[i].Split('\\');

                        // The last path segment is the theme name, for example
                        // "D:\pkg\Themes\Blue" gives "Blue".
                        string destPath = Application.StartupPath + @"\Themes\" + tmp[tmp.Length - 1];

                        if (!Directory.Exists(destPath))
                        {
                            Directory.CreateDirectory(destPath);
                        }

                        File.Copy(dict[i] + @"\bg.jpg", destPath + @"\bg.jpg", true);
                    }
                }
                ServiceDesktop.UserConfig.IsAutoRun = "1";
                RegistryHelper.InstallRunBoot();

                RegAsmHelper.RegAsm(Application.StartupPath + @"\iSD.API.ActiveX.dll");
                RegAsmHelper.RegAsm(Application.StartupPath + @"\LibraryCom.dll");
                Regsvr32Helper.Regsvr32(Application.StartupPath + @"\ScreenCapture.dll");

                RegAsmHelper.RegAsm(Path.Combine(Application.StartupPath, "Plugins\\ICC\\SoundTool.dll"));
                System.Diagnostics.Process process = new System.Diagnostics.Process();
                string xtBinPath = Path.Combine(Application.StartupPath, @"XT800\bin");
                process.StartInfo.FileName = Path.Combine(xtBinPath, "XT.exe");
                process.StartInfo.Arguments = "-install_reg";
                process.StartInfo.WorkingDirectory = xtBinPath;
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.CreateNoWindow = true;
                process.Start();
                // Startup waits here until the XT registration process exits.
                process.WaitForExit();
            }
            catch (Exception ex)
            {
                Logger.Error("[ShellApplication] - UpdateUpdater() - catch exception :" + ex.Message);
            }
        }

        private static void UpdateConfig()
        {
            // There is no catch here, so an exception reaches Main's catch, and UpdateU8File and
            // RunApplication are then skipped.
            XmlUpdater.UpdateXmlFile(Path.Combine(Application.StartupPath, @"iSDUserConfig.xml"));
        }

        private static void CorrectCurrentDirectory()
        {
            string startupPath = Application.StartupPath;
            if (Environment.CurrentDirectory != startupPath)
            {
                Environment.CurrentDirectory = startupPath;
            }
        }

        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            HandleException(e.Exception);
        }

        private static void AppDomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject may be a non-Exception object; the as cast then gives null, which
            // HandleException ignores.
            HandleException(e.ExceptionObject as Exception);
        }

        /// <summary>
        /// Logs the exception, shows its full text with the stack trace, and then calls
        /// Application.Exit, which closes the forms and ends the message loops. When it is called
        /// from the AppDomain handler, the runtime still terminates the process afterwards.
        /// </summary>
        private static void HandleException(Exception ex)
        {
            if (ex == null) return;

            Logger.Error("服务桌面未处理异常", ex);
            MessageBox.Show("BrariDor UnHandle Exception : " + ex);
            Application.Exit();
        }

        #endregion
    }
}
