namespace UFIDA.U8.ECE.UTU.Client.UI.Controls.Controls
{
    partial class UTUToolBarItem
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

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UTUToolBarItem));
            this.panelMain = new System.Windows.Forms.Panel();
            this.lblText = new System.Windows.Forms.Label();
            this.picImage = new System.Windows.Forms.PictureBox();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).BeginInit();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.lblText);
            this.panelMain.Controls.Add(this.picImage);
            resources.ApplyResources(this.panelMain, "panelMain");
            this.panelMain.Name = "panelMain";
            this.panelMain.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
            this.panelMain.MouseEnter += new System.EventHandler(this.OnMouseEnter);
            this.panelMain.MouseLeave += new System.EventHandler(this.OnMouseLeave);
            // 
            // lblText
            // 
            resources.ApplyResources(this.lblText, "lblText");
            this.lblText.BackColor = System.Drawing.Color.Transparent;
            this.lblText.ForeColor = System.Drawing.Color.White;
            this.lblText.Name = "lblText";
            this.lblText.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
            this.lblText.MouseEnter += new System.EventHandler(this.OnMouseEnter);
            this.lblText.MouseLeave += new System.EventHandler(this.OnMouseLeave);
            // 
            // picImage
            // 
            this.picImage.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.picImage, "picImage");
            this.picImage.Name = "picImage";
            this.picImage.TabStop = false;
            this.picImage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
            this.picImage.MouseEnter += new System.EventHandler(this.OnMouseEnter);
            this.picImage.MouseLeave += new System.EventHandler(this.OnMouseLeave);
            // 
            // UTUToolBarItem
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelMain);
            this.Name = "UTUToolBarItem";
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.Label lblText;
        private System.Windows.Forms.PictureBox picImage;
    }
}
