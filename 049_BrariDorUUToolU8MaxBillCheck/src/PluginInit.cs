using ServiceDesktop.Infrastructure.Interface;
using System.Collections.Generic;

using ServiceDesktop.Infrastructure.Plugins;

namespace BrariDor.UUTool.U8MaxBillCheck
{
    public class PluginInit : PluginModuleInit
    {
        /// <summary>
        /// This module contributes a single tab plugin.
        /// </summary>
        protected override IEnumerable<PluginWorkItem> EnumeratePlugins()
        {
            yield return new UserUUTool();
        }
    }
}
