using System.Collections.Generic;
using ServiceDesktop.Infrastructure.Plugins;

namespace BrariDor.UUTool.U8SCT
{
    /// <summary>
    /// The module that the shell loads from this tool's Plugins row: it adds the tab plug-in.
    /// </summary>
    public class PluginInit : PluginModuleInit
    {
        protected override IEnumerable<PluginWorkItem> EnumeratePlugins()
        {
            yield return new UserUUTool();
        }
    }
}
