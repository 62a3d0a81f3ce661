namespace UFIDA.U8.ECE.UTU.Common.Contracts.UTUMessageCenter
{
    /// <summary>
    /// 创建消息返回的契约对象
    /// </summary>
    public class CreateMessageContract : ContractBase
    {
        /// <summary>
        /// 获取或设置消息标题
        /// </summary>
        public string Header { get; set; }

        /// <summary>
        /// 获取或设置消息内容
        /// </summary>
        public string Body { get; set; }

        /// <summary>
        /// 获取或设置消息分类
        /// </summary>
        public int MessageType { get; set; }
    }
}
