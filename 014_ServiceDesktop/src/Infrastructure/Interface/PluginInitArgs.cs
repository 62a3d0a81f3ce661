/*
 * Event arguments that pair a plugin's description with arbitrary data. Both values are read-only
 * and can be set only through the two-argument constructor. The parameterless constructor leaves
 * PluginInfo and Data null.
 */
using System;
using ServiceDesktop.Infrastructure.Interface.Services;
using Microsoft.Practices.ObjectBuilder;

namespace ServiceDesktop.Infrastructure.Interface
{
    public class PluginInitArgs : EventArgs
    {
        public IPluginInfo PluginInfo
        {
            get { return _pluginInfo; }
        }
        public object Data
        {
            get { return _data; }
        }

        public PluginInitArgs() { }

        public PluginInitArgs(IPluginInfo pluginInfo, object data)
        {
            _pluginInfo = pluginInfo;
            _data = data;
        }

        #region Fields

        private IPluginInfo _pluginInfo;
        private object _data;

        #endregion
    }
}
