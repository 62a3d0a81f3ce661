/*
 * Announces that a group's top manager changed, naming the group ID and the new top manager.
 */
namespace UFIDA.U8.ECE.UTU.Common.Contracts.GroupManager
{
    public class GroupManagerChangedContract : ContractBase
    {
        /// <summary>
        /// 群组标识
        /// </summary>
        public string GroupId { get; set; }

        /// <summary>
        /// 最高管理员
        /// </summary>
        public string SuperManager { get; set; }
    }
}
