namespace UFIDA.U8.ECE.UTU.Client.UI.Controls.DocDiscussion
{
    partial class DocDiscussionOptionForm
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.btnViewDocMessage = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.chkIsSaveMessage = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbTemplate = new System.Windows.Forms.ComboBox();
            this.pnlChoose = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // btnViewDocMessage
            // 
            this.btnViewDocMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnViewDocMessage.Location = new System.Drawing.Point(256, 435);
            this.btnViewDocMessage.Name = "btnViewDocMessage";
            this.btnViewDocMessage.Size = new System.Drawing.Size(75, 23);
            this.btnViewDocMessage.TabIndex = 0;
            this.btnViewDocMessage.Text = "查看记录";
            this.btnViewDocMessage.UseVisualStyleBackColor = true;
            this.btnViewDocMessage.Click += new System.EventHandler(this.btnViewDocMessage_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(344, 435);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(432, 435);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // chkIsSaveMessage
            // 
            this.chkIsSaveMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkIsSaveMessage.AutoSize = true;
            this.chkIsSaveMessage.Location = new System.Drawing.Point(13, 402);
            this.chkIsSaveMessage.Name = "chkIsSaveMessage";
            this.chkIsSaveMessage.Size = new System.Drawing.Size(144, 16);
            this.chkIsSaveMessage.TabIndex = 1;
            this.chkIsSaveMessage.Text = "讨论记录保存至服务器";
            this.chkIsSaveMessage.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(13, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "单据模板";
            // 
            // cmbTemplate
            // 
            this.cmbTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbTemplate.DisplayMember = "Name";
            this.cmbTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTemplate.FormattingEnabled = true;
            this.cmbTemplate.Location = new System.Drawing.Point(73, 18);
            this.cmbTemplate.Name = "cmbTemplate";
            this.cmbTemplate.Size = new System.Drawing.Size(212, 20);
            this.cmbTemplate.TabIndex = 3;
            this.cmbTemplate.ValueMember = "VTID";
            // 
            // pnlChoose
            // 
            this.pnlChoose.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlChoose.Location = new System.Drawing.Point(12, 44);
            this.pnlChoose.Name = "pnlChoose";
            this.pnlChoose.Size = new System.Drawing.Size(495, 351);
            this.pnlChoose.TabIndex = 4;
            // 
            // DocDiscussionOptionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(516, 460);
            this.Controls.Add(this.pnlChoose);
            this.Controls.Add(this.cmbTemplate);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.chkIsSaveMessage);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnViewDocMessage);
            this.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "DocDiscussionOptionForm";
            this.ShowIcon = false;
            this.Text = "发起单据讨论";
            this.Load += new System.EventHandler(this.DocDiscussionOptionForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnViewDocMessage;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox chkIsSaveMessage;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbTemplate;
        private System.Windows.Forms.Panel pnlChoose;
    }
}
