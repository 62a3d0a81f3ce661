/*
 * Command that invokes one plugin through the IPluginInvokeService of its WorkItem. It is built
 * either from an IPluginInfo directly or from a plugin key. A key is resolved on first use to the
 * matching IPluginInfo from the WorkItem's IPluginEnumerator. Execute passes its parameter through
 * as the plugin's data.
 */
using System;
using ServiceDesktop.Infrastructure.Interface.Services;
using ServiceDesktop.Infrastructure.Interface;
using Microsoft.Practices.CompositeUI;
using System.Linq;

namespace ServiceDesktop.Infrastructure
{
    /// <summary>
    /// 调用插件的命令（使用插件服务）
    /// </summary>
    public class PluginInvokeCommand : ICommand
    {
        public IPluginInfo Plugin
        {
            get
            {
                CreateInfo();
                return _plugin;
            }
        }

        public PluginInvokeCommand(WorkItem workItem, string pluginKey)
        {
            // A null or empty key throws ArgumentException, but workItem is not checked here.
            if (string.IsNullOrEmpty(pluginKey))
                throw new ArgumentException();
            _workItem = workItem;
            _key = pluginKey;
        }

        public PluginInvokeCommand(WorkItem workItem, IPluginInfo pluginInfo)
        {
            if (pluginInfo == null)
                throw new ArgumentNullException("pluginInfo");
            _workItem = workItem;
            _plugin = pluginInfo;
        }

        #region ICommand 成员
        public void Execute(object parameter)
        {
            CreateInfo();
            // The service is looked up on each execution rather than stored.
            IPluginInvokeService pluginInvokeService = _workItem.Services.Get<IPluginInvokeService>();
            pluginInvokeService.Invoke(_plugin, parameter);
        }
        #endregion

        #region Help
        private void CreateInfo()
        {
            if (_plugin == null)
            {
                IPluginEnumerator enumerator = _workItem.Services.Get<IPluginEnumerator>();

                // If several plugins share the key, the first in enumeration order wins. If none
                // matches, _plugin stays null and the enumeration is repeated on the next call.
                _plugin = enumerator.EnumeratePlugins().FirstOrDefault(p => p.Key == _key);
            }
        }

        #endregion

        #region Fields

        private WorkItem _workItem;
        //本属性不必再暴露
        private string _key;
        private IPluginInfo _plugin;

        #endregion
    }
}
