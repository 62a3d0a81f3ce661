/*
 * Downloads a list of patch files one after another and shows their progress in a small dialog.
 * The caller sets FileList (DownFileInfo items), ThreadNum and the mode flags before the form
 * loads. Load starts a timer whose single tick calls BeginDownLoad for the file at myIndex.
 * BeginDownLoad reads proxy settings from the config file and starts a downloader Job that writes
 * to a ".temp" file, and the Job's events drive progressRate, JobCompleted and ProcessDownError.
 * JobCompleted renames and records each finished file, then starts the next one or switches the
 * buttons to close and install. Cancelling deletes the files up to myIndex and exits the
 * application; HasExit stops the error and cancel paths from running more than once.
 */
using System;
using System.Collections;
using System.Xml;
using System.Windows.Forms;
using System.IO;
using UFIDA.SolroVan.CommonLib;
using UFIDA.SolroVan.InfoCollectorLib;
using UFIDA.U8.Pub.WebFileLoader;
using System.Net;
using ServiceDesktop.Utils.ThreadUtils;

namespace UFIDA.SolroVan.SearchAndDownSpLib
{
    /// <summary>
    /// 下载进度显示，负责下载补丁
    /// </summary>
    public class DownProgress : System.Windows.Forms.Form
    {
        /// <summary>
        /// Items are cast to DownFileInfo throughout; the list must be set through FileList before
        /// the form loads, because Load reads its Count.
        /// </summary>
        private ArrayList m_FileList;
        /// <summary>
        /// A one-shot starter: Load enables it and its first tick disables it again before starting
        /// the download.
        /// </summary>
        private System.Windows.Forms.Timer timerWait;

        //下载线程数量
        private int m_ThreadNum;

        /// <summary>
        /// Passed on to SetupProgress when the user chooses to install now.
        /// </summary>
        private bool m_DbReboot = false;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The current download. It is replaced for every file, and the new job's event handlers
        /// are attached to it.
        /// </summary>
        private UFIDA.U8.Pub.UFWebDownloader.Job job;

        //当前正在下载的补丁信息索引
        private int myIndex = 0;

        //标识是否为下载所有补丁
        private bool _IsAllInstall = false;

        //标识是否为用户选择下载的补丁
        private bool _IsClientChoose = false;

        //是否已经退出
        private bool HasExit = false;
        private System.Windows.Forms.HelpProvider spusHelp;
        private System.Windows.Forms.Panel pnOne;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblCurrentCount;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblCount;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ProgressBar pgFileCount;
        private System.Windows.Forms.Panel pnTwo;
        private System.Windows.Forms.Button btClose;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btFinishNotify;
        private System.Windows.Forms.Label lblCurrentFileState;
        private System.Windows.Forms.Label lblLocalPath;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ProgressBar pgFileProgress;
        

        /// <summary>
        /// Chooses what happens at the end: in auto mode the AutoInstall prompt is shown, otherwise
        /// a plain "download finished" message box.
        /// </summary>
        private bool _IsAutoDownload = false;

        public static bool IsAgree = false;


