/*
 * Sets up the main workbench once its work item runs. During service initialization it registers
 * an observable service scoped to this work item and a search service on the root. When the run
 * starts, it shows the main view as a tab that cannot be closed and places a search box in a
 * workspace owned by the root work item.
 */
using System.Collections.Generic;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.CompositeUI.Services;
using ServiceDesktop.Infrastructure.Interface;
using ServiceDesktop.Infrastructure.Interface.Services;
using ServiceDesktop.MainWorkbench.Interface.Services;
using ServiceDesktop.MainWorkbench.Views;
using ServiceDesktop.MainWorkbench.Services;
using Microsoft.Practices.ObjectBuilder;

namespace ServiceDesktop.MainWorkbench
{
    public partial class MainWorkItem : WorkItem
    {
        private List<IPluginInfo> _favariteApps;

        public List<IPluginInfo> FavariteApps
        {
            private get { return _favariteApps; }
            set { _favariteApps = value; }
        }

        protected override void InitializeServices()
        {
            base.InitializeServices();

            CommandSet.WorkItem = this;

            this.Services.AddNew<ObservableService, IObservableService>();
            // Registered on the root rather than on this work item, so the search service lives
            // above this child in the work item tree.
            this.RootWorkItem.Services.AddNew<SearchService, ISearchService>();
        }

        protected override void OnRunStarted()
        {
            base.OnRunStarted();

            this.Items.Add(Observables.Instance);

            IWorkspace mainTabWorkspace = this.RootWorkItem.Workspaces[@"MainTabWorkspace"];
            // AddNew both creates the view and keeps it in this work item's Items. Hiding the
            // close button keeps the home tab permanently open.
            mainTabWorkspace.Show(this.Items.AddNew<MainView>(), new STabSmartPartInfo("首页")
            {
                ShowCloseButton = false
            });

            IWorkspace searchBoxWorkspace = this.RootWorkItem.Workspaces[@"SearchWorkspace"];
            searchBoxWorkspace.Show(this.Items.AddNew<SearchBox>());
        }
    }
}
