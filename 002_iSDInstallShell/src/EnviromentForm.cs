/*
 * Runs the installer's environment-check page. On construction it tests for .NET Framework 3.5 and
 * for an existing install of either of two packages, shows a success or failure icon for each, and
 * exposes the combined result through the static EnvChecked. The static fields picNetType,
 * picInstallType and isEnvChekced keep results across new instances, so a re-created page first
 * redraws the earlier icons and then checks again. Clicking the install-path link reads the
 * install directories and runs UnInstallMsi on a pool thread. UnInstallMsi runs StartUnInstall on
 * a joined background thread, which animates a progress bar, removes shortcuts, registry data, MSI
 * products and files, then re-tests with a caller-supplied predicate and updates the icon or
 * offers a retry.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Threading;

using ServiceDesktop.Log;

namespace iSDInstallShell
{
    public partial class EnviromentForm : Form
    {
        /// <summary>
        /// Set on every paint to an 88x25 area 124 px from the right and 38 px from the bottom of
        /// the form, and read by MouseMove; until the first paint it is empty, so Contains returns
        /// false.
        /// </summary>
        private Rectangle CheckEnvButtonRect;
        /// <summary>
        /// Reassigned on each paint: light green while isInEnvCheck is true, light grey otherwise.
        /// </summary>
        private SolidBrush solidBrush;

        /// <summary>
        /// True while the pointer is inside CheckEnvButtonRect; the paint handler reads it to pick
        /// the brush colour.
        /// </summary>
        private bool isInEnvCheck = false;
        /// <summary>
        /// Holds the result of the last checkIsRemove call made by StartUnInstall.
        /// </summary>
        private bool isRemove = false;
        private EnviromentCheck CheckEnv;
        private InstallForm Install;
        /// <summary>
        /// Latest uninstall worker. UnInstallMsi joins it, so the two package branches never
        /// uninstall at the same time.
        /// </summary>
        private Thread thread;
        /// <summary>
        /// Progress animation thread. StartUnInstall aborts any earlier one before starting a new
        /// one, and aborts it again after the cleanup steps.
        /// </summary>
        private Thread _progressThread;

        /// <summary>
        /// Static so the result outlives the form; it starts false and only ChecklEnvironment and
        /// StartUnInstall change it.
        /// </summary>
        private static bool isEnvChekced = false;
        /// <summary>
        /// 1 means the check passed and 0 means it failed; the start value 100, like any other
        /// value, shows no icon.
        /// </summary>
        private static int picNetType = 100;
        private static int picInstallType = 100;

        /// <summary>
        /// Install directories captured by linkLabelInstallPath_LinkClicked and passed to
        /// DeleteAllFileISDorU8InstallISD during the uninstall.
        /// </summary>
        private string isdintalldirisd = "";
        private string isdintalldiru8 = "";

        public EnviromentForm()
        {
            InitializeComponent();
            CheckEnv = new EnviromentCheck();
            // In this class Install is used only for isSuccessInstalled, isIsdRegeditExists and
            // GetStartUpPath.
            Install = new InstallForm(false);
            CheckForIllegalCrossThreadCalls= false;
            // The label is added to Controls before the progress bar, so it sits in front and
            // covers the bar until StartUnInstall hides it.
            labelHideProgressBar.Visible = true;
            linkLabelInstallPath.Visible = false;
            linkLabelNetFrameWork.Visible = false;
            // Restores icons and detail links from the static results of an earlier instance. For
            // example, picNetType 0 shows failed.ico and the details link. The fresh check below
            // then overwrites them.
            if (picNetType == 1)
                setPictures(pictureBoxNetFrameWork, 1);
            else if (picNetType == 0)
            { 
                setPictures(pictureBoxNetFrameWork, 0);
                linkLabelNetFrameWork.Visible = true;
            }
            else 
                setPictures(pictureBoxNetFrameWork, -1);

            if (picInstallType == 1)
                setPictures(pictureBoxInstalliSD, 1);
            else if (picInstallType == 0)
            {
                setPictures(pictureBoxInstalliSD, 0);
                linkLabelInstallPath.Visible = true;
            }
            else
                setPictures(pictureBoxInstalliSD, -1);
            // Runs synchronously in the constructor, so both checks finish before the form can be
            // shown.
            ChecklEnvironment();
        }
        /// <summary>
        /// True only when .NET 3.5 was found and no old install remains, by the last check or after
        /// a successful uninstall.
        /// </summary>
        public static bool EnvChecked() 
        {
            return isEnvChekced;
        }
        /// <summary>
        /// Loads success.ico for 1 and failed.ico for 0 from the application base directory. Any
        /// other type clears the image.
        /// </summary>
        private void setPictures(PictureBox pictureBox, int type)
        {
            string path = AppDomain.CurrentDomain.BaseDirectory;
            
            switch (type)
            {
                case 1:
                    pictureBox.Image = Image.FromFile(System.IO.Path.Combine(path, "success.ico"));
                    break;
                case 0:
                    pictureBox.Image = Image.FromFile(System.IO.Path.Combine(path, "failed.ico"));
                    break;
                default:
                    pictureBox.Image = null;
                    break;
            }
        }
        private void EnviromentForm_Paint(object sender, PaintEventArgs e)
        {
            Graphics graphics = e.Graphics;
            Pen pen1 = new Pen(Color.FromArgb(204, 204, 204), 2);
            Pen pen2 = new Pen(Color.FromArgb(204, 204, 204), 1);
            SolidBrush solidBrush1 = new SolidBrush(Color.Black);
            if(isInEnvCheck)
                solidBrush = new SolidBrush(Color.FromArgb(234, 251, 209));
            else 
                solidBrush = new SolidBrush(Color.FromArgb(243, 243, 243));
            StringFormat stringFormat = new StringFormat();
            stringFormat.LineAlignment = StringAlignment.Center;
            stringFormat.Alignment = StringAlignment.Center;
            // Border rectangle matching labelEnviroment's bounds, drawn with the 2 px grey pen.
            Rectangle rect1 = new Rectangle(labelEnviroment.Location.X, labelEnviroment.Location.Y,
                                            labelEnviroment.Width, labelEnviroment.Height);
            // With FormBorderStyle None the outer size equals the client size of 524x237, so the
            // rectangle starts at (400, 199).
            CheckEnvButtonRect = new Rectangle(Width - 124, Height - 38, 88, 25);
    
            graphics.DrawRectangle(pen1, rect1); 
        }
        private void EnviromentForm_MouseMove(object sender, MouseEventArgs e)
        {
            Point mousePoint = new Point(e.X, e.Y);
            // Both branches call Invalidate, so the form repaints on every mouse move.
            if (CheckEnvButtonRect.Contains(mousePoint))
            {
                isInEnvCheck = true;
                Invalidate();
            }
            else
            {
                isInEnvCheck = false;
                Invalidate();
            }
        }
        private void EnviromentForm_MouseClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Sets isEnvChekced from both checks. A missing .NET 3.5 clears the flag, and it stays
        /// false even if no old install is found.
        /// </summary>
        private void ChecklEnvironment()
        {
            if (CheckEnv.CheckNetFramework35())
            {
                setPictures(pictureBoxNetFrameWork, 1);
                picNetType = 1;
            }
            else
            {
                setPictures(pictureBoxNetFrameWork, 0);
                picNetType = 0;
                linkLabelNetFrameWork.Visible = true;
                isEnvChekced = false;
            }
           

            // Finding either install kind marks the check failed and shows the link that starts
            // the uninstall.
            if (CheckEnv.CheckInstalliSD(true) || CheckEnv.CheckInstalliSD(false))
            {
                setPictures(pictureBoxInstalliSD, 0);
                picInstallType = 0;
                linkLabelInstallPath.Visible = true;
                isEnvChekced = false;
            }
            else
            {
                setPictures(pictureBoxInstalliSD, 1);
                picInstallType = 1;
                linkLabelInstallPath.Visible = false;
                // Requires the .NET result as well. For example, with no old install but
                // picNetType 0, the flag stays false.
                isEnvChekced = picNetType == 1;
            }
          
        }

        private void linkLabelNetFrameWork_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The message names a setup-disc path and a download page for .NET Framework 3.5 SP1;
            // nothing is launched.
            string notice = "检测到未安装.NETFrameWorkSP1,请到下述路径完成安装\n\n"
                            + " 本地U8安装盘路径:" + @"\U8V12.1SETUP\3rdProgram\dotnetfx35.exe" + "\n\n"
                            + " 网络在线安装路径:http://www.microsoft.com/zh-cn/download/default.aspx "; 
            MessageBox.Show(notice, "iSD用友绿色服务桌面", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void linkLabelInstallPath_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Disabled so further clicks cannot queue another uninstall. Only UnInstallMsi's
            // branches where the GUID check fails enable it again.
            linkLabelInstallPath.Enabled = false;

            EnviromentCheck CheckEnvITemp = new EnviromentCheck();

            // Both directories are read before uninstalling, because StartUnInstall later deletes
            // the registry data they come from.
            isdintalldirisd = CheckEnvITemp.GetISDInstallISDDirectory();
            isdintalldiru8 = CheckEnvITemp.GetU8InstallISDGUID();

            // Runs off the UI thread, so the blocking Invoke calls in UnInstallMsi and
            // StartUnInstall can reach the UI thread while it stays free.
            ThreadPool.QueueUserWorkItem((_) => UnInstallMsi());
        }
        /// <summary>
        /// Handles the kind found by CheckInstalliSD(true) first, then the kind found by
        /// CheckInstalliSD(false). Each is uninstalled only if its product GUID is also detected.
        /// The StartUnInstall thread is joined, so the second branch starts only after the first,
        /// including any retry it triggered, has returned. The second branch counts as removed only
        /// if the product is gone and isIsdRegeditExists is false.
        /// </summary>
        public void UnInstallMsi()
        {
            //点击iSD用友绿色服务桌面详情时的操作
            if (CheckEnv.CheckInstalliSD(true))
            {
                if (CheckEnv.CheckInstalliSD("{8DE00D6E-7467-4286-A9DA-CC4FC3E02CF5}"))
                {
                    CheckForIllegalCrossThreadCalls = false;
                    thread = new Thread(new ThreadStart(() => StartUnInstall(() => !Install.isSuccessInstalled("{8DE00D6E-7467-4286-A9DA-CC4FC3E02CF5}"))));
                    thread.IsBackground = true;
                    thread.Start();
                    thread.Join();
                }
                else
                {
                    // Goes through Invoke because this code runs on a pool thread.
                    Invoke((MethodInvoker)delegate { linkLabelInstallPath.Enabled = true; });
                }
            }
            //点击U8+[11.1\12.0\12.1]服务桌面
            if (CheckEnv.CheckInstalliSD(false))
            {
                if (CheckEnv.CheckInstalliSD("{1AB35E03-F52A-4EBA-8002-F4FC3FE2788C}"))
                {
                    CheckForIllegalCrossThreadCalls = false;
                    thread = new Thread(new ThreadStart(() => StartUnInstall(() => !Install.isSuccessInstalled("{1AB35E03-F52A-4EBA-8002-F4FC3FE2788C}") && !Install.isIsdRegeditExists())));
                    thread.IsBackground = true;
                    thread.Start();
                    thread.Join();
                }
                else
                {
                    Invoke((MethodInvoker)delegate { linkLabelInstallPath.Enabled = true; });
                }
            }
        }
        public void StartUnInstall(System.Func<bool> checkIsRemove)
        {
            // Invoke blocks until the bar is shown and reset to the range 0 to 500.
            Invoke((MethodInvoker)delegate
            {
                labelHideProgressBar.Visible = false;
                progressBarUninstall.Visible = true;
                progressBarUninstall.Minimum = 0;
                progressBarUninstall.Maximum = 500;
                progressBarUninstall.Value = 0;
            });

            //模拟进度条的进度，虽然卸载不能获取真实进度，但是为了体验更舒服，所以这样做个进度条
            if (_progressThread != null) _progressThread.Abort();
            // 480 steps sleeping 10 ms for i 0 to 100, 50 ms for 101 to 200, 10 ms for 201 to 300
            // and 20 ms after that. That totals 1010 + 5000 + 1000 + 3580 ms, about 10.6 s. The
            // value tops out at 480 of 500, so the bar never looks full.
            _progressThread = new Thread(new ThreadStart(() =>
            {
                for (int i = 0; i < 480; i++)
                {
                    if (i <= 100)
                        Thread.Sleep(10);
                    else if (i > 100 && i <= 200)
                        Thread.Sleep(50);
                    else if (i > 200 && i <= 300)
                        Thread.Sleep(10);
                    else
                        Thread.Sleep(20);
                    // BeginInvoke queues the step without waiting for the UI thread.
                    BeginInvoke((MethodInvoker)delegate { progressBarUninstall.Value += 1; });
                }
            }));
            _progressThread.Start();

            //清除开始菜单的快捷方式
            DeleteHistoryShortInformation();
            EnviromentCheck checkEnv = new EnviromentCheck();
            // Cleanup runs in this order: MSI data, both product GUIDs whatever was detected,
            // registry entries, then the files in both stored directories.
            checkEnv.DeleteMsiInformationALL();//内部清理注册表

            checkEnv.UnInstallMsi("{1AB35E03-F52A-4EBA-8002-F4FC3FE2788C}");
            checkEnv.UnInstallMsi("{8DE00D6E-7467-4286-A9DA-CC4FC3E02CF5}");
            

            checkEnv.DeleteU8installISDRegister();
            checkEnv.DeleteISDRegister();
            checkEnv.DeleteRegisterISDorU8isd();
            // On a Retry these fields are not read again, so the directories captured at the first
            // click are reused.
            checkEnv.DeleteAllFileISDorU8InstallISD(isdintalldirisd);
            checkEnv.DeleteAllFileISDorU8InstallISD(isdintalldiru8);
            //删除桌面快捷方式
            string DesktopPath = System.Environment.GetEnvironmentVariable("ALLUSERSPROFILE");

            try
            {
                // The shortcut is looked for directly under ALLUSERSPROFILE. A failure is logged
                // and the method goes on.
                if (System.IO.File.Exists(DesktopPath + "\\iSD用友绿色服务桌面.lnk"))
                {
                    System.IO.File.SetAttributes(DesktopPath + "\\iSD用友绿色服务桌面.lnk", System.IO.FileAttributes.Normal);
                    System.IO.File.Delete(DesktopPath + "\\iSD用友绿色服务桌面.lnk");
                }
            }
            catch (Exception ex)
            {
                Logger.Error("[EnviromentForm] - StartUnInstall() - catch exception : " + ex.Message);
            }

            // The animation stops before checkIsRemove runs, so the bar freezes wherever it
            // reached.
            if (_progressThread != null) _progressThread.Abort();
            // The predicate comes from UnInstallMsi and decides success after all cleanup is done.
            isRemove = checkIsRemove();
            if (isRemove)
            {
                Invoke((MethodInvoker)delegate
                {
                    progressBarUninstall.Visible = false;
                    setPictures(pictureBoxInstalliSD, 1);
                    picInstallType = 1;
                    linkLabelInstallPath.Visible = false;
                    isEnvChekced = picNetType == 1;
                });
            }
            else
            {
                // Invoke is synchronous, so result is set before the Retry test below reads it.
                DialogResult result = DialogResult.None;
                Invoke((MethodInvoker)delegate
                {
                    progressBarUninstall.Visible = true;
                    setPictures(pictureBoxInstalliSD, 0);
                    picInstallType = 0;
                    linkLabelInstallPath.Visible = true;
                    isEnvChekced = false;
                    result = MessageBox.Show(this, "卸载失败", "iSD用友绿色服务桌面", MessageBoxButtons.RetryCancel, MessageBoxIcon.Error);
                });
                if (result == DialogResult.Retry)
                {
                    // A retry calls UnInstallMsi again on this same worker thread, nested inside
                    // the current call.
                    UnInstallMsi();
                }
            }
        }

        /// <summary>
        /// Deletes known Start-menu shortcut files under GetStartUpPath's 程序 folder, from three
        /// version subfolders and the product's own folder. The first exception stops the remaining
        /// deletions and is only logged.
        /// </summary>
        public void DeleteHistoryShortInformation()
        {
            try
            {
                if (System.IO.File.Exists(Install.GetStartUpPath() + "\\程序\\用友U8+V12.1\\iSD用友绿色服务桌面.lnk"))
                {
                    System.IO.File.Delete(Install.GetStartUpPath() + "\\程序\\用友U8+V12.1\\iSD用友绿色服务桌面.lnk");
                }
                if (System.IO.File.Exists(Install.GetStartUpPath() + "\\程序\\用友U8+V12.0\\iSD用友绿色服务桌面.lnk"))
                {
                    System.IO.File.Delete(Install.GetStartUpPath() + "\\程序\\用友U8+V12.0\\iSD用友绿色服务桌面.lnk");
                }
                if (System.IO.File.Exists(Install.GetStartUpPath() + "\\程序\\用友U8+V11.1\\iSD用友绿色服务桌面.lnk"))
                {
                    System.IO.File.Delete(Install.GetStartUpPath() + "\\程序\\用友U8+V11.1\\iSD用友绿色服务桌面.lnk");
                }
                if (System.IO.File.Exists(Install.GetStartUpPath() + "\\程序\\iSD用友绿色服务桌面\\iSD用友绿色服务桌面.lnk"))
                {
                    System.IO.File.Delete(Install.GetStartUpPath() + "\\程序\\iSD用友绿色服务桌面\\iSD用友绿色服务桌面.lnk");
                }
                if (System.IO.File.Exists(Install.GetStartUpPath() + "\\程序\\iSD用友绿色服务桌面\\卸载iSD用友绿色服务桌面.lnk"))
                {
                    System.IO.File.Delete(Install.GetStartUpPath() + "\\程序\\iSD用友绿色服务桌面\\卸载iSD用友绿色服务桌面.lnk");
                }
                string DesktopPath = System.Environment.GetEnvironmentVariable("ALLUSERSPROFILE");
                if (System.IO.Directory.Exists(DesktopPath + "\\iSD用友绿色服务桌面.lnk"))
                {
                    System.IO.Directory.Delete(DesktopPath + "\\iSD用友绿色服务桌面.lnk", true);
                }
            }
            catch (Exception ex)
            {
                Logger.Error("[EnviromentForm] - DeleteHistoryShortInformation() - catch exception : " + ex.Message);
            }
        }

    }
}
