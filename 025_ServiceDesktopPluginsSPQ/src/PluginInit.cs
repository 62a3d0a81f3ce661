/*
 * Registers this module's tab plugins: EnumeratePlugins lazily yields a new SPQPlugin,
 * ICCQueryPlugin and _400QueryPlugin, in that order.
 */
using System.Collections.Generic;
using ServiceDesktop.Infrastructure.Plugins;

namespace ServiceDesktop.Plugins.SPQ
{
    public class PluginInit : PluginModuleInit
    {
        protected override IEnumerable<PluginWorkItem> EnumeratePlugins()
        {
            yield return new SPQPlugin();
            yield return new ICCQueryPlugin();
            yield return new _400QueryPlugin();
        }
    }
}
