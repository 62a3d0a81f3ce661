/*
 * Starts the desktop updater as a single instance and picks the window to run from the first
 * command-line argument: a hidden automatic update, a visible on-top update, or a separate main
 * updater window. A named mutex decides whether this process goes on. Only the first holder
 * installs the global exception handlers, sets up visual styles and the default proxy, and runs a
 * form. Both exception handlers log the exception and then send an end-of-update message to a
 * fixed target through MessageHelper.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using ServiceDesktop.Controls;
using ServiceDesktop.Infrastructure.Interface;

namespace BrariDor.Tools.DesktopUpdater
{
    static class Program
    {
        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            CommonClass.Log(e.Exception);
            MessageHelper.SendMessage("iSD用友绿色服务桌面", "EndUpdate");

        }

        /// <summary>
        /// Handles exceptions from non-UI threads with the same log-and-notify steps as the
        /// UI-thread handler; the runtime still terminates the process after such an exception.
        /// </summary>
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            CommonClass.Log(e.ExceptionObject as Exception);
            MessageHelper.SendMessage("iSD用友绿色服务桌面", "EndUpdate");

        }

        /// <summary>
        /// 运行方式
        /// </summary>
        public enum RunMode
        {
            Unknown,
            AutoUpdate,
            NotAutoUpdate
        }

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        /// <param name="args">
        /// args[0]: comma separated values; the second value is the mode value
        ///       "NEED"
        ///       "NOTNEED"
        /// </param>
        [STAThread]
        static void Main(string[] args)
        {
            RunMode runMode=RunMode.Unknown;

            if(args.Length>0)
            {
 
                // args[0] is expected to hold at least two comma-separated values. The second
                // value is upper-cased to select the mode, so "x,need" gives AutoUpdate, and any
                // other value leaves Unknown.
                string[] procargs = args[0].Split(',');

                if (procargs[1].ToUpper() == "NEED")
                    runMode = RunMode.AutoUpdate;
                else if (procargs[1].ToUpper() == "NOTNEED")
                    runMode = RunMode.NotAutoUpdate;
            }

            bool createdNew = true;
            // Owning a mutex named after the product makes createdNew false in any later instance
            // while this one runs; the using block keeps it held until Main ends.
            using (Mutex mutex = new Mutex(true, Application.ProductName, out createdNew))
            {
                if (createdNew)
                {
                    //处理未捕获的异常
                    Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
                    //处理UI线程异常
                    Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);

                    //处理非UI线程异常
                    AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

                    // These calls, like the exception-mode setting above, have to come before the
                    // first form is created, which is why they run before any updater window is
                    // constructed.
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    //初始Proxy信息
                    ProxyHelper.SetDefaultProxy();

                    if (args.Length > 0)
                    {
                        AutoUpdater frmAutoUpdater = new AutoUpdater();
                        if (runMode == RunMode.AutoUpdate)
                        {
                            frmAutoUpdater.isAutoUpdate = true;
                            frmAutoUpdater.WindowState = FormWindowState.Minimized;
                            frmAutoUpdater.ShowInTaskbar = false;
                            // In automatic mode the form starts minimized and off the taskbar, and
                            // the message loop runs only if IsNeedUpdate reports an update. Either
                            // way Main returns here and skips the shared Application.Run below.
                            if (frmAutoUpdater.IsNeedUpdate())
                                Application.Run(frmAutoUpdater);
                            return;
                        }
                        else if (runMode == RunMode.NotAutoUpdate)
                        {
                            frmAutoUpdater.isAutoUpdate = false;
                            frmAutoUpdater.TopMost = true;
                            frmAutoUpdater.ShowInTaskbar = true;
                            
                        }
                        // Reached in manual mode and in Unknown mode, where an argument was given
                        // but its second value matched neither keyword, leaving the form's default
                        // settings.
                        Application.Run(frmAutoUpdater);
                    }
                    else
                    {
                        Application.Run(new MainUpdater());
                    }   
                        
                    
                }
                else
                {
                    // A second instance exits silently during an automatic run; otherwise it shows
                    // a please-wait box through MessageBoxEx and exits once that box is closed.
                    if (runMode != RunMode.AutoUpdate)
                       MessageBoxEx.Show("正在更新，请稍候……", "U8服务桌面");
                }
            }



        }

    }
}
