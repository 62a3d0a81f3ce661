using System.Collections.Generic;

namespace ServiceDesktop.Infrastructure.Interface.Services
{
    /// <summary>
    /// 插件枚举器
    /// </summary>
    public interface IPluginEnumerator
    {
        /// <summary>
        /// 枚举插件
        /// </summary>
        IList<IPluginInfo> EnumeratePlugins();

        /// <summary>
        /// 枚举插件分类
        /// </summary>
        IList<IPluginCategoryInfo> EnumeratePluginCategories();
    }
}
