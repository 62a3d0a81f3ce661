namespace UFIDA.U8.ECE.UTU.Client.UI.Controls
{
    partial class MainFormContainer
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainFormContainer));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panel3 = new System.Windows.Forms.Panel();
            this.groupTree1 = new UFIDA.U8.ECE.UTU.Client.UI.Controls.Tree.GroupTree();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panel4 = new System.Windows.Forms.Panel();
            this.orgTree1 = new UFIDA.U8.ECE.UTU.Client.UI.Controls.Tree.OrgTree();
            this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.discussionTree = new UFIDA.U8.ECE.UTU.Client.UI.Controls.Tree.VoucherTree();
            this.ultraTabPageControl5 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panel7 = new System.Windows.Forms.Panel();
            this.voucherTree = new UFIDA.U8.ECE.UTU.Client.UI.Controls.Tree.VoucherTree();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panel5 = new System.Windows.Forms.Panel();
            this.contactTree1 = new UFIDA.U8.ECE.UTU.Client.UI.Controls.Tree.ContactTree();
            this.ultraPanel1 = new System.Windows.Forms.Panel();
            this.OnlineStateComboEditor = new UFIDA.U8.ECE.UTU.Client.UI.Controls.UserOnlineStateComboEditor();
            this.toolStrip1 = new UFIDA.U8.ECE.UTU.Common.UIControls.Tool.UTUToolStrip(this.components);
            this.btnAddPerson = new System.Windows.Forms.ToolStripButton();
            this.btnMsgManager = new System.Windows.Forms.ToolStripButton();
            this.btnShowMsgManager = new System.Windows.Forms.ToolStripButton();
            this.btnU8 = new System.Windows.Forms.ToolStripButton();
            this.btnPDM = new System.Windows.Forms.ToolStripButton();
            this.btnCRM = new System.Windows.Forms.ToolStripButton();
            this.btniSD = new System.Windows.Forms.ToolStripButton();
            this.PanelSearch = new System.Windows.Forms.Panel();
            this.pictureClear = new System.Windows.Forms.PictureBox();
            this.pictureChat = new System.Windows.Forms.PictureBox();
            this.pictureFind = new System.Windows.Forms.PictureBox();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.panel6 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panelserachTop = new System.Windows.Forms.Panel();
            this.lbName = new Infragistics.Win.Misc.UltraLabel();
            this.ultraPanel2 = new Infragistics.Win.Misc.UltraPanel();
            this.personList = new UFIDA.U8.ECE.UTU.Client.UI.Controls.AccountUserControl.PersonList();
            this.ultraTabControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.directorySearcher1 = new System.DirectoryServices.DirectorySearcher();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.contextMenuStrip1 = new UFIDA.U8.ECE.UTU.Common.UIControls.Menu.UTUContextMenuStrip();
            this.MenuItemAddPerson = new UFIDA.U8.ECE.UTU.Common.UIControls.Menu.UTUToolStripMenuItem();
            this.ultraTabPageControl1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.ultraTabPageControl2.SuspendLayout();
            this.panel4.SuspendLayout();
            this.ultraTabPageControl4.SuspendLayout();
            this.panel1.SuspendLayout();
            this.ultraTabPageControl5.SuspendLayout();
            this.panel7.SuspendLayout();
            this.ultraTabPageControl3.SuspendLayout();
            this.panel5.SuspendLayout();
            this.ultraPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OnlineStateComboEditor)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.PanelSearch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureClear)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureChat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureFind)).BeginInit();
            this.ultraPanel2.ClientArea.SuspendLayout();
            this.ultraPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).BeginInit();
            this.ultraTabControl1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.panel3);
            resources.ApplyResources(this.ultraTabPageControl1, "ultraTabPageControl1");
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.groupTree1);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // groupTree1
            // 
            this.groupTree1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.groupTree1, "groupTree1");
            this.groupTree1.Engine = null;
            this.groupTree1.Name = "groupTree1";
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.panel4);
            resources.ApplyResources(this.ultraTabPageControl2, "ultraTabPageControl2");
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.orgTree1);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // orgTree1
            // 
            this.orgTree1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.orgTree1, "orgTree1");
            this.orgTree1.Name = "orgTree1";
            // 
            // ultraTabPageControl4
            // 
            this.ultraTabPageControl4.Controls.Add(this.panel1);
            resources.ApplyResources(this.ultraTabPageControl4, "ultraTabPageControl4");
            this.ultraTabPageControl4.Name = "ultraTabPageControl4";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.discussionTree);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // discussionTree
            // 
            this.discussionTree.BackColor = System.Drawing.Color.Transparent;
            this.discussionTree.Engine = null;
            this.discussionTree.Dock = System.Windows.Forms.DockStyle.Fill;
            resources.ApplyResources(this.discussionTree, "discussionTree");
            this.discussionTree.Name = "discussionTree";
            // 
            // ultraTabPageControl5
            // 
            this.ultraTabPageControl5.Controls.Add(this.panel7);
            resources.ApplyResources(this.ultraTabPageControl5, "ultraTabPageControl5");
            this.ultraTabPageControl5.Name = "ultraTabPageControl5";
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.voucherTree);
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.Name = "panel7";
            // 
            // voucherTree
            // 
            this.voucherTree.BackColor = System.Drawing.Color.Transparent;
            this.voucherTree.Engine = null;
            this.voucherTree.Dock = System.Windows.Forms.DockStyle.Fill;
            resources.ApplyResources(this.voucherTree, "voucherTree");
            this.voucherTree.Name = "voucherTree";
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.panel5);
            resources.ApplyResources(this.ultraTabPageControl3, "ultraTabPageControl3");
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.contactTree1);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            // 
            // contactTree1
            // 
            this.contactTree1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.contactTree1, "contactTree1");
            this.contactTree1.Engine = null;
            this.contactTree1.Name = "contactTree1";
            this.contactTree1.UserRoles = ((System.Collections.Generic.Dictionary<string, string>)(resources.GetObject("contactTree1.UserRoles")));
            // 
            // ultraPanel1
            // 
            this.ultraPanel1.Controls.Add(this.OnlineStateComboEditor);
            this.ultraPanel1.Controls.Add(this.toolStrip1);
            this.ultraPanel1.Controls.Add(this.PanelSearch);
            this.ultraPanel1.Controls.Add(this.lbName);
            resources.ApplyResources(this.ultraPanel1, "ultraPanel1");
            this.ultraPanel1.Name = "ultraPanel1";
            // 
            // OnlineStateComboEditor
            // 
            this.OnlineStateComboEditor.ImageAlign = Infragistics.Win.HAlign.Center;
            this.OnlineStateComboEditor.IsShowText = true;
            resources.ApplyResources(this.OnlineStateComboEditor, "OnlineStateComboEditor");
            this.OnlineStateComboEditor.Name = "OnlineStateComboEditor";
            this.OnlineStateComboEditor.SelectedOnlineState = UFIDA.U8.ECE.UTU.Common.MessageProcess.OnlineStateEnum.Offline;
            this.OnlineStateComboEditor.SelectionChanged += new System.EventHandler(this.OnlineStateComboEditor_SelectionChanged);
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.GripMargin = new System.Windows.Forms.Padding(0);
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAddPerson,
            this.btnMsgManager,
            this.btnShowMsgManager,
            this.btnU8,
            this.btnPDM,
            this.btnCRM,
            this.btniSD});
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Stretch = true;
            // 
            // btnAddPerson
            // 
            this.btnAddPerson.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnAddPerson.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnAddPerson, "btnAddPerson");
            this.btnAddPerson.Margin = new System.Windows.Forms.Padding(0, 1, 3, 2);
            this.btnAddPerson.Name = "btnAddPerson";
            this.btnAddPerson.Click += new System.EventHandler(this.btnAddPerson_Click);
            // 
            // btnMsgManager
            // 
            resources.ApplyResources(this.btnMsgManager, "btnMsgManager");
            this.btnMsgManager.Name = "btnMsgManager";
            this.btnMsgManager.Click += new System.EventHandler(this.btnMsgManager_Click);
            // 
            // btnShowMsgManager
            // 
            this.btnShowMsgManager.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnShowMsgManager, "btnShowMsgManager");
            this.btnShowMsgManager.Name = "btnShowMsgManager";
            this.btnShowMsgManager.Click += new System.EventHandler(this.OnShowMsgManager);
            // 
            // btnU8
            // 
            this.btnU8.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnU8, "btnU8");
            this.btnU8.Name = "btnU8";
            this.btnU8.Click += new System.EventHandler(this.btnU8_Click);
            // 
            // btnPDM
            // 
            this.btnPDM.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnPDM, "btnPDM");
            this.btnPDM.Name = "btnPDM";
            this.btnPDM.Click += new System.EventHandler(this.btnPDM_Click);
            // 
            // btnCRM
            // 
            this.btnCRM.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCRM.Name = "btnCRM";
            resources.ApplyResources(this.btnCRM, "btnCRM");
            this.btnCRM.Click += new System.EventHandler(this.btnCRM_Click);
            // 
            // btniSD
            // 
            this.btniSD.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btniSD.Name = "btniSD";
            resources.ApplyResources(this.btniSD, "btniSD");
            this.btniSD.Click += new System.EventHandler(this.btniSD_Click);
            // 
            // PanelSearch
            // 
            this.PanelSearch.BackColor = System.Drawing.Color.White;
            this.PanelSearch.Controls.Add(this.pictureClear);
            this.PanelSearch.Controls.Add(this.pictureChat);
            this.PanelSearch.Controls.Add(this.pictureFind);
            this.PanelSearch.Controls.Add(this.txtSearch);
            this.PanelSearch.Controls.Add(this.panel6);
            this.PanelSearch.Controls.Add(this.panel2);
            this.PanelSearch.Controls.Add(this.panelserachTop);
            resources.ApplyResources(this.PanelSearch, "PanelSearch");
            this.PanelSearch.Name = "PanelSearch";
            // 
            // pictureClear
            // 
            resources.ApplyResources(this.pictureClear, "pictureClear");
            this.pictureClear.Name = "pictureClear";
            this.pictureClear.TabStop = false;
            this.pictureClear.Click += new System.EventHandler(this.pictureClear_Click);
            // 
            // pictureChat
            // 
            resources.ApplyResources(this.pictureChat, "pictureChat");
            this.pictureChat.Name = "pictureChat";
            this.pictureChat.TabStop = false;
            this.pictureChat.Click += new System.EventHandler(this.pictureChat_Click);
            // 
            // pictureFind
            // 
            resources.ApplyResources(this.pictureFind, "pictureFind");
            this.pictureFind.Name = "pictureFind";
            this.pictureFind.TabStop = false;
            // 
            // txtSearch
            // 
            this.txtSearch.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.txtSearch.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.txtSearch.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.txtSearch, "txtSearch");
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSearch_KeyDown);
            this.txtSearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtSearch_KeyUp);
            // 
            // panel6
            // 
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // panelserachTop
            // 
            resources.ApplyResources(this.panelserachTop, "panelserachTop");
            this.panelserachTop.Name = "panelserachTop";
            // 
            // lbName
            // 
            resources.ApplyResources(this.lbName, "lbName");
            this.lbName.Name = "lbName";
            // 
            // ultraPanel2
            // 
            // 
            // ultraPanel2.ClientArea
            // 
            this.ultraPanel2.ClientArea.Controls.Add(this.personList);
            this.ultraPanel2.ClientArea.Controls.Add(this.ultraTabControl1);
            resources.ApplyResources(this.ultraPanel2, "ultraPanel2");
            this.ultraPanel2.Name = "ultraPanel2";
            // 
            // personList
            // 
            this.personList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(247)))), ((int)(((byte)(252)))));
            this.personList.Engine = null;
            resources.ApplyResources(this.personList, "personList");
            this.personList.IsHasResult = false;
            this.personList.Name = "personList";
            // 
            // ultraTabControl1
            // 
            this.ultraTabControl1.AllowTabClosing = false;
            appearance1.BackColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(88)))), ((int)(((byte)(88)))));
            appearance1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(6)))));
            appearance1.ForeColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(131)))), ((int)(((byte)(138)))), ((int)(((byte)(144)))));
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            resources.ApplyResources(appearance1, "appearance1");
            appearance1.ForceApplyResources = "FontData|";
            this.ultraTabControl1.Appearance = appearance1;
            this.ultraTabControl1.Controls.Add(this.ultraTabSharedControlsPage1);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl1);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl2);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl3);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl4);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl5);
            resources.ApplyResources(this.ultraTabControl1, "ultraTabControl1");
            this.ultraTabControl1.Name = "ultraTabControl1";
            this.ultraTabControl1.ScrollButtons = Infragistics.Win.UltraWinTabs.TabScrollButtons.None;
            this.ultraTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.ultraTabControl1.ShowPartialTabs = Infragistics.Win.DefaultableBoolean.False;
            this.ultraTabControl1.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Office2007Ribbon;
            this.ultraTabControl1.TabLayoutStyle = Infragistics.Win.UltraWinTabs.TabLayoutStyle.SingleRowSizeToFit;
            this.ultraTabControl1.TabPadding = new System.Drawing.Size(1, 5);
            ultraTab1.TabPage = this.ultraTabPageControl1;
            resources.ApplyResources(ultraTab1, "ultraTab1");
            ultraTab1.ForceApplyResources = "";
            ultraTab2.TabPage = this.ultraTabPageControl2;
            resources.ApplyResources(ultraTab2, "ultraTab2");
            ultraTab2.ForceApplyResources = "";
            ultraTab4.TabPage = this.ultraTabPageControl4;
            resources.ApplyResources(ultraTab4, "ultraTab4");
            ultraTab4.ForceApplyResources = "";
            ultraTab5.TabPage = this.ultraTabPageControl5;
            resources.ApplyResources(ultraTab5, "ultraTab5");
            ultraTab5.ForceApplyResources = "";
            ultraTab3.TabPage = this.ultraTabPageControl3;
            resources.ApplyResources(ultraTab3, "ultraTab3");
            ultraTab3.ForceApplyResources = "";
            this.ultraTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab4,
            ultraTab5,
            ultraTab3});
            this.ultraTabControl1.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.Office2007;
            // 
            // ultraTabSharedControlsPage1
            // 
            resources.ApplyResources(this.ultraTabSharedControlsPage1, "ultraTabSharedControlsPage1");
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            // 
            // directorySearcher1
            // 
            this.directorySearcher1.ClientTimeout = System.TimeSpan.Parse("-00:00:01");
            this.directorySearcher1.ServerPageTimeLimit = System.TimeSpan.Parse("-00:00:01");
            this.directorySearcher1.ServerTimeLimit = System.TimeSpan.Parse("-00:00:01");
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemAddPerson});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // MenuItemAddPerson
            // 
            this.MenuItemAddPerson.BackColor2 = System.Drawing.Color.Empty;
            this.MenuItemAddPerson.MenuItemStyle = UFIDA.U8.Portal.Controls.StyleToolStrips.MenuItemStyle.Default;
            this.MenuItemAddPerson.Name = "MenuItemAddPerson";
            resources.ApplyResources(this.MenuItemAddPerson, "MenuItemAddPerson");
            this.MenuItemAddPerson.MouseEnter += new System.EventHandler(this.MenuItemAddPerson_MouseEnter);
            // 
            // MainFormContainer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ultraPanel2);
            this.Controls.Add(this.ultraPanel1);
            this.Name = "MainFormContainer";
            this.Load += new System.EventHandler(this.MainFormContainer_Load);
            this.ultraTabPageControl1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ultraTabPageControl2.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.ultraTabPageControl4.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ultraTabPageControl5.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.ultraTabPageControl3.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.ultraPanel1.ResumeLayout(false);
            this.ultraPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OnlineStateComboEditor)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.PanelSearch.ResumeLayout(false);
            this.PanelSearch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureClear)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureChat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureFind)).EndInit();
            this.ultraPanel2.ClientArea.ResumeLayout(false);
            this.ultraPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).EndInit();
            this.ultraTabControl1.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel ultraPanel1;
        private Infragistics.Win.Misc.UltraLabel lbName;
        private Infragistics.Win.Misc.UltraPanel ultraPanel2;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel7;
        private System.DirectoryServices.DirectorySearcher directorySearcher1;
        private System.Windows.Forms.ToolTip toolTip1;
        private UFIDA.U8.ECE.UTU.Common.UIControls.Menu.UTUContextMenuStrip contextMenuStrip1;
        private UFIDA.U8.ECE.UTU.Common.UIControls.Menu.UTUToolStripMenuItem MenuItemAddPerson;
        private UFIDA.U8.ECE.UTU.Client.UI.Controls.Tree.GroupTree groupTree1;
        private UFIDA.U8.ECE.UTU.Client.UI.Controls.Tree.OrgTree orgTree1;
        private UFIDA.U8.ECE.UTU.Common.UIControls.Tool.UTUToolStrip toolStrip1;
        private System.Windows.Forms.Panel PanelSearch;
        private System.Windows.Forms.PictureBox pictureChat;
        private System.Windows.Forms.PictureBox pictureFind;
        private System.Windows.Forms.TextBox txtSearch;
        private System.Windows.Forms.Panel panelserachTop;
        public UserOnlineStateComboEditor OnlineStateComboEditor;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
        private UFIDA.U8.ECE.UTU.Client.UI.Controls.AccountUserControl.PersonList personList;
        private System.Windows.Forms.Panel panel1;
        public UFIDA.U8.ECE.UTU.Client.UI.Controls.Tree.ContactTree contactTree1;
        private UFIDA.U8.ECE.UTU.Client.UI.Controls.Tree.VoucherTree discussionTree;
        private System.Windows.Forms.ToolStripButton btnAddPerson;
        private System.Windows.Forms.ToolStripButton btnMsgManager;
        private System.Windows.Forms.PictureBox pictureClear;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.ToolStripButton btnShowMsgManager;
        private System.Windows.Forms.ToolStripButton btnU8;
        private System.Windows.Forms.ToolStripButton btnPDM;
        private System.Windows.Forms.ToolStripButton btnCRM;
        private System.Windows.Forms.ToolStripButton btniSD;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl5;
        private UFIDA.U8.ECE.UTU.Client.UI.Controls.Tree.VoucherTree voucherTree;
    }
}
