/*
 * Extra data attached to a broadcast message, currently only a hyperlink string.
 */
namespace UFIDA.U8.ECE.UTU.Common.Contracts.BroadcastMessage
{
    public class BroadcastAdditionalContract : ContractBase
    {
        /// <summary>
        /// 链接地址
        /// </summary>
        public string HyperLink { get; set; }
    }
}
