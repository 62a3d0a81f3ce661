/*
 * Shows a dismissible banner that loads a web page into an embedded browser. The banner becomes
 * visible only after a page has finished loading. A presenter is created for the view and drives
 * it through IActivityTip: Show navigates, and Hide or the close picture hides the banner. Showing
 * or hiding the banner also resizes the guide workspace.
 */
using System;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;
using System.Xml.Serialization;
using ServiceDesktop.MainWorkbench.Constants;

namespace ServiceDesktop.MainWorkbench.Views
{
    /// <summary>
    /// A plain pair of an image URL and a link URL.
    /// </summary>
    public struct AdPictureInfo
    {
        public string ImgUrl { get; set; }

        public string LinkUrl { get; set; }
    } 

    [SmartPart]
    public partial class ActivityTip : UserControl, IActivityTip
    {
        private ActivityTipPresenter _presenter;

        public ActivityTip()
        {
            InitializeComponent();
        }

        #region Properties
        [CreateNew]
        public ActivityTipPresenter Presenter
        {
            set
            {
                _presenter = value;
                // Links the presenter back to this view as soon as it is created, before OnLoad
                // calls it.
                _presenter.View = this;
            }
        }

        [ServiceDependency]
        public WorkItem WorkItem { get; set; }
        #endregion

        #region View Trigger

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!DesignMode)
                _presenter.OnViewReady();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (DesignMode)
                return;
            if (WorkItem == null)
                return;

            var guide = WorkItem.Workspaces[WorkspaceNames.GuideWorkspace] as Control;
            // Shrinks the guide workspace while the banner is showing and restores its height when
            // the banner hides.
            guide.Height = Visible ? 165 : 200;
        }

        #endregion
        void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // A completed load with a non-empty URL is what reveals the banner.
            if (!string.IsNullOrEmpty(e.Url.OriginalString))
            {
                Visible = true;
            }
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            ((IActivityTip)this).Hide();
        }
        #region IActivityTip 成员

        void IActivityTip.Hide()
        {
            // The handler is detached so that a load finishing later cannot show the banner again.
            webBrowser1.DocumentCompleted -= webBrowser1_DocumentCompleted;
            Visible = false;
        }


        void IActivityTip.Show(string url)
        {
            // Removing the handler before adding it keeps exactly one subscription, however many
            // times Show is called.
            webBrowser1.DocumentCompleted -= webBrowser1_DocumentCompleted;
            webBrowser1.DocumentCompleted += webBrowser1_DocumentCompleted;
           webBrowser1.Navigate(url);
        }
        #endregion
    }
}
