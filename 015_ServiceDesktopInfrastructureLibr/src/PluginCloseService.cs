/*
 * Force-closes each tab plugin work item held directly by the root work item, which it reaches
 * through the work item the container injects.
 */
using ServiceDesktop.Infrastructure.Interface.Services;
using Microsoft.Practices.CompositeUI;
using ServiceDesktop.Infrastructure.Plugins;
using System.Linq;

namespace ServiceDesktop.Infrastructure.Library.Services
{
    public class PluginCloseService : IPluginCloseService
    {
        private WorkItem _workItem;

        [ServiceDependency]
        public WorkItem WorkItem
        {
            get { return _workItem; }
            set { _workItem = value; }
        }

        public void CloseAll()
        {
            // OfType skips children of other types, and work items nested below the root's direct
            // children are not searched.
            foreach (var p in WorkItem.RootWorkItem.WorkItems.Select(p => p.Value).OfType<TabPluginWorkItem>())
            {
                p.ForceClose();
            }
        }
    }
}
