namespace BrariDor.UUTool.U8MaxBillCheck
{
    partial class UUU8MaxBillCheck
    {
        /// <summary>
        /// 必需的设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.LV_Ori = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.LV_Excu = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnUnSelectOne = new ServiceDesktop.Controls.SimpleButton();
            this.btnSelectAll = new ServiceDesktop.Controls.SimpleButton();
            this.btnUnSelectAll = new ServiceDesktop.Controls.SimpleButton();
            this.btnSelectOne = new ServiceDesktop.Controls.SimpleButton();
            this.ucLoading1 = new ServiceDesktop.Controls.UCLoading();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.btnReturn = new ServiceDesktop.Controls.SimpleButton();
            this.btnUpdate = new ServiceDesktop.Controls.SimpleButton();
            this.btnCheck = new ServiceDesktop.Controls.SimpleButton();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.LV_Ori);
            this.groupBox1.Location = new System.Drawing.Point(110, 49);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(295, 463);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // LV_Ori
            // 
            this.LV_Ori.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.LV_Ori.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.LV_Ori.FullRowSelect = true;
            this.LV_Ori.GridLines = true;
            this.LV_Ori.Location = new System.Drawing.Point(6, 20);
            this.LV_Ori.MultiSelect = false;
            this.LV_Ori.Name = "LV_Ori";
            this.LV_Ori.Size = new System.Drawing.Size(289, 437);
            this.LV_Ori.TabIndex = 0;
            this.LV_Ori.UseCompatibleStateImageBehavior = false;
            this.LV_Ori.View = System.Windows.Forms.View.Details;
            this.LV_Ori.DoubleClick += new System.EventHandler(this.LV_Ori_DoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "可选单据";
            this.columnHeader1.Width = 260;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.LV_Excu);
            this.groupBox2.Location = new System.Drawing.Point(494, 49);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(295, 463);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            // 
            // LV_Excu
            // 
            this.LV_Excu.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2});
            this.LV_Excu.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.LV_Excu.FullRowSelect = true;
            this.LV_Excu.GridLines = true;
            this.LV_Excu.Location = new System.Drawing.Point(6, 20);
            this.LV_Excu.MultiSelect = false;
            this.LV_Excu.Name = "LV_Excu";
            this.LV_Excu.Size = new System.Drawing.Size(289, 437);
            this.LV_Excu.TabIndex = 0;
            this.LV_Excu.UseCompatibleStateImageBehavior = false;
            this.LV_Excu.View = System.Windows.Forms.View.Details;
            this.LV_Excu.DoubleClick += new System.EventHandler(this.LV_Excu_DoubleClick);
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "已选单据";
            this.columnHeader2.Width = 260;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnUnSelectOne);
            this.groupBox3.Controls.Add(this.btnSelectAll);
            this.groupBox3.Controls.Add(this.btnUnSelectAll);
            this.groupBox3.Controls.Add(this.btnSelectOne);
            this.groupBox3.Controls.Add(this.ucLoading1);
            this.groupBox3.Location = new System.Drawing.Point(410, 49);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(79, 463);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            // 
            // btnUnSelectOne
            // 
            this.btnUnSelectOne.BackColor = System.Drawing.Color.Transparent;
            this.btnUnSelectOne.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.btnUnSelectOne.Location = new System.Drawing.Point(15, 257);
            this.btnUnSelectOne.Name = "btnUnSelectOne";
            this.btnUnSelectOne.Size = new System.Drawing.Size(50, 25);
            this.btnUnSelectOne.TabIndex = 39;
            this.btnUnSelectOne.Texts = "<";
            this.btnUnSelectOne.Click += new System.EventHandler(this.btnUnSelectOne_Click);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.BackColor = System.Drawing.Color.Transparent;
            this.btnSelectAll.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.btnSelectAll.Location = new System.Drawing.Point(15, 149);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(50, 25);
            this.btnSelectAll.TabIndex = 38;
            this.btnSelectAll.Texts = ">>";
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // btnUnSelectAll
            // 
            this.btnUnSelectAll.BackColor = System.Drawing.Color.Transparent;
            this.btnUnSelectAll.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.btnUnSelectAll.Location = new System.Drawing.Point(15, 352);
            this.btnUnSelectAll.Name = "btnUnSelectAll";
            this.btnUnSelectAll.Size = new System.Drawing.Size(50, 25);
            this.btnUnSelectAll.TabIndex = 37;
            this.btnUnSelectAll.Texts = "<<";
            this.btnUnSelectAll.Click += new System.EventHandler(this.btnUnSelectAll_Click);
            // 
            // btnSelectOne
            // 
            this.btnSelectOne.BackColor = System.Drawing.Color.Transparent;
            this.btnSelectOne.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.btnSelectOne.Location = new System.Drawing.Point(15, 60);
            this.btnSelectOne.Name = "btnSelectOne";
            this.btnSelectOne.Size = new System.Drawing.Size(50, 25);
            this.btnSelectOne.TabIndex = 36;
            this.btnSelectOne.Texts = ">";
            this.btnSelectOne.Click += new System.EventHandler(this.btnSelectOne_Click);
            // 
            // ucLoading1
            // 
            this.ucLoading1.BackColor = System.Drawing.Color.Transparent;
            this.ucLoading1.Location = new System.Drawing.Point(-46, 178);
            this.ucLoading1.Name = "ucLoading1";
            this.ucLoading1.Size = new System.Drawing.Size(179, 78);
            this.ucLoading1.TabIndex = 1;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.btnReturn);
            this.groupBox4.Controls.Add(this.btnUpdate);
            this.groupBox4.Controls.Add(this.btnCheck);
            this.groupBox4.Controls.Add(this.label1);
            this.groupBox4.Location = new System.Drawing.Point(110, 5);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(679, 43);
            this.groupBox4.TabIndex = 24;
            this.groupBox4.TabStop = false;
            // 
            // btnReturn
            // 
            this.btnReturn.BackColor = System.Drawing.Color.Transparent;
            this.btnReturn.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.btnReturn.Location = new System.Drawing.Point(207, 13);
            this.btnReturn.Name = "btnReturn";
            this.btnReturn.Size = new System.Drawing.Size(75, 25);
            this.btnReturn.TabIndex = 36;
            this.btnReturn.Texts = "返回";
            this.btnReturn.Click += new System.EventHandler(this.btnReturn_Click);
            // 
            // btnUpdate
            // 
            this.btnUpdate.BackColor = System.Drawing.Color.Transparent;
            this.btnUpdate.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.btnUpdate.Location = new System.Drawing.Point(111, 13);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(75, 25);
            this.btnUpdate.TabIndex = 35;
            this.btnUpdate.Texts = "修复";
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // btnCheck
            // 
            this.btnCheck.BackColor = System.Drawing.Color.Transparent;
            this.btnCheck.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.btnCheck.Location = new System.Drawing.Point(14, 13);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(75, 25);
            this.btnCheck.TabIndex = 34;
            this.btnCheck.Texts = "检测";
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(339, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 20);
            this.label1.TabIndex = 29;
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(898, 532);
            this.panel1.TabIndex = 25;
            // 
            // UUU8MaxBillCheck
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(898, 532);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.panel1);
            this.Name = "UUU8MaxBillCheck";
            this.Text = "最大单据号检测恢复";
            this.Load += new System.EventHandler(this.UUU8MaxBillCheck_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.groupBox4, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this.groupBox3, 0);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ListView LV_Ori;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ListView LV_Excu;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label1;
        private ServiceDesktop.Controls.UCLoading ucLoading1;
        private ServiceDesktop.Controls.SimpleButton btnUpdate;
        private ServiceDesktop.Controls.SimpleButton btnCheck;
        private ServiceDesktop.Controls.SimpleButton btnSelectOne;
        private ServiceDesktop.Controls.SimpleButton btnUnSelectAll;
        private ServiceDesktop.Controls.SimpleButton btnUnSelectOne;
        private ServiceDesktop.Controls.SimpleButton btnSelectAll;
        private ServiceDesktop.Controls.SimpleButton btnReturn;
        private System.Windows.Forms.Panel panel1;
    }
}
