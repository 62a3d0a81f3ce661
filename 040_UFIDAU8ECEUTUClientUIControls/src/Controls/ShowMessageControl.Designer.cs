namespace UFIDA.U8.ECE.UTU.Client.UI.Controls.Controls
{
    partial class ShowMessageControl
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShowMessageControl));
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.pickDate = new System.Windows.Forms.DateTimePicker();
            this.utuToolStripPage = new UFIDA.U8.ECE.UTU.Common.UIControls.Tool.UTUToolStrip(this.components);
            this.BtnLast = new System.Windows.Forms.ToolStripButton();
            this.BtnNext = new System.Windows.Forms.ToolStripButton();
            this.lblTotalPage = new System.Windows.Forms.ToolStripLabel();
            this.txtPage = new System.Windows.Forms.ToolStripTextBox();
            this.BtnPre = new System.Windows.Forms.ToolStripButton();
            this.BtnFirst = new System.Windows.Forms.ToolStripButton();
            this.BtnPickDate = new System.Windows.Forms.ToolStripButton();
            this.lblDate = new System.Windows.Forms.ToolStripLabel();
            this.pnlContent = new System.Windows.Forms.Panel();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.utuToolStrip1 = new UFIDA.U8.ECE.UTU.Common.UIControls.Tool.UTUToolStrip(this.components);
            this.BtnBack = new System.Windows.Forms.ToolStripButton();
            this.lblMessage = new System.Windows.Forms.Label();
            this.pnlBottom.SuspendLayout();
            this.utuToolStripPage.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.utuToolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.utuToolStripPage);
            this.pnlBottom.Controls.Add(this.pickDate);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 405);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Padding = new System.Windows.Forms.Padding(3, 0, 22, 0);
            this.pnlBottom.Size = new System.Drawing.Size(452, 31);
            this.pnlBottom.TabIndex = 1;
            // 
            // pickDate
            // 
            this.pickDate.Location = new System.Drawing.Point(4, 3);
            this.pickDate.Name = "pickDate";
            this.pickDate.Size = new System.Drawing.Size(1, 21);
            this.pickDate.TabIndex = 0;
            // 
            // utuToolStripPage
            // 
            this.utuToolStripPage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.utuToolStripPage.AutoSize = false;
            this.utuToolStripPage.Dock = System.Windows.Forms.DockStyle.None;
            this.utuToolStripPage.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.utuToolStripPage.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.BtnLast,
            this.BtnNext,
            this.lblTotalPage,
            this.txtPage,
            this.BtnPre,
            this.BtnFirst,
            this.BtnPickDate,
            this.lblDate});
            this.utuToolStripPage.Location = new System.Drawing.Point(3, 3);
            this.utuToolStripPage.Name = "utuToolStripPage";
            this.utuToolStripPage.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.utuToolStripPage.Size = new System.Drawing.Size(427, 25);
            this.utuToolStripPage.TabIndex = 1;
            this.utuToolStripPage.Text = "utuToolStrip1";
            // 
            // BtnLast
            // 
            this.BtnLast.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.BtnLast.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.BtnLast.Name = "BtnLast";
            this.BtnLast.Size = new System.Drawing.Size(23, 22);
            this.BtnLast.Text = "末页";
            // 
            // BtnNext
            // 
            this.BtnNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.BtnNext.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.BtnNext.Name = "BtnNext";
            this.BtnNext.Size = new System.Drawing.Size(23, 22);
            this.BtnNext.Text = "下页";
            // 
            // lblTotalPage
            // 
            this.lblTotalPage.Name = "lblTotalPage";
            this.lblTotalPage.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblTotalPage.Size = new System.Drawing.Size(17, 22);
            this.lblTotalPage.Text = "/0";
            // 
            // txtPage
            // 
            this.txtPage.Name = "txtPage";
            this.txtPage.Size = new System.Drawing.Size(45, 25);
            // 
            // BtnPre
            // 
            this.BtnPre.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.BtnPre.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.BtnPre.Name = "BtnPre";
            this.BtnPre.Size = new System.Drawing.Size(23, 22);
            this.BtnPre.Text = "上页";
            // 
            // BtnFirst
            // 
            this.BtnFirst.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.BtnFirst.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.BtnFirst.Name = "BtnFirst";
            this.BtnFirst.Size = new System.Drawing.Size(23, 22);
            this.BtnFirst.Text = "首页";
            // 
            // BtnPickDate
            // 
            this.BtnPickDate.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.BtnPickDate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.BtnPickDate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.BtnPickDate.Name = "BtnPickDate";
            this.BtnPickDate.Size = new System.Drawing.Size(23, 22);
            this.BtnPickDate.Text = "toolStripButton1";
            this.BtnPickDate.ToolTipText = "记录起始日期";
            // 
            // lblDate
            // 
            this.lblDate.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(95, 22);
            this.lblDate.Text = "toolStripLabel1";
            // 
            // pnlContent
            // 
            this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContent.Location = new System.Drawing.Point(0, 26);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new System.Drawing.Size(452, 379);
            this.pnlContent.TabIndex = 2;
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.utuToolStrip1);
            this.pnlTop.Controls.Add(this.lblMessage);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(452, 26);
            this.pnlTop.TabIndex = 3;
            // 
            // utuToolStrip1
            // 
            this.utuToolStrip1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.utuToolStrip1.BackColor = System.Drawing.Color.Transparent;
            this.utuToolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.utuToolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.utuToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.BtnBack});
            this.utuToolStrip1.Location = new System.Drawing.Point(400, 1);
            this.utuToolStrip1.Name = "utuToolStrip1";
            this.utuToolStrip1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.utuToolStrip1.Size = new System.Drawing.Size(52, 25);
            this.utuToolStrip1.TabIndex = 1;
            // 
            // BtnBack
            // 
            this.BtnBack.Image = ((System.Drawing.Image)(resources.GetObject("BtnBack.Image")));
            this.BtnBack.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.BtnBack.Name = "BtnBack";
            this.BtnBack.Size = new System.Drawing.Size(49, 22);
            this.BtnBack.Text = "返回";
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblMessage.Location = new System.Drawing.Point(1, 7);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(41, 12);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Text = "label1";
            // 
            // ShowMessageControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlContent);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlBottom);
            this.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Name = "ShowMessageControl";
            this.Size = new System.Drawing.Size(452, 436);
            this.pnlBottom.ResumeLayout(false);
            this.utuToolStripPage.ResumeLayout(false);
            this.utuToolStripPage.PerformLayout();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.utuToolStrip1.ResumeLayout(false);
            this.utuToolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Panel pnlContent;
        private UFIDA.U8.ECE.UTU.Common.UIControls.Tool.UTUToolStrip utuToolStripPage;
        private System.Windows.Forms.ToolStripButton BtnLast;
        private System.Windows.Forms.ToolStripButton BtnNext;
        private System.Windows.Forms.ToolStripLabel lblTotalPage;
        private System.Windows.Forms.ToolStripTextBox txtPage;
        private System.Windows.Forms.ToolStripButton BtnPre;
        private System.Windows.Forms.ToolStripButton BtnFirst;
        private System.Windows.Forms.ToolStripButton BtnPickDate;
        private System.Windows.Forms.ToolStripLabel lblDate;
        private System.Windows.Forms.Panel pnlTop;
        private UFIDA.U8.ECE.UTU.Common.UIControls.Tool.UTUToolStrip utuToolStrip1;
        private System.Windows.Forms.ToolStripButton BtnBack;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.DateTimePicker pickDate;
    }
}
