/*
 * Shows a web page inside a plugin view: the constructor builds the browser, registers it with the
 * component container so Dispose releases it, and starts navigating to the given URL.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ServiceDesktop.Infrastructure.Plugins;
using ServiceDesktop.Controls;


namespace ServiceDesktop.Infrastructure.Shell.WorkItems
{
    public class SuggestionView : PluginView
    {
        private System.ComponentModel.IContainer components;
        private ServiceDesktop.Controls.WebBrowserEx webBrowser1;

        public SuggestionView(string url)
        {
            InitializeComponent();
            // InitializeComponent never assigns the container, so it is created here before the
            // browser is added.
            if (null == components)
            {
                components = new System.ComponentModel.Container();
            }
            components.Add(webBrowser1);
            webBrowser1.Navigate(url);
        }

        protected override void OnLoad(EventArgs e)
        {
            // Fill docking at load replaces the designer's fixed location and size.
            this.webBrowser1.Dock = DockStyle.Fill;
            base.OnLoad(e);
        }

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
            this.webBrowser1 = new ServiceDesktop.Controls.WebBrowserEx();
            this.SuspendLayout();
            // 
            // webBrowser1
            // 
            this.webBrowser1.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser1.Location = new System.Drawing.Point(83, 3);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.ScriptErrorsSuppressed = true;
            this.webBrowser1.Size = new System.Drawing.Size(219, 200);
            this.webBrowser1.TabIndex = 0;
            // 
            // SuggestionView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.webBrowser1);
            this.Name = "SuggestionView";
            this.Size = new System.Drawing.Size(448, 245);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
