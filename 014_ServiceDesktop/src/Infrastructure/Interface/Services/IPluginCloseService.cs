namespace ServiceDesktop.Infrastructure.Interface.Services
{
    /// <summary>
    /// 插件关闭的服务
    /// </summary>
    /// <remarks>
    /// 插件按照这样一套流程来关闭
    /// 1.告诉子插件需要关闭了(Closing) -> 子插件处理掉未保存的修改后返回OK.
    ///      *如果在不保存的情况下可以关闭直接返回OK就行了
    /// 2.委托所有修改确认保存后告诉子插件可以关闭了(Closing成功后通过CloseAll方法发出Closed)
    /// 3.子插件关闭完成(完成退出工作并通知自己Notify()方法)
    /// </remarks>
    public interface IPluginCloseService
    {
        /// <summary>
        /// 关闭所有申报了IPluginClose接口的插件
        /// </summary>
        /// <remarks>
        /// 调用该方法将引发每一个申明了IPluginClose接口的插件实例的Closed()方法
        /// </remarks>
        void CloseAll();
    }
}
