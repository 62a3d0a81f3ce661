/*
 * Hosts a browser that shows a question list page, with the "issubmityy" flag in the hashtable
 * choosing the page kind. The constructor installs the matching scripting object, and
 * SelectSubmitted builds a local html file address with status and date query parameters and opens
 * it only while the browser shows nothing.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using ServiceDesktop.Infrastructure.Plugins;
using ServiceDesktop.Plugins.U8QA.drasaNix;
using ServiceDesktop.Utils;

namespace ServiceDesktop.Plugins.U8QA
{
    public partial class UCQuestionList : UserControl
    {
        Hashtable _ht;
        QAQueryArgs _args;

        public UCQuestionList()
        {
            InitializeComponent();
        }

        public UCQuestionList(Hashtable ht, U8QAView view)
            : this()
        {
            this.webBrowserEx1.Dock = DockStyle.Fill;

            _ht = ht;
            string url = null;
 

            // The unboxing cast throws if the "issubmityy" entry is missing or is not a bool.
            if ((bool)ht["issubmityy"] == true)
            {
                this.webBrowserEx1.ObjectForScripting = new FormQAList(ht, this.webBrowserEx1);
            }
            else
            {
                this.webBrowserEx1.ObjectForScripting = new FormQAListLayering(ht, this.webBrowserEx1, view);
            }
            this.webBrowserEx1.Navigate(url);




        }

        private void UCQuestionList_Load(object sender, EventArgs e)
        {
            this.webBrowserEx1.Top = 0;
            this.webBrowserEx1.Left = 0;
            this.webBrowserEx1.Height = this.Height;
            this.webBrowserEx1.Width = this.Width;
        }

        public void ReloadUrl()
        {
            this.webBrowserEx1.Refresh();
        }
        public void SelectSubmitted(QAQueryArgs args)
        {
            _args = args;
            string url;

            if ((bool)_ht["issubmityy"] == true)
            {
                // The page path sits under an "html" folder beside the plugin assembly. The status
                // enum goes in as its integer value, and each date is added as year-month-day only
                // when it has a value.
                url = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(this.GetType().Assembly.Location.ToString()), "html", "QAList.htm") + "?index=" + (int)args.Status;
                if (args.DateFrom != null) url += "&DateFrom=" + args.DateFrom.Value.ToString("yyyy-MM-dd");
                if (args.DateTo != null) url += "&DateTo=" + args.DateTo.Value.ToString("yyyy-MM-dd");
            }
            else
            {
                url = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(this.GetType().Assembly.Location.ToString()), "html", "QAListLayering.htm") + "?index=" + (int)args.Status;
                if (args.DateFrom != null) url += "&DateFrom=" + args.DateFrom.Value.ToString("yyyy-MM-dd");
                if (args.DateTo != null) url += "&DateTo=" + args.DateTo.Value.ToString("yyyy-MM-dd");
            }


            // Once a real page is loaded, later calls keep the new args but do not navigate again;
            // ReloadUrl refreshes the page already shown.
            if (this.webBrowserEx1.Url == null)
            {
                this.webBrowserEx1.Navigate(url);
            }
            else if (this.webBrowserEx1.Url.OriginalString == "about:blank")
            {
                this.webBrowserEx1.Navigate(url);
            }
        }

        
    }
}
