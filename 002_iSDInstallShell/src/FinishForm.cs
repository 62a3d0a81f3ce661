using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using ServiceDesktop.Log;

namespace iSDInstallShell
{
    /// <summary>
    /// Page 5 of the wizard: the install succeeded. FinishInstall runs when the finish button is
    /// pressed and starts the installed desktop if the box is ticked.
    /// </summary>
    public class FinishForm : Form
    {
        private Label labelNotice;
        private Label labelFinish;
        private CheckBox checkBoxRun;

        public FinishForm()
        {
            InitializeComponent();
        }

        public void FinishInstall()
        {
            // The box starts ticked, so the desktop launches unless the user clears it.
            if (!checkBoxRun.Checked) return;
            try
            {
                // The exe path is resolved at finish time from the folder EnviromentCheck reports.
                Process.Start(Path.Combine(new EnviromentCheck().GetISDInstallISDDirectory(), "BrariDor.exe"));
            }
            catch (Exception ex)
            {
                // A failed launch is only logged, and the wizard still finishes.
                Logger.Error("[FinishForm] - FinishInstall() - catch exception " + ex.Message);
            }
        }

        private void InitializeComponent()
        {
            this.labelNotice = new System.Windows.Forms.Label();
            this.labelFinish = new System.Windows.Forms.Label();
            this.checkBoxRun = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // labelNotice
            // 
            this.labelNotice.AutoSize = true;
            this.labelNotice.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelNotice.Location = new System.Drawing.Point(35, 9);
            this.labelNotice.Name = "labelNotice";
            this.labelNotice.Text = "安装完成";
            // 
            // labelFinish
            // 
            this.labelFinish.AutoSize = true;
            this.labelFinish.Location = new System.Drawing.Point(36, 60);
            this.labelFinish.Name = "labelFinish";
            this.labelFinish.Text = "iSD用友绿色服务桌面已成功安装。单击“完成”退出安装向导。";
            // 
            // checkBoxRun
            // 
            this.checkBoxRun.AutoSize = true;
            this.checkBoxRun.Checked = true;
            this.checkBoxRun.Location = new System.Drawing.Point(38, 100);
            this.checkBoxRun.Name = "checkBoxRun";
            this.checkBoxRun.Text = "运行iSD用友绿色服务桌面";
            // 
            // FinishForm
            // 
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(524, 237);
            this.ForeColor = System.Drawing.Color.Black;
            this.Controls.Add(this.checkBoxRun);
            this.Controls.Add(this.labelFinish);
            this.Controls.Add(this.labelNotice);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FinishForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
