namespace ServiceDesktop.Infrastructure.Interface.Services
{
    /// <summary>
    /// 插件的分类信息
    /// </summary>
    public interface IPluginCategoryInfo
    {
        /// <summary>
        /// 主题的键，必须唯一
        /// </summary>
        string Key { get; set; }
        /// <summary>
        /// 主题的名称
        /// </summary>
        string Name { get; set; }
        /// <summary>
        /// 次序
        /// </summary>
        int Order { get; set; }
    }
}
