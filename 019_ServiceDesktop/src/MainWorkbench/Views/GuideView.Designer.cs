namespace ServiceDesktop.MainWorkbench.Views
{
    partial class GuideView
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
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
            this.lblRemainWords = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.askBox = new ServiceDesktop.Controls.AskBox();
            this.btnAsk = new ServiceDesktop.Controls.AskButton();
            this.SuspendLayout();
            // 
            // lblRemainWords
            // 
            this.lblRemainWords.AutoSize = true;
            this.lblRemainWords.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.lblRemainWords.ForeColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.lblRemainWords.Location = new System.Drawing.Point(459, 125);
            this.lblRemainWords.Name = "lblRemainWords";
            this.lblRemainWords.Size = new System.Drawing.Size(30, 22);
            this.lblRemainWords.TabIndex = 15;
            this.lblRemainWords.Text = "60";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.label16.ForeColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.label16.Location = new System.Drawing.Point(398, 125);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(111, 20);
            this.label16.TabIndex = 14;
            this.label16.Text = "还可输入        字";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.label15.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.label15.Location = new System.Drawing.Point(60, 25);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(177, 20);
            this.label15.TabIndex = 13;
            this.label15.Text = "您有什么问题想对我们说？";
            // 
            // askBox
            // 
            this.askBox.BackColor = System.Drawing.Color.FromArgb(74, 179, 8);
            this.askBox.CharsLimit = 60;
            this.askBox.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.askBox.Location = new System.Drawing.Point(60, 52);
            this.askBox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.askBox.Name = "askBox";
            this.askBox.Padding = new System.Windows.Forms.Padding(2);
            this.askBox.Size = new System.Drawing.Size(530, 60);
            this.askBox.TabIndex = 12;
            this.askBox.TextBoxKeyDown += new System.Windows.Forms.KeyEventHandler(this.askBox_TextBoxKeyDown);
            // 
            // btnAsk
            // 
            this.btnAsk.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.btnAsk.Location = new System.Drawing.Point(510, 122);
            this.btnAsk.Margin = new System.Windows.Forms.Padding(0);
            this.btnAsk.Name = "btnAsk";
            this.btnAsk.Size = new System.Drawing.Size(80, 28);
            this.btnAsk.TabIndex = 11;
            this.btnAsk.Click += new System.EventHandler(this.btnAsk_Click);
            // 
            // GuideView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblRemainWords);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.askBox);
            this.Controls.Add(this.btnAsk);
            this.Name = "GuideView";
            this.Size = new System.Drawing.Size(750, 200);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblRemainWords;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private ServiceDesktop.Controls.AskBox askBox;
        private ServiceDesktop.Controls.AskButton btnAsk;
    }
}
