namespace UFIDA.U8.ECE.UTU.Common.Contracts.MultimediaManager
{
    /// <summary>
    /// 发送多媒体连接信息
    /// </summary>
    public class MultimediaInfoContract:ContractBase
    {
        /// <summary>
        /// 标识Id(暂时无用)
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// 端口
        /// </summary>
        public int Port { get; set; }

    }
}
