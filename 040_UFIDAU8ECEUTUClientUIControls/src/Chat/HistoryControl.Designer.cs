namespace UFIDA.U8.ECE.UTU.Client.UI.Controls.Chat
{
    partial class HistoryControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HistoryControl));
            this.panel1 = new System.Windows.Forms.Panel();
            this.Middile_panel = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panlFindTool = new System.Windows.Forms.Panel();
            this.toolStrip2 = new UFIDA.U8.ECE.UTU.Common.UIControls.Tool.UTUToolStrip(this.components);
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.DateRange = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripLabel4 = new System.Windows.Forms.ToolStripLabel();
            this.txtSearch = new System.Windows.Forms.ToolStripTextBox();
            this.btnSure = new System.Windows.Forms.ToolStripButton();
            this.top_Panel = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.toolStrip4 = new UFIDA.U8.ECE.UTU.Common.UIControls.Tool.UTUToolStrip(this.components);
            this.btn_back = new System.Windows.Forms.ToolStripButton();
            this.lblResult = new System.Windows.Forms.Label();
            this.lblMessage = new System.Windows.Forms.Label();
            this.Bottom_panel = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.toolStrip3 = new UFIDA.U8.ECE.UTU.Common.UIControls.Tool.UTUToolStrip(this.components);
            this.btnFind = new System.Windows.Forms.ToolStripButton();
            this.btnDatetime = new System.Windows.Forms.ToolStripButton();
            this.lblDateTime = new System.Windows.Forms.ToolStripLabel();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.panel2 = new System.Windows.Forms.Panel();
            this.toolStrip1 = new UFIDA.U8.ECE.UTU.Common.UIControls.Tool.UTUToolStrip(this.components);
            this.btn_First = new System.Windows.Forms.ToolStripButton();
            this.btnPre = new System.Windows.Forms.ToolStripButton();
            this.txtMsgCount = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.lblPageCount = new System.Windows.Forms.ToolStripLabel();
            this.btnNext = new System.Windows.Forms.ToolStripButton();
            this.btnLast = new System.Windows.Forms.ToolStripButton();
            this.btmMsgManager = new System.Windows.Forms.ToolStripButton();
            this.panel7 = new System.Windows.Forms.Panel();
            this.histroyBrowser = new UFIDA.U8.ECE.UTU.Client.UI.Controls.Chat.UTUHistroryBrowser(this.components);
            this.panel1.SuspendLayout();
            this.Middile_panel.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panlFindTool.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.top_Panel.SuspendLayout();
            this.panel6.SuspendLayout();
            this.toolStrip4.SuspendLayout();
            this.Bottom_panel.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel5.SuspendLayout();
            this.toolStrip3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.Middile_panel);
            this.panel1.Controls.Add(this.top_Panel);
            this.panel1.Controls.Add(this.Bottom_panel);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // Middile_panel
            // 
            this.Middile_panel.Controls.Add(this.panel4);
            this.Middile_panel.Controls.Add(this.panlFindTool);
            resources.ApplyResources(this.Middile_panel, "Middile_panel");
            this.Middile_panel.Name = "Middile_panel";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.histroyBrowser);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // panlFindTool
            // 
            this.panlFindTool.Controls.Add(this.toolStrip2);
            resources.ApplyResources(this.panlFindTool, "panlFindTool");
            this.panlFindTool.Name = "panlFindTool";
            // 
            // toolStrip2
            // 
            this.toolStrip2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            resources.ApplyResources(this.toolStrip2, "toolStrip2");
            this.toolStrip2.GripMargin = new System.Windows.Forms.Padding(0);
            this.toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.DateRange,
            this.toolStripLabel4,
            this.txtSearch,
            this.btnSure});
            this.toolStrip2.Name = "toolStrip2";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.BackColor = System.Drawing.Color.White;
            this.toolStripLabel1.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.toolStripLabel1.Name = "toolStripLabel1";
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            // 
            // DateRange
            // 
            this.DateRange.Items.AddRange(new object[] {
            resources.GetString("DateRange.Items"),
            resources.GetString("DateRange.Items1"),
            resources.GetString("DateRange.Items2"),
            resources.GetString("DateRange.Items3")});
            this.DateRange.Name = "DateRange";
            resources.ApplyResources(this.DateRange, "DateRange");
            // 
            // toolStripLabel4
            // 
            this.toolStripLabel4.BackColor = System.Drawing.Color.White;
            this.toolStripLabel4.Margin = new System.Windows.Forms.Padding(3, 1, 0, 2);
            this.toolStripLabel4.Name = "toolStripLabel4";
            resources.ApplyResources(this.toolStripLabel4, "toolStripLabel4");
            // 
            // txtSearch
            // 
            this.txtSearch.Name = "txtSearch";
            resources.ApplyResources(this.txtSearch, "txtSearch");
            this.txtSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSearch_KeyDown);
            // 
            // btnSure
            // 
            resources.ApplyResources(this.btnSure, "btnSure");
            this.btnSure.Margin = new System.Windows.Forms.Padding(0, 1, 10, 2);
            this.btnSure.Name = "btnSure";
            this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
            // 
            // top_Panel
            // 
            resources.ApplyResources(this.top_Panel, "top_Panel");
            this.top_Panel.Controls.Add(this.panel6);
            this.top_Panel.Controls.Add(this.lblResult);
            this.top_Panel.Controls.Add(this.lblMessage);
            this.top_Panel.Name = "top_Panel";
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.Transparent;
            this.panel6.Controls.Add(this.toolStrip4);
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
            // 
            // toolStrip4
            // 
            this.toolStrip4.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.toolStrip4, "toolStrip4");
            this.toolStrip4.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip4.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btn_back});
            this.toolStrip4.Name = "toolStrip4";
            // 
            // btn_back
            // 
            this.btn_back.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            resources.ApplyResources(this.btn_back, "btn_back");
            this.btn_back.Margin = new System.Windows.Forms.Padding(0, 1, 3, 2);
            this.btn_back.Name = "btn_back";
            this.btn_back.Click += new System.EventHandler(this.btn_back_Click);
            // 
            // lblResult
            // 
            resources.ApplyResources(this.lblResult, "lblResult");
            this.lblResult.BackColor = System.Drawing.Color.Transparent;
            this.lblResult.Name = "lblResult";
            // 
            // lblMessage
            // 
            resources.ApplyResources(this.lblMessage, "lblMessage");
            this.lblMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblMessage.Name = "lblMessage";
            // 
            // Bottom_panel
            // 
            this.Bottom_panel.Controls.Add(this.panel3);
            this.Bottom_panel.Controls.Add(this.panel2);
            resources.ApplyResources(this.Bottom_panel, "Bottom_panel");
            this.Bottom_panel.Name = "Bottom_panel";
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.Controls.Add(this.panel5);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.toolStrip3);
            this.panel5.Controls.Add(this.dateTimePicker1);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            // 
            // toolStrip3
            // 
            this.toolStrip3.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.toolStrip3, "toolStrip3");
            this.toolStrip3.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnFind,
            this.btnDatetime,
            this.lblDateTime});
            this.toolStrip3.Name = "toolStrip3";
            // 
            // btnFind
            // 
            resources.ApplyResources(this.btnFind, "btnFind");
            this.btnFind.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.btnFind.Name = "btnFind";
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click_1);
            // 
            // btnDatetime
            // 
            this.btnDatetime.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnDatetime, "btnDatetime");
            this.btnDatetime.Name = "btnDatetime";
            this.btnDatetime.Click += new System.EventHandler(this.btnDatetime_Click);
            // 
            // lblDateTime
            // 
            this.lblDateTime.Name = "lblDateTime";
            resources.ApplyResources(this.lblDateTime, "lblDateTime");
            // 
            // dateTimePicker1
            // 
            resources.ApplyResources(this.dateTimePicker1, "dateTimePicker1");
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.CloseUp += new System.EventHandler(this.dateTimePicker1_CloseUp);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.toolStrip1);
            this.panel2.Controls.Add(this.panel7);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.BackColor = System.Drawing.Color.Transparent;
            this.toolStrip1.GripMargin = new System.Windows.Forms.Padding(0);
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btn_First,
            this.btnPre,
            this.txtMsgCount,
            this.toolStripLabel2,
            this.lblPageCount,
            this.btnNext,
            this.btnLast,
            this.btmMsgManager});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // btn_First
            // 
            this.btn_First.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btn_First, "btn_First");
            this.btn_First.Margin = new System.Windows.Forms.Padding(2, 1, 0, 2);
            this.btn_First.Name = "btn_First";
            this.btn_First.Click += new System.EventHandler(this.btn_First_Click);
            // 
            // btnPre
            // 
            this.btnPre.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnPre, "btnPre");
            this.btnPre.Name = "btnPre";
            this.btnPre.Click += new System.EventHandler(this.btnPre_Click);
            // 
            // txtMsgCount
            // 
            this.txtMsgCount.Name = "txtMsgCount";
            resources.ApplyResources(this.txtMsgCount, "txtMsgCount");
            this.txtMsgCount.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtMsgCount_KeyUp);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            resources.ApplyResources(this.toolStripLabel2, "toolStripLabel2");
            // 
            // lblPageCount
            // 
            this.lblPageCount.Name = "lblPageCount";
            resources.ApplyResources(this.lblPageCount, "lblPageCount");
            // 
            // btnNext
            // 
            this.btnNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnNext, "btnNext");
            this.btnNext.Name = "btnNext";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnLast
            // 
            this.btnLast.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnLast, "btnLast");
            this.btnLast.Margin = new System.Windows.Forms.Padding(0, 1, 3, 2);
            this.btnLast.Name = "btnLast";
            this.btnLast.Click += new System.EventHandler(this.btnLast_Click);
            // 
            // btmMsgManager
            // 
            resources.ApplyResources(this.btmMsgManager, "btmMsgManager");
            this.btmMsgManager.Margin = new System.Windows.Forms.Padding(0, 1, 5, 2);
            this.btmMsgManager.Name = "btmMsgManager";
            this.btmMsgManager.Click += new System.EventHandler(this.btmMsgManager_Click);
            // 
            // panel7
            // 
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.Name = "panel7";
            // 
            // histroyBrowser
            // 
            resources.ApplyResources(this.histroyBrowser, "histroyBrowser");
            this.histroyBrowser.Megs = null;
            this.histroyBrowser.Name = "histroyBrowser";
            // 
            // HistoryControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panel1);
            this.Name = "HistoryControl";
            this.panel1.ResumeLayout(false);
            this.Middile_panel.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panlFindTool.ResumeLayout(false);
            this.panlFindTool.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.top_Panel.ResumeLayout(false);
            this.top_Panel.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.toolStrip4.ResumeLayout(false);
            this.toolStrip4.PerformLayout();
            this.Bottom_panel.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }
        private UTUHistroryBrowser histroyBrowser;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel Bottom_panel;
        private System.Windows.Forms.Panel Middile_panel;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel top_Panel;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Panel panlFindTool;
        private UFIDA.U8.ECE.UTU.Common.UIControls.Tool.UTUToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripComboBox DateRange;
        private System.Windows.Forms.ToolStripLabel toolStripLabel4;
        private System.Windows.Forms.ToolStripTextBox txtSearch;
        private System.Windows.Forms.ToolStripButton btnSure;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.Panel panel4;
        private UFIDA.U8.ECE.UTU.Common.UIControls.Tool.UTUToolStrip toolStrip4;
        private System.Windows.Forms.ToolStripButton btn_back;
        private System.Windows.Forms.Label lblResult;
        private System.Windows.Forms.ToolStripButton btnLast;
        private System.Windows.Forms.ToolStripButton btnNext;
        private System.Windows.Forms.ToolStripLabel lblPageCount;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripTextBox txtMsgCount;
        private System.Windows.Forms.ToolStripButton btnPre;
        private System.Windows.Forms.ToolStripButton btn_First;
        private System.Windows.Forms.Panel panel5;
        private UFIDA.U8.ECE.UTU.Common.UIControls.Tool.UTUToolStrip toolStrip3;
        private System.Windows.Forms.ToolStripButton btnFind;
        private System.Windows.Forms.Panel panel6;
        private UFIDA.U8.ECE.UTU.Common.UIControls.Tool.UTUToolStrip toolStrip1;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.ToolStripButton btnDatetime;
        private System.Windows.Forms.ToolStripLabel lblDateTime;
        private System.Windows.Forms.ToolStripButton btmMsgManager;

        #endregion
    }
}
