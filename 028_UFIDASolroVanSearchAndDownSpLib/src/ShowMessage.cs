/*
 * Runs a single-instance popup that checks a patch server for updates, reports progress in a small
 * borderless window, and hands the user on to the update, download-list or server-settings forms.
 * Main activates any copy already running and exits; otherwise it grants access rights on the
 * download folder, reads the start state from the arguments into the static iState and runs the
 * form. The constructor copies iState. Load then prepares the configuration, starts the slide-up
 * timer and queues ExecuteOnState on the thread pool. That state machine sets the shared fields
 * m_SpInfoXml and the Is* flags, and it updates the controls through InvokeAction. The timers then
 * hold the popup for StayTime, slide it down and exit once the state run has finished.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.XPath;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;
using System.IO;
using System.Diagnostics;
using UFIDA.SolroVan.CommonLib;
using UFIDA.SolroVan.Controls;
using ServiceDesktop.Controls;
using ServiceDesktop.Utils.ThreadUtils;
using System.Collections;

namespace UFIDA.SolroVan.SearchAndDownSpLib
{
    public class ShowMessage : CustomForm
    {
        /// <summary>
        /// Target popup size. ScrollUp grows Height by 3 until it reaches heightMax, so from 0 the
        /// heights run 0, 3, …, 168, 171: 57 ticks of the 10 ms timer1.
        /// </summary>
        private int heightMax = 170;
        private int widthMax = 300;
        /// <summary>
        /// Filtered splist XML kept by state 3 when at least one patch is left. btView_Click passes
        /// it to ShowUpdateForm, and state 5 passes it to SaveUnDownList.
        /// </summary>
        private string m_SpInfoXml;
        /// <summary>
        /// State 3 fills the download mode flags from server queries, and btView_Click forwards
        /// them to ShowUpdateForm. _IsShowMessage decides whether Load and the settings path start
        /// the slide-up animation.
        /// </summary>
        private bool _IsAutoDownload = false;
        private bool _IsShowMessage = true;
        private bool _IsAllInstall = false;
        private bool _IsClientChoose = false;
        /// <summary>
        /// m_CurrentState is copied from the static iState in the constructor, so Main must set
        /// iState before Application.Run creates the form.
        /// </summary>
        private int m_CurrentState;
        private static int iState;
        /// <summary>
        /// Second command-line argument, or empty. When it is non-empty, state 3 calls the
        /// two-argument SearchSp, and state 5 opens the details automatically.
        /// </summary>
        public static string strU8AppServer;

        /// <summary>
        /// Main uses these Win32 calls to restore and bring forward the window of an instance that
        /// is already running.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern int SendMessage(IntPtr hwnd, int wMsg, UInt32 wParam, UInt32 lParam);
        [DllImport("User32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);
        /// <summary>
        /// Standard Windows message values. Main sends WM_SYSCOMMAND with SC_RESTORE to the other
        /// instance's main window.
        /// </summary>
        private const int WM_SYSCOMMAND = 0x112;
        private const int SC_MAXIMIZE = 0xF030;
        private const int SC_RESTORE = 0xF120;
        /// <summary>
        /// ExecuteOnState sets this false when it starts and true in its finally block. ScrollUp
        /// leaves the popup fully raised until it turns true, and only then starts the stay timer.
        /// The worker thread writes it and the UI thread reads it.
        /// </summary>
        private bool _executeOnStateFinished=false;
        /// <summary>
        /// 消息停留的时间
        /// </summary>
        public int StayTime = 15000;
        /// <summary>
        /// timer1 drives ScrollUp and timer3 drives ScrollDown, each every 10 ms. timer2 is a
        /// one-shot wait of StayTime between the two.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.Timer timer3;
        private System.ComponentModel.IContainer components;
        private SimpleButton btView;
        private SimpleButton btClose;
        /// <summary>
        /// State 3 sets this from the server through spSearcher.IsClientChoose, and btView_Click
        /// copies it onto ShowUpdateForm.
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
        /// State 3 sets this from the server. Together with IsAutoDownload it makes state 3 use
        /// SearchAllSp instead of SearchSp.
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
        /// WinForms needs the single-threaded apartment. Main first checks for a duplicate
        /// instance, then parses the arguments and runs the form. Each of these two phases has its
        /// own catch.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            try
            {
                Process currentProcess = Process.GetCurrentProcess();
                // A duplicate is another process with the same process name and the same
                // executable path, excluding this process's own id.
                Process tagetInstance = Process.GetProcessesByName(currentProcess.ProcessName).FirstOrDefault(p => p.Id != currentProcess.Id && p.MainModule.FileName == currentProcess.MainModule.FileName);
                if (tagetInstance != null)
                {
                    // Started without arguments, the user is told that the program is already
                    // running. With arguments, the existing window is only restored and brought
                    // forward.
                    if(args.Length ==0)  MessageBox.Show("补丁更新程序已经在运行中！", "补丁更新");
                    SendMessage(tagetInstance.MainWindowHandle, WM_SYSCOMMAND, SC_RESTORE, 0);
                    SetForegroundWindow(tagetInstance.MainWindowHandle);
                    // No message loop is running yet, so the return ends this instance.
                    Application.Exit();
                    return;
                }
                else
                {
                    // Only the first instance adjusts the download folder's rights. Any exception
                    // in this block is logged, and startup continues.
                    SetDownloadDirPriviledge();
                }

            }
            catch (Exception ex)
            {
                LogManager.WriteLogFile(ex, true);
            }
            try
            {
                // Set to empty so that the later strU8AppServer.Trim() calls in states 3 and 5
                // always have a string to work on.
                strU8AppServer = "";
                LogManager.WriteLogFile("开始 SolroVanMessager 获取补丁下载列表");
                // With no arguments the form starts in state 1, which checks the server setting
                // and the network.
                if (args.Length == 0)
                {
                    iState = 1;
                }
                else
                {
                    // A non-numeric first argument makes Convert.ToInt32 throw. The outer catch
                    // then shows a message and exits.
                    iState = Convert.ToInt32(args[0]);
                    // With exactly the argument "1", the process ends silently when no patch
                    // server is set. Without arguments, the same check happens later in state 1,
                    // which shows state 13 instead.
                    if (args.Length == 1 && iState == 1)
                    {
                        SpSearcher temSpSearcher = new SpSearcher();
                        string css;
                        if (!temSpSearcher.IsSpServerSet(out css))
                        {
                            Application.Exit();
                            return;
                        }
                    }
                    if (args.Length > 1)
                    {
                        strU8AppServer = Convert.ToString(args[1]);
                    }
                    LogManager.WriteLogFile(args[0]);
                    // Each of these codes resets iState to 1 and writes its own number into
                    // IsOkValidPeriodGet of a new ShowUpdateForm, for example "3110" gives 11 and
                    // "3220" gives 22. Any other number stays as the start state, so "6" shows the
                    // download-finished text, while "3090" has no case and falls to the default,
                    // case 0.
                    if (args[0] == "3000")
                    {
                        iState = 1;
                        LogManager.WriteLogFile(" 传入参数到solroVanMessager");
                        ShowUpdateForm ShowUpdateFormFrmTest = new ShowUpdateForm();
                        ShowUpdateFormFrmTest.IsOkValidPeriodGet = 2;
                    }
                    else if (args[0] == "3010")
                    {
                        iState = 1;
                        LogManager.WriteLogFile(" 传入参数到solroVanMessager");
                        ShowUpdateForm ShowUpdateFormFrmTest = new ShowUpdateForm();
                        ShowUpdateFormFrmTest.IsOkValidPeriodGet = 1;
                    }
                    else if (args[0] == "3030")
                    {
                        iState = 1;
                        LogManager.WriteLogFile(" 传入参数到solroVanMessager");
                        ShowUpdateForm ShowUpdateFormFrmTest = new ShowUpdateForm();
                        ShowUpdateFormFrmTest.IsOkValidPeriodGet = 3;
                    }
                    else if (args[0] == "3040")
                    {
                        iState = 1;
                        LogManager.WriteLogFile(" 传入参数到solroVanMessager");
                        ShowUpdateForm ShowUpdateFormFrmTest = new ShowUpdateForm();
                        ShowUpdateFormFrmTest.IsOkValidPeriodGet = 4;
                    }
                    else if (args[0] == "3050")
                    {
                        iState = 1;
                        LogManager.WriteLogFile(" 传入参数到solroVanMessager");
                        ShowUpdateForm ShowUpdateFormFrmTest = new ShowUpdateForm();
                        ShowUpdateFormFrmTest.IsOkValidPeriodGet = 5;
                    }
                    else if (args[0] == "3060")
                    {
                        iState = 1;
                        LogManager.WriteLogFile(" 传入参数到solroVanMessager");
                        ShowUpdateForm ShowUpdateFormFrmTest = new ShowUpdateForm();
                        ShowUpdateFormFrmTest.IsOkValidPeriodGet = 6;
                    }
                    else if (args[0] == "3070")
                    {
                        iState = 1;
                        LogManager.WriteLogFile(" 传入参数到solroVanMessager");
                        ShowUpdateForm ShowUpdateFormFrmTest = new ShowUpdateForm();
                        ShowUpdateFormFrmTest.IsOkValidPeriodGet = 7;
                    }
                    else if (args[0] == "3080")
                    {
                        iState = 1;
                        LogManager.WriteLogFile(" 传入参数到solroVanMessager");
                        ShowUpdateForm ShowUpdateFormFrmTest = new ShowUpdateForm();
                        ShowUpdateFormFrmTest.IsOkValidPeriodGet = 8;
                    }
                    else if (args[0] == "3110")
                    {
                        iState = 1;
                        LogManager.WriteLogFile(" 传入参数到solroVanMessager");
                        ShowUpdateForm ShowUpdateFormFrmTest = new ShowUpdateForm();
                        ShowUpdateFormFrmTest.IsOkValidPeriodGet = 11;
                    }
                    else if (args[0] == "3220")
                    {
                        iState = 1;
                        LogManager.WriteLogFile(" 传入参数到solroVanMessager");
                        ShowUpdateForm ShowUpdateFormFrmTest = new ShowUpdateForm();
                        ShowUpdateFormFrmTest.IsOkValidPeriodGet = 22;
                    }

                }
                LogManager.WriteLogFile("  Application.Run(new ShowMessage())");
                // The constructor reads iState here, so every argument handling above has to
                // finish first.
                Application.Run(new ShowMessage());
            }
            catch (Exception ex)
            {
                // Any error during argument handling or while the form runs ends the process after
                // a message box.
                MessageBox.Show("消息服务运行过程中出错！异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                CommonClass.AppExit(0);
            }
        }
        /// <summary>
        /// Reads the value attribute of the localpath element in the SPUS config and grants rights
        /// on that folder. A missing node or attribute throws, and Main's first catch logs it.
        /// </summary>
        private static void SetDownloadDirPriviledge()
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(ConfigFiles.SpusConfig);
            XmlElement xEle = (XmlElement)xmlDoc.DocumentElement.SelectSingleNode("/configuration/csc/othersetting/localpath");
            string downloadDir = xEle.Attributes.GetNamedItem("value").Value.Trim();
            SetDirectoryPriviledge(downloadDir);
        }
        /// <summary>
        /// Creates the folder if needed, then runs cacls.exe from the system folder. /E edits the
        /// existing ACL rather than replacing it, /T applies to all subfolders and files, and /G
        /// EveryOne:F grants full control. Any failure is only logged.
        /// </summary>
        public static void SetDirectoryPriviledge(string directory)
        {
            try
            {
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }
                string strCACLS = Environment.GetFolderPath(Environment.SpecialFolder.System) + @"\cacls.exe"; //calcs程序所在目录
                Process p;
                ProcessStartInfo processStartInfo;
                p = new Process();
                processStartInfo = new ProcessStartInfo(strCACLS);
                p.StartInfo = processStartInfo;
                p.StartInfo.Arguments = "\"" + directory + "\" /E /T /G EveryOne:F";

                // Redirecting the streams requires UseShellExecute to be false. CreateNoWindow
                // keeps a console from flashing up.
                p.StartInfo.RedirectStandardError = true;
                p.StartInfo.RedirectStandardOutput = true;
                p.StartInfo.CreateNoWindow = true;
                p.StartInfo.UseShellExecute = false;
                p.Start();
                // Both outputs are read to the end before WaitForExit and then discarded. Only the
                // exit of cacls matters here.
                string str = p.StandardOutput.ReadToEnd();
                string err = p.StandardError.ReadToEnd();
                p.WaitForExit();

            }
            catch (Exception e)
            {
                LogManager.WriteLogFile(e, true);
            }
        }
        /// <summary>
        /// 获取自动自动更新到的状态
        /// </summary>
        public int CurrentState
        {
            get
            {
                return m_CurrentState;
            }
            set
            {
               m_CurrentState = value;
            }
        }
        public string SpInfoXml
        {
            get
            {
                return m_SpInfoXml;
            }
            set
            {
                m_SpInfoXml = value;
            }
        }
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
        public bool IsShowMessage
        {
            get
            {
                return _IsShowMessage;
            }
            set
            {
                _IsShowMessage = value;
            }
        }
        /// <summary>
        /// 表示窗体显示时显示的动画
        /// </summary>
        public void ScrollShow()
        {
            try
            {
                this.Width = widthMax;
                this.Height = 0;
                this.Show();
                timer1.Enabled = true;


            }
            catch (Exception e)
            {
                // Rethrows as a plain Exception with a prefixed message. The timer handlers catch
                // it and end the process.
                throw new Exception("显示消息的过程中ScrollShow出现异常->" + e.Message);
            }

        }

        /// <summary>
        /// 滚动向上(显示)
        /// </summary>
        private void ScrollUp()
        {
            try
            {


                //向上逐渐移动，实现此效果
                if (this.Height < heightMax)
                {
                    this.Height += 3;
                    this.Location = new Point(this.Location.X, this.Location.Y - 3);
                }
                else
                {
                    if (_executeOnStateFinished)
                    {
                        timer1.Enabled = false;
                        timer2.Enabled = true;
                        timer2.Interval = StayTime;
                    }
                }
            }
            catch (Exception e)
            {
                throw new Exception("显示消息的过程中ScrollUp出现异常->" + e.Message);
            }
        }
        /// <summary>
        /// 表示窗体隐藏时显示的动画
        /// </summary>
        private void ScrollDown()
        {
            try
            {
                //向下逐渐移动，实现此效果
                if (this.Height > 3)
                {
                    this.Height -= 3;
                    this.Location = new Point(this.Location.X, this.Location.Y + 3);
                }
                else
                {
                    timer3.Enabled = false;
                    Application.Exit();

                }
            }
            catch (Exception e)
            {
                throw new Exception("显示消息的过程中ScrollDown出现异常->" + e.Message);
            }
        }
        /// <summary>
        /// An exception from the animation shows a message and ends the process through
        /// CommonClass.AppExit.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            try
            {
                ScrollUp();
            }
            catch (Exception ex)
            {
                MessageBox.Show("运行异常！异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                CommonClass.AppExit(0);
            }
        }

        /// <summary>
        /// One-shot: it turns itself off and starts the slide-down, so the fully raised popup stays
        /// for StayTime milliseconds.
        /// </summary>
        private void timer2_Tick(object sender, System.EventArgs e)
        {
            try
            {
                timer2.Enabled = false;
                timer3.Enabled = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("运行异常！异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                CommonClass.AppExit(0);
            }
        }


        /// <summary>
        /// Calls ScrollDown every 10 ms until ScrollDown stops this timer and exits the
        /// application.
        /// </summary>
        private void timer3_Tick(object sender, System.EventArgs e)
        {
            try
            {
                ScrollDown();
            }
            catch (Exception ex)
            {
                MessageBox.Show("运行异常！异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                CommonClass.AppExit(0);
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public ShowMessage()
        {
            try
            {
                InitializeComponent();

                IntPtr ptrHandle;
                // Reading Handle creates the native window handle now, before the form is first
                // shown.
                ptrHandle = this.Handle;
                
                
                m_CurrentState = iState;
                
                // Keeps the two buttons exclusive: whenever btView's visibility changes, btClose
                // takes the opposite value.
                btView.VisibleChanged += (_, e) => { btClose.Visible = !btView.Visible; };

            }
            catch (Exception ex)
            {
                MessageBox.Show("初始化消息窗体的过程中出现异常，异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                CommonClass.AppExit(0);
            }
        }
        /// <summary>
        /// components owns the three timers, so disposing it stops and releases them with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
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
                MessageBox.Show("关闭消息窗体的过程中出现异常，异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                CommonClass.AppExit(0);
            }

        }
        /// <summary>
        /// Text from the out parameter of IsSpServerSet, shown by state 13 when no patch server is
        /// set.
        /// </summary>
        private string _customMessage = string.Empty;
        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.timer3 = new System.Windows.Forms.Timer(this.components);
            this.lblMessage = new UFIDA.SolroVan.SearchAndDownSpLib.LineSpacedLabel();
            this.btView = new ServiceDesktop.Controls.SimpleButton();
            this.btClose = new ServiceDesktop.Controls.SimpleButton();
            this.lblCaption = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Interval = 10;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Interval = 10;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // timer3
            // 
            this.timer3.Interval = 10;
            this.timer3.Tick += new System.EventHandler(this.timer3_Tick);

            // 
            // lblMessage
            // 
            this.lblMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblMessage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblMessage.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblMessage.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblMessage.LineSpacing = 15F;
            this.lblMessage.Location = new System.Drawing.Point(61, 60);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(186, 66);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblMessage.Visible = false;
            // 
            // btView
            // 
            this.btView.BackColor = System.Drawing.Color.Transparent;
            this.btView.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btView.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.btView.Location = new System.Drawing.Point(225, 137);
            this.btView.Name = "btView";
            this.btView.Size = new System.Drawing.Size(65, 24);
            this.btView.TabIndex = 1;
            this.btView.Texts = "查看详情";
            this.btView.Click += new System.EventHandler(this.btView_Click);
            // 
            // btClose
            // 
            this.btClose.BackColor = System.Drawing.Color.Transparent;
            this.btClose.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btClose.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.btClose.Location = new System.Drawing.Point(250, 137);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(40, 24);
            this.btClose.TabIndex = 2;
            this.btClose.Texts = "关闭";
            this.btClose.Visible = false;
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // lblCaption
            // 
            this.lblCaption.BackColor = System.Drawing.Color.Transparent;
            this.lblCaption.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblCaption.ForeColor = System.Drawing.Color.White;
            this.lblCaption.Location = new System.Drawing.Point(11, 9);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(116, 16);
            this.lblCaption.TabIndex = 3;
            this.lblCaption.Text = "U8补丁更新";
            // 
            // ShowMessage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(300, 170);
            this.Controls.Add(this.btClose);
            this.Controls.Add(this.lblCaption);
            this.Controls.Add(this.btView);
            this.Controls.Add(this.lblMessage);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShowMessage";
            this.ShowInTaskbar = false;
            this.Text = "ShowMessage";
            this.TopMost = true;
            this.TransparencyKey = System.Drawing.Color.Empty;
            this.Load += new System.EventHandler(this.ShowMessage_Load);
            this.Click += new System.EventHandler(this.ShowMessage_Click);
            this.Controls.SetChildIndex(this.lblMessage, 0);
            this.Controls.SetChildIndex(this.btView, 0);
            this.Controls.SetChildIndex(this.lblCaption, 0);
            this.Controls.SetChildIndex(this.btClose, 0);
            this.ResumeLayout(false);

        }
        #endregion

        #region 启消息动画
        /// <summary>
        /// Runs on the UI thread in a fixed order. First it may reset the subscription and install
        /// the required package, both of which block. Then it sizes and places the window, and only
        /// after that does it start the animation and the background state run.
        /// </summary>
        private void ShowMessage_Load(object sender, System.EventArgs e)
        {

            try
            {
              LogManager.WriteLogFile("判断是否允许订阅");
              // When RegHelper.AllowSubscribe is false, the subscription config is rewritten to a
              // single all-modules subscription before any search uses it.
              if (!RegHelper.AllowSubscribe)
              {
                SetSubConfigToAll();
              }

              //如果客户没安装kb补丁，则自动安装补丁
              InstallRequiredSp();

                this.Width = widthMax;
                this.Height = 0;
                Screen[] screens = Screen.AllScreens;
                Screen screen = screens[0];
                // Only the working area's width and height are used. On a 1920×1040 work area the
                // window starts at x = 1920 − 300 − 20 = 1600 and y = 1015. After 57 ticks it is
                // 171 pixels tall with its top at y = 844.
                this.Location = new Point(screen.WorkingArea.Width - widthMax - 20, screen.WorkingArea.Height - 25);
                timer2.Interval = StayTime;
                // When IsShowMessage is false the window keeps zero height. The state run still
                // happens.
                timer1.Enabled = IsShowMessage;
                // The state run goes to a pool thread so that network calls do not block the UI.
                // Its control updates go through InvokeAction.
                ThreadPool.QueueUserWorkItem((x)=>ExecuteOnState(m_CurrentState));

            }
            catch (Exception ex)
            {
                MessageBox.Show("运行异常！异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                CommonClass.AppExit(0);
            }
        }


        /// <summary>
        /// 如果客户没安装kb补丁，则自动安装补丁
        /// </summary>
        private void InstallRequiredSp()
        {
            try
            {
                Microsoft.Win32.RegistryKey u8SuiteKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Selsaro\WF\V8.700\SPINFO\KB-U8V11.0-0001-130120-U8V11.0SP1", false);
                // Without the base key there is nothing to install on, so the method returns at
                // once.
                if (u8SuiteKey == null)
                {
                    return;
                }

                string u8PackageName = "KB-U8V11.0-0101-130402-DP";
                string keyName = @"SOFTWARE\Selsaro\WF\V8.700\SPINFO\" + u8PackageName;
                Microsoft.Win32.RegistryKey u8PackageKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(keyName, false);
                //已经安装则直接返回
                if (u8PackageKey != null)
                {
                    LogManager.WriteLogFile("判断已安装过" + u8PackageName + ".msi");
                    return;
                }

                Process process = new Process();
                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.CreateNoWindow = true;
                startInfo.WindowStyle = ProcessWindowStyle.Hidden;
                startInfo.FileName = "msiexec.exe";
                // /i installs the named .msi, resolved against the working directory, /qb shows
                // only basic progress UI, and /norestart stops the installer from rebooting.
                startInfo.Arguments = "/norestart /qb /i " + u8PackageName + @".msi";


                //设置工作目录
                DirectoryInfo exDirInfo = Directory.GetParent(Path.GetDirectoryName(typeof(ShowMessage).Assembly.Location));
                string workingDir = exDirInfo + @"\UT20130228000001";
                startInfo.WorkingDirectory = workingDir;
                LogManager.WriteLogFile(string.Format("开始安装DP，目录：{0},参数{1}", workingDir, startInfo.Arguments));
                //启动安装
                process.StartInfo = startInfo;
                process.Start();
                // Load runs on the UI thread, so the form waits here until msiexec exits. The
                // records below are written only after that.
                process.WaitForExit();

                //安装之后写注册表补丁信息
                string product = "U8";
                string version = "11.000";
                string nowTime = DateTime.Now.ToString();
                RegOperator reg = new RegOperator();
                Microsoft.Win32.RegistryKey key = reg.GetLocationOfSpInfo();
                if (key != null)
                {
                    // OpenSubKey never creates a key. If no subkey with the package name exists
                    // under the SP info location, no values are written.
                    key = key.OpenSubKey(u8PackageName, true);
                    if (key != null)
                    {
                        key.SetValue("name", u8PackageName);
                        key.SetValue("product", product);
                        key.SetValue("version", version);
                        key.SetValue("setuptime", nowTime);
                        key.SetValue("issuetime", "");
                        key.SetValue("language", "");
                        key.SetValue("modules", "");
                        key.SetValue("sptype", "");
                        key.SetValue("installtype", "");
                        key.SetValue("issuedesc", "");
                        key.SetValue("relysp", "");
                        key.Flush();
                    }
                }

                //写 setupsplist.xml
                XmlDocument xml = new XmlDocument();
                xml.Load(ConfigFiles.SpusSetupInfo);
                // The spname attribute is matched exactly, so a second run never appends a
                // duplicate setupspinfo element.
                XmlNode selectNode = xml.SelectSingleNode("/SetupSpList/setupspinfo[@spname='" + u8PackageName + "']");
                if (selectNode == null)
                {
                    XmlElement root = xml.SelectSingleNode("/SetupSpList") as XmlElement;
                    XmlElement xey = xml.CreateElement("setupspinfo");
                    xey.SetAttribute("spname", u8PackageName);
                    xey.SetAttribute("product", product);
                    xey.SetAttribute("version", version);
                    xey.SetAttribute("setuptime", nowTime);

                    root.AppendChild(xey);
                    xml.Save(ConfigFiles.SpusSetupInfo);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteLogFile(ex, false);
            }
        }


        /// <summary>
        /// Replaces every subscription in the SPUS config with one default, enabled subscription
        /// covering all standard modules, all three languages and all patch types and priorities.
        /// The file is saved only at the end, and the empty catch drops any error, so a failure
        /// leaves the file as it was.
        /// </summary>
        private void SetSubConfigToAll()
        {
           
            try
            {
                LogManager.WriteLogFile("设为补丁全部订阅");
                XmlDocument xmlConfigDoc = new XmlDocument();
                xmlConfigDoc.Load(ConfigFiles.SpusConfig);
                XmlElement subscribinfoEle = (XmlElement)xmlConfigDoc.DocumentElement.SelectSingleNode("/configuration/csc/subscribinfo");

                //移除所有订阅信息
                for (int i = subscribinfoEle.ChildNodes.Count - 1; i >= 0; i--)
                {
                    XmlNode subEle = subscribinfoEle.ChildNodes[i];
                    subscribinfoEle.RemoveChild(subEle);
                }

                XmlElement newSubEle = xmlConfigDoc.CreateNode(XmlNodeType.Element, "sub", "") as XmlElement;
                subscribinfoEle.AppendChild(newSubEle);
                // The fixed subid, isdefault=y and enabled=y mark this element as the active
                // default. RemoveModuleNoContain later picks the enabled sub.
                newSubEle.SetAttribute("subid", "3a250ccd-db2a-4b21-aa5f-db16825f8cda");
                newSubEle.SetAttribute("isdefault", "y");
                newSubEle.SetAttribute("subobject", "全部订阅");
                newSubEle.SetAttribute("enabled", "y");


                StringBuilder moduleString = new StringBuilder();
                XmlDocument productInfoDoc = new XmlDocument();
                productInfoDoc.Load(ConfigFiles.UfProductInfo);
                XmlDocument myDom = new XmlDocument();
                myDom.Load(ConfigFiles.SolroVanInfo);
                XmlElement setupInfo = (XmlElement)myDom.DocumentElement.SelectSingleNode("/userinfotoken/selsaro[@name='u8']/setupinfo");
                newSubEle.SetAttribute("product", setupInfo.Attributes.GetNamedItem("product").Value.Trim());
                newSubEle.SetAttribute("version", setupInfo.Attributes.GetNamedItem("version").Value.Trim());
                newSubEle.SetAttribute("installsite", setupInfo.Attributes.GetNamedItem("installsite").Value.Trim());
                // Both values are lowercased because the XPath comparison below is case-sensitive.
                // GetAttribute returns an empty string when the attribute is absent, so no
                // exception comes from here.
                string marjorVersion = setupInfo.GetAttribute("marjorversion").Trim().ToLower();
                string minorVersion = setupInfo.GetAttribute("minorversion").Trim().ToLower();
                setupInfo = null;
                // If no product and version match, moduleEle is null. The next line then throws
                // and the empty catch swallows it, so the config is never saved.
                XmlElement moduleEle = (XmlElement)productInfoDoc.DocumentElement.SelectSingleNode(@"/ufproductinfo/product[@value='" + marjorVersion + "']/version[@value='" + minorVersion + "']/standardcode");
                int count = moduleEle.ChildNodes.Count;
                for (int i = 0; i < count; i++)
                {
                    XmlElement module = moduleEle.ChildNodes[i] as XmlElement;
                    if (module != null)
                    {
                        int j = 0;
                        int count2 = module.ChildNodes.Count;
                        for (j = 0; j < count2; j++)
                        {
                            // Only element children are read, because text or comment nodes have
                            // no attributes. Empty values are skipped, so the children GL, "" and
                            // AR give "GL|AR".
                            if (module.ChildNodes[j].NodeType == XmlNodeType.Element)
                            {
                                string value = module.ChildNodes[j].Attributes["value"].Value.Trim();
                                if (value.Length > 0)
                                {
                                    if (moduleString.Length > 0)
                                        moduleString.Append("|");
                                    moduleString.Append(value);
                                }
                            }
                        }
                        module = null;
                    }
                }
                newSubEle.SetAttribute("module", moduleString.ToString());
                newSubEle.SetAttribute("language", "zh-cn|zh-tw|en-us");
                newSubEle.SetAttribute("sptype", "1|2|3");
                newSubEle.SetAttribute("sppriority", "1|2|3");
                // The hassetdefault flag goes on the subscribinfo parent, not on the new sub
                // element.
                subscribinfoEle.SetAttribute("hassetdefault", "y");
                xmlConfigDoc.Save(ConfigFiles.SpusConfig);
            }
            catch (Exception)
            {
            }
        }
        #endregion
        /// <summary>
        /// Stops all three timers so the popup cannot slide away during the follow-up UI. It then
        /// branches on the button's current text, which ExecuteOnState sets. "查看" opens the update
        /// form, "升级" starts the updater and exits, and "设置" opens the server settings.
        /// </summary>
        private void btView_Click(object sender, System.EventArgs e)
        {
            LogManager.WriteLogFile("查看  btView_Click(object sender, System.EventArgs e)");
            try
            {
                timer3.Enabled = false;
                timer2.Enabled = false;
                timer1.Enabled = false; 
                if (btView.Text == "查看")
                {
                    this.Hide();
                    LogManager.WriteLogFile(" btView.Text==查看 ShowUpdateForm() ");
                    ShowUpdateForm showUpdateForm = new ShowUpdateForm();
                    showUpdateForm.SpInfoXml = this.m_SpInfoXml;
                    showUpdateForm.IsAutoDownload = this.IsAutoDownload;
                    showUpdateForm.IsAllInstall = this.IsAllInstall;
                    showUpdateForm.IsClientChoose = this.IsClientChoose;
                    if (this.IsAutoDownload)
                    {
                        // In auto-download mode the update form's Load handler is called directly
                        // and no dialog is shown.
                        showUpdateForm.ShowUpdateForm_Load(null, null);
                    }
                    else
                    {
                        showUpdateForm.ShowDialog();
                    }

                }
                else if (btView.Text == "升级")
                {
                    this.Hide();
                    string exeFolder = Path.GetDirectoryName(GetType().Assembly.Location);
                    // Cuts off the last folder name, so C:\A\B becomes C:\A, and
                    // WebUpdateClient.exe is started from there with the argument "menu".
                    exeFolder = exeFolder.Substring(0, exeFolder.LastIndexOf('\\'));
                    Process.Start(exeFolder + "\\WebUpdateClient.exe", "menu");
                    CommonClass.AppExit(0);
                }
                else if (btView.Text == "设置")
                {
                    var cssSettingForm = new SpServerSettingForm();
                    cssSettingForm.StartPosition = FormStartPosition.CenterScreen;
                    // The dialog must return OK with a non-empty Css. Cancelling or leaving it
                    // empty ends the process.
                    if (cssSettingForm.ShowDialog() == DialogResult.OK && !string.IsNullOrEmpty(cssSettingForm.Css))
                    {
                        _executeOnStateFinished = false;
                        timer1.Enabled = IsShowMessage;
                        ThreadPool.QueueUserWorkItem((x) =>
                        {
                            if (cssSettingForm.IsConnected)
                            {
                                string url = "http://" + cssSettingForm.Css + "/UfidaSpusInfo/SpusInfoService.asmx";
                                ExecuteOnState(3, url);
                            }
                            else
                                ExecuteOnState(1);
                        });
                    }
                    else
                    {
                        CommonClass.AppExit(0);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("运行异常！异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                CommonClass.AppExit(0);
            }
        }
        /// <summary>
        /// The base form's close button ends the whole application, not just this window.
        /// </summary>
        protected override void OnCloseButtonClick()
        {
            try
            {
                Application.Exit();
            }
            catch (Exception ex)
            {
                MessageBox.Show("运行异常！异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                CommonClass.AppExit(0);
            }
        }
        private void btClose_Click(object sender, System.EventArgs e)
        {
            try
            {
                Application.Exit();
            }
            catch (Exception ex)
            {
                MessageBox.Show("运行异常！异常信息：" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                CommonClass.AppExit(0);
            }
        }
        private LineSpacedLabel lblMessage;
        private Label lblCaption;

        /// <summary>
        /// A state machine. Each case sets the label and buttons through InvokeAction, and states
        /// chain with goto case. State 1 goes to 13 when no server is set, to 2 on error or no
        /// connection, and to 3 otherwise. State 3 goes to 5 when patches remain, to 4 when none
        /// remain or parsing fails, and to 2 when the search fails. The url, loadfrom and
        /// IsShowList parameters are overwritten by state 1, and state 3 uses url as given.
        /// </summary>
        private void ExecuteOnState(int myState,string url="", string loadfrom = "", bool IsShowList = false)
        {
            _executeOnStateFinished = false;
            LogManager.WriteLogFile("根据当前的状态，执行相应的操作，可能有递归调用 ExecuteOnState");
            try
            {
                UFIDA.SolroVan.CommonLib.SpSearcher spSearcher = new UFIDA.SolroVan.CommonLib.SpSearcher();
                UFIDA.SolroVan.CommonLib.PackDownloadInfo PDI = new UFIDA.SolroVan.CommonLib.PackDownloadInfo();
                // Each run starts with new searcher and download-info objects and clears the
                // undownloaded information first.
                PDI.ClearUndownInfo();
                
                switch (myState)
                {
                    case 0:
                        LogManager.WriteLogFile("未知状态 myState==0");
                        this.InvokeAction(() =>
                        {
                            lblMessage.Text = "未知状态";
                            lblMessage.Visible = true;
                            btClose.Text = "关闭";
                            btView.Visible = false;
                            SetButtonPosition(1);
                        });
                        break;
                    case 1:

                        string css;
                        if (!spSearcher.IsSpServerSet(out css))
                        {
                            _customMessage = css;
                            // The out text of IsSpServerSet becomes the message, and state 13
                            // offers the "设置" button to open the settings dialog.
                            goto case 13;
                        }
                        LogManager.WriteLogFile("正在检测网络 myState==1 ");
                        this.InvokeAction(() =>
                        {
                            lblMessage.Text = "正在检测网络连接.....";
                            lblMessage.Visible = true;
                            btClose.Text = "关闭";
                            btView.Visible = false;
                            SetButtonPosition(1);
                        });

                        bool isConnected = false;
                        try
                        {
                            // Besides the connection result, IsConnectedEx fills url, which case 3
                            // reuses after the goto.
                            isConnected = spSearcher.IsConnectedEx(out url, out loadfrom, out IsShowList);

                        }
                        catch (SpServerException sEx)
                        {
                            this.InvokeAction(()=>
                            {
                               SpServerExceptionHandler.ShowInfo(sEx, this);
                            });
                            goto case 2;
                        }
                        if (!isConnected)
                        {
                            //网络不通
                            goto case 2;
                        }
                        else
                        {
                            //网络正常，
                            goto case 3;
                        }

                    case 2:
                        LogManager.WriteLogFile("网络不通，无法检测更新 myState==2  ");
                        this.InvokeAction(() =>
                        {
                            lblMessage.Text = "网络连接错误，无法进行补丁更新！";
                            lblMessage.Visible = true;
                            btClose.Text = "关闭";
                            btView.Visible = false;
                            SetButtonPosition(1);
                        });
                        break;
                    case 3:

                        LogManager.WriteLogFile("正在搜索补丁服务器  myState==3  ");
                        // Three server queries decide the mode before the search. Auto-download
                        // together with all-install fetches all patches through SearchAllSp.
                        IsAutoDownload = spSearcher.IsAtuoDownload(url);
                        IsAllInstall = spSearcher.IsAllInstall(url);
                        IsClientChoose = spSearcher.IsClientChoose(url);
                        this.InvokeAction(() =>
                        {
                            lblMessage.Text = "正在从补丁服务器搜索您需要的补丁...";
                            lblMessage.Visible = true;
                            btClose.Text = "取消";
                            btView.Visible = false;
                            SetButtonPosition(1);
                        });
                        PDI.SaveSpInfo();
                        string result = string.Empty;
                        try
                        {
                            if (IsAutoDownload && IsAllInstall)
                            {
                                LogManager.WriteLogFile("如果是全部安装则获取服务端的订阅信息  spSearcher.SearchAllSp(url) " + url);
                                result = spSearcher.SearchAllSp(url);
                            }
                            else
                            {
                              // A non-empty second argument selects the SearchSp overload that
                              // takes it. Otherwise only patches for the currently subscribed
                              // modules are searched.
                              if (strU8AppServer.Trim()!="")
                              {
                                result = spSearcher.SearchSp(url, strU8AppServer);//自动订阅客户端
                              }
                              else
                              {
                                result = spSearcher.SearchSp(url);//只订阅安装当前订阅的模块的补丁
                              }

                            }

                            LogManager.WriteLogFile("获取补丁，结果：" + result);
                            

                        }
                        catch (SpServerException sEx)
                        {
                            this.InvokeAction(() =>
                            {
                                SpServerExceptionHandler.ShowInfo(sEx, this);
                            });
                            goto case 2;
                        }
                        //捕获异常，以前遇到过资源没有挂接数据源
                        catch (Exception ex)
                        {
                            LogManager.WriteLogFile("获取补丁，结果异常：" + ex.ToString());
                            goto case 2;
                        }
                        
                        XmlDocument myDom = new XmlDocument();
                        try
                        {
                            // A reply that is not valid XML is wrapped in SpServerException
                            // together with the raw text, shown to the user, and the run goes to
                            // case 4.
                            myDom.LoadXml(result);
                        }
                        catch (Exception ex)
                        {
                            this.InvokeAction(() =>
                            {
                                var e = new SpServerException(result, ex);
                                SpServerExceptionHandler.ShowInfo(e, this);
                            });
                            goto case 4;
                        }
                        try
                        {
                            LogManager.WriteLogFile("移除模块不匹配的文件");
                            // First the patches are narrowed to the subscribed modules, then
                            // installed and already-downloaded ones are removed. result is
                            // replaced by the filtered XML, and any failure goes to case 4.
                            myDom = RemoveModuleNoContain(myDom);
                            FilterSp(myDom, spSearcher, PDI);
                            result = myDom.OuterXml;
                            LogManager.WriteLogFile("获取补丁，筛选后结果：" + result);
                        }
                        catch
                        {
                            goto case 4;
                        }
                        //==匹配安装模块========================
                        int userfulSpCount = myDom.DocumentElement.ChildNodes.Count;
                        // Only a non-empty filtered list is kept in m_SpInfoXml, and only then
                        // does the run go on to the found state.
                        if (userfulSpCount > 0)
                        {
                            m_SpInfoXml = result;
                            goto case 5;
                        }
                        else
                        {
                            goto case 4;
                        }

                    case 4:
                        // In auto-download mode there is no message. If downloads are recorded the
                        // download list is shown through case 11. Otherwise the process exits
                        // silently.
                        if (IsAutoDownload)
                        {
                            PDI.SaveSpInfo();
                            if (PDI.GetDownloadSpCount() > 0)
                            {
                                goto case 11;
                            }
                            else
                            {
                                Application.Exit();
                                return;
                            }
                        }
                        else
                        {
                            LogManager.WriteLogFile(" 搜索完毕，补丁服务器上没  myState==4");
                            this.InvokeAction(() =>
                            {
                                lblMessage.Text = "搜索完毕，补丁服务器上没有找到您需要的补丁！";
                                lblMessage.Visible = true;
                                btClose.Text = "关闭";
                                btView.Visible = false;
                                SetButtonPosition(1);
                            });
                            break;
                        }
                    case 5:
                        LogManager.WriteLogFile(" 搜索完毕，找到需要安装的补丁  myState==5");
                        this.InvokeAction(() =>
                        {
                            lblMessage.Text = "检测到您有新的补丁需要安装！";
                            lblMessage.Visible = true;
                            btClose.Text = "取消";
                            btView.Visible = true;
                            btView.Text = "查看";
                            SetButtonPosition(2);
                        });
                        PDI.SaveUnDownList(m_SpInfoXml);
                        // In the automatic paths the view click is queued on the UI thread after
                        // the update that sets the button text to "查看", so btView_Click takes the
                        // branch that opens the update form. Moving Top to −10 puts the window
                        // above the screen edge.
                        if (IsAutoDownload || strU8AppServer.Trim() != "")//自动订阅客户端及工具升级遇到自动下载也自动执行
                        {
                            IsShowMessage = false;
                            this.InvokeAction(() =>
                            {
                                Screen[] screens = Screen.AllScreens;
                                Screen screen = screens[0];
                                this.Top = -10;
                                btView_Click(null, null);
                            });
                        }
                        break;
                    case 11:
                        LogManager.WriteLogFile(" 显示已下载补丁  myState==11");
                        // The download list is shown on the UI thread, and the application is told
                        // to exit after that call returns.
                        this.InvokeAction(() =>
                        {
                            ShowDownListForm();
                        });
                        Application.Exit();
                        break;
                    case 6:
                        LogManager.WriteLogFile(" 表示补丁下载完毕，立即安装  myState==6");
                        this.InvokeAction(() =>
                        {
                            lblMessage.Text = "补丁下载完毕！";
                            lblMessage.Visible = true;
                            btClose.Text = "取消";
                            btView.Visible = true;
                            btView.Text = "立即安装";
                            SetButtonPosition(2);
                        });
                        break;
                    case 7:
                        LogManager.WriteLogFile(" 表示补丁下载失败，查看失败信息  myState==7");
                        this.InvokeAction(() =>
                        {
                            lblMessage.Text = "补丁下载失败！";
                            lblMessage.Visible = true;
                            btClose.Text = "取消";
                            btView.Visible = true;
                            btView.Text = "失败信息";
                            SetButtonPosition(2);
                        });
                        break;
                    case 8:
                        LogManager.WriteLogFile(" 补丁安装成功  myState==8");
                        this.InvokeAction(() =>
                        {
                            lblMessage.Text = "补丁安装成功！";
                            lblMessage.Visible = true;
                            btClose.Text = "关闭";
                            btView.Visible = false;
                            SetButtonPosition(1);
                        });
                        break;
                    case 9:
                        LogManager.WriteLogFile(" 补丁安装过程出现错误   myState==9");
                        this.InvokeAction(() =>
                        {
                            lblMessage.Text = "补丁安装过程出现错误！";
                            lblMessage.Visible = true;
                            btClose.Text = "取消";
                            btView.Visible = true;
                            btView.Text = "错误信息";
                            SetButtonPosition(2);
                        });
                        break;
                    case 10:
                        LogManager.WriteLogFile(" 更新工具有新版本发布  myState==10");
                        this.InvokeAction(() =>
                        {
                            lblMessage.Text = "更新工具有新版本发布，\r\n请确认是否升级？";
                            lblMessage.Visible = true;
                            btClose.Text = "取消";
                            btView.Visible = true;
                            btView.Text = "升级";
                            SetButtonPosition(2);
                        });
                        break;
                    case 12:
                        LogManager.WriteLogFile(" 补丁正在自动下载安装中  myState==12");
                        this.InvokeAction(() => {
                            lblMessage.Text = "补丁正在自动下载安装中,\r\n请不要关机";
                            lblMessage.Visible = true;
                            this.Visible = true;
                            btClose.Text = "关闭";
                            btView.Visible = false;
                            SetButtonPosition(1);
                        });
                        break;
                    // Any state number without a case falls through to case 0 and shows the
                    // unknown-state text.
                    default:
                        goto case 0;
                    case 13:
                        this.InvokeAction(() =>
                        {
                            lblMessage.Text = _customMessage;
                            lblMessage.Visible = true;
                            btClose.Text = "取消";
                            btView.Visible = true;
                            btView.Text = "设置";
                            SetButtonPosition(2);
                        });
                        break;
                }
            }
            catch (Exception ex)
            {
                // An unexpected error is logged, shown on the UI thread, and ends the process.
                LogManager.WriteLogFile(ex, true);
                this.InvokeAction(() =>
                {
                    MessageBox.Show("根据当前的状态执行相应的操作的过程中出现异常->" + ex.Message, "自动更新客户端", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    CommonClass.AppExit(0);
                });
            }
            finally
            {
                // Always lets ScrollUp move on to the stay and slide-down phase, whether the run
                // succeeded, failed or jumped between states.
                _executeOnStateFinished = true;
            }

        }
        /// <summary>
        /// 对下载信息过滤
        /// </summary>
        internal static void FilterSp(XmlDocument myDom, UFIDA.SolroVan.CommonLib.SpSearcher spSearcher = null, UFIDA.SolroVan.CommonLib.PackDownloadInfo PDI = null)
        {
            if (spSearcher == null)
                spSearcher = new UFIDA.SolroVan.CommonLib.SpSearcher();
            if (PDI == null)
                PDI = new UFIDA.SolroVan.CommonLib.PackDownloadInfo();
            LogManager.WriteLogFile("已安装补丁的处理");
            string strTemp = "";

            foreach (XmlNode spinfo in myDom.DocumentElement.ChildNodes)
            {
                string spName = spinfo.Attributes["spname"].Value.Trim();
                if (spSearcher.IsSpSetup(spName))
                {
                    strTemp += "|" + spName;
                }
            }

            LogManager.WriteLogFile("移除已下载的补丁");
            ArrayList arlHistory = PDI.GetDownloadSpList();
            if (arlHistory != null)
            {
                for (int i = 0; i < arlHistory.Count; i++)
                {
                    strTemp += "|" + arlHistory[i].ToString().Trim();
                }
            }

            // strTemp begins with "|" whenever it is non-empty, so the check needs more than one
            // character and Substring(1) drops that leading separator. An empty strTemp skips the
            // removal.
            if (strTemp.Trim().Length > 1)
            {
                strTemp = strTemp.Substring(1);
                string[] spArray = strTemp.Split('|');
                foreach (string spName in spArray)
                {
                    XmlNode item = myDom.DocumentElement.SelectSingleNode("spinfo[@spname='" + spName + "']");
                    if (item != null)
                    {
                        myDom.DocumentElement.RemoveChild(item);
                    }
                }
            }
        }

        /// <summary>
        /// 移除模块未注册的文件
        /// </summary>
        /// <param name="myDom"></param>
        private XmlDocument RemoveModuleNoContain(XmlDocument myDom)
        {
            Stopwatch st = new Stopwatch();
            st.Start();
            XmlDocument myDomResult = new XmlDocument();
            XmlDocument configDoc = new XmlDocument();
            configDoc.Load(ConfigFiles.SpusConfig);
            XmlDocument productDoc = new XmlDocument();
            productDoc.Load(ConfigFiles.UfProductInfo);
            StringBuilder strBuilder = new StringBuilder("<splist InstallTip='0'>");
            XmlElement subEle = null;
            XmlNodeList enabledSubEleList = configDoc.DocumentElement.SelectNodes(@"/configuration/csc/subscribinfo/sub");
            foreach (XmlNode currentNode in enabledSubEleList)
            {
                // When several subs are enabled, the last one in document order wins, because each
                // match overwrites subEle.
                var enabledValue = currentNode.Attributes.GetNamedItem("enabled").Value.Trim().ToString();
                if (enabledValue.ToUpper() == "Y")
                {
                    subEle = (XmlElement)currentNode;
                }
            }
            string version = subEle.Attributes.GetNamedItem("version").Value.Trim().ToString();

            string moduleString = subEle.Attributes.GetNamedItem("module").Value.Trim().ToString();
            string moduleStringUpper = moduleString.ToUpper();
            string[] modules = moduleStringUpper.Split('|');

            // A module string of "GL|gl||AR" becomes GL|GL||AR after uppercasing. The dictionary
            // keeps GL and AR, with the empty entry dropped.
            Dictionary<string, string> removeRepeatModuleDict = RemoveRepeatModule(modules);//使用大写去重，并返回大写的Dictionary
            ArrayList HsyArray = new ArrayList();
            ArrayList hyArray = new ArrayList();
            ArrayList cpArray = new ArrayList();
            ArrayList otherArray = new ArrayList();

            XmlNodeList spinfoList = myDom.DocumentElement.SelectNodes("/splist/spinfo");
            foreach (XmlNode spinfo in spinfoList)
            {
                #region
                string spName = spinfo.Attributes.GetNamedItem("spname").Value.Trim().ToString().ToUpper() + ".MSI";
                string hisModules = spinfo.Attributes.GetNamedItem("modules").Value.Trim().ToString().ToUpper();
                string[] hisModuleArray = hisModules.Split('|');//大写
                if (spName.StartsWith("KB"))
                {
                    if (!HsyArray.Contains(spName))
                    {
                        HsyArray.Add(spName);
                        strBuilder.Append(spinfo.OuterXml);
                    }
                }
                else
                {
                #region
                    if (!IsSubscribed(hisModuleArray, removeRepeatModuleDict))
                    {
                        continue;
                    }
                    // The first subscribed module that accepts the patch appends it and breaks. A
                    // module that does not accept it lets the loop try the next one. With {HYGL,
                    // AR}, a CP patch is skipped under HYGL because it lacks the HY- prefix, and
                    // it is added under AR if HYAR is in the product info.
                    foreach (var mm in removeRepeatModuleDict.Keys)
                    {
                        //补丁包小的模块少于订阅的模块爱，检查小模块是否安装（Scm、Pu、HY(一般管理模块)）
                        if (mm.StartsWith("HY") && mm != "HY")//满足一般模块(大于订阅的)（ GL-M-GL->GL GL-M-Paysys->Paysys ）
                        {
                            if (spName.StartsWith("HY-"))
                            {
                                if (!hyArray.Contains(spName))
                                {
                                    strBuilder.Append(spinfo.OuterXml);
                                    hyArray.Add(spName);
                                    break;//一个存在就可以了，满足退出
                                }
                            }
                        }
                        else
                        {
                            // The subscribed module with HY prepended is looked up in the product
                            // info for the subscription's version. When found, only patches
                            // starting with CP are taken.
                            if (HasInProductInfo("HY"+mm, version, productDoc))//相等（Scm）
                            {
                                if (spName.StartsWith("CP"))
                                {
                                    if (!cpArray.Contains(spName))
                                    {
                                        strBuilder.Append(spinfo.OuterXml);
                                        cpArray.Add(spName);
                                        break;//一个存在就可以了，满足退出
                                    }
                                }
                            }
                            else//少于（HY、IA、Pu）
                            {
                                if (!otherArray.Contains(spName))
                                {
                                    strBuilder.Append(spinfo.OuterXml);
                                    otherArray.Add(spName);
                                    break;//一个存在就可以了，满足退出
                                }
                            }
                        }
                    }
                    #endregion
                }
                #endregion
            }

            strBuilder.Append("</splist>");
            // Each kept node's OuterXml is reparsed into a new document, so the input myDom is
            // left unchanged.
            myDomResult.LoadXml(strBuilder.ToString());
            st.Stop();
            return myDomResult;
        }

        /// <summary>
        /// Exact, case-sensitive key lookup. Callers pass uppercase modules, and the keys are
        /// uppercase too. An empty module never matches, because RemoveRepeatModule leaves empty
        /// keys out.
        /// </summary>
        private bool IsSubscribed(string[] arrModules, Dictionary<string, string> subscribedModulesDict)
        {
            foreach (string module in arrModules)
            {
                if (subscribedModulesDict.ContainsKey(module))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// A Dictionary with null values is used as a set of uppercase module names, without empty
        /// entries or duplicates.
        /// </summary>
        private Dictionary<string, string> RemoveRepeatModule(string[] modules)
        {
            Dictionary<string, string> rtnDict = new Dictionary<string, string>();
            foreach (string m in modules)
            {
                if (String.IsNullOrEmpty(m))//去除空
                {
                    continue;
                }
                string mm = m.ToUpper();//转大写
                if (!rtnDict.ContainsKey(mm))//去除重复
                {
                    rtnDict.Add(mm, null);
                }
            }
            return rtnDict;
        }

        /// <summary>
        /// The module is lowercased before matching setupcode, so HYGL is searched as hygl. The
        /// version is matched as given, under any product.
        /// </summary>
        private bool HasInProductInfo(string module, string moduleversion, XmlDocument moduleDom)
        {
            module = module.ToLower();
            XmlNodeList xNodeList = moduleDom.DocumentElement.SelectNodes(@"/ufproductinfo/product/version[@value='" + moduleversion + "']/reference/coderef[@setupcode='" + module + "']");

            if (xNodeList.Count > 0)
                return true;
            else
                return false;
        }
        private void SetButtonPosition(int i)
        {
        }
        private void ShowMessage_Click(object sender, System.EventArgs e)
        {
        }
        /// <summary>
        /// One PackDownloadList shared by the whole process. The first ShowDownListForm creates it
        /// and shows it modally. Later calls only refresh it, even after that dialog has closed.
        /// AutoInstall acts only when no list has been created yet.
        /// </summary>
        private static PackDownloadList PDL = null;
        public static void ShowDownListForm()
        {
            if (PDL == null)
            {
                PDL = new PackDownloadList();
                PDL.ShowDialog();
            }
            else
            {
                PDL.RefreshPackList();
            }
        }
        public static void AutoInstall()
        {
            if (PDL == null)
            {
                PDL = new PackDownloadList();
                PDL.AutoInstall();
            }
        }

    }

}
