/*
 * Installs a list of downloaded patch packages one after another in a borderless progress window,
 * then reports the outcome. When the form loads, it sorts FileList by each package's issuetime,
 * optionally stops and restarts the database and web services, stops the services managed by
 * u8service, and hands the work to a new thread. That thread runs ExecuteSetup. ExecuteSetup
 * installs the package at myIndex with msiexec, reads the installer log to decide failure and
 * reboot, records each success in the registry, and calls itself for the next package. After the
 * last package or the first failure, it restarts the services, invokes SpInfoSender by reflection,
 * shows a summary, and may reboot Windows before exiting the application or closing the form.
 */
using System;
using System.Data;
using System.IO;
using System.Threading;
using System.Xml;
using System.Diagnostics;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using System.Runtime.InteropServices;

using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;

using UFIDA.SolroVan.CommonLib;
using UFIDA.SolroVan.InfoCollectorLib;
using ServiceDesktop.Utils.ThreadUtils;

namespace UFIDA.SolroVan.SearchAndDownSpLib
{
	/// <summary>
	/// SetupProgress 的摘要说明。
	/// </summary>
	public class SetupProgress : System.Windows.Forms.Form
	{
        /// <summary>
        /// When true, the Load handler stops and restarts the database and web services before any
        /// package is installed. It defaults to false.
        /// </summary>
        private bool m_DbReboot=false;
        /// <summary>
        /// 是否需要重新启用数据库服务
        /// </summary>
        public bool DbReboot
        {
            get { return m_DbReboot; }
            set { m_DbReboot = value; }
        }

        /// <summary>
        /// Win32 values for token privileges and ExitWindowsEx flags. Only EWX_REBOOT is passed by
        /// this class.
        /// </summary>
        internal const int SE_PRIVILEGE_ENABLED = 0x00000002;
        internal const int TOKEN_QUERY = 0x00000008;
        internal const int TOKEN_ADJUST_PRIVILEGES = 0x00000020;
        internal const string SE_SHUTDOWN_NAME = "SeShutdownPrivilege";
        internal const int EWX_LOGOFF = 0x00000000;
        internal const int EWX_SHUTDOWN = 0x00000001;
        internal const int EWX_REBOOT = 0x00000002;
        internal const int EWX_FORCE = 0x00000004;
        internal const int EWX_POWEROFF = 0x00000008;
        internal const int EWX_FORCEIFHUNG = 0x00000010;

        [System.Runtime.InteropServices.DllImport("kernel32.dll", SetLastError = true, ExactSpelling = true)]
        internal static extern IntPtr GetCurrentProcess();
        [System.Runtime.InteropServices.DllImport("advapi32.dll", SetLastError = true, ExactSpelling = true)]
        internal static extern bool OpenProcessToken(IntPtr h, int acc, ref IntPtr phtok);
        [System.Runtime.InteropServices.DllImport("advapi32.dll", SetLastError = true)]
        internal static extern bool LookupPrivilegeValue(string host, string name, ref long pluid);
        /// <summary>
        /// Mirrors a TOKEN_PRIVILEGES block with exactly one LUID and attribute pair. Pack = 1
        /// places Luid directly after Count, at offset 4.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct TokPriv1Luid
        {
            public int Count;
            public long Luid;
            public int Attr;
        }
        [System.Runtime.InteropServices.DllImport("advapi32.dll", SetLastError = true, ExactSpelling = true)]
        internal static extern bool AdjustTokenPrivileges(IntPtr htok, bool disall, ref TokPriv1Luid newst, int len, IntPtr prev, IntPtr relen);
        [System.Runtime.InteropServices.DllImport("user32.dll", SetLastError = true, ExactSpelling = true)]
        internal static extern bool ExitWindowsEx(int mflag, int rea);
        /// <summary>
        /// Enables SeShutdownPrivilege on the current process token, which ExitWindowsEx needs to
        /// shut down or reboot, then asks Windows to exit with the given EWX flags.
        /// </summary>
        private void DoExitWin(int mflag)
        {
            bool ok;
            TokPriv1Luid tp;
            IntPtr hproc = GetCurrentProcess();
            IntPtr htok = IntPtr.Zero;
            // The token is opened with rights to both query and adjust privileges, which
            // AdjustTokenPrivileges requires.
            ok = OpenProcessToken(hproc, TOKEN_ADJUST_PRIVILEGES | TOKEN_QUERY, ref htok);
            tp.Count = 1;
            tp.Luid = 0;
            tp.Attr = SE_PRIVILEGE_ENABLED;
            // Fills tp.Luid with this machine's identifier for the shutdown privilege; a null host
            // means the local system.
            ok = LookupPrivilegeValue(null, SE_SHUTDOWN_NAME, ref tp.Luid);
            // Passing false for disall, a zero length and null previous-state pointers enables
            // only the privilege in tp and returns no old state.
            ok = AdjustTokenPrivileges(htok, false, ref tp, 0, IntPtr.Zero, IntPtr.Zero);
            ok = ExitWindowsEx(mflag, 0);
        }

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// Latches to true once any installed package's log asks for a reboot. It is never reset,
        /// so the final summary offers a reboot if any package needed one.
        /// </summary>
        private bool reboot = false;
        private bool isAuto=false;

