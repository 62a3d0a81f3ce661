/*
 * Loads plugin work items: subclasses supply them through EnumeratePlugins, and Load adds each one
 * to the injected parent work item.
 */
using System.Collections.Generic;
using Microsoft.Practices.CompositeUI;

namespace ServiceDesktop.Infrastructure.Plugins
{
    public abstract class PluginModuleInit : ModuleInit
    {
        protected WorkItem ParentWorkItem;

        [ServiceDependency]
        public WorkItem WorkItem
        {
            set
            {
                ParentWorkItem = value;
            }
        }

        public override void Load()
        {
            base.Load();
            // Each item is keyed by Key, its type's full name, which the item also uses to name
            // its event topic.
            foreach (PluginWorkItem item in EnumeratePlugins())
                ParentWorkItem.WorkItems.Add(item, item.Key);
        }

        protected abstract IEnumerable<PluginWorkItem> EnumeratePlugins();
    }
}
