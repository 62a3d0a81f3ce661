using System.Windows.Forms;

namespace iSDInstallShell
{
    /// <summary>
    /// Page 1 of the wizard: the licence agreement. Consent is the "我已阅读并同意" box of iSDMainForm,
    /// which keeps the next button disabled while it is unticked.
    /// </summary>
    public class AgreementForm : Form
    {
        private Label labelNotice;
        private RichTextBox richTextBoxAgreement;

        public AgreementForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The text set here is the whole agreement the page shows. The box is read-only, so users
        /// cannot edit it.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelNotice = new System.Windows.Forms.Label();
            this.richTextBoxAgreement = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // labelNotice
            // 
            this.labelNotice.AutoSize = true;
            this.labelNotice.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelNotice.Location = new System.Drawing.Point(35, 9);
            this.labelNotice.Name = "labelNotice";
            this.labelNotice.Text = "许可协议";
            // 
            // richTextBoxAgreement
            // 
            this.richTextBoxAgreement.BackColor = System.Drawing.Color.White;
            this.richTextBoxAgreement.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.richTextBoxAgreement.Location = new System.Drawing.Point(36, 34);
            this.richTextBoxAgreement.Name = "richTextBoxAgreement";
            this.richTextBoxAgreement.ReadOnly = true;
            this.richTextBoxAgreement.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.richTextBoxAgreement.Size = new System.Drawing.Size(450, 190);
            this.richTextBoxAgreement.Text = "iSD用友绿色服务桌面 最终用户许可协议\n\n"
                + "请在安装前仔细阅读本协议。勾选下方的“我已阅读并同意”并继续安装，即表示您接受本协议的全部条款；"
                + "如不同意，请取消安装。";
            // 
            // AgreementForm
            // 
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(524, 237);
            this.ForeColor = System.Drawing.Color.Black;
            this.Controls.Add(this.richTextBoxAgreement);
            this.Controls.Add(this.labelNotice);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "AgreementForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
