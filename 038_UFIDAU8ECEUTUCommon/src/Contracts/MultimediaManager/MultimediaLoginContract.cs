/*
 * Login message for a multimedia session, holding only an ID string.
 */
namespace UFIDA.U8.ECE.UTU.Common.Contracts.MultimediaManager
{
    public class MultimediaLoginContract : ContractBase
    {
        /// <summary>
        /// 标识Id(暂时无用)
        /// </summary>
        public string ID { get; set; }
    }
}
