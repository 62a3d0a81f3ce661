namespace ServiceDesktop.MainWorkbench.Views
{
    partial class MainView
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.pnlMain = new System.Windows.Forms.Panel();
            this.favoriteAppsView1 = new FavoriteAppsView();
            this.adView1 = new ServiceDesktop.Controls.AdView();
            this.spqView1 = new SPQView();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this._adminAppsWorkspace = new Microsoft.Practices.CompositeUI.WinForms.DeckWorkspace();
            this._manualServiceWorkspace = new Microsoft.Practices.CompositeUI.WinForms.DeckWorkspace();
            this._guideWorkspace = new Microsoft.Practices.CompositeUI.WinForms.DeckWorkspace();
            this.activityTip1 = new ActivityTip();
            this.statusBar1 = new ServiceDesktop.Controls.StatusBar();
            this.pnlMain.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.Color.White;
            this.pnlMain.Controls.Add(this.favoriteAppsView1);
            this.pnlMain.Controls.Add(this.adView1);
            this.pnlMain.Controls.Add(this.spqView1);
            this.pnlMain.Controls.Add(this.pnlLeft);
            this.pnlMain.Controls.Add(this.statusBar1);
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(900, 532);
            this.pnlMain.TabIndex = 24;
            // 
            // favoriteAppsView1
            // 
            this.favoriteAppsView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.favoriteAppsView1.Location = new System.Drawing.Point(650, 190);
            this.favoriteAppsView1.Name = "favoriteAppsView1";
            this.favoriteAppsView1.PluginEnumerator = null;
            this.favoriteAppsView1.Size = new System.Drawing.Size(250, 192);
            this.favoriteAppsView1.TabIndex = 23;
            this.favoriteAppsView1.UserSelectService = null;
            this.favoriteAppsView1.WorkItem = null;
            // 
            // adView1
            // 
            this.adView1.BackColor = System.Drawing.Color.White;
            this.adView1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.adView1.Location = new System.Drawing.Point(650, 382);
            this.adView1.Name = "adView1";
            this.adView1.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.adView1.Size = new System.Drawing.Size(250, 100);
            this.adView1.TabIndex = 24;
            // 
            // spqView1
            // 
            this.spqView1.AutoSize = true;
            this.spqView1.Dock = System.Windows.Forms.DockStyle.Top;
            this.spqView1.EnterpriseAuthService = null;
            this.spqView1.Location = new System.Drawing.Point(650, 0);
            this.spqView1.Name = "spqView1";
            this.spqView1.Size = new System.Drawing.Size(250, 190);
            this.spqView1.TabIndex = 22;
            this.spqView1.UserSelectService = null;
            // 
            // pnlLeft
            // 
            this.pnlLeft.Controls.Add(this._adminAppsWorkspace);
            this.pnlLeft.Controls.Add(this._manualServiceWorkspace);
            this.pnlLeft.Controls.Add(this._guideWorkspace);
            this.pnlLeft.Controls.Add(this.activityTip1);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.pnlLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(650, 482);
            this.pnlLeft.TabIndex = 1;
            // 
            // _adminAppsWorkspace
            // 
            this._adminAppsWorkspace.Dock = System.Windows.Forms.DockStyle.Fill;
            this._adminAppsWorkspace.Location = new System.Drawing.Point(0, 390);
            this._adminAppsWorkspace.Name = "_adminAppsWorkspace";
            this._adminAppsWorkspace.Size = new System.Drawing.Size(650, 92);
            this._adminAppsWorkspace.TabIndex = 17;
            this._adminAppsWorkspace.Text = "deckWorkspace3";
            // 
            // _manualServiceWorkspace
            // 
            this._manualServiceWorkspace.Dock = System.Windows.Forms.DockStyle.Top;
            this._manualServiceWorkspace.Location = new System.Drawing.Point(0, 200);
            this._manualServiceWorkspace.Name = "_manualServiceWorkspace";
            this._manualServiceWorkspace.Size = new System.Drawing.Size(650, 190);
            this._manualServiceWorkspace.TabIndex = 16;
            this._manualServiceWorkspace.Text = "deckWorkspace2";
            // 
            // _guideWorkspace
            // 
            this._guideWorkspace.Dock = System.Windows.Forms.DockStyle.Top;
            this._guideWorkspace.Location = new System.Drawing.Point(0, 35);
            this._guideWorkspace.Name = "_guideWorkspace";
            this._guideWorkspace.Size = new System.Drawing.Size(650, 165);
            this._guideWorkspace.TabIndex = 15;
            this._guideWorkspace.Text = "deckWorkspace1";
            // 
            // activityTip1
            // 
            this.activityTip1.Dock = System.Windows.Forms.DockStyle.Top;
            this.activityTip1.Location = new System.Drawing.Point(0, 0);
            this.activityTip1.Name = "activityTip1";
            this.activityTip1.Size = new System.Drawing.Size(650, 35);
            this.activityTip1.TabIndex = 18;
            this.activityTip1.Visible = false;
            // 
            // statusBar1
            // 
            this.statusBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.statusBar1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.statusBar1.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.statusBar1.Location = new System.Drawing.Point(0, 482);
            this.statusBar1.Name = "statusBar1";
            this.statusBar1.Size = new System.Drawing.Size(900, 50);
            this.statusBar1.TabIndex = 25;
            // 
            // MainView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.pnlMain);
            this.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Name = "MainView";
            this.Size = new System.Drawing.Size(898, 531);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlLeft.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Panel pnlLeft;
        private Microsoft.Practices.CompositeUI.WinForms.DeckWorkspace _guideWorkspace;
        private Microsoft.Practices.CompositeUI.WinForms.DeckWorkspace _manualServiceWorkspace;
        private Microsoft.Practices.CompositeUI.WinForms.DeckWorkspace _adminAppsWorkspace;
        private SPQView spqView1;
        private FavoriteAppsView favoriteAppsView1;
        private ServiceDesktop.Controls.AdView adView1;
        private ServiceDesktop.Controls.StatusBar statusBar1;
        private ActivityTip activityTip1;
    }
}
