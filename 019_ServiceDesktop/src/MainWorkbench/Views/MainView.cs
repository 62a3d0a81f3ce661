/*
 * Hosts the main workbench screen and moves between it and a secondary more screen with a sliding
 * animation. The injected presenter fills three named workspaces once the control loads. The slide
 * canvas and MoreView are created only on the first SlideToMore, and the self-help apps view only
 * after the first left slide finishes. SlideToMore and SlideBack show both panels and animate in
 * opposite directions. The SlideComplete handler finishes a left slide by showing the snapshot and
 * refreshing the favourite apps.
 */
using System;
using System.Windows.Forms;
using ServiceDesktop.Controls;

using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.CompositeUI.WinForms;
using Microsoft.Practices.ObjectBuilder;
 
using ServiceDesktop.Infrastructure.Interface;

using System.Reactive.Linq;


namespace ServiceDesktop.MainWorkbench.Views
{
    public partial class MainView : UserControl, IMainView
    {
        SlideCanvas _canvas;
        MoreView _moreView;
        SelfHelpAppsView _allAppsControl;
        MainViewPresenter _presenter;

        /// <summary>
        /// The object builder creates a new presenter for this view and assigns it here, and the
        /// setter hands the presenter this view in return.
        /// </summary>
        [CreateNew]
        public MainViewPresenter Presenter
        {
            set
            {
                _presenter = value;
                _presenter.View = this; 
            }
        }
 
        public MainView()
        {
            InitializeComponent();

            // The presenter looks up workspaces by these exact names, so they must match the
            // strings in MainViewPresenter.OnViewReady.
            _guideWorkspace.Name  = "GuideWorkspace";
            _manualServiceWorkspace.Name = "ManualServiceWorkspace";
            _adminAppsWorkspace.Name = "AdminAppsWorkspace";
 
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // In the designer no presenter is injected, so the call below would fail on null.
            if (DesignMode)
                return;

            _presenter.OnViewReady();  
        }

        public void SlideToMore()
        {
            AddSlideControls();
            _canvas.Visible = true;
            _moreView.Visible = true;
            pnlMain.Visible = false;

            // The canvas has already been brought to the front, so the slide plays over both
            // panels; the Left direction is what makes SlideComplete load the self-help view.
            _canvas.Slide(pnlMain, _moreView.PnlRight, SlideDirection.Left);
        }

        public void SlideBack()
        {
            // SlideBack expects _canvas and _moreView to exist, and only SlideToMore creates them.
            _canvas.Visible = true;
            pnlMain.Visible = true;
            _moreView.Visible = false;
            _canvas.Slide(pnlMain, _moreView.PnlRight, SlideDirection.Right);
        }

        bool _slideControlsAdded = false;

        void AddSlideControls()
        {
            // Repeated SlideToMore calls reuse the same canvas and MoreView instead of stacking
            // new ones.
            if (_slideControlsAdded)
                return;

            this.SuspendLayout();

            _canvas = new SlideCanvas()
                    {
                        Dock = DockStyle.Fill,
                        Visible = false
                    };

            Controls.Add(_canvas);
            _canvas.BringToFront();

            _canvas.SlideComplete += new EventHandler<SlideCompleteEventArgs>(_canvas_SlideComplete);

            _moreView = new MoreView()
            {
                Dock = DockStyle.Fill,
                Visible = false
            };

            Controls.Add(_moreView);
            _moreView.Returning += (_, e) => SlideBack();

            this.ResumeLayout(false);
            _slideControlsAdded = true;
        }

        void AddSelfHelpView()
        {
            // Created through the WorkItem so it is built and injected like the other items there.
            _allAppsControl = _presenter.WorkItem.Items.AddNew<SelfHelpAppsView>();
            _allAppsControl.Dock = DockStyle.Fill;
            _moreView.PnlRight.Controls.Add(_allAppsControl); 
        }

        void _canvas_SlideComplete(object sender, SlideCompleteEventArgs e)
        {
            if (e.Direction == SlideDirection.Left)
            {
                // The self-help view is built and initialised once, on the first completed left
                // slide; later left slides only show the snapshot and refresh the favourites.
                if (_allAppsControl == null)
                {
                    AddSelfHelpView();
                    _allAppsControl.Init();
                }

                _moreView.ShowSnapshot(e.Snapshot);
                _allAppsControl.UpdateFavariteApps();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The view disposes its presenter together with itself.
                if (_presenter != null)
                    _presenter.Dispose();

                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
