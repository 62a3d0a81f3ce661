/*
 * Shows a local HTML page from an "html" folder beside the plugin assembly inside a browser
 * control. The "issubmityy" flag picks QASubmit.htm with a FormQASubmit object, or
 * QASubmitLayering.htm with FormQASubmitLayering, as the object page script reaches through
 * ObjectForScripting. SubmitYy goes to the layering page with a qid query string but keeps
 * whichever scripting object the constructor installed.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using ServiceDesktop.Controls;
using ServiceDesktop.Plugins.U8QA.drasaNix;
using ServiceDesktop.Plugins.U8QA.Properties;
namespace ServiceDesktop.Plugins.U8QA
{
    public partial class UCSubmitQuestion : UserControl
    {
        public UCSubmitQuestion(Hashtable ht, U8QAView view)
        {
            InitializeComponent();
            this.webBrowserEx1.Dock = DockStyle.Fill;

            string htmlpath = null;

            // Unboxed as bool, so the table must hold this entry.
            if ((bool)ht["issubmityy"])
            {
                htmlpath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(this.GetType().Assembly.Location), "html", "QASubmit.htm");
                webBrowserEx1.ObjectForScripting = new FormQASubmit(ht, this.webBrowserEx1, view);
            }
            else
            {
                htmlpath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(this.GetType().Assembly.Location), "html", "QASubmitLayering.htm");
                webBrowserEx1.ObjectForScripting = new FormQASubmitLayering(ht, this.webBrowserEx1, view);

            }
            webBrowserEx1.Navigate(htmlpath);

        }


        public void SubmitYy(string qid)
        {
            // qid is appended as given, with no encoding, after the file path.
            string htmlpath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(this.GetType().Assembly.Location), "html", "QASubmitLayering.htm") + "?qid="+ qid;
            webBrowserEx1.Navigate(htmlpath);
        }
        private void UCSubmitQuestion_Load(object sender, EventArgs e)
        {

            this.webBrowserEx1.Left = 0;
            this.webBrowserEx1.Top = 0;
            this.webBrowserEx1.Height = this.Height;
            this.webBrowserEx1.Width = this.Width;
        }

        /// <summary>
        /// 刷新当前页面
        /// </summary>
        public void ReloadUrl()
        {
            // Reloads the current document, so after SubmitYy it reloads the page with the qid.
            this.webBrowserEx1.Refresh();
        }

    }
}
