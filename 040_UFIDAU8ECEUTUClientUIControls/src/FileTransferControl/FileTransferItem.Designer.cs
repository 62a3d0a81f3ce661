namespace UFIDA.U8.ECE.UTU.Client.UI.Controls.FileTransferControl
{
    partial class FileTransferItem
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileTransferItem));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbl_fileSize = new System.Windows.Forms.Label();
            this.lbl_FileName = new System.Windows.Forms.Label();
            this.IncoImage = new System.Windows.Forms.PictureBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.ProgressBar1 = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.lbl_LastTime = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lbl_speed = new System.Windows.Forms.Label();
            this.btn_Cancel = new System.Windows.Forms.LinkLabel();
            this.btn_Save = new System.Windows.Forms.LinkLabel();
            this.btnSaveDefault = new System.Windows.Forms.LinkLabel();
            this.btn_ContinueTrans = new System.Windows.Forms.LinkLabel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IncoImage)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lbl_fileSize);
            this.panel1.Controls.Add(this.lbl_FileName);
            this.panel1.Controls.Add(this.IncoImage);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // lbl_fileSize
            // 
            resources.ApplyResources(this.lbl_fileSize, "lbl_fileSize");
            this.lbl_fileSize.Name = "lbl_fileSize";
            // 
            // lbl_FileName
            // 
            resources.ApplyResources(this.lbl_FileName, "lbl_FileName");
            this.lbl_FileName.Name = "lbl_FileName";
            // 
            // IncoImage
            // 
            resources.ApplyResources(this.IncoImage, "IncoImage");
            this.IncoImage.Name = "IncoImage";
            this.IncoImage.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.ProgressBar1);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // ProgressBar1
            // 
            appearance1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            resources.ApplyResources(appearance1, "appearance1");
            appearance1.ForceApplyResources = "FontData|";
            this.ProgressBar1.Appearance = appearance1;
            this.ProgressBar1.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            resources.ApplyResources(this.ProgressBar1, "ProgressBar1");
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.GlassTop37;
            resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
            resources.ApplyResources(appearance2, "appearance2");
            appearance2.ForceApplyResources = "FontData|";
            this.ProgressBar1.FillAppearance = appearance2;
            this.ProgressBar1.Name = "ProgressBar1";
            this.ProgressBar1.Style = Infragistics.Win.UltraWinProgressBar.ProgressBarStyle.SegmentedPartial;
            this.ProgressBar1.UseOsThemes = Infragistics.Win.DefaultableBoolean.True;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.label1);
            this.panel3.Controls.Add(this.lbl_LastTime);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Controls.Add(this.lbl_speed);
            this.panel3.Controls.Add(this.btn_Cancel);
            this.panel3.Controls.Add(this.btn_Save);
            this.panel3.Controls.Add(this.btnSaveDefault);
            this.panel3.Controls.Add(this.btn_ContinueTrans);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lbl_LastTime
            // 
            resources.ApplyResources(this.lbl_LastTime, "lbl_LastTime");
            this.lbl_LastTime.Name = "lbl_LastTime";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // lbl_speed
            // 
            resources.ApplyResources(this.lbl_speed, "lbl_speed");
            this.lbl_speed.Name = "lbl_speed";
            // 
            // btn_Cancel
            // 
            resources.ApplyResources(this.btn_Cancel, "btn_Cancel");
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.TabStop = true;
            this.btn_Cancel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.btn_Cancel_LinkClicked);
            // 
            // btn_Save
            // 
            resources.ApplyResources(this.btn_Save, "btn_Save");
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.TabStop = true;
            this.btn_Save.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.btn_Save_LinkClicked);
            // 
            // btnSaveDefault
            // 
            resources.ApplyResources(this.btnSaveDefault, "btnSaveDefault");
            this.btnSaveDefault.Name = "btnSaveDefault";
            this.btnSaveDefault.TabStop = true;
            this.btnSaveDefault.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.btnSaveDefault_LinkClicked);
            // 
            // btn_ContinueTrans
            // 
            resources.ApplyResources(this.btn_ContinueTrans, "btn_ContinueTrans");
            this.btn_ContinueTrans.Name = "btn_ContinueTrans";
            this.btn_ContinueTrans.TabStop = true;
            this.btn_ContinueTrans.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.btn_ContinueTrans_LinkClicked);
            // 
            // FileTransferItem
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "FileTransferItem";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IncoImage)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lbl_fileSize;
        private System.Windows.Forms.Label lbl_FileName;
        private System.Windows.Forms.PictureBox IncoImage;
        private System.Windows.Forms.Panel panel2;
        private Infragistics.Win.UltraWinProgressBar.UltraProgressBar ProgressBar1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.LinkLabel btn_Cancel;
        private System.Windows.Forms.LinkLabel btn_Save;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbl_LastTime;
        private System.Windows.Forms.Label lbl_speed;
        private System.Windows.Forms.LinkLabel btn_ContinueTrans;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.LinkLabel btnSaveDefault;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
