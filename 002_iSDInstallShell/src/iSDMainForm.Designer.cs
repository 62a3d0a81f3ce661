namespace iSDInstallShell
{
    partial class iSDMainForm
    {
        /// <summary>
        /// 设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panelTopImage;
        private System.Windows.Forms.Label labelInstallWizard;
        private System.Windows.Forms.CheckBox checkBoxAgree;
        private System.Windows.Forms.Panel panelMiddle;
        private System.Windows.Forms.Timer timerInvalidate;
        private System.Windows.Forms.PictureBox pictureBoxMin;
        private System.Windows.Forms.PictureBox pictureBoxClose;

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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(iSDMainForm));
            this.checkBoxAgree = new System.Windows.Forms.CheckBox();
            this.panelMiddle = new System.Windows.Forms.Panel();
            this.timerInvalidate = new System.Windows.Forms.Timer(this.components);
            this.panelTopImage = new System.Windows.Forms.Panel();
            this.pictureBoxMin = new System.Windows.Forms.PictureBox();
            this.pictureBoxClose = new System.Windows.Forms.PictureBox();
            this.labelInstallWizard = new System.Windows.Forms.Label();
            this.panelTopImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxClose)).BeginInit();
            this.SuspendLayout();
            // 
            // checkBoxAgree
            // 
            this.checkBoxAgree.AutoSize = true;
            this.checkBoxAgree.Checked = true;
            this.checkBoxAgree.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxAgree.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.checkBoxAgree.ForeColor = System.Drawing.Color.Gray;
            this.checkBoxAgree.Location = new System.Drawing.Point(23, 367);
            this.checkBoxAgree.Name = "checkBoxAgree";
            this.checkBoxAgree.Size = new System.Drawing.Size(126, 24);
            this.checkBoxAgree.TabIndex = 5;
            this.checkBoxAgree.Text = "我已阅读并同意";
            this.checkBoxAgree.UseVisualStyleBackColor = true;
            this.checkBoxAgree.CheckedChanged += new System.EventHandler(this.checkBoxAgree_CheckedChanged);
            // 
            // panelMiddle
            // 
            this.panelMiddle.BackColor = System.Drawing.Color.White;
            this.panelMiddle.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.panelMiddle.Location = new System.Drawing.Point(6, 98);
            this.panelMiddle.Name = "panelMiddle";
            this.panelMiddle.Size = new System.Drawing.Size(530, 237);
            this.panelMiddle.TabIndex = 6;
            // 
            // timerInvalidate
            // 
            this.timerInvalidate.Tick += new System.EventHandler(this.timerInvalidate_Tick);
            // 
            // panelTopImage
            // 
            this.panelTopImage.BackgroundImage = global::iSDInstallShell.Properties.Resources.setup_banner;
            this.panelTopImage.Controls.Add(this.pictureBoxMin);
            this.panelTopImage.Controls.Add(this.pictureBoxClose);
            this.panelTopImage.Controls.Add(this.labelInstallWizard);
            this.panelTopImage.Location = new System.Drawing.Point(-2, -1);
            this.panelTopImage.Name = "panelTopImage";
            this.panelTopImage.Size = new System.Drawing.Size(544, 89);
            this.panelTopImage.TabIndex = 0;
            this.panelTopImage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelTop_MouseDown);
            this.panelTopImage.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelTop_MosuseMove);
            this.panelTopImage.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelTop_MosuseUp);
            // 
            // pictureBoxMin
            // 
            this.pictureBoxMin.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxMin.BackgroundImage = global::iSDInstallShell.Properties.Resources.min_green;
            this.pictureBoxMin.Location = new System.Drawing.Point(478, 1);
            this.pictureBoxMin.Name = "pictureBoxMin";
            this.pictureBoxMin.Size = new System.Drawing.Size(27, 22);
            this.pictureBoxMin.TabIndex = 2;
            this.pictureBoxMin.TabStop = false;
            this.pictureBoxMin.Click += new System.EventHandler(this.pictureBoxClose_Click);
            this.pictureBoxMin.MouseEnter += new System.EventHandler(this.pictureBoxClose_MouseEnter);
            this.pictureBoxMin.MouseLeave += new System.EventHandler(this.pictureBoxClose_MouseLeave);
            // 
            // pictureBoxClose
            // 
            this.pictureBoxClose.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxClose.BackgroundImage = global::iSDInstallShell.Properties.Resources.close_green;
            this.pictureBoxClose.Location = new System.Drawing.Point(511, 1);
            this.pictureBoxClose.Name = "pictureBoxClose";
            this.pictureBoxClose.Size = new System.Drawing.Size(27, 22);
            this.pictureBoxClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxClose.TabIndex = 1;
            this.pictureBoxClose.TabStop = false;
            this.pictureBoxClose.Click += new System.EventHandler(this.pictureBoxClose_Click);
            this.pictureBoxClose.MouseEnter += new System.EventHandler(this.pictureBoxClose_MouseEnter);
            this.pictureBoxClose.MouseLeave += new System.EventHandler(this.pictureBoxClose_MouseLeave);
            // 
            // labelInstallWizard
            // 
            this.labelInstallWizard.AutoSize = true;
            this.labelInstallWizard.BackColor = System.Drawing.Color.Transparent;
            this.labelInstallWizard.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelInstallWizard.ForeColor = System.Drawing.Color.White;
            this.labelInstallWizard.Location = new System.Drawing.Point(4, 7);
            this.labelInstallWizard.Name = "labelInstallWizard";
            this.labelInstallWizard.Size = new System.Drawing.Size(65, 20);
            this.labelInstallWizard.TabIndex = 0;
            this.labelInstallWizard.Text = "安装向导";
            // 
            // iSDMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(542, 400);
            this.Controls.Add(this.panelMiddle);
            this.Controls.Add(this.checkBoxAgree);
            this.Controls.Add(this.panelTopImage);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "iSDMainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "iSD用友绿色服务桌面";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.iSDMainForm_Paint);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.iSDMainForm_MouseClick);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.iSDMainForm_MouseMove);
            this.panelTopImage.ResumeLayout(false);
            this.panelTopImage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxClose)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
