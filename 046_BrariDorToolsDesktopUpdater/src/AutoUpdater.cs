using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using ServiceDesktop;

namespace BrariDor.Tools.DesktopUpdater
{
    /// <summary>
    /// The update window that the desktop starts. Shown, it compares the desktop's UpdateList.xml
    /// with the update server's list and offers the newer version; with isAutoUpdate (the silent
    /// start, after IsNeedUpdate) it updates at once and closes. A failure is logged and told to the
    /// desktop window ("EndUpdate").
    /// </summary>
    public class AutoUpdater : Form
    {
        /// <summary>
        /// Update without asking, then close.
        /// </summary>
        public bool isAutoUpdate;

        protected XmlDocument serverList;
        private Version newVersion;
        private Exception checkError;

        public AutoUpdater()
        {
            InitializeComponent();
        }

        /// <summary>
        /// True if the server's list holds a newer version than the desktop's; false if not, or if
        /// either list can't be read (then logged).
        /// </summary>
        public bool IsNeedUpdate()
        {
            try
            {
                // Cleared so an error from an earlier check is not reported again.
                checkError = null;
                Version current = CommonClass.GetVersion(CommonClass.LoadList(PathConfig.UpdateList));
                // Shown before the server is asked, so the current version appears even when the
                // server list fails.
                lblVersion.Text = "当前版本：" + current;
                serverList = CommonClass.LoadList(UrlConfig.UpdateURL + CommonClass.UpdateListName);
                newVersion = CommonClass.GetVersion(serverList);
                // System.Version compares part by part: 1.2.10 is newer than 1.2.9.
                return newVersion > current;
            }
            catch (Exception ex)
            {
                checkError = ex;
                CommonClass.Log(ex);
                return false;
            }
        }

        protected override async void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The silent start skips the check here; IsNeedUpdate must have run first so
            // serverList and newVersion are set.
            if (isAutoUpdate)
            {
                await StartUpdate();
                return;
            }

            lblInfo.Text = "正在检查更新……";
            // Paints the label now, before the check blocks the UI thread.
            lblInfo.Refresh();
            if (IsNeedUpdate())
                ShowNewVersion();
            else if (checkError != null)
                Fail("检查更新失败：", checkError);
            else
                lblInfo.Text = "当前已是最新版本。";
        }

        protected virtual void ShowNewVersion()
        {
            lblInfo.Text = "发现新版本：" + newVersion;
            btnUpdate.Enabled = true;
        }

        private async void btnUpdate_Click(object sender, EventArgs e)
        {
            await StartUpdate();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private async Task StartUpdate()
        {
            btnUpdate.Enabled = false;
            lblInfo.Text = "正在更新到版本 " + newVersion + "……";
            try
            {
                string url = UrlConfig.UpdateURL;
                // Made on the UI thread so each report runs there; percent must stay within the
                // bar's 0–100 range.
                IProgress<int> progress = new Progress<int>(percent => progressBar.Value = percent);
                await Task.Run(() => CommonClass.Update(url, serverList, PathConfig.StartupPath, progress));
                lblVersion.Text = "当前版本：" + newVersion;
                lblInfo.Text = "更新完成。";
                // The silent window closes here only on success; on failure Fail closes it.
                if (isAutoUpdate)
                    Close();
            }
            catch (Exception ex)
            {
                CommonClass.Log(ex);
                Fail("更新失败：", ex);
            }
        }

        private void Fail(string text, Exception ex)
        {
            lblInfo.Text = text + ex.Message;
            MessageHelper.SendMessage("iSD用友绿色服务桌面", "EndUpdate");
            if (isAutoUpdate)
                Close();
        }

        private void InitializeComponent()
        {
            this.lblVersion = new Label();
            this.lblInfo = new Label();
            this.progressBar = new ProgressBar();
            this.btnUpdate = new Button();
            this.btnClose = new Button();
            this.SuspendLayout();
            // 
            // lblVersion
            // 
            this.lblVersion.Location = new Point(20, 20);
            this.lblVersion.Size = new Size(380, 20);
            this.lblVersion.Text = "当前版本：";
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new Point(20, 45);
            this.lblInfo.Size = new Size(380, 40);
            // 
            // progressBar
            // 
            this.progressBar.Location = new Point(20, 90);
            this.progressBar.Size = new Size(380, 20);
            // 
            // btnUpdate
            // 
            this.btnUpdate.Enabled = false;
            this.btnUpdate.Location = new Point(220, 125);
            this.btnUpdate.Size = new Size(85, 25);
            this.btnUpdate.Text = "立即更新";
            this.btnUpdate.Click += new EventHandler(this.btnUpdate_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new Point(315, 125);
            this.btnClose.Size = new Size(85, 25);
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // AutoUpdater
            // 
            this.ClientSize = new Size(420, 165);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "U8服务桌面 - 检查更新";
            this.ResumeLayout(false);
        }

        protected Label lblVersion;
        protected Label lblInfo;
        private ProgressBar progressBar;
        private Button btnUpdate;
        private Button btnClose;
    }
}