        /// <summary>
        /// A 1-based count of packages started so far, shown in lblCurrentCount.
        /// </summary>
        private int currentIndex = 0;

        
        /// <summary>
        /// Created with the form. RebootDbServer shows it modally on a separate thread and closes
        /// it through Invoke.
        /// </summary>
        private TipMessage frmTipMessage = new TipMessage();

        //修改半自动升级，补丁总数减一（不安装主升级包）的硬编码
        private int myIndex = 0;
        /// <summary>
        /// Its StopServiceALL runs before installing. Its StartServiceALL runs after the last
        /// package, after a failure, or when the install thread throws.
        /// </summary>
        private UFIDA.SolroVan.InfoCollectorLib.SetupInfoCollector u8service = new SetupInfoCollector();

        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblCurrentCount;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblCount;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBox1;
        /// <summary>
        /// The packages to install, each a DownFileInfo. OrderFileList replaces this list with a
        /// sorted copy before installing starts.
        /// </summary>
        private System.Collections.ArrayList m_FileList;
        /// <summary>
        /// Chooses how the run ends: true calls CommonClass.AppExit(0), false only closes this
        /// form.
        /// </summary>
        private bool _IsExit = true;

		public SetupProgress()
		{
            try
            {
			//
			// Required for Windows Form Designer support
			//
			    InitializeComponent();

                // Reading Handle forces the window handle to be created in the constructor, so the
                // form has a handle for invokes coming from the install thread.
                IntPtr temp = this.Handle;
            }
            catch (Exception ex)
            {
                // Any failure during construction is shown, and the whole application exits.
                MessageBox.Show("初始化补丁安装窗体的过程中出现异常，异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                CommonClass.AppExit(0);
            }
		}

        public bool IsExit
        {
            get { return _IsExit; }
            set { _IsExit = value; }
        }  

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            try
            {
			    if( disposing )
			    {
				    if(components != null)
				    {
					    components.Dispose();
				    }
			    }
			    base.Dispose( disposing );
            }
            catch (Exception ex)
            {
                // A failure while disposing also ends the application.
                MessageBox.Show("关闭补丁安装窗体的过程中出现异常，异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                CommonClass.AppExit(0);
            }
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetupProgress));
            this.label5 = new System.Windows.Forms.Label();
            this.lblCurrentCount = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblCount = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // label5
            // 
            this.label5.Image = global::UFIDA.SolroVan.SearchAndDownSpLib.Properties.Resources.BackgroundImage;
            this.label5.Location = new System.Drawing.Point(261, 17);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(56, 16);
            this.label5.TabIndex = 51;
            this.label5.Text = "个......";
            // 
            // lblCurrentCount
            // 
            this.lblCurrentCount.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblCurrentCount.Image = global::UFIDA.SolroVan.SearchAndDownSpLib.Properties.Resources.BackgroundImage;
            this.lblCurrentCount.Location = new System.Drawing.Point(242, 15);
            this.lblCurrentCount.Name = "lblCurrentCount";
            this.lblCurrentCount.Size = new System.Drawing.Size(24, 16);
            this.lblCurrentCount.TabIndex = 50;
            // 
            // label3
            // 
            this.label3.Image = global::UFIDA.SolroVan.SearchAndDownSpLib.Properties.Resources.BackgroundImage;
            this.label3.Location = new System.Drawing.Point(173, 15);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(72, 16);
            this.label3.TabIndex = 49;
            this.label3.Text = "正在安装第";
            // 
            // label2
            // 
            this.label2.Image = global::UFIDA.SolroVan.SearchAndDownSpLib.Properties.Resources.BackgroundImage;
            this.label2.Location = new System.Drawing.Point(117, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 16);
            this.label2.TabIndex = 48;
            this.label2.Text = "个补丁，";
            // 
            // lblCount
            // 
            this.lblCount.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblCount.Image = global::UFIDA.SolroVan.SearchAndDownSpLib.Properties.Resources.BackgroundImage;
            this.lblCount.Location = new System.Drawing.Point(93, 15);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(20, 16);
            this.lblCount.TabIndex = 47;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.label1.Image = global::UFIDA.SolroVan.SearchAndDownSpLib.Properties.Resources.BackgroundImage;
            this.label1.Location = new System.Drawing.Point(56, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(32, 16);
            this.label1.TabIndex = 46;
            this.label1.Text = "共有";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = global::UFIDA.SolroVan.SearchAndDownSpLib.Properties.Resources.BackgroundImage;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(14, 10);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 22);
            this.pictureBox1.TabIndex = 52;
            this.pictureBox1.TabStop = false;
            // 
            // SetupProgress
            // 
            this.BackgroundImage = global::UFIDA.SolroVan.SearchAndDownSpLib.Properties.Resources.BackgroundImage;
            this.ClientSize = new System.Drawing.Size(328, 40);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.lblCurrentCount);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblCount);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetupProgress";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "安装进度";
            this.Load += new System.EventHandler(this.SetupProgress_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// When true, msiexec runs fully silent in a hidden window. When false, it shows basic
        /// progress UI in a normal window.
        /// </summary>
        public bool Auto
        {
            get
            {
                return isAuto;
            }
            set
            {
                isAuto = value;
            }
        }

        public ArrayList FileList
        {
            get
            {
                return m_FileList;
            }
            set
            {
                m_FileList = value;
            }
        }

        /// <summary>
        /// 对FileList升序排序，考虑到微软的补丁包是按操作系统（XP，2003，2008，2008R2，win7）分为不同的包，无法按包名排序
        /// 所以改成按照问题发行时间来排序
        /// </summary>
        private void OrderFileList()
        {
            Hashtable htIndex = new Hashtable();
            ArrayList htBaoURL = new ArrayList();
            ArrayList orderList = new ArrayList();
            // A list with zero or one package is left unchanged.
            if (FileList.Count < 2)
            {
                return;
            }
            else
            {
                DownFileInfo dfi;
                XmlDocument xdoc;
                XmlNode xnodeRoot;
                string issueTime;
                DateTime time;
                for (int n = 0; n < FileList.Count; n++)
                {
                    dfi = (DownFileInfo)FileList[n];
                    xdoc = new XmlDocument();
                    // SpXml holds the package's XML. The issuetime attribute of its first node is
                    // parsed as a date; a missing attribute or an unparseable date throws, and the
                    // Load handler then reports the error and exits.
                    xdoc.LoadXml(dfi.SpXml);
                    xnodeRoot = xdoc.FirstChild;
                    issueTime = xnodeRoot.Attributes["issuetime"].Value;
                    time = DateTime.Parse(issueTime.Trim());
                    // Each distinct issue time is a Hashtable key holding the indexes of every
                    // package with that issuetime.
                    if (!htIndex.ContainsKey(time))
                    {
                        htIndex.Add(time, new ArrayList());
                        htBaoURL.Add(time);
                    }
                    ((ArrayList)htIndex[time]).Add(n);
                }
                // Only the distinct times are sorted. Each time's index list keeps insertion
                // order, so packages with equal times keep their original relative order.
                htBaoURL.Sort();
                ArrayList sortList = new ArrayList();
                for (int n = 0; n < htBaoURL.Count; n++)
                {
                    // Worked example: times T2, T1, T2 at indexes 0, 1, 2 give the groups T2→[0,2]
                    // and T1→[1]. The sorted keys T1, T2 produce the order 1, 0, 2.
                    foreach (int i in (ArrayList)htIndex[htBaoURL[n]])
                    {
                        sortList.Add(FileList[i]);
                    }
                }
                FileList = sortList; 
            }
        }

        private void SetupProgress_Load(object sender, EventArgs e)
        {
            try
            {
                // Sorting must finish before the count is shown and the thread starts, because
                // ExecuteSetup walks m_FileList by index.
                OrderFileList();
                RebootDbServer();

                // Services are stopped on the UI thread before anything is installed.
                // ExecuteSetup's final branch or RunSetup's error path starts them again.
                u8service.StopServiceALL();

                // With an empty list, no thread starts, nothing is installed, and the services
                // stopped above are not started again here.
                if (FileList.Count > 0)
                {
                    lblCount.Text = Convert.ToString(FileList.Count);
                    // The install runs on a new thread so this handler can return. UI updates from
                    // that thread go through InvokeAction.
                    ThreadStart starter = new ThreadStart(this.RunSetup);
                    Thread t = new Thread(starter);
                    t.Start();
                }
            }
            catch (Exception ex)
            {
                // Any error during loading is logged, shown, and ends the application.
                LogManager.WriteLogFile(ex, true);
                MessageBox.Show("安装补丁的过程中出现错误！异常信息："+ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                CommonClass.AppExit(0);
            }
        }

        //重启数据库
        private void RebootDbServer()
        {            
            // The tip dialog runs on its own thread because ShowDialog blocks its thread until
            // closed, while StopDbServer blocks this one.
            if (m_DbReboot)
            {
                ThreadStart starter = new ThreadStart(ShowTipMessage);
                Thread t = new Thread(starter);

                t.Start();
                StopDbServer();
                // Waits until the dialog's handle exists so Invoke can reach it. If the tip thread
                // has already ended, the loop stops and no close is sent.
                while (t.IsAlive && !frmTipMessage.IsHandleCreated)
                {
                    Thread.Sleep(10);
                }
                if (frmTipMessage.IsHandleCreated)
                {
                    // Close runs on the tip thread through Invoke, which ends its ShowDialog and
                    // lets that thread finish.
                    frmTipMessage.Invoke(new MethodInvoker(frmTipMessage.Close));
                }
            }
          
        }

        private void ShowTipMessage()
        {
            frmTipMessage.ShowDialog();
        }

        /// <summary>
        /// Stops and then restarts the agent, database and web services by writing net and iisreset
        /// commands into a hidden cmd.exe. The final exit command lets WaitForExit return once
        /// every command has run.
        /// </summary>
        private void StopDbServer()
        {
            System.Diagnostics.Process cmdProcess = new System.Diagnostics.Process();
            cmdProcess.StartInfo.FileName = "cmd.exe";
            cmdProcess.StartInfo.UseShellExecute = false;
            cmdProcess.StartInfo.RedirectStandardInput = true;
            cmdProcess.StartInfo.RedirectStandardOutput = true;
            cmdProcess.StartInfo.RedirectStandardError = true;
            cmdProcess.StartInfo.CreateNoWindow = true;
            cmdProcess.Start();
            // Stop order is agent, database, web; start order is database, agent, web.
            cmdProcess.StandardInput.WriteLine("net stop SQLServerAgent");
            cmdProcess.StandardInput.WriteLine("net stop mssqlserver");
            cmdProcess.StandardInput.WriteLine("iisreset /stop");
            cmdProcess.StandardInput.WriteLine("net start mssqlserver");
            cmdProcess.StandardInput.WriteLine("net start SQLServerAgent");
            cmdProcess.StandardInput.WriteLine("iisreset /start");
            cmdProcess.StandardInput.WriteLine("exit");
            cmdProcess.WaitForExit();
            cmdProcess.Close();
        }

        /// <summary>
        /// Runs the install chain on the install thread; an error there restarts the business
        /// services and ends like a finished install.
        /// </summary>
        private void RunSetup()
        {
            try
            {
                ExecuteSetup();
            }
            catch (Exception ex)
            {
                try
                {
                    // Services stopped at load are restarted even after a failure. An error while
                    // starting them is only logged, so the original message still appears.
                    u8service.StartServiceALL();
                }
                catch (Exception startEx)
                {
                    LogManager.WriteLogFile(startEx, false);
                }
                // The form is closed through InvokeAction because this code runs on the install
                // thread.
                MessageBox.Show("安装补丁的过程中出现错误！异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                if (IsExit)
                {
                    CommonClass.AppExit(0);
                }
                else
                {
                    this.InvokeAction(delegate()
                    {
                        Close();
                    });
                }
            }
        }

        /// <summary>
        /// Installs the package at myIndex. Unless that package failed or was the last one, it
        /// advances myIndex and calls itself, so recursion on the install thread processes the
        /// whole list. For example, three packages with no failure produce calls at myIndex 0, 1
        /// and 2, and only the third call reaches the summary branch.
        /// </summary>
        private void ExecuteSetup()
        {         
            LogManager.WriteLogFile(" ExecuteSetup()  执行安装 ");

            try
            {
                //执行安装前杀死安装进程
                SetupInfoCollector sic = new SetupInfoCollector();
                // This runs on every recursive call, so running msiexec processes are ended before
                // each package.
                sic.KillMsiexecServiceinTaskList();


                bool isPatchFailed = false;
                Process p = new Process();
                

                // myIndex is the 0-based position in m_FileList. currentIndex rises with each call
                // for display, so three packages show 1, 2, 3.
                string msifileName = ((DownFileInfo)m_FileList[myIndex]).FileName;

			    currentIndex++;

			    this.lblCurrentCount.InvokeAction(delegate()
			    {
					lblCurrentCount.Text = Convert.ToString(currentIndex);
			    });

                 
                 //修改半自动升级，补丁总数减一（不安装主升级包）的硬编码
                string extensionName = System.IO.Path.GetExtension(msifileName);
                // A package without the .msi extension is only reported to the user. isPatchFailed
                // stays false, so the package gets no registry record and the chain moves on.
                if (extensionName == null || extensionName.Trim().ToLower() != ".msi")
                {                   
                    string sname = System.IO.Path.GetFileName(msifileName);
                    MessageBox.Show(sname + " 不是标准格式补丁包，请手动处理。", "补丁安装");
                }
                else
                {
                    // GetISDInstallPath returns a folder ending in a backslash, or an empty
                    // string, in which case the bare name msiexec.exe is started.
                    string appName = GetISDInstallPath() + "msiexec.exe";
                    LogManager.WriteLogFile(" ExecuteSetup()  执行安装 appName :" + appName);

                    // Every package logs to this same path, and NeedReboot reads it right after
                    // the install finishes.
                    string strLogFile = System.IO.Path.GetTempPath() + "\\ufSpSetupLog.log";
                    string args;
                    // Windows Installer switches: REBOOT=ReallySuppress keeps the package from
                    // rebooting by itself, /quiet /qn show no UI, and /qb! shows basic progress
                    // without a Cancel button. ARPSYSTEMCOMPONENT=1 hides the product from the
                    // installed programs list, and /L*v writes a verbose log.
                    if (Auto)
                    {
                        args = " REBOOT=ReallySuppress /quiet /qn /I \"" + msifileName + "\" ARPSYSTEMCOMPONENT=1 /L*v \"" + strLogFile + "\"";
                    }
                    else
                    {
                        args = " REBOOT=ReallySuppress /qb! /I \"" + msifileName + "\" ARPSYSTEMCOMPONENT=1 /L*v \"" + strLogFile + "\"";
                    }

                    LogManager.WriteLogFile(" ExecuteSetup()  执行安装 args :" + args);

                    ProcessStartInfo start = new ProcessStartInfo(appName, args);

                    if (Auto)
                    {
                        start.WindowStyle = ProcessWindowStyle.Hidden;
                    }
                    else
                    {
                        start.WindowStyle = ProcessWindowStyle.Normal;
                    }
                    p.StartInfo = start;
                    try
                    {
                        // The flag set before msiexec starts is removed in the finally block, even
                        // if Start throws.
                        RegHelper.AddISDFlag();
                        p.Start();
                        p.WaitForExit();
                    }
                    finally
                    {
                        RegHelper.DeleteISDFlag();
                    }
                    bool needReboot = false;
                    // The log, not the exit code, decides failure and reboot. The exit code is
                    // only written to the log.
                    needReboot = NeedReboot(strLogFile, out isPatchFailed);
                    if (needReboot)
                    {
                        reboot = true;
                    }
                    LogManager.WriteLogFile(string.Format("分析日志查看安装是否出错：{0}", isPatchFailed));
                    LogManager.WriteLogFile(string.Format("ExitCode：{0}", p.ExitCode));
                    // A failed package is uninstalled silently with /x using the same .msi. Errors
                    // in that step are only logged, and the chain still stops because
                    // isPatchFailed stays true.
                    if (isPatchFailed)
                    {
                        try
                        {
                            args = " REBOOT=ReallySuppress /qn /x \"" + msifileName + "\"";

                            this.InvokeAction(delegate()
                            {
                                label1.Width = 250;
                                label1.Text = "正在处理出错补丁，请稍候...";
                                this.Refresh();
                            });

                            start = new ProcessStartInfo(appName, args);
                            start.WindowStyle = ProcessWindowStyle.Normal;

                            p.StartInfo = start;
                            p.Start();
                            p.WaitForExit();
                        }
                        catch (Exception ex)
                        {
                            LogManager.WriteLogFile(ex, false);
                        }
                    } 
                    // On success, the pending download record is removed and the registry entry is
                    // written. If writing returns false, the package counts as failed, which ends
                    // the chain.
                    if (!isPatchFailed)
                    {
                        LogManager.WriteLogFile(" WriteSpInfoToReg ");
                        PackDownloadInfo instance = new PackDownloadInfo();
                        string spname = ((DownFileInfo)m_FileList[myIndex]).SpName;

                        instance.RemoveSpInfo(spname);

                        if (WriteSpInfoToReg())
                            LogManager.WriteLogFile("补丁" + spname + "安装完毕");
                        else
                        {
                            isPatchFailed = true;

                            LogManager.WriteLogFile("补丁" + spname + "安装失败");
                        }
                    }
                }
                //修改半自动升级，补丁总数减一（不安装主升级包）的硬编码
                if (myIndex < m_FileList.Count - 1 && false == isPatchFailed)
                {
                    myIndex++;

					ExecuteSetup();
                }
                else
                {
                    this.InvokeAction(delegate()
                    {
                        label1.Width = 250;
                        label1.Text = "正在启动U8服务，请稍候...";
                        this.Refresh();
                    });

                    u8service.StartServiceALL();

                    // Pauses eight seconds after the services are started and before SpInfoSender
                    // is invoked.
                    System.Threading.Thread.Sleep(8000);

                    try
                    {
                        //发送补丁情况
                        System.Reflection.Assembly assembly = System.Reflection.Assembly.LoadFrom(System.IO.Path.GetDirectoryName(this.GetType().Assembly.Location) + "\\UFIDA.SolroVan.InfoCollectorLib.dll");
                        object spinfosender = assembly.CreateInstance("UFIDA.SolroVan.InfoCollectorLib.SpInfoSender");
                        spinfosender.GetType().InvokeMember("SendSpInfoToCss", System.Reflection.BindingFlags.InvokeMethod, null, spinfosender, null);
                    }
                    catch
                    {

                    }

                    // Shrinking the form to zero size hides it while the message boxes are shown,
                    // without closing it.
                    this.InvokeAction(delegate()
                    {
                        //隐藏窗体
                        this.Width = 0;
                        this.Height = 0;
                    });


					// reboot reflects every package installed so far, so a single package that
					// needs a reboot is enough to trigger this prompt.
					if (reboot)
					{
						string msgInfo = "所有补丁安装执行完毕，但是需要重新启动\t\n才能使配置生效，您要立即重启么？";

						if (isPatchFailed)
						{
							// If a failure happens before the last of several packages, the
							// message names the failed file. A failure on the last of several
							// keeps the default text. A failure with a single package shows its
							// full path.
							if (m_FileList.Count > 1)
							{
								//修改半自动升级，补丁总数减一（不安装主升级包）的硬编码
								if (myIndex != m_FileList.Count - 1)
								{
									// The substring takes the text after the last backslash. For
									// "C:\a\b.msi", LastIndexOf gives 4, so Substring(5, 10 - 4 -
									// 1) yields "b.msi".
									msgInfo = "补丁" + msifileName.Substring(msifileName.LastIndexOf("\\") + 1, msifileName.Length - msifileName.LastIndexOf("\\") - 1) + "安装的过程出现了错误，请重新安装该补丁及其后续补丁！\t\n" +
										"当前需要您重新启动机器来完成前面补丁的安装，您要立即重启么？";
								}
							}
							else
							{
								msgInfo = "补丁" + msifileName + "安装的过程出现了错误，请重新安装！\t\n" +
									"并且当前需要您重新启动机器来完成配置，您要立即重启么？";
							}
						}

						switch (MessageBox.Show(msgInfo, "自动更新客户端", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question))
						{
							case System.Windows.Forms.DialogResult.OK://重启
								// OK enables the shutdown privilege and requests a reboot, then
								// exits or closes as IsExit chooses. Cancel only exits or closes.
								DoExitWin(EWX_REBOOT);
                                if (IsExit)
                                {
                                    CommonClass.AppExit(0);

                                }
                                else
                                {
                                    Close();
                                }
								break;
							case System.Windows.Forms.DialogResult.Cancel:
                                if (IsExit)
                                {
                                    CommonClass.AppExit(0);
                                }
                                else
                                {
                                    Close();
                                }
								break;
						}
					}
					else
					{
						string msgInfo = "补丁安装执行完毕！";

						if (isPatchFailed)
						{
							if (m_FileList.Count > 1)
							{
								//修改半自动升级，补丁总数减一（不安装主升级包）的硬编码
								if (myIndex != m_FileList.Count - 1)
								{
									msgInfo = "补丁" + msifileName.Substring(msifileName.LastIndexOf("\\") + 1, msifileName.Length - msifileName.LastIndexOf("\\") - 1) + "安装的过程出现了错误，请重新安装该补丁及其后续补丁！";
								}
							}
							else
							{
								msgInfo = "补丁" + msifileName + "安装的过程出现了错误，请重新安装！";
							}
						}
						if (!isPatchFailed)
						{
							MessageBox.Show(msgInfo, "自动更新客户端", MessageBoxButtons.OK);
						}
						else
						{
							MessageBox.Show(msgInfo, "自动更新客户端", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
						}

                        if (IsExit)
                        {
                            CommonClass.AppExit(0);
                            
                        }
                        else
                        {
                            this.InvokeAction(delegate()
                            {
                                Close();
                            });
                        }															
					}
				}
			}
             catch (Exception ex)
            {
                // Logs the error and rethrows it with a prefix. Because ExecuteSetup recurses, a
                // failure deep in the chain passes through each enclosing call's catch, which logs
                // and prefixes it again, before RunSetup handles it.
                LogManager.WriteLogFile(ex, true);
                
				throw new Exception("安装过程中出现错误->" + ex.Message);                              
            }
		}

        #region  反馈安装信息
        /// <summary>  
        /// 从ISD注册表中获取ISD客户端安装目录
        /// </summary>
        private string GetISDInstallPath()
        {
            string ISDInstallPath = string.Empty;

            // Opens a fixed HKLM key for writing and reads its default value. A missing key or
            // value yields an empty string, because the null from GetValue makes ToString throw
            // into the catch.
            RegistryKey regKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Selsaro\\WF\\V8.700\\Install\\CurrentInstPath", true);

            if (regKey != null)
            {
                try
                {
                    ISDInstallPath = regKey.GetValue("").ToString() + "\\ISD\\";
                }
                catch (Exception)
                {
                    ISDInstallPath = string.Empty;
                }
            }

            return ISDInstallPath;
        }


        /// <summary>
        /// Reads the whole installer log. A match for "错误 " or "Error " followed by a digit,
        /// ignoring case, marks a failure and returns false at once. Otherwise it returns true if
        /// the log contains the ReplacedInUseFiles value of 1 or the ScheduleReboot action. For
        /// example, a log containing "Error 1603" sets hasError and returns false even if
        /// ScheduleReboot also appears.
        /// </summary>
        private bool NeedReboot(string logFile, out bool hasError)
        {
            hasError = false;

            bool retb = false;
            StreamReader sr = new StreamReader(logFile);
            string needreboot = "ReplacedInUseFiles property. Its value is '1'";
            string needreboot2 = "ScheduleReboot";

            string text = sr.ReadToEnd();
            Regex reg = new Regex("错误 \\d", RegexOptions.IgnoreCase);

            Match mc = reg.Match(text);
            if (mc.Success)
            {
                hasError = true;
                return false;
            }
            reg = new Regex("Error \\d", RegexOptions.IgnoreCase);

            mc = reg.Match(text);
            if (mc.Success)
            {
                hasError = true;
                return false;
            }

            int ret = text.IndexOf(needreboot);
            if (ret >= 0)
            {
                retb = true;
            }

            int ret2 = text.IndexOf(needreboot2);
            if (ret2 >= 0)
            {
                retb = true;
            }

            sr.Close();

            return retb;
        }

		/// <summary>
		/// 安装成功后向注册表写入补丁信息
		/// </summary>
		/// <returns>true表示成功，false表示失败</returns>
		private bool WriteSpInfoToReg()
		{
			try
			{
				RegOperator ro = new RegOperator();
				RegistryKey hk = ro.GetLocationOfSpInfo();
				if (hk != null)
				{
					// The package's own key must already exist under the location given by
					// RegOperator. If either key is missing, the method returns false and the
					// caller treats the package as failed.
					hk = hk.OpenSubKey(((DownFileInfo)m_FileList[myIndex]).SpName,true);
					if (hk != null)
					{
                        XmlDocument spDoc = new XmlDocument();
                        spDoc.LoadXml(((DownFileInfo)m_FileList[myIndex]).SpXml);
                        XmlElement root = spDoc.DocumentElement;
						// GetNamedItem returns null for a missing attribute, so any missing
						// attribute throws, and the error is rethrown below with a prefix.
						string name = root.Attributes.GetNamedItem("spname").Value.Trim();
						
						string product = root.Attributes.GetNamedItem("productline").Value.Trim();							
						string version = root.Attributes.GetNamedItem("version").Value.Trim();						
						string issuetime = root.Attributes.GetNamedItem("issuetime").Value.Trim();
						string lang = root.Attributes.GetNamedItem("lang").Value.Trim();							
						string modules = root.Attributes.GetNamedItem("modules").Value.Trim();							
						string sptype = root.Attributes.GetNamedItem("sptype").Value.Trim();
						string installtype = root.Attributes.GetNamedItem("installtype").Value.Trim();
						string issuedesc = root.Attributes.GetNamedItem("issuedesc").Value.Trim();
						string setuptime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
					    	
						try
						{
							// issuetime is rewritten as "yyyy-MM-dd HH:mm:ss" when it parses;
							// otherwise the raw text is stored.
							DateTime dtissuetime = DateTime.Parse(issuetime);
							issuetime = dtissuetime.ToString("yyyy-MM-dd HH:mm:ss");
						}
						catch
						{
						}
						
						string relysp = root.Attributes.GetNamedItem("relysp").Value.Trim();
						
						hk.SetValue("name",name);
						hk.SetValue("product",product);						
						hk.SetValue("version",version);
						hk.SetValue("issuetime",issuetime);
						hk.SetValue("language",lang);
						hk.SetValue("modules",modules);
						hk.SetValue("sptype",sptype);
						hk.SetValue("installtype",installtype);
						
						string desc = root.Attributes.GetNamedItem("issuedesc").Value.Trim();
						// Keeps only the last 4000 characters. For example, a 4500-character
						// description becomes Substring(500, 4000).
						if (desc.Length > 4000)
						{
							desc = desc.Substring(desc.Length - 4000,4000);
						}
						hk.SetValue("issuedesc",desc);
						hk.SetValue("setuptime",setuptime);						
						hk.SetValue("relysp",relysp);
						hk.Flush();

                        
                        SetupSpInfo ssio = new SetupSpInfo();
                        // SaveSetupInfo receives the full issuedesc, not the shortened desc
                        // written to the registry.
                        ssio.SaveSetupInfo(name, product, version, issuetime, lang, modules, sptype, installtype, issuedesc, setuptime, relysp);


                        LogManager.WriteLogFile(((DownFileInfo)m_FileList[myIndex]).SpName + "安装完毕！");

						return true;
					}
				}
				return false;
			}
			catch(Exception error)
			{
				throw new Exception ("往注册表中添加添加补丁信息的过程中出现异常->"+error.Message);
			}
		}
        #endregion

        /// <summary>
        /// Ends the same way as the rest of the form: AppExit when IsExit is true, otherwise only
        /// this form closes.
        /// </summary>
        private void btOK_Click(object sender, EventArgs e)
        {
            if (IsExit)
            {
                CommonClass.AppExit(0);                
            }
            else
            {
                Close();
            }
        }
	}
}
