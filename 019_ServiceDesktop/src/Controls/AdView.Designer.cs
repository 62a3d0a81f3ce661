namespace ServiceDesktop.Controls
{
    partial class AdView
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlMain = new ServiceDesktop.Controls.BorderedPanel();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.pnlMain.BorderThickness = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(1, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.pnlMain.Size = new System.Drawing.Size(179, 90);
            this.pnlMain.TabIndex = 0;
            
            // 
            // AdView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnlMain);
            this.Name = "AdView";
            this.Padding = new System.Windows.Forms.Padding(1,0, 0, 0);
            this.Size = new System.Drawing.Size(180, 90);
            this.ResumeLayout(false);
        }

        #endregion

        private ServiceDesktop.Controls.BorderedPanel pnlMain;
    }
}
