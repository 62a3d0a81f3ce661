namespace UFIDA.U8.ECE.UTU.Client.UI.Controls.Chat
{
    partial class DocTabSplitterControl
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocTabSplitterControl));
            this.panel1 = new System.Windows.Forms.Panel();
            this.utuToolStrip1 = new UFIDA.U8.ECE.UTU.Common.UIControls.Tool.UTUToolStrip(this.components);
            this.btnAddUser = new System.Windows.Forms.ToolStripButton();
            this.btnPushoff = new System.Windows.Forms.ToolStripButton();
            this.label1 = new System.Windows.Forms.Label();
            this.btnSplite = new System.Windows.Forms.PictureBox();
            this.btnShowChatForm = new System.Windows.Forms.ToolStripButton();
            this.panel1.SuspendLayout();
            this.utuToolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSplite)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.utuToolStrip1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(302, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(58, 25);
            this.panel1.TabIndex = 0;
            // 
            // utuToolStrip1
            // 
            this.utuToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnShowChatForm,
            this.btnAddUser,
            this.btnPushoff});
            this.utuToolStrip1.Location = new System.Drawing.Point(0, 0);
            this.utuToolStrip1.Name = "utuToolStrip1";
            this.utuToolStrip1.Size = new System.Drawing.Size(58, 25);
            this.utuToolStrip1.TabIndex = 0;
            this.utuToolStrip1.Text = "utuToolStrip1";
            // 
            // btnAddUser
            // 
            this.btnAddUser.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnAddUser.Image = ((System.Drawing.Image)(resources.GetObject("btnAddUser.Image")));
            this.btnAddUser.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddUser.Name = "btnAddUser";
            this.btnAddUser.Size = new System.Drawing.Size(23, 20);
            this.btnAddUser.Text = "添加联系人";
            this.btnAddUser.Click += new System.EventHandler(this.btnAddUser_Click);
            // 
            // btnPushoff
            // 
            this.btnPushoff.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPushoff.Image = ((System.Drawing.Image)(resources.GetObject("btnPushoff.Image")));
            this.btnPushoff.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPushoff.Name = "btnPushoff";
            this.btnPushoff.Size = new System.Drawing.Size(23, 20);
            this.btnPushoff.Text = "退出讨论组";
            this.btnPushoff.Click += new System.EventHandler(this.btnPushoff_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(9, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "讨论成员";
            // 
            // btnSplite
            // 
            this.btnSplite.BackColor = System.Drawing.Color.Transparent;
            this.btnSplite.Location = new System.Drawing.Point(171, 5);
            this.btnSplite.Name = "btnSplite";
            this.btnSplite.Size = new System.Drawing.Size(40, 17);
            this.btnSplite.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnSplite.TabIndex = 2;
            this.btnSplite.TabStop = false;
            this.btnSplite.Click += new System.EventHandler(this.btnSplite_Click);
            // 
            // btnShowChatForm
            // 
            this.btnShowChatForm.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnShowChatForm.Image = ((System.Drawing.Image)(resources.GetObject("btnShowChatForm.Image")));
            this.btnShowChatForm.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnShowChatForm.Name = "btnShowChatForm";
            this.btnShowChatForm.Size = new System.Drawing.Size(23, 22);
            this.btnShowChatForm.Text = "发起单据讨论";
            this.btnShowChatForm.Click += new System.EventHandler(this.btnShowChatForm_Click);
            // 
            // DocTabSplitterControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnSplite);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel1);
            this.Name = "DocTabSplitterControl";
            this.Size = new System.Drawing.Size(360, 25);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.utuToolStrip1.ResumeLayout(false);
            this.utuToolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSplite)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private UFIDA.U8.ECE.UTU.Common.UIControls.Tool.UTUToolStrip utuToolStrip1;
        private System.Windows.Forms.ToolStripButton btnAddUser;
        private System.Windows.Forms.ToolStripButton btnPushoff;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox btnSplite;
        private System.Windows.Forms.ToolStripButton btnShowChatForm;
    }
}
