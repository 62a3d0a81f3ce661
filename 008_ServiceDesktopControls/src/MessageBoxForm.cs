/*
 * A message dialog built on FormBaseEx. A white panel, docked under a 30-pixel top padding, holds
 * a centred message label that ellipsises long text. The three-argument constructor adds
 * SimpleButtons for OK, OK/Cancel or Yes/No. All buttons share one click handler that maps the
 * button's Name to a DialogResult and closes the form, so the caller reads DialogResult once the
 * form has closed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ServiceDesktop.Controls
{
    public class MessageBoxForm : FormBaseEx
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private IContainer components = null;
        private Label lblMsg;
        private Panel panel1;

        /// <summary>
        /// Adds no buttons; the caption replaces the default title "提示" only when it is non-empty.
        /// </summary>
        public MessageBoxForm(string msg, string caption)
        {
            InitializeComponent();
            lblMsg.Text = msg;
            if (!string.IsNullOrEmpty(caption))
                this.Text = caption;
        }
        public MessageBoxForm(string msg, MessageBoxButtons buttons, string caption)
        {
            InitializeComponent();
            lblMsg.Text = msg;
            if (!string.IsNullOrEmpty(caption))
                this.Text = caption;

            // DialogResult is preset to OK, Cancel or No to match the button set. Any other
            // MessageBoxButtons value adds no button and leaves DialogResult as it was.
            if (buttons == MessageBoxButtons.OK)
            {
                DialogResult = DialogResult.OK;
                SimpleButton btn = new SimpleButton();
                btn.Font = new Font("微软雅黑", 12, GraphicsUnit.Pixel);
                btn.Height = 23;
                btn.Width = 70;
                btn.Texts = "确定";
                // btnDefault_Click switches on this Name, so it must match one of its case labels.
                btn.Name = "btn_OK";
                btn.Left = 255;
                btn.Top = 142;
                btn.Click += btnDefault_Click;
                this.panel1.Controls.Add(btn);
            }
            else if (buttons == MessageBoxButtons.OKCancel)
            {
                DialogResult = DialogResult.Cancel;

                SimpleButton btn = new SimpleButton();
                btn.Font = new Font("微软雅黑", 12, GraphicsUnit.Pixel);
                btn.Height = 23;
                btn.Width = 70;
                btn.Texts = "确定";
                // Two-button layouts place the buttons at x = 170 and x = 255, each 70 wide. That
                // leaves a 15-pixel gap between them, and the second ends at 325 inside the
                // 338-wide panel.
                btn.Left = 170;
                btn.Top = 142;
                btn.Name = "btn_OK";
                btn.Click += btnDefault_Click;
                this.panel1.Controls.Add(btn);

                btn = new SimpleButton();
                btn.Font = new Font("微软雅黑", 12, GraphicsUnit.Pixel);
                btn.Height = 23;
                btn.Width = 70;
                btn.Texts = "取消";
                btn.Left = 255;
                btn.Top = 142;
                btn.Name = "btn_Cancel";
                btn.Click += btnDefault_Click;
                this.panel1.Controls.Add(btn);
            }
            else if (buttons == MessageBoxButtons.YesNo)
            {
                DialogResult = DialogResult.No;

                SimpleButton btn = new SimpleButton();
                btn.Font = new Font("微软雅黑", 12, GraphicsUnit.Pixel);
                btn.Height = 23;
                btn.Width = 70;
                btn.Texts = "是";
                btn.Left = 170;
                btn.Top = 142;
                btn.Name = "btn_Yes";
                btn.Click += btnDefault_Click;
                this.panel1.Controls.Add(btn);

                btn = new SimpleButton();
                btn.Font = new Font("微软雅黑", 12, GraphicsUnit.Pixel);
                btn.Texts = "否";
                btn.Left = 255;
                btn.Top = 142;
                btn.Height = 23;
                btn.Width = 70;
                btn.Name = "btn_No";
                btn.Click += btnDefault_Click;
                this.panel1.Controls.Add(btn);
            }
        }

        private void MessageBoxForm_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// A sender whose Name matches no case keeps the preset DialogResult. The form closes in
        /// every case, including when sender is not a Control.
        /// </summary>
        private void btnDefault_Click(object sender, EventArgs e)
        {
            if (sender is Control)
            {
                string name = ((Control)sender).Name;
                switch (name)
                {
                    case "btn_OK":
                        DialogResult = DialogResult.OK;
                        break;
                    case "btn_Cancel":
                        DialogResult = DialogResult.Cancel;
                        break;
                    case "btn_Yes":
                        DialogResult = DialogResult.Yes;
                        break;
                    case "btn_No":
                        DialogResult = DialogResult.No;
                        break;
                    default:
                        break;
                }
            }
            this.Close();
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblMsg = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            this.lblMsg.AutoEllipsis = true;
            this.lblMsg.BackColor = System.Drawing.Color.Transparent;
            this.lblMsg.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblMsg.Location = new System.Drawing.Point(32, 26);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(270, 95);
            this.lblMsg.TabIndex = 24;
            this.lblMsg.Text = "Message";
            this.lblMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.lblMsg);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 30);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(338, 172);
            this.panel1.TabIndex = 25;
            // 
            // MessageBoxForm
            // 
            this.ClientSize = new System.Drawing.Size(338, 202);
            this.Controls.Add(this.panel1);
            this.Name = "MessageBoxForm";
            this.Padding = new System.Windows.Forms.Padding(0, 30, 0, 0);
            this.ShowInTaskbar = false;
            this.Text = "提示";
            this.Load += new System.EventHandler(this.MessageBoxForm_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
