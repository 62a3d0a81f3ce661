using System.Collections.Generic;
using ServiceDesktop.Infrastructure.Plugins;

namespace ServiceDesktop.Plugins.ICC
{
    /// <summary>
    /// The module's entry: the ICC plug-in work item joins the root at load, so that it takes the
    /// "Guide" questions of the home tab as well as its own PluginInvoke topic.
    /// </summary>
    public class PluginInit : PluginModuleInit
    {
        protected override IEnumerable<PluginWorkItem> EnumeratePlugins()
        {
            yield return new ICCPlugin();
        }
    }
}
