/*
 * Carries a single UserID string and nothing else.
 */
namespace UFIDA.U8.ECE.UTU.Common.Contracts.UserManager
{
    public class FriendChangeAddressContract : ContractBase
    {
        /// <summary>
        /// 获取或设置新的登录用户名
        /// </summary>
        public string UserID { get; set; }
    }
}
