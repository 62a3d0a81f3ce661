/*
 * Log entry from a mobile client: MAC address, user ID, action type, location text, network type
 * and a memo.
 */
namespace UFIDA.U8.ECE.UTU.Common.Contracts.UTUSystemMessage
{
    public class MobileLogContract:ContractBase
    {
        /// <summary>
        /// 硬件mac地址
        /// </summary>
        public string MacAddress { get; set; }

        /// <summary>
        /// 用户Id,用于反查手机号
        /// </summary>
        public string UserId { get; set; }

        /// <summary>
        /// ActionType,用于区分登录、退出等行为
        /// </summary>
        public string ActionType { get; set; }

        /// <summary>
        /// 登录时的地址，可以有地址描述,也可以有GPS坐标
        /// </summary>
        public string Location{ get; set; }

        /// <summary>
        /// NetType and Memo are free-form strings, with no fixed set of values in this type.
        /// </summary>
        public string NetType { get; set; }

        public string Memo { get; set; }
    }
}
