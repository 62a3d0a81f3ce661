/*
 * Uninstalls the program after the user confirms. It hides its own console window, shows an
 * OK/Cancel dialog and, on OK, asks an installation-directory helper for the install path. It then
 * starts msiexec to remove the product and deletes the Start Menu folder.
 */
using iSDInstallShell;
using Microsoft.Win32;
using ServiceDesktop.Log;
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace iSDUninstallShell
{
    internal class Program
    {
        [DllImport("user32.dll", EntryPoint = "ShowWindow", SetLastError = true)]
        private static extern bool ShowWindow(IntPtr hWnd, uint nCmdShow);

        [DllImport("user32.dll", EntryPoint = "FindWindow", SetLastError = true)]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        private static void Main(string[] args)
        {
            try
            {
                Console.Title = "iSDUninstallShell";
                // The title set above is what lets FindWindow locate this console; if no window is
                // found, the console stays visible.
                IntPtr consoleWindow = Program.FindWindow("ConsoleWindowClass", "iSDUninstallShell");
                bool windowFound = consoleWindow != IntPtr.Zero;
                if (windowFound)
                {
                    // A show command of 0 hides the window.
                    Program.ShowWindow(consoleWindow, 0u);
                }

                // Only OK continues; Cancel or closing the dialog ends Main with nothing removed.
                bool confirmed = MessageBox.Show("您确定确定删除iSD用友绿色服务桌面？", "删除确认", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK;
                if (confirmed)
                {
                    EnviromentCheck enviromentCheck = new EnviromentCheck();
                    string iSDInstallISDDirectory = enviromentCheck.GetISDInstallISDDirectory();
                    Logger.Info("installpath : " + iSDInstallISDDirectory);
                    // msiexec /x removes the product with this product code, and /qr shows reduced
                    // UI. Process.Start does not wait, so the steps below run while the uninstall
                    // proceeds.
                    Process.Start(iSDInstallISDDirectory + "\\msiexec.exe ", "/x {1AB35E03-F52A-4EBA-8002-F4FC3FE2788C} /qr");
                    RegistryKey registryKey = Registry.LocalMachine;
                    registryKey = registryKey.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders", true);
                    string startMenuPath = registryKey.GetValue("Common Start Menu").ToString();
                    DirectoryInfo directoryInfo = new DirectoryInfo(startMenuPath + "\\程序\\iSD用友绿色服务桌面");
                    // Deletes recursively; a missing folder throws and ends in the catch below.
                    directoryInfo.Delete(true);
                }
            }
            catch (Exception ex)
            {
                // Any failure is only logged, and Main returns normally.
                Logger.Error("[iSDUninstallShell] - Main() - catch exception " + ex.Message);
            }
        }
    }
}
