namespace ServiceDesktop.Infrastructure.Interface.Constants
{
    /// <summary>
    /// iSD中用到的全部分局事件的主题
    /// * 群发消息到某个子主题请用"/"作为分隔符，例如调用PluginInvoke/来使所有插件被调用。
    /// </summary>
    public class EventTopicNames
    {
        /// <summary>
        /// 调用插件
        /// </summary>
        public const string PluginInvoke = "PluginInvoke/";
        /// <summary>
        /// 测试U8应用服务器
        /// </summary>
        public const string TestU8AppServerAddress = "TestU8AppServerAddress";
        /// <summary>
        /// 显示设置
        /// </summary>
        public const string ShowSetting = "ShowSetting";
    }
}
