namespace ServiceDesktop.Infrastructure.Interface.Services
{
    /// <summary>
    /// 插件调用服务
    /// </summary>
    /// <remarks>
    /// iSD有关插件的调用都使用该服务；
    /// </remarks>
    public interface IPluginInvokeService
    {
        /// <summary>
        /// 调用本地插件
        /// </summary>
        /// <param name="pluginInfo">插件信息</param>
        /// <param name="data">附带的数据</param>
        void Invoke(IPluginInfo pluginInfo, object data);

        /// <summary>
        /// 调用本地插件
        /// </summary>
        /// <param name="pluginKey">插件的Key</param>
        /// <param name="data">附带的数据</param>
        void Invoke(string pluginKey, object data);
    }
}
