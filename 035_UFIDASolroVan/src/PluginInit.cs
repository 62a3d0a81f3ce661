using System.Collections.Generic;

using ServiceDesktop.Infrastructure.Plugins;

namespace UFIDA.SolroVan
{
    /// <summary>
    /// 初始化插件类，在ESD启动的时候，会自动执行这个类中的方法，不能删除
    /// </summary>
    public class PluginInit : PluginModuleInit
    {
        /// <summary>
        /// Regisiter your view and actions here.
        /// </summary>
        protected override IEnumerable<PluginWorkItem> EnumeratePlugins()
        {
            // Each yielded work item is registered with the host. Omitting a line removes that
            // plugin.
            yield return new SettingPlugin();
            yield return new SpInfoPlugin();
        }

        /// <summary>
        /// Loaded at the desktop's start (a start-up module), the patch tool's scheduled tasks start
        /// without its tab being opened.
        /// </summary>
        public override void Load()
        {
            base.Load();
            ((SettingPlugin)ParentWorkItem.WorkItems[PluginWorkItem.GetID(typeof(SettingPlugin))]).OnAutoRun();
        }
    }
}