        /// <summary>
        /// Any failure during construction shows a warning and ends the whole application rather
        /// than returning a half-built form.
        /// </summary>
        public DownProgress()
        {
            try
            {
                InitializeComponent();

                // Reading Handle forces the window handle to be created now, so later UI updates
                // marshalled from the download's event threads have a window to target.
                this.Handle.GetType();
            }
            catch (Exception ex)
            {
                MessageBox.Show("初始化补丁下载窗体的过程中出现异常，异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                CommonClass.AppExit(0);
            }


        }
        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Errors while disposing are reported and end the application, just like the other
            // handlers in this form.
            try
            {
                LogManager.WriteLogFile("DownProgress.cs->Dispose", "清理所有正在使用的资源");
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                base.Dispose(disposing);
            }
            catch (Exception ex)
            {
                MessageBox.Show("关闭补丁下载窗体的过程中出现异常，异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                CommonClass.AppExit(0);
            }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timerWait = new System.Windows.Forms.Timer(this.components);
            this.spusHelp = new System.Windows.Forms.HelpProvider();
            this.pnOne = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.lblCurrentCount = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblCount = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.pgFileCount = new System.Windows.Forms.ProgressBar();
            this.pnTwo = new System.Windows.Forms.Panel();
            this.btClose = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.btFinishNotify = new System.Windows.Forms.Button();
            this.lblCurrentFileState = new System.Windows.Forms.Label();
            this.lblLocalPath = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.pgFileProgress = new System.Windows.Forms.ProgressBar();
            this.pnOne.SuspendLayout();
            this.pnTwo.SuspendLayout();
            this.SuspendLayout();
            // 
            // timerWait
            // 
            this.timerWait.Interval = 1000;
            this.timerWait.Tick += new System.EventHandler(this.timerWait_Tick);
            // 
            // pnOne
            // 
            this.pnOne.BackgroundImage = (System.Drawing.Image)Properties.Resources.BackgroundImage;
            this.pnOne.Controls.Add(this.label5);
            this.pnOne.Controls.Add(this.lblCurrentCount);
            this.pnOne.Controls.Add(this.label3);
            this.pnOne.Controls.Add(this.label2);
            this.pnOne.Controls.Add(this.lblCount);
            this.pnOne.Controls.Add(this.label1);
            this.pnOne.Controls.Add(this.label8);
            this.pnOne.Controls.Add(this.pgFileCount);
            this.pnOne.Location = new System.Drawing.Point(8, 8);
            this.pnOne.Name = "pnOne";
            this.pnOne.Size = new System.Drawing.Size(392, 72);
            this.pnOne.TabIndex = 37;
            // 
            // label5
            // 
            this.label5.Image = (System.Drawing.Image)Properties.Resources.BackgroundImage;
            this.label5.Location = new System.Drawing.Point(281, 12);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(56, 16);
            this.label5.TabIndex = 41;
            this.label5.Text = "个。";
            // 
            // lblCurrentCount
            // 
            this.lblCurrentCount.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblCurrentCount.Image = (System.Drawing.Image)Properties.Resources.BackgroundImage;
            this.lblCurrentCount.Location = new System.Drawing.Point(262, 12);
            this.lblCurrentCount.Name = "lblCurrentCount";
            this.lblCurrentCount.Size = new System.Drawing.Size(24, 16);
            this.lblCurrentCount.TabIndex = 40;
            // 
            // label3
            // 
            this.label3.Image = (System.Drawing.Image)Properties.Resources.BackgroundImage;
            this.label3.Location = new System.Drawing.Point(193, 12);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(72, 16);
            this.label3.TabIndex = 39;
            this.label3.Text = "正在下载第";
            // 
            // label2
            // 
            this.label2.Image = (System.Drawing.Image)Properties.Resources.BackgroundImage;
            this.label2.Location = new System.Drawing.Point(151, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 16);
            this.label2.TabIndex = 38;
            this.label2.Text = "个文件，";
            // 
            // lblCount
            // 
            this.lblCount.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblCount.Image = (System.Drawing.Image)Properties.Resources.BackgroundImage;
            this.lblCount.Location = new System.Drawing.Point(104, 12);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(48, 16);
            this.lblCount.TabIndex = 37;
            // 
            // label1
            // 
            this.label1.Image = (System.Drawing.Image)Properties.Resources.BackgroundImage;
            this.label1.Location = new System.Drawing.Point(65, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 16);
            this.label1.TabIndex = 36;
            this.label1.Text = "总共有";
            // 
            // label8
            // 
            this.label8.Image = (System.Drawing.Image)Properties.Resources.BackgroundImage;
            this.label8.Location = new System.Drawing.Point(9, 12);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(52, 16);
            this.label8.TabIndex = 35;
            this.label8.Text = "总进度：";
            // 
            // pgFileCount
            // 
            this.pgFileCount.Location = new System.Drawing.Point(9, 37);
            this.pgFileCount.Name = "pgFileCount";
            this.pgFileCount.Size = new System.Drawing.Size(364, 24);
            this.pgFileCount.TabIndex = 34;
            // 
            // pnTwo
            // 
            this.pnTwo.BackgroundImage = (System.Drawing.Image)Properties.Resources.BackgroundImage;
            this.pnTwo.Controls.Add(this.btClose);
            this.pnTwo.Controls.Add(this.label6);
            this.pnTwo.Controls.Add(this.btFinishNotify);
            this.pnTwo.Controls.Add(this.lblCurrentFileState);
            this.pnTwo.Controls.Add(this.lblLocalPath);
            this.pnTwo.Controls.Add(this.label7);
            this.pnTwo.Controls.Add(this.pgFileProgress);
            this.pnTwo.Location = new System.Drawing.Point(8, 80);
            this.pnTwo.Name = "pnTwo";
            this.pnTwo.Size = new System.Drawing.Size(392, 160);
            this.pnTwo.TabIndex = 38;
            // 
            // btClose
            // 
            this.btClose.BackgroundImage = (System.Drawing.Image)Properties.Resources.BackgroundImage;
            this.btClose.Location = new System.Drawing.Point(208, 125);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(68, 24);
            this.btClose.TabIndex = 43;
            this.btClose.Text = "取消";
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.label6.ForeColor = System.Drawing.Color.DimGray;
            this.label6.Image = (System.Drawing.Image)Properties.Resources.BackgroundImage;
            this.label6.Location = new System.Drawing.Point(144, 64);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(144, 16);
            this.label6.TabIndex = 42;
            this.label6.Text = "(可以在配置工具中修改)";
            // 
            // btFinishNotify
            // 
            this.btFinishNotify.BackColor = System.Drawing.SystemColors.Control;
            this.btFinishNotify.BackgroundImage = (System.Drawing.Image)Properties.Resources.BackgroundImage;
            this.btFinishNotify.Location = new System.Drawing.Point(96, 125);
            this.btFinishNotify.Name = "btFinishNotify";
            this.btFinishNotify.Size = new System.Drawing.Size(68, 24);
            this.btFinishNotify.TabIndex = 41;
            this.btFinishNotify.Text = "最小化";
            this.btFinishNotify.UseVisualStyleBackColor = false;
            this.btFinishNotify.Click += new System.EventHandler(this.btFinishNotify_Click);
            // 
            // lblCurrentFileState
            // 
            this.lblCurrentFileState.Image = (System.Drawing.Image)Properties.Resources.LabelImage;
            this.lblCurrentFileState.Location = new System.Drawing.Point(10, 8);
            this.lblCurrentFileState.Name = "lblCurrentFileState";
            this.lblCurrentFileState.Size = new System.Drawing.Size(368, 16);
            this.lblCurrentFileState.TabIndex = 40;
            // 
            // lblLocalPath
            // 
            this.lblLocalPath.Image = (System.Drawing.Image)Properties.Resources.LabelImage;
            this.lblLocalPath.Location = new System.Drawing.Point(9, 87);
            this.lblLocalPath.Name = "lblLocalPath";
            this.lblLocalPath.Size = new System.Drawing.Size(368, 24);
            this.lblLocalPath.TabIndex = 39;
            // 
            // label7
            // 
            this.label7.Image = (System.Drawing.Image)Properties.Resources.BackgroundImage;
            this.label7.Location = new System.Drawing.Point(9, 65);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(144, 16);
            this.label7.TabIndex = 38;
            this.label7.Text = "当前文件本地存储位置：";
            // 
            // pgFileProgress
            // 
            this.pgFileProgress.Location = new System.Drawing.Point(9, 30);
            this.pgFileProgress.Name = "pgFileProgress";
            this.pgFileProgress.Size = new System.Drawing.Size(368, 24);
            this.pgFileProgress.TabIndex = 37;
            // 
            // DownProgress
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = (System.Drawing.Image)Properties.Resources.BackgroundImage;
            this.ClientSize = new System.Drawing.Size(400, 240);
            this.ControlBox = false;
            this.Controls.Add(this.pnTwo);
            this.Controls.Add(this.pnOne);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.spusHelp.SetHelpKeyword(this, "用友ERP-U8自动更新/U8SolroVan.htm");
            this.spusHelp.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DownProgress";
            this.spusHelp.SetShowHelp(this, true);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "下载进度";
            this.Load += new System.EventHandler(this.DownProgress_Load);
            this.pnOne.ResumeLayout(false);
            this.pnTwo.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region 整体窗体控制
   
        /// <summary>
        /// 窗体加载控制
        /// </summary>
        public void DownProgress_Load(object sender, System.EventArgs e)
        {
            LogManager.WriteLogFile("DownProgress_Load");
            try
            {
                
                // The help file is expected next to this assembly, as Spus.chm.
                spusHelp.HelpNamespace = System.IO.Path.GetDirectoryName(this.GetType().Assembly.Location).ToString() + "\\Spus.chm";

                //如果是选择补丁安装的情况下，更改进度条的显示；
                if (m_FileList.Count == 1)
                {
                    // With a single file the overall-progress panel adds nothing. The per-file
                    // panel moves up by that panel's height and the form shrinks by the same
                    // amount.
                    pnOne.Visible = false;
                    pnTwo.Top = pnTwo.Top - pnOne.Height;
                    this.Height -= pnOne.Height;
                }
                lblCount.Text = m_FileList.Count.ToString();
                // The overall bar works in percent (0 to 100); progressRate maps file index and
                // file progress onto that range.
                pgFileCount.Maximum = 100;
                pgFileCount.Minimum = 0;

                // Starts the download about one second after load instead of inside the Load
                // handler, so the window can appear first.
                timerWait.Enabled = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("下载补丁的过程中出现错误！异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                CommonClass.AppExit(0);
            }
        }

        /// <summary>
        /// 最小化窗体，或在下载完毕后立即安装补丁
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btFinishNotify_Click(object sender, System.EventArgs e)
        {
            LogManager.WriteLogFile("  btFinishNotify_Click  立即安装 ");
            try
            {
                LogManager.WriteLogFile("DownProgress.cs->btFinishNotify_Click", "测试");
                // The button label doubles as the state: before completion it minimizes, and after
                // JobCompleted relabels it "立即安装" it starts installation.
                if (btFinishNotify.Text.Trim() != "立即安装")
                {
                    this.WindowState = FormWindowState.Minimized;
                }
                else
                { 
                    // Hides the form without closing it, and pumps messages so the hide takes
                    // effect before the modal setup dialog opens; the form closes only after that
                    // dialog returns.
                    this.Opacity=0.0 ;
                    this.Refresh();
                    Application.DoEvents();
                    ShowMessage();
                    this.Close();
                }

                
            }
            catch (Exception ex)
            {
                MessageBox.Show("运行异常！异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                CommonClass.AppExit(0);
            }
        }


        /// <summary>
        /// 执行下载补丁的动作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timerWait_Tick(object sender, System.EventArgs e)
        {
            try
            {
                // Disabled first so the tick cannot fire again while the download is starting;
                // later files are started from JobCompleted.
                this.timerWait.Enabled = false;
                LogManager.WriteLogFile("DownProgress.cs->timerWait_Tick", "开始执行下载补丁！");

                BeginDownLoad();
            }

            catch (Exception ex)
            {
                MessageBox.Show("运行异常！异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                CommonClass.AppExit(0);
            }
        }



        /// <summary>
        /// 开始下载
        /// </summary>
        private void BeginDownLoad()
        {
            LogManager.WriteLogFile("下载文件--每下载一个文件就要将文件信息记录到XML文件中   BeginDownLoad");
            try
            {
                SetupInfoCollector setupInfo = new SetupInfoCollector();
                // Runs before every file, because JobCompleted calls back into this method for
                // each following entry.
                setupInfo.KillMsiexecServiceinTaskList();

                LogManager.WriteLogFile("DownProgress.cs->BeginDownLoad", "正在下载第" + myIndex + "个补丁！");
                int myFileCount = m_FileList.Count;
                // UI changes go through InvokeAction because this method also runs from the job's
                // Completed event, not only from the timer.
                this.InvokeAction(() =>
                {
                    lblCount.Text = myFileCount.ToString();
                    pgFileProgress.Value = 0;
                });

                //重新创建job对象，记下载文件二进制的流
                //创建job,使用同一个job顺序下载多个补丁文件
                //取得连接
                LogManager.WriteLogFile("创建job,使用同一个job顺序下载多个补丁文件  取得连接    ");

                string webpath = ((DownFileInfo)m_FileList[myIndex]).Url;
                string localPath = ((DownFileInfo)m_FileList[myIndex]).FileName;
                this.InvokeAction(() =>
                {
                    // Shows only the part after the last backslash: for "C:\sp\a.exe", LastIndexOf
                    // gives 5 and the result is "a.exe". With no backslash the index is -1, so the
                    // whole path is shown.
                    lblCurrentFileState.Text = "正在创建文件 " + localPath.Substring(localPath.LastIndexOf('\\') + 1);
                    this.Refresh();
                });

                XmlDocument xmlDoc = new XmlDocument();
                // With XmlResolver set to null, loading the config resolves no external resources
                // such as DTDs.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(ConfigFiles.SpusConfig);
                // If the internetsetting element is missing, configTree is null and the next line
                // throws; the catch below then exits the application.
                XmlElement configTree = (XmlElement)xmlDoc.DocumentElement.SelectSingleNode("/configuration/csc/netsetting/internetsetting");
                string method = configTree.GetAttribute("method");
                string host = configTree.GetAttribute("host");
                string port = configTree.GetAttribute("port");
                string username = configTree.GetAttribute("username");
                string userpwd = configTree.GetAttribute("userpwd");
                string requiredomain = configTree.GetAttribute("requiredomain");
                string domain = configTree.GetAttribute("domain");

                //IE直连
                IWebEnvironment env = new WebEnvironment();

                //网络配置
                if (method.Trim() == "3")
                { 
                    LogManager.WriteLogFile("DownProgress.cs->BeginDownLoad", "使用IE代理");
                    //使用IE代理
                    env.UseIEProxy = true ;
                }
                else if (method.Trim() == "2")
                { 
                    LogManager.WriteLogFile("DownProgress.cs->BeginDownLoad", "使用自定义代理");
                    //使用自定义代理
                    env.UseProxy = true;
                    ICredentials credentials;
                    // The lower/upper pair makes the test case-insensitive, so both "y" and "Y"
                    // select the domain form.
                    if (requiredomain.Trim().ToLower().ToUpper() == "Y")
                    {
                        credentials = new NetworkCredential(username, userpwd, domain);
                    }
                    else
                    {
                        credentials = new NetworkCredential(username, userpwd); //读取设置
                    }                   

                    string proxy = host + ":" + port;
                    env.ProxyUrl = proxy;
                    env.ProxyUsername = username;
                    env.ProxyPassword = userpwd;
                    env.ProxyDomain = domain;
                    // Proxy authentication is switched on only when both user name and password
                    // are non-empty.
                    if (userpwd != ""&& username!="")
                    {
                        env.UseAuthentication = true;
                    }
                    LogManager.WriteLogFile("DownProgress.cs->BeginDownLoad", "用户名：" + username + " 所在域：" + domain + " 代理：" + proxy);
                }
                else
                { 
                     LogManager.WriteLogFile("DownProgress.cs->BeginDownLoad", "不使用代理");
                    // 不使用代理
                    env.UseProxy = false;                   
                }
                LogManager.WriteLogFile("DownProgress.cs->BeginDownLoad", "开始执行下载补丁！");
                LogManager.WriteLogFile(string.Format("创建下载任务，localPath={0}", localPath));
                string strtemLocalPath = localPath + ".temp";
                if (File.Exists(strtemLocalPath) == true)
                    File.Delete(strtemLocalPath);

                // ThreadNum is narrowed to Int16; a value above 32767 throws OverflowException
                // here, which the catch turns into a warning and an application exit.
                job = new UFIDA.U8.Pub.UFWebDownloader.Job(webpath, strtemLocalPath, System.Convert.ToInt16(m_ThreadNum), env);
                LogManager.WriteLogFile("DownProgress.cs->BeginDownLoad", "webPath=" + webpath + ",localPath=" + localPath + ",m_ThreadNum=" + m_ThreadNum);

                //添加事件处理
                if (job != null)   //只有存在连接才出现补丁下载界面
                {
                    this.InvokeAction(() =>
                    {
                        // Shown one-based: myIndex 0 is displayed as file 1.
                        lblCurrentCount.Text = System.Convert.ToString(myIndex + 1);
                    });

                    //进度
                    LogManager.WriteLogFile("DownProgress.cs->BeginDownLoad", "添加事件处理函数progressRate");
                    job.Progress += new ProgressEventHandle(progressRate);

                    //执行完毕
                    LogManager.WriteLogFile("DownProgress.cs->BeginDownLoad", "添加事件处理函数JobCompleted");
                    job.Completed += new CompletedEventHandler(JobCompleted);

                    //出错
                    LogManager.WriteLogFile("DownProgress.cs->BeginDownLoad", "添加事件处理函数ProcessDownError");
                    job.ExceptionError += new ExceptionEventHandle(ProcessDownError);
                    // Handlers are attached before Start so no early progress, completion or error
                    // event is missed.
                    job.Start();
                }

            }
            catch (Exception ex)
            {
                LogManager.WriteLogFile(ex, true);
                MessageBox.Show("BeginDownLoad下载过程中出现错误！异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                CommonClass.AppExit(0);
            }
        }


        /// <summary>
        /// 在下载的过程中根据响应的进度作出调整，然后在窗口中显示
        /// </summary>
        /// <param name="sender">下载任务</param>
        /// <param name="args">事件参数</param>
        private void progressRate(object sender, ProgressEventArgs args)
        {
            // The event values are copied before the try block so the marshalled delegate below
            // uses fixed values.
            int rate = args.rate;
            long completedsize = args.completedsize;
            long length = args.length;
            try
            {
                LogManager.WriteLogFile("DownProgress.cs->progressRate", "progressRate进度：" + Convert.ToString(rate));
                this.InvokeAction(delegate()
                {
                   //当前下载文件本地存储位置
                    lblLocalPath.Text = Path.GetFullPath(((DownFileInfo)m_FileList[myIndex]).FileName);
                    // Values over 100 are ignored so the progress bars never get an out-of-range
                    // Value.
                    if (rate <= 100)
                    {
                        this.lblCurrentFileState.Text = string.Format("当前文件下载状态:{0}% {1} KB of {2} KB", rate, completedsize / 1024, length / 1024);
                        this.pgFileProgress.Value = rate;
                        // Integer arithmetic: with 3 files, myIndex 1 and rate 50 this gives 33*1
                        // + 33*50/100 = 33 + 16 = 49. Because 100/3 truncates, the bar peaks at
                        // 99, and JobCompleted sets it to 100 explicitly.
                        this.pgFileCount.Value = Convert.ToInt16(100 / m_FileList.Count * myIndex) + Convert.ToInt16(100 / m_FileList.Count * rate / 100);
                    }
                });
            }
            catch (System.Threading.ThreadAbortException)
            {
                //中止执行线程，用于自动下载取消链接或关闭窗体
                HasExit = true;
                DeleteTask();
            }
            catch (Exception ex)
            {
                LogManager.WriteLogFile(ex, true);
                MessageBox.Show("progressRate下载过程中出现错误！异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                CommonClass.AppExit(0);
            }
        }


        /// <summary>
        /// 判断当前补丁文件是否下载成功，并调整比例控件的值以及进行下一个补丁的下载
        /// </summary>
        /// <param name="sender">下载任务</param>
        /// <param name="args">事件参数</param>
        private void JobCompleted(object sender, CompletedEventArgs args)
        {
            LogManager.WriteLogFile("每个文件下载完毕，执行一些动作  JobCompleted(object sender, CompletedEventArgs args)");
            try
            {
                // myIndex still points at the file whose job just ended; it is advanced only
                // further down.
                DownFileInfo tempDownFileInfo = (DownFileInfo)m_FileList[myIndex];

                //将每一个文件的下载信息放到补丁列表XML文件里边；
                //将数据放到文件中
                PackDownloadInfo singPDI = new PackDownloadInfo();
                string tempFileDownLoadName = tempDownFileInfo.FileName + ".temp";

                
                // Only a clean finish promotes the temp file. Any existing file with the final
                // name is deleted first because File.Move will not overwrite it. The patch is then
                // added to the downloaded-patch list and removed from the pending list.
                if (job.IsCompleted && !job.HasException)
                {
                    if (File.Exists(tempDownFileInfo.FileName) == true)
                    {
                        File.Delete(tempDownFileInfo.FileName);
                    }
                    File.Move(tempFileDownLoadName, tempDownFileInfo.FileName);
                    singPDI.AddSpinfo(tempDownFileInfo.SpXml, tempDownFileInfo.FileName);
                    singPDI.RemoveSpInfoFromDownList(tempDownFileInfo.SpName);
                }



                LogManager.WriteLogFile("DownProgress.cs->JobCompleted", "第" + myIndex + "个下载任务处理完成！");

                //如果需要下载的补丁文件个数大于1，那么逐一开始下载
                if (myIndex < m_FileList.Count - 1)
                {
                    // Short pause between jobs. BeginDownLoad is then called directly from this
                    // event handler, so the next Job starts from the finished job's event.
                    System.Threading.Thread.Sleep(500);
                    myIndex++;
                    this.InvokeAction(() =>
                    {
                        lblLocalPath.Text = "";
                    });
                    BeginDownLoad();
                }
                else
                {
                    // A fresh PackDownloadInfo saves the collected patch information once, after
                    // the last file.
                    singPDI = new PackDownloadInfo();
                    singPDI.SaveSpInfo();

                    //如果为自动下载，则提示自动安装
                    if (IsAutoDownload)
                    {
                        UFIDA.SolroVan.SearchAndDownSpLib.ShowMessage.AutoInstall();
                    }

                    // Lets the final progress event appear before the panel switches to the "all
                    // downloaded" state.
                    System.Threading.Thread.Sleep(2000);
                    this.InvokeAction(() =>
                    {
                        label5.Visible = false;
                        lblCurrentCount.Visible = false;
                        label3.Width = 130;
                        label3.Text = "已经全部下载完毕!";
                        pgFileCount.Value = 100;
                        // Relabelling both buttons changes their meaning: btClose_Click now closes
                        // instead of rolling back, and btFinishNotify_Click now installs instead
                        // of minimizing.
                        btClose.Text = "关闭";
                        btFinishNotify.Text = "立即安装";
                        //如果不为自动下载，则弹出提示信息
                        if (!IsAutoDownload)
                        {
                            this.Activate();
                            MessageBox.Show("下载完成！", "自动更新客户端");
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteLogFile(ex, true);
                MessageBox.Show("JobCompleted下载过程中出现错误！异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                CommonClass.AppExit(0);
            }
        }

        /// <summary>
        /// 如果下载过程中出错直接结束程序
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="args">事件参数</param>
        private void ProcessDownError(object sender, ExceptionEventArgs args)
        {
            string message = args.message;
            LogManager.WriteLogFile("DownProgress.cs->ProcessDownError", "出错了：" + message);
            // The job may report an error more than once; only the first report shows a message
            // and exits, and setting HasExit also makes DeleteTask do nothing.
            if (!HasExit)//HasExit这个变量的作用是防止多次报错
            {
                HasExit = true;
                MessageBox.Show("ProcessDownError下载过程中出现错误！异常信息：" + message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                CommonClass.AppExit(0);
            }
        }

        
        /// <summary>
        /// 删除任务
        /// </summary>
        private void DeleteTask()
        {
            try
            {
                // Skips everything once an error or an earlier cancel has already begun shutting
                // the application down.
                if (!HasExit)
                {
                    LogManager.WriteLogFile("DownProgress.cs->DeleteTask", "开始删除任务！");
                    int i = 0;
                    // Walks indexes 0 through myIndex inclusive, i.e. every file already finished
                    // plus the current one, and deletes each under its final (not ".temp") name.
                    while (!(i > myIndex))
                    {
                        // Each deletion has its own empty catch, so a missing or locked file does
                        // not stop the remaining deletions.
                        try
                        {
                            if (job != null && !job.IsCompleted)
                            {
                                job.Cancel();
                            }
                            string name = ((DownFileInfo)m_FileList[i]).FileName;
                            if (job != null && !job.IsCompleted)
                            {
                                job.Cancel();
                            }
                            FileInfo tempdeletefile = new FileInfo(name);
                            if (i == myIndex)
                            {
                                // Gives the just-cancelled job a moment to release the current
                                // file before it is deleted.
                                System.Threading.Thread.Sleep(1000);
                            }
                            tempdeletefile.Delete();
                        }
                        catch
                        {
                        }
                        i++;
                    }

                    PackDownloadInfo deleteinfo = new PackDownloadInfo();
                    // Clears the pending patch information so a cancelled run leaves no partial
                    // record behind.
                    deleteinfo.DeleteTempSpInfo();

                    LogManager.WriteLogFile("DownProgress.cs->DeleteTask", "删除任务结束！");
                    MessageBox.Show("本次下载任务已经成功取消！", "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    HasExit = true;
                    CommonClass.AppExit(0);
                }
            }
            catch (Exception ex)
            {
                // Rethrown with the message so the calling handler (btClose_Click) can show it and
                // exit.
                throw new Exception("取消补丁下载的过程中出现异常->" + ex.Message);
            }
        }


        /// <summary>
        /// 使用前台进程调用SetupProgress.cs进行补丁安装
        /// </summary>
        private void ShowMessage()
        {
            try
            {
                // Opens the installer dialog modally with the same file list and DbReboot flag;
                // btFinishNotify_Click closes this form only after the dialog returns.
                SetupProgress myProcess = new SetupProgress();
                myProcess.FileList = this.m_FileList;
                myProcess.DbReboot = this.m_DbReboot;
                myProcess.IsExit = false;
                myProcess.ShowDialog();
            }
            catch (Exception ex)
            {
                throw new Exception("异常->" + ex.Message);
            }
        }
        #endregion

        #region  属性  
        /// <summary>
        /// 取消更新
        /// </summary>
        private void btClose_Click(object sender, System.EventArgs e)
        {
            try
            {
                // "取消" is the label before completion, and choosing it asks whether to roll back;
                // after JobCompleted relabels the button "关闭", it just closes the form.
                if (btClose.Text == "取消")
                {
                    DialogResult dr = MessageBox.Show("您确认要取消并回滚本次下载任务吗？", "自动更新客户端", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    switch (dr)
                    {
                        case DialogResult.OK:
                            // Cancels the job and removes the downloaded files; DeleteTask ends
                            // the application itself when it runs.
                            DeleteTask();
                            break;
                        case DialogResult.Cancel:
                            break;
                    }
                }
                else
                {
                    Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("取消下载任务的过程中出错！异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                CommonClass.AppExit(0);
            }
        }



        /// <summary>
        /// 所有补丁集合
        /// </summary>
        public ArrayList FileList
        {
            // Read by Load, BeginDownLoad, the job event handlers and DeleteTask, and handed to
            // SetupProgress unchanged.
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
        /// 标记是否全部下载
        /// </summary>
        public bool IsAllInstall
        {
            get
            {
                return _IsAllInstall;
            }
            set
            {
                _IsAllInstall = value;
            }
        }


        /// <summary>
        /// 标记是否用户选择
        /// </summary>
        public bool IsClientChoose
        {
            get
            {
                return _IsClientChoose;
            }
            set
            {
                _IsClientChoose = value;
            }
        }

        /// <summary>
        /// 下载线程的数量
        /// </summary>
        public int ThreadNum
        {
            get
            {
                return m_ThreadNum;
            }
            set
            {
                // Used as the thread count for each new Job, after conversion to Int16.
                m_ThreadNum = value;
            }
        }

        /// <summary>
        /// 补丁类型是否是Msi
        /// </summary>
        public bool DbReboot
        {
            get
            {
                return m_DbReboot;
            }
            set
            {
                m_DbReboot = value;
            }
        }

        /// <summary>
        /// 是否属于自动下载模式
        /// </summary>
        public bool IsAutoDownload
        {
            get
            {
                return _IsAutoDownload;
            }
            set
            {
                _IsAutoDownload = value;
            }

        }
        #endregion
    }
}
