using System.Windows.Forms;

namespace iSDInstallShell
{
    /// <summary>
    /// Page 6 of the wizard: the install failed. msiexec's log lies beside the installer.
    /// </summary>
    public class ErrorForm : Form
    {
        private Label labelNotice;
        private Label labelError;

        public ErrorForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The log name in this message must match the file msiexec writes beside the installer.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelNotice = new System.Windows.Forms.Label();
            this.labelError = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelNotice
            // 
            this.labelNotice.AutoSize = true;
            this.labelNotice.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelNotice.ForeColor = System.Drawing.Color.Red;
            this.labelNotice.Location = new System.Drawing.Point(35, 9);
            this.labelNotice.Name = "labelNotice";
            this.labelNotice.Text = "安装失败";
            // 
            // labelError
            // 
            this.labelError.Location = new System.Drawing.Point(36, 60);
            this.labelError.Name = "labelError";
            this.labelError.Size = new System.Drawing.Size(450, 60);
            this.labelError.Text = "iSD用友绿色服务桌面未能安装。请查看安装程序目录下的安装日志 isdinstall.log，关闭杀毒软件和U8后重新运行安装程序。";
            // 
            // ErrorForm
            // 
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(524, 237);
            this.ForeColor = System.Drawing.Color.Black;
            this.Controls.Add(this.labelError);
            this.Controls.Add(this.labelNotice);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ErrorForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
