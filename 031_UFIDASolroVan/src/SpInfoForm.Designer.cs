using System;
using System.Windows.Forms;

namespace UFIDA.SolroVan
{
    partial class SpInfoForm
    {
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.picVerticalLine = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.mainPanel = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.picVerticalLine)).BeginInit();
            this.panel1.SuspendLayout();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // picVerticalLine
            // 
            this.picVerticalLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.picVerticalLine.Dock = System.Windows.Forms.DockStyle.Right;
            this.picVerticalLine.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.picVerticalLine.Location = new System.Drawing.Point(159, 0);
            this.picVerticalLine.Name = "picVerticalLine";
            this.picVerticalLine.Size = new System.Drawing.Size(1, 569);
            this.picVerticalLine.TabIndex = 0;
            this.picVerticalLine.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.panel1.Controls.Add(this.picVerticalLine);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(160, 569);
            this.panel1.TabIndex = 26;
            // 
            // pnlMain
            // 
            this.pnlMain.Location = new System.Drawing.Point(175, 15);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(708, 502);
            this.pnlMain.TabIndex = 25;
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.panel1);
            this.mainPanel.Controls.Add(this.pnlMain);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(898, 532);
            this.mainPanel.TabIndex = 27;
            // 
            // SpInfoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(898, 532);
            this.Controls.Add(this.mainPanel);
            this.Name = "SpInfoForm";
            this.Text = "补丁安装信息";
            this.Load += new System.EventHandler(this.SpInfoForm_Load);
            this.Controls.SetChildIndex(this.mainPanel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.picVerticalLine)).EndInit();
            this.panel1.ResumeLayout(false);
            this.mainPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private PictureBox picVerticalLine;
        private Panel panel1;
        public Panel pnlMain;
        private Panel mainPanel;

    }
}
