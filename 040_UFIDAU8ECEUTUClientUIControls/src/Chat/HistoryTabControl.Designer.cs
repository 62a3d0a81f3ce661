namespace UFIDA.U8.ECE.UTU.Client.UI.Controls.Chat
{
    partial class HistoryTabControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HistoryTabControl));
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            this.TopPanel = new System.Windows.Forms.Panel();
            this.utuOptionSet1 = new UTUOptionSet();
            this.panel1 = new System.Windows.Forms.Panel();
            this.comboxVoucherItems = new System.Windows.Forms.ComboBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.historyLocal = new HistoryControl();
            this.TopPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.utuOptionSet1)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // TopPanel
            // 
            this.TopPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this.TopPanel.Controls.Add(this.utuOptionSet1);
            this.TopPanel.Controls.Add(this.panel1);
            resources.ApplyResources(this.TopPanel, "TopPanel");
            this.TopPanel.Name = "TopPanel";
            // 
            // utuOptionSet1
            // 
            this.utuOptionSet1.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.utuOptionSet1.GlyphInfo = new Infragistics.Win.RadioButtonImageGlyphInfo(((System.Drawing.Bitmap)(resources.GetObject("utuOptionSet1.GlyphInfo"))), "Custom radio button glyphs");
            valueListItem1.DataValue = "Local";
            resources.ApplyResources(valueListItem1, "valueListItem1");
            valueListItem1.ForceApplyResources = "";
            valueListItem2.DataValue = "Server";
            resources.ApplyResources(valueListItem2, "valueListItem2");
            valueListItem2.ForceApplyResources = "";
            this.utuOptionSet1.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2});
            this.utuOptionSet1.ItemSpacingVertical = 10;
            resources.ApplyResources(this.utuOptionSet1, "utuOptionSet1");
            this.utuOptionSet1.Name = "utuOptionSet1";
            this.utuOptionSet1.ValueChanged += new System.EventHandler(this.utuOptionSet1_ValueChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.comboxVoucherItems);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // comboxVoucherItems
            // 
            this.comboxVoucherItems.FormattingEnabled = true;
            resources.ApplyResources(this.comboxVoucherItems, "comboxVoucherItems");
            this.comboxVoucherItems.Name = "comboxVoucherItems";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.historyLocal);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // historyLocal
            // 
            this.historyLocal.BackColor = System.Drawing.Color.White;
            this.historyLocal.ChatID = null;
            this.historyLocal.DateCondition = null;
            resources.ApplyResources(this.historyLocal, "historyLocal");
            this.historyLocal.IsFromSever = false;
            this.historyLocal.IsHideMsgManager = false;
            this.historyLocal.Name = "historyLocal";
            this.historyLocal.ToUserID = null;
            // 
            // HistoryTabControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.TopPanel);
            this.Name = "HistoryTabControl";
            this.TopPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.utuOptionSet1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel TopPanel;
        private System.Windows.Forms.ComboBox comboxVoucherItems;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private HistoryControl historyLocal;
        private UTUOptionSet utuOptionSet1;
    }
}
