/*
 * Shows a read-only agreement text with agree and disagree radio buttons, and returns the user's
 * choice through IsAgree. The next button starts disabled with the disagree option checked. Each
 * radio's CheckedChanged handler switches the button on or off. Clicking next while agree is
 * checked sets IsAgree and copies it into the static DownProgress.IsAgree before the form closes.
 * Cancel closes the form without touching either flag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace UFIDA.SolroVan.SearchAndDownSpLib
{ 
    public class AgreementForm : Form
    {
        private const int WM_SETFOCUS = 0x0007;
        private const int WM_LBUTTONDOWN = 0x0201;   //按下鼠标左键
        private const int WM_LBUTTONUP = 0x0202;     //释放鼠标左键
        private const int WM_LBUTTONDBLCLK = 0x0203; //双击鼠标左键
        private const int WM_RBUTTONDOWN = 0x0204; //按下鼠标右键
        private const int WM_RBUTTONUP = 0x0205; //释放鼠标右键
        private const int WM_RBUTTONDBLCLK = 0x0206; //双击鼠标右键
        private const int WM_KEYDOWN = 0x0100;     //按下按键
        private const int WM_KEYUP = 0x0101; //释放按键
        private System.Windows.Forms.RichTextBox richTextBoxAgreement;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.RadioButton radioAgree;
        private System.Windows.Forms.RadioButton radioUnAgree;
        public bool IsAgree
        {
            get { return _IsAgree; }
            set { _IsAgree = value; }
        }
        /// <summary>
        /// Starts false, so any way of closing other than next with agree checked leaves IsAgree
        /// false.
        /// </summary>
        private bool _IsAgree = false;
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// InitializeComponent must run first, because the text box is only created there.
        /// </summary>
        public AgreementForm()
        {
            InitializeComponent();
            this.Cursor = Cursors.Arrow;
            // Read-only keeps the loaded agreement text from being edited; the text itself comes
            // from the form's resources.
            this.richTextBoxAgreement.ReadOnly = true;
            this.richTextBoxAgreement.ForeColor = Color.FromArgb(51, 51, 51);
            this.richTextBoxAgreement.BackColor = Color.White;
        }

        /// <summary>
        /// On every mouse move over the agreement text, the form's cursor is reset to the arrow.
        /// </summary>
        private void richTextBoxAgreement_MouseMove(object sender, MouseEventArgs e)
        {
            this.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// The flag is only ever raised here, never cleared, and the form closes whether or not
        /// agree is checked.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (this.radioAgree.Checked)
            {
                this._IsAgree = true;
                // DownProgress.IsAgree is static, so the answer outlives this form instance.
                DownProgress.IsAgree = IsAgree;
            }
            this.Close();
        }

        /// <summary>
        /// Closes without setting IsAgree, so callers read false.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void richTextBoxAgreement_TextChanged(object sender, EventArgs e)
        {
            
        }

        private void radioAgree_CheckedChanged(object sender, EventArgs e)
        {
            // Enables next whenever the agree option's checked state changes.
            button1.Enabled = true;
        }

        private void radioUnAgree_CheckedChanged(object sender, EventArgs e)
        {
            // Disables next whenever the disagree option's checked state changes, so the last
            // handler to run decides the button's state.
            button1.Enabled = false;
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed when it was created and the call comes from Dispose()
            // rather than a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AgreementForm));
            this.richTextBoxAgreement = new System.Windows.Forms.RichTextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.radioAgree = new System.Windows.Forms.RadioButton();
            this.radioUnAgree = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // richTextBoxAgreement
            // 
            this.richTextBoxAgreement.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.richTextBoxAgreement.Location = new System.Drawing.Point(12, 12);
            this.richTextBoxAgreement.Name = "richTextBoxAgreement";
            this.richTextBoxAgreement.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.richTextBoxAgreement.Size = new System.Drawing.Size(563, 215);
            this.richTextBoxAgreement.TabIndex = 0;
            this.richTextBoxAgreement.Text = resources.GetString("richTextBoxAgreement.Text");
            this.richTextBoxAgreement.TextChanged += new System.EventHandler(this.richTextBoxAgreement_TextChanged);
            this.richTextBoxAgreement.MouseMove += new System.Windows.Forms.MouseEventHandler(this.richTextBoxAgreement_MouseMove);
            // 
            // button1
            // 
            this.button1.BackgroundImage = global::UFIDA.SolroVan.SearchAndDownSpLib.Properties.Resources.BackgroundImage;
            this.button1.Enabled = false;
            this.button1.Location = new System.Drawing.Point(151, 299);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(116, 25);
            this.button1.TabIndex = 1;
            this.button1.Text = "下一步";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.BackgroundImage = global::UFIDA.SolroVan.SearchAndDownSpLib.Properties.Resources.BackgroundImage;
            this.button2.Location = new System.Drawing.Point(326, 299);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(116, 25);
            this.button2.TabIndex = 2;
            this.button2.Text = "取消";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // radioAgree
            // 
            this.radioAgree.AutoSize = true;
            this.radioAgree.BackgroundImage = global::UFIDA.SolroVan.SearchAndDownSpLib.Properties.Resources.BackgroundImage;
            this.radioAgree.Location = new System.Drawing.Point(120, 242);
            this.radioAgree.Name = "radioAgree";
            this.radioAgree.Size = new System.Drawing.Size(131, 16);
            this.radioAgree.TabIndex = 3;
            this.radioAgree.Text = "我同意使用许可协议";
            this.radioAgree.UseVisualStyleBackColor = true;
            this.radioAgree.CheckedChanged += new System.EventHandler(this.radioAgree_CheckedChanged);
            // 
            // radioUnAgree
            // 
            this.radioUnAgree.AutoSize = true;
            this.radioUnAgree.BackgroundImage = global::UFIDA.SolroVan.SearchAndDownSpLib.Properties.Resources.BackgroundImage;
            this.radioUnAgree.Checked = true;
            this.radioUnAgree.Location = new System.Drawing.Point(120, 270);
            this.radioUnAgree.Name = "radioUnAgree";
            this.radioUnAgree.Size = new System.Drawing.Size(143, 16);
            this.radioUnAgree.TabIndex = 4;
            this.radioUnAgree.TabStop = true;
            this.radioUnAgree.Text = "我不同意使用许可协议";
            this.radioUnAgree.UseVisualStyleBackColor = true;
            this.radioUnAgree.CheckedChanged += new System.EventHandler(this.radioUnAgree_CheckedChanged);
            // 
            // AgreementForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Gray;
            this.BackgroundImage = global::UFIDA.SolroVan.SearchAndDownSpLib.Properties.Resources.BackgroundImage;
            this.ClientSize = new System.Drawing.Size(587, 334);
            this.Controls.Add(this.radioUnAgree);
            this.Controls.Add(this.radioAgree);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.richTextBoxAgreement);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AgreementForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
