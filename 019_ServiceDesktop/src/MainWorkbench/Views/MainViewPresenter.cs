/*
 * Presenter for the main view: it fills the view's three workspaces when the view reports ready,
 * and passes the SlideToMore event on to the view.
 */
using System;

using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.CompositeUI.WinForms;

using ServiceDesktop.Infrastructure.Interface;
using ServiceDesktop.Controls;

namespace ServiceDesktop.MainWorkbench.Views
{
    public class MainViewPresenter : Presenter<IMainView>
    {
        public override void OnViewReady()
        {
            WorkItem wi = WorkItem;
             
            // The workspace names must equal those set in the MainView constructor. Each call
            // creates a new smart part in the WorkItem and shows it there.
            wi.Workspaces["GuideWorkspace"].Show(wi.SmartParts.AddNew<GuideView>());

            wi.Workspaces["ManualServiceWorkspace"].Show(wi.SmartParts.AddNew<ManualServiceView>());

            wi.Workspaces["AdminAppsWorkspace"].Show(wi.SmartParts.AddNew<AdminAppsView>());

        }

        /// <summary>
        /// The handler runs on the UI thread because View.SlideToMore creates and animates
        /// controls.
        /// </summary>
        [EventSubscription("SlideToMore", Thread = ThreadOption.UserInterface)]
        public void SlideToMore(object sender, EventArgs e)
        {
            View.SlideToMore();
        }
    }
}
