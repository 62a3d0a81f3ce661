/*
 * Plugin work item that shows a single view as a tab in the parent's main tab workspace. Run
 * creates the view once and adds it to Items. It then either shows the view in a new tab titled
 * with the plugin name, or activates and refreshes the existing tab. A SmartPartClosing handler
 * lets the view veto closing through OnClosing unless ForceClose is in progress. On close it
 * removes the view, so the next Run builds a new one.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ServiceDesktop.Infrastructure.Interface;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.SmartParts;

namespace ServiceDesktop.Infrastructure.Plugins
{
    public abstract class TabPluginWorkItem : PluginWorkItem
    {
        /// <summary>
        /// True only while ForceClose runs, so the closing handler ignores a view's cancel request.
        /// </summary>
        private bool _forceClose = false;

        private PluginView _view;
        protected PluginView View
        {
            get { return _view; }
            set { _view = value; }
        }
        protected abstract PluginView CreateView(PluginInitArgs args);

        public void ForceClose()
        {
            if (View == null)
                return;

            try
            {
                _forceClose = true;
                IWorkspace ws = GetWorkspace();
                ws.Close(View);
            }
            finally
            {
                // Reset in finally so a failing Close does not leave later closes forced.
                _forceClose = false;
            }
        }

        public override void Run(PluginInitArgs args)
        {
            PluginView view = GetOrCreateView(args);
            if (view == null)
                return;

            IWorkspace ws = GetWorkspace();
            if (ws == null)
                return;

            if (ws.SmartParts.Contains(view))
            {
                ws.Activate(view);
                this.OnRefreshView(args, view);
            }
            else
            {
                STabSmartPartInfo info = new STabSmartPartInfo(args.PluginInfo.Name);
                ws.Show(view, info);
            }
        }

        protected virtual void OnRefreshView(PluginInitArgs args, PluginView view)
        {
            view.OnRefresh(args);
        }

        protected override void InitializeServices()
        {
            base.InitializeServices();
            IWorkspace ws = GetWorkspace();
            // Subscribes to every closing in the shared workspace; the handler filters for this
            // item's own view.
            if (ws != null)
                ws.SmartPartClosing += new EventHandler<WorkspaceCancelEventArgs>(workspace_SmartPartClosing);
        }

        protected override bool Allow(PluginInitArgs args)
        {
            // With a view already open, the checks are skipped and the tab is reused without
            // prompting again.
            if (View != null)
                return true;

            return base.Allow(args);
        }

        protected IWorkspace GetWorkspace()
        {
            return Parent.Workspaces["MainTabWorkspace"];
        }

        private void workspace_SmartPartClosing(object sender, WorkspaceCancelEventArgs e)
        {
            if (View == null || e.SmartPart != View)
                return;

            System.ComponentModel.CancelEventArgs cancelArgs = new System.ComponentModel.CancelEventArgs(false);
            View.OnClosing(cancelArgs);
            if (!_forceClose && cancelArgs.Cancel)
            {
                e.Cancel = true;
                return;
            }
            // Clearing View lets GetOrCreateView build a fresh view on the next Run and makes
            // Allow run its checks again.
            base.Items.Remove(View);
            View = null;
        }

        private PluginView GetOrCreateView(PluginInitArgs args)
        {
            if (View == null)
            {
                View = this.CreateView(args);
                if (View != null)
                    base.Items.Add(View);
            }
            return View;
        }
    }
}
