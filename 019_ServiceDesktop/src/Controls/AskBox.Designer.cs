namespace ServiceDesktop.Controls
{
    partial class AskBox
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
            this.pnlMain = new System.Windows.Forms.Panel();
            this.txtAsk = new AskTextBox();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.Color.White;
            this.pnlMain.Controls.Add(this.txtAsk);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(2, 2);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Padding = new System.Windows.Forms.Padding(10, 5, 10, 10);
            this.pnlMain.Size = new System.Drawing.Size(478, 114);
            this.pnlMain.TabIndex = 0;
            // 
            // txtAsk
            // 
            this.txtAsk.BackColor = System.Drawing.Color.White;
            this.txtAsk.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtAsk.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtAsk.Location = new System.Drawing.Point(10, 5);
            this.txtAsk.Name = "txtAsk";
            this.txtAsk.Size = new System.Drawing.Size(458, 14);
            this.txtAsk.TabIndex = 0;
            this.txtAsk.WaterMark = "";
            // 
            // AskBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(74, 179, 8);
            this.Controls.Add(this.pnlMain);
            this.Name = "AskBox";
            this.Padding = new System.Windows.Forms.Padding(2);
            this.Size = new System.Drawing.Size(482, 118);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pnlMain;
        private AskTextBox txtAsk;
    }
}
