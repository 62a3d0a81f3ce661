namespace ServiceDesktop.Infrastructure.Shell
{
    partial class MiniForm
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.picHead = new System.Windows.Forms.PictureBox();
            this.btnExit = new System.Windows.Forms.Panel();
            this.autoDockManage1 = new ServiceDesktop.Controls.AutoDockManage(this.components);
            this.PagePanelEx = new System.Windows.Forms.Panel();
            this.panelMove = new System.Windows.Forms.Panel();
            this.btnNail = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picHead)).BeginInit();
            this.PagePanelEx.SuspendLayout();
            this.panelMove.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnNail)).BeginInit();
            this.SuspendLayout();
            // 
            // toolTip1
            // 
            this.toolTip1.AutomaticDelay = 100;
            this.toolTip1.AutoPopDelay = 2000;
            this.toolTip1.InitialDelay = 100;
            this.toolTip1.ReshowDelay = 100;
            // 
            // picHead
            // 
            this.picHead.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picHead.Image = global::ServiceDesktop.Infrastructure.Shell.Properties.Resources.UserInfo_Header_pic;
            this.picHead.Location = new System.Drawing.Point(13, 16);
            this.picHead.Margin = new System.Windows.Forms.Padding(0);
            this.picHead.Name = "picHead";
            this.picHead.Size = new System.Drawing.Size(55, 55);
            this.picHead.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picHead.TabIndex = 18;
            this.picHead.TabStop = false;
            this.picHead.Click += new System.EventHandler(this.picHead_Click);
            this.picHead.MouseEnter += new System.EventHandler(this.picHead_MouseEnter);
            // 
            // btnExit
            // 
            this.btnExit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExit.Location = new System.Drawing.Point(3, 454);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(70, 23);
            this.btnExit.TabIndex = 0;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            this.btnExit.Paint += new System.Windows.Forms.PaintEventHandler(this.btnExit_Paint);
            this.btnExit.MouseEnter += new System.EventHandler(this.btnExit_MouseEnter);
            this.btnExit.MouseLeave += new System.EventHandler(this.btnExit_MouseLeave);
            // 
            // autoDockManage1
            // 
            this.autoDockManage1.DockForm = null;
            // 
            // PagePanelEx
            // 
            this.PagePanelEx.BackColor = System.Drawing.Color.White;
            this.PagePanelEx.Controls.Add(this.btnExit);
            this.PagePanelEx.Location = new System.Drawing.Point(1, 79);
            this.PagePanelEx.Name = "PagePanelEx";
            this.PagePanelEx.Size = new System.Drawing.Size(78, 480);
            this.PagePanelEx.TabIndex = 19;
            // 
            // panelMove
            // 
            this.panelMove.BackColor = System.Drawing.Color.Transparent;
            this.panelMove.Controls.Add(this.btnNail);
            this.panelMove.Location = new System.Drawing.Point(0, 0);
            this.panelMove.Name = "panelMove";
            this.panelMove.Size = new System.Drawing.Size(80, 16);
            this.panelMove.TabIndex = 1;
            this.panelMove.MouseLeave += new System.EventHandler(this.panelMove_MouseLeave);
            // 
            // btnNail
            // 
            this.btnNail.BackColor = System.Drawing.Color.Transparent;
            this.btnNail.BackgroundImage = global::ServiceDesktop.Infrastructure.Shell.Properties.Resources.fix1;
            this.btnNail.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNail.Location = new System.Drawing.Point(63, 0);
            this.btnNail.Name = "btnNail";
            this.btnNail.Size = new System.Drawing.Size(16, 16);
            this.btnNail.TabIndex = 1;
            this.btnNail.TabStop = false;
            this.btnNail.Click += new System.EventHandler(this.btnNail_Click);
            this.btnNail.MouseEnter += new System.EventHandler(this.btnNail_MouseEnter);
            this.btnNail.MouseLeave += new System.EventHandler(this.btnNail_MouseLeave);
            // 
            // MiniForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(46, 163, 59);
            this.ClientSize = new System.Drawing.Size(80, 560);
            this.Controls.Add(this.panelMove);
            this.Controls.Add(this.PagePanelEx);
            this.Controls.Add(this.picHead);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "MiniForm";
            this.Text = "MiniForm";
            this.Load += new System.EventHandler(this.MiniForm_Load);
            this.SizeChanged += new System.EventHandler(this.MiniForm_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.picHead)).EndInit();
            this.PagePanelEx.ResumeLayout(false);
            this.panelMove.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnNail)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ServiceDesktop.Controls.AutoDockManage autoDockManage1;
        private System.Windows.Forms.PictureBox picHead;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Panel btnExit;
        private System.Windows.Forms.Panel PagePanelEx;
        private System.Windows.Forms.Panel panelMove;
        private System.Windows.Forms.PictureBox btnNail;
    }
}
