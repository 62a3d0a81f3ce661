namespace UFIDA.U8.ECE.UTU.Common.Contracts.UTUMessageCenter
{
    /// <summary>
    /// 创建消息插件调用需要传入的参数
    /// </summary>
    public class PluginParamContract : ContractBase
    {
        /// <summary>
        /// 获取或设置创建消息的插件名称
        /// </summary>
        public string PluginName { get; set; }

        /// <summary>
        /// 获取或设置参数名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 获取或设置参数值
        /// </summary>
        public string Value { get; set; }
    }
}
