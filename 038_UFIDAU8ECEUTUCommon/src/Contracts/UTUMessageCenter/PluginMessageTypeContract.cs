namespace UFIDA.U8.ECE.UTU.Common.Contracts.UTUMessageCenter
{
    /// <summary>
    /// 消息类型：
    /// </summary>
    public class PluginMessageTypeContract : ContractBase
    {
        /// <summary>
        /// 插件ID
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// 消息类型
        /// </summary>
        public int MessageType { get; set; }

        /// <summary>
        /// 消息处理类型，用于转换图标和提示形式
        /// </summary>
        public int ProcessMsgType { get; set; }

        /// <summary>
        /// 消息类型显示名称
        /// </summary>
        public string DisplayName { get; set; }        
    }
}
