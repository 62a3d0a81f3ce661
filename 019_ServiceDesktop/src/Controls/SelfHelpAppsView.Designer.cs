namespace ServiceDesktop.Controls
{
    partial class SelfHelpAppsView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.pnlApps = new System.Windows.Forms.Panel();
            this.pnlMoreDownload = new System.Windows.Forms.Panel();
            this.btnMoreDownload = new CommandLabel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pnlRemove = new BorderedPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlFullMsg = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.picFullMsg = new System.Windows.Forms.PictureBox();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlApps.SuspendLayout();
            this.pnlMoreDownload.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pnlRemove.SuspendLayout();
            this.pnlFullMsg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picFullMsg)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlApps
            // 
            this.pnlApps.Controls.Add(this.pnlMoreDownload);
            this.pnlApps.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlApps.Location = new System.Drawing.Point(0, 0);
            this.pnlApps.Name = "pnlApps";
            this.pnlApps.Padding = new System.Windows.Forms.Padding(40, 20, 40, 0);
            this.pnlApps.Size = new System.Drawing.Size(820, 441);
            this.pnlApps.TabIndex = 1;
            // 
            // pnlMoreDownload
            // 
            this.pnlMoreDownload.Controls.Add(this.btnMoreDownload);
            this.pnlMoreDownload.Controls.Add(this.pictureBox1);
            this.pnlMoreDownload.Location = new System.Drawing.Point(686, 419);
            this.pnlMoreDownload.Name = "pnlMoreDownload";
            this.pnlMoreDownload.Size = new System.Drawing.Size(105, 21);
            this.pnlMoreDownload.TabIndex = 0;
            // 
            // btnMoreDownload
            // 
            this.btnMoreDownload.AutoSize = true;
            this.btnMoreDownload.Command = null;
            this.btnMoreDownload.CommandParameter = null;
            this.btnMoreDownload.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMoreDownload.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnMoreDownload.ForeColor = System.Drawing.Color.FromArgb(34, 148, 229);
            this.btnMoreDownload.Location = new System.Drawing.Point(20, 0);
            this.btnMoreDownload.MouseOverColor = System.Drawing.Color.FromArgb(101, 173, 234);
            this.btnMoreDownload.Name = "btnMoreDownload";
            this.btnMoreDownload.NormalColor = System.Drawing.Color.FromArgb(34, 148, 229);
            this.btnMoreDownload.Size = new System.Drawing.Size(80, 17);
            this.btnMoreDownload.TabIndex = 1;
            this.btnMoreDownload.TabStop = true;
            this.btnMoreDownload.Text = "更多工具下载";
            this.btnMoreDownload.Click += new System.EventHandler(this.btnMoreDownload_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ServiceDesktop.MainWorkbench.Properties.Resources.icon_download;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // pnlRemove
            // 
            this.pnlRemove.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlRemove.BorderColor = System.Drawing.Color.FromArgb(218, 218, 218);
            this.pnlRemove.BorderThickness = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.pnlRemove.Controls.Add(this.label1);
            this.pnlRemove.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlRemove.Location = new System.Drawing.Point(0, 441);
            this.pnlRemove.Name = "pnlRemove";
            this.pnlRemove.Padding = new System.Windows.Forms.Padding(1);
            this.pnlRemove.Size = new System.Drawing.Size(820, 90);
            this.pnlRemove.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label1.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.label1.Location = new System.Drawing.Point(1, 1);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(818, 22);
            this.label1.TabIndex = 0;
            this.label1.Text = "首页上的常用自助服务";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // pnlFullMsg
            // 
            this.pnlFullMsg.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlFullMsg.Controls.Add(this.label2);
            this.pnlFullMsg.Controls.Add(this.picFullMsg);
            this.pnlFullMsg.Location = new System.Drawing.Point(14, 429);
            this.pnlFullMsg.Name = "pnlFullMsg";
            this.pnlFullMsg.Size = new System.Drawing.Size(330, 31);
            this.pnlFullMsg.TabIndex = 1;
            this.pnlFullMsg.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.FromArgb(253, 244, 216);
            this.label2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label2.ForeColor = System.Drawing.Color.FromArgb(255, 51, 0);
            this.label2.Location = new System.Drawing.Point(6, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(317, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "首页上的常用自助服务已满，请先删除部分功能后再添加。";
            // 
            // picFullMsg
            // 
            this.picFullMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picFullMsg.Image = ServiceDesktop.MainWorkbench.Properties.Resources.message_bg;
            this.picFullMsg.Location = new System.Drawing.Point(0, 0);
            this.picFullMsg.Name = "picFullMsg";
            this.picFullMsg.Size = new System.Drawing.Size(330, 31);
            this.picFullMsg.TabIndex = 0;
            this.picFullMsg.TabStop = false;
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlFullMsg);
            this.pnlMain.Controls.Add(this.pnlApps);
            this.pnlMain.Controls.Add(this.pnlRemove);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(820, 531);
            this.pnlMain.TabIndex = 3;
            // 
            // SelfHelpAppsView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnlMain);
            this.Name = "SelfHelpAppsView";
            this.Size = new System.Drawing.Size(820, 531);
            this.pnlApps.ResumeLayout(false);
            this.pnlMoreDownload.ResumeLayout(false);
            this.pnlMoreDownload.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pnlRemove.ResumeLayout(false);
            this.pnlFullMsg.ResumeLayout(false);
            this.pnlFullMsg.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picFullMsg)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlApps;
        private BorderedPanel pnlRemove;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlFullMsg;
        private System.Windows.Forms.PictureBox picFullMsg;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Panel pnlMoreDownload;
        private System.Windows.Forms.PictureBox pictureBox1;
        private CommandLabel btnMoreDownload;
    }
}
