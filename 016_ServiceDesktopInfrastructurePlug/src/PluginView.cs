/*
 * Base tab view for plugins: it receives its work item by injection, closes itself through the
 * root work item's main tab workspace, and exposes refresh and closing hooks that
 * TabPluginWorkItem calls.
 */
using System.Windows.Forms;
using ServiceDesktop.Infrastructure.Interface;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.SmartParts;
using System.ComponentModel;

namespace ServiceDesktop.Infrastructure.Plugins
{
    [SmartPart]
    public class PluginView : UserControl
    {
        private WorkItem _workItem;

        [ServiceDependency]
        public WorkItem WorkItem
        {
            get { return _workItem; }
            set { _workItem = value; }
        }

        public void Close()
        {
            this.WorkItem.RootWorkItem.Workspaces["MainTabWorkspace"].Close(this);
        }

        public virtual void OnRefresh(PluginInitArgs args)
        {
        }
        public virtual void OnClosing(CancelEventArgs args)
        {
        }
    }
}
