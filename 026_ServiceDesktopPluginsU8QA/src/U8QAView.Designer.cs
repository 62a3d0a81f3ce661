namespace ServiceDesktop.Plugins.U8QA
{
    partial class U8QAView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panelLeft = new System.Windows.Forms.Panel();
            this.panelCenter = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ucButtonSubmittome = new ServiceDesktop.Plugins.U8QA.UCButton();
            this.ucButtonSubmitted = new ServiceDesktop.Plugins.U8QA.UCButton();
            this.ucButtonSubmit = new ServiceDesktop.Plugins.U8QA.UCButton();
            this.panelLeft.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // panelLeft
            // 
            this.panelLeft.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.panelLeft.Controls.Add(this.ucButtonSubmittome);
            this.panelLeft.Controls.Add(this.ucButtonSubmitted);
            this.panelLeft.Controls.Add(this.ucButtonSubmit);
            this.panelLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeft.Location = new System.Drawing.Point(0, 0);
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.panelLeft.Size = new System.Drawing.Size(140, 560);
            this.panelLeft.TabIndex = 24;
            // 
            // panelCenter
            // 
            this.panelCenter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCenter.Location = new System.Drawing.Point(141, 0);
            this.panelCenter.Name = "panelCenter";
            this.panelCenter.Size = new System.Drawing.Size(539, 560);
            this.panelCenter.TabIndex = 25;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(140, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1, 560);
            this.panel1.TabIndex = 26;
            // 
            // ucButtonSubmittome
            // 
            this.ucButtonSubmittome.Caption = "提交给我的问题";
            this.ucButtonSubmittome.Dock = System.Windows.Forms.DockStyle.Top;
            this.ucButtonSubmittome.IconMouseOver = global::ServiceDesktop.Plugins.U8QA.Properties.Resources.submitted_to_me2;
            this.ucButtonSubmittome.IconNormal = global::ServiceDesktop.Plugins.U8QA.Properties.Resources.submitted_to_me1;
            this.ucButtonSubmittome.IconSelected = global::ServiceDesktop.Plugins.U8QA.Properties.Resources.submitted_to_me3;
            this.ucButtonSubmittome.IsSelected = false;
            this.ucButtonSubmittome.Location = new System.Drawing.Point(0, 70);
            this.ucButtonSubmittome.Name = "ucButtonSubmittome";
            this.ucButtonSubmittome.Size = new System.Drawing.Size(140, 30);
            this.ucButtonSubmittome.TabIndex = 2;
            this.ucButtonSubmittome.SelectedChanged += new System.EventHandler(this.ucButtonSubmit_SelectedChanged);
            // 
            // ucButtonSubmitted
            // 
            this.ucButtonSubmitted.Caption = "已提交问题";
            this.ucButtonSubmitted.Dock = System.Windows.Forms.DockStyle.Top;
            this.ucButtonSubmitted.IconMouseOver = global::ServiceDesktop.Plugins.U8QA.Properties.Resources.submitted_questions2;
            this.ucButtonSubmitted.IconNormal = global::ServiceDesktop.Plugins.U8QA.Properties.Resources.submitted_questions1;
            this.ucButtonSubmitted.IconSelected = global::ServiceDesktop.Plugins.U8QA.Properties.Resources.submitted_questions3;
            this.ucButtonSubmitted.IsSelected = false;
            this.ucButtonSubmitted.Location = new System.Drawing.Point(0, 40);
            this.ucButtonSubmitted.Name = "ucButtonSubmitted";
            this.ucButtonSubmitted.Size = new System.Drawing.Size(140, 30);
            this.ucButtonSubmitted.TabIndex = 1;
            this.ucButtonSubmitted.SelectedChanged += new System.EventHandler(this.ucButtonSubmit_SelectedChanged);
            // 
            // ucButtonSubmit
            // 
            this.ucButtonSubmit.Caption = "提交问题";
            this.ucButtonSubmit.Dock = System.Windows.Forms.DockStyle.Top;
            this.ucButtonSubmit.IconMouseOver = global::ServiceDesktop.Plugins.U8QA.Properties.Resources.submit_questions2;
            this.ucButtonSubmit.IconNormal = global::ServiceDesktop.Plugins.U8QA.Properties.Resources.submit_questions1;
            this.ucButtonSubmit.IconSelected = global::ServiceDesktop.Plugins.U8QA.Properties.Resources.submit_questions3;
            this.ucButtonSubmit.IsSelected = false;
            this.ucButtonSubmit.Location = new System.Drawing.Point(0, 10);
            this.ucButtonSubmit.Name = "ucButtonSubmit";
            this.ucButtonSubmit.Size = new System.Drawing.Size(140, 30);
            this.ucButtonSubmit.TabIndex = 0;
            this.ucButtonSubmit.SelectedChanged += new System.EventHandler(this.ucButtonSubmit_SelectedChanged);
            // 
            // U8QAView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(680, 560);
            this.Controls.Add(this.panelCenter);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelLeft);
            this.Name = "U8QAForm";
            this.Load += new System.EventHandler(this.U8QAForm_Load);
            this.Resize += new System.EventHandler(this.U8QAForm_Resize);
            this.Controls.SetChildIndex(this.panelLeft, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.panelCenter, 0);
            this.panelLeft.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Panel panelLeft;
        private UCButton ucButtonSubmittome;
        private UCButton ucButtonSubmitted;
        private UCButton ucButtonSubmit;
        private System.Windows.Forms.Panel panelCenter;
        private System.Windows.Forms.Panel panel1;
    }
}
