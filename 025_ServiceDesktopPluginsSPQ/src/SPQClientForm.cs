/*
 * Hosts a web page inside a plugin view. On load, the browser fills the view and navigates to
 * AppUrl. When a Hashtable was supplied, the page also gets a FormHLList as its script object. A
 * wait cursor is shown until the page completes or the one-second timer ticks, whichever comes
 * first. A completed page whose text contains "error=0" causes a message box and closes the view.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ServiceDesktop.Controls;
using ServiceDesktop.Infrastructure.Plugins;
using ServiceDesktop.Plugins.SPQ.drasaNix;
using ServiceDesktop.Utils;
using DrasaNix;
using System.Collections;


namespace ServiceDesktop.Plugins.SPQ
{
    /// <summary>
    /// 主窗体ActivePG的web页面
    /// 可用于需要展示网页
    /// </summary>
    public class SPQClientForm : PluginView
    {
        /// <summary>
        /// Read only by the Load handler when it calls Navigate, so it must be set before the form
        /// loads.
        /// </summary>
        private string _appUrl;
        private ServiceDesktop.Controls.WebBrowserEx webBrowserEx1;
        private System.Windows.Forms.Timer timer1;
        public string AppUrl { get { return _appUrl; } set { _appUrl = value; } }

        /// <summary>
        /// Left null by the parameterless constructor; in that case the page gets no
        /// ObjectForScripting.
        /// </summary>
        private Hashtable _ht = null;

        private System.ComponentModel.IContainer components = null;

        public SPQClientForm()
        {
            InitializeComponent();
        }
                
        public SPQClientForm(Hashtable ht)
            :this()
        {
            _ht = ht;
         }


        private void OMSClientForm_Load(object sender, EventArgs e)
        {
            this.webBrowserEx1.Dock = DockStyle.Fill;


            if (_ht != null)
            {
                this.webBrowserEx1.ObjectForScripting = new FormHLList(_ht, this.webBrowserEx1);
            }

             this.webBrowserEx1.Navigate(AppUrl);

             // Both DocumentCompleted and timer1_Tick clear this cursor and disable the timer.
             Application.UseWaitCursor = true;
             timer1.Start();
        }

        private void webBrowserEx1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            if (timer1.Enabled)
            {
                timer1.Enabled = false;
            }

            Application.UseWaitCursor = false;
            // The "error=0" text check runs only once the whole browser reports Complete.
            if (this.webBrowserEx1.ReadyState == WebBrowserReadyState.Complete)
            {
                if (this.webBrowserEx1.DocumentText.IndexOf("error=0") != -1)
                {
                    MessageBoxEx.Show("加密狗服务码不正确，请检查加密狗服务码！", "加密狗");
                    this.Close();
                }
            }
        }

        private void OMSClientForm_Resize(object sender, EventArgs e)
        {
            // The browser sits below a 31-pixel top band and is 68 pixels shorter and 4 narrower
            // than the form: a 700x560 form gives a 696x492 browser.
            this.webBrowserEx1.Top = 31;
            this.webBrowserEx1.Height = this.Height - 68;
            this.webBrowserEx1.Width = this.Width - 4;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            Application.UseWaitCursor = false;
            timer1.Enabled = false;
        }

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
            this.components = new System.ComponentModel.Container();
            this.webBrowserEx1 = new ServiceDesktop.Controls.WebBrowserEx();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // webBrowserEx1
            // 
            this.webBrowserEx1.IsWebBrowserContextMenuEnabled = false;
            this.webBrowserEx1.Location = new System.Drawing.Point(2, 30);
            this.webBrowserEx1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowserEx1.Name = "webBrowserEx1";
            this.webBrowserEx1.ScriptErrorsSuppressed = true;
            this.webBrowserEx1.ScrollBarsEnabled = false;
            this.webBrowserEx1.Size = new System.Drawing.Size(676, 500);
            this.webBrowserEx1.TabIndex = 2;
            this.webBrowserEx1.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowserEx1_DocumentCompleted);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // SPQClientForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(680, 560);
            this.Controls.Add(this.webBrowserEx1);
            this.Name = "SPQClientForm";
            this.Load += new System.EventHandler(this.OMSClientForm_Load);
            this.Resize += new System.EventHandler(this.OMSClientForm_Resize);
            this.Controls.SetChildIndex(this.webBrowserEx1, 0);
            this.ResumeLayout(false);
        }
    }

}
