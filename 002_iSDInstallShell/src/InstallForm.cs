using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using ServiceDesktop.Log;

namespace iSDInstallShell
{
    /// <summary>
    /// Page 4 of the wizard: installs the iSD package with the msiexec.exe shipped beside the
    /// installer, into PathBrowser.InstallPath, and sets progressFinished when msiexec has ended.
    /// iSDMainForm then judges the result with isSuccessInstalled and isIsdRegeditExists.
    /// EnviromentForm makes one with isInstall false for these checks only.
    /// </summary>
    public class InstallForm : Form
    {
        private const string MsiFileName = "iSD用友绿色服务桌面.msi";
        public static bool progressFinished = false;

        private Label labelNotice;
        private Label labelInstall;
        private ProgressBar progressBarInstall;

        public InstallForm(bool isInstall)
        {
            InitializeComponent();
            if (isInstall)
            {
                Thread thread = new Thread(new ThreadStart(Install));
                thread.IsBackground = true;
                thread.Start();
            }
        }

        private void Install()
        {
            string StartPath = Application.StartupPath;
            try
            {
                ProcessStartInfo MsiInstall = new ProcessStartInfo();
                MsiInstall.FileName = StartPath + "\\msiexec.exe";
                MsiInstall.WindowStyle = ProcessWindowStyle.Hidden;
                // A quiet install into the chosen folder, with no reboot and a log beside the installer.
                MsiInstall.Arguments = string.Format("/i \"{0}\\{1}\" TARGETDIR=\"{2}\" /qn /norestart /l* \"{0}\\isdinstall.log\"", StartPath, MsiFileName, PathBrowser.InstallPath);
                MsiInstall.UseShellExecute = false;
                Process.Start(MsiInstall).WaitForExit();
            }
            catch (Exception ex)
            {
                Logger.Error("[InstallForm] - Install() - catch exception " + ex.Message);
            }
            progressFinished = true;
        }

        /// <summary>
        /// Whether Windows Installer lists the product: its Uninstall key in either registry view.
        /// </summary>
        public bool isSuccessInstalled(string productCode)
        {
            foreach (string view in new string[] { @"SOFTWARE\", @"SOFTWARE\Wow6432Node\" })
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(view + @"Microsoft\Windows\CurrentVersion\Uninstall\" + productCode))
                {
                    if (key != null) return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Whether the standalone iSD has written its install folder (HKLM SOFTWARE\iSD@InstallPath).
        /// </summary>
        public bool isIsdRegeditExists()
        {
            return new EnviromentCheck().GetISDInstallISDDirectory() != "";
        }

        /// <summary>
        /// The all-users Start menu, under which the iSD links stand.
        /// </summary>
        public string GetStartUpPath()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.CommonStartMenu);
        }

        private void InitializeComponent()
        {
            this.labelNotice = new System.Windows.Forms.Label();
            this.labelInstall = new System.Windows.Forms.Label();
            this.progressBarInstall = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // labelNotice
            // 
            this.labelNotice.AutoSize = true;
            this.labelNotice.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelNotice.Location = new System.Drawing.Point(35, 9);
            this.labelNotice.Name = "labelNotice";
            this.labelNotice.Text = "正在安装";
            // 
            // labelInstall
            // 
            this.labelInstall.AutoSize = true;
            this.labelInstall.Location = new System.Drawing.Point(36, 60);
            this.labelInstall.Name = "labelInstall";
            this.labelInstall.Text = "正在安装iSD用友绿色服务桌面，请稍候...";
            // 
            // progressBarInstall
            // 
            this.progressBarInstall.Location = new System.Drawing.Point(35, 201);
            this.progressBarInstall.Name = "progressBarInstall";
            this.progressBarInstall.Size = new System.Drawing.Size(451, 18);
            this.progressBarInstall.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // InstallForm
            // 
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(524, 237);
            this.ForeColor = System.Drawing.Color.Black;
            this.Controls.Add(this.progressBarInstall);
            this.Controls.Add(this.labelInstall);
            this.Controls.Add(this.labelNotice);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "InstallForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
