/*
 * Starts a plugin by loading its module into the root work item, when one is named, and then
 * firing the plugin's own event topic to the root's descendants. A module load failure only shows
 * an error box, so the event is still fired afterwards. The key overload looks the plugin up
 * through the enumerator service and does nothing when no plugin matches.
 */
using System;
using System.Linq;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Configuration;
using Microsoft.Practices.CompositeUI.EventBroker;
using ServiceDesktop.Infrastructure.Interface;
using ServiceDesktop.Infrastructure.Interface.Services;
using Microsoft.Practices.CompositeUI.Services;
using System.Windows.Forms;
using ServiceDesktop.Log;

namespace ServiceDesktop.Infrastructure.Library.Services
{
    public class PluginInvokeService:IPluginInvokeService
    {
        private WorkItem _workItem;

        [ServiceDependency]
        public WorkItem WorkItem
        {
            get { return _workItem; }
            set { _workItem = value; }
        }

        public void Invoke(IPluginInfo pluginInfo, object data)
        {
            if (pluginInfo == null)
                throw new ArgumentNullException("pluginInfo");

            WorkItem rootWorkItem = WorkItem.RootWorkItem;
            if (!string.IsNullOrEmpty(pluginInfo.ModuleFile))
            {
                IModuleLoaderService moduleLoaderService = WorkItem.Services.Get<IModuleLoaderService>();
                try
                {
                    moduleLoaderService.Load(rootWorkItem, new ModuleInfo(pluginInfo.ModuleFile)); ;
                }
                catch (ModuleLoadException e)
                {  
                    MessageBox.Show(e.Message ,"服务桌面",MessageBoxButtons.OK ,MessageBoxIcon.Error );
                }
            }

            try
            {
                // The topic name is "PluginInvoke/" plus the key, so key "Mail" gives
                // "PluginInvoke/Mail"; any exception raised while firing is logged and shown, not
                // rethrown.
                rootWorkItem.EventTopics[string.Concat("PluginInvoke/", pluginInfo.Key)].Fire(this, new PluginInitArgs(pluginInfo, data), rootWorkItem, PublicationScope.Descendants); ;
            }
            catch (Exception e)
            {
                string message = string.Format("调用插件[{0}]时出错！", pluginInfo.Name);
                Logger.Error(message, e);
                MessageBox.Show("调用插件[" + pluginInfo.Name + "]时出错！" + e.StackTrace, "服务桌面", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public void Invoke(string pluginKey, object data)
        {
            IPluginEnumerator pluginEnumerator=WorkItem.Services.Get<IPluginEnumerator>();
            // Keys are compared with ==, so matching is case-sensitive and the first plugin with
            // that key is used.
            IPluginInfo pluginInfo = pluginEnumerator.EnumeratePlugins().FirstOrDefault(p => p.Key == pluginKey);
            if(pluginInfo!=null)
                Invoke(pluginInfo, data);
        }
    }
}
