/*
 * Hands the PluginModuleInit base this module's three plugins, lazily and in a fixed order, with
 * new instances on every enumeration.
 */
using ServiceDesktop.Infrastructure.Plugins;
using System.Collections.Generic;
namespace ServiceDesktop.Plugins.RegDog
{
    public class PluginInit : PluginModuleInit
    {
        protected override IEnumerable<PluginWorkItem> EnumeratePlugins()
        {
            yield return new RegDogPlugin();
            yield return new FindPasswordPlugin();
            yield return new ChangePasswordPlugin();
        }
    }
}
