namespace UFIDA.U8.ECE.UTU.Client.UI.Controls
{
    partial class EmotionForm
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.EmotionBoard = new UTUEmotionBoard(this.components);
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.EmotionBoard);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(1);
            this.panel1.Size = new System.Drawing.Size(430, 280);
            this.panel1.TabIndex = 1;
            // 
            // EmotionBoard
            // 
            this.EmotionBoard.BackColor = System.Drawing.Color.White;
            this.EmotionBoard.CountPerLine = 15;
            this.EmotionBoard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EmotionBoard.ImageLength = 24;
            this.EmotionBoard.Location = new System.Drawing.Point(1, 1);
            this.EmotionBoard.Margin = new System.Windows.Forms.Padding(0);
            this.EmotionBoard.Name = "EmotionBoard";
            this.EmotionBoard.Size = new System.Drawing.Size(428, 278);
            this.EmotionBoard.Span = 4;
            this.EmotionBoard.TabIndex = 0;
            // 
            // EmotionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(340, 17);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EmotionForm";
            this.ShowInTaskbar = false;
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private UTUEmotionBoard EmotionBoard;
        private System.Windows.Forms.Panel panel1;
    }
}
