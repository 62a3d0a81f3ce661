namespace UFIDA.U8.ECE.UTU.Client.UI.Controls.Controls
{
    partial class LoginButton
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginButton));
            this.labelHide = new System.Windows.Forms.Label();
            this.pbFile = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbFile)).BeginInit();
            this.SuspendLayout();
            // 
            // labelHide
            // 
            resources.ApplyResources(this.labelHide, "labelHide");
            this.labelHide.Name = "labelHide";
            this.labelHide.Click += new System.EventHandler(this.pbFile_Click);
            this.labelHide.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbFile_MouseDown);
            this.labelHide.MouseEnter += new System.EventHandler(this.pbFile_MouseEnter);
            this.labelHide.MouseLeave += new System.EventHandler(this.pbFile_MouseLeave);
            // 
            // pbFile
            // 
            resources.ApplyResources(this.pbFile, "pbFile");
            this.pbFile.Name = "pbFile";
            this.pbFile.TabStop = false;
            this.pbFile.Click += new System.EventHandler(this.pbFile_Click);
            this.pbFile.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbFile_MouseDown);
            this.pbFile.MouseEnter += new System.EventHandler(this.pbFile_MouseEnter);
            this.pbFile.MouseLeave += new System.EventHandler(this.pbFile_MouseLeave);
            // 
            // LoginButton
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelHide);
            this.Controls.Add(this.pbFile);
            this.Name = "LoginButton";
            ((System.ComponentModel.ISupportInitialize)(this.pbFile)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.PictureBox pbFile;
        private System.Windows.Forms.Label labelHide;
    }
}
