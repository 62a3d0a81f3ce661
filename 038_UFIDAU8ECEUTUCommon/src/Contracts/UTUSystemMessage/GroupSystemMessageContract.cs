using System;

namespace UFIDA.U8.ECE.UTU.Common.Contracts.UTUSystemMessage
{
    public class GroupSystemMessageContract : ContractBase
    {
        /// <summary>
        /// 模块类型Group
        /// </summary>
        public const String ModuleId = "Group";

        /// <summary>
        /// 群组标识
        /// </summary>
        public string GroupId { get; set; }

        /// <summary>
        /// 群组名
        /// </summary>
        public string GroupName  { get; set; }

        /// <summary>
        /// 新的最高管理员。如果为空，则发消息时，消息中心将群主作为最高管理员
        /// </summary>
        public string Manager { get; set; }

        /// <summary>
        /// 1:退出操作 2:解散操作
        /// </summary>
        public int OperationType { get; set; }

        /// <summary>
        /// 退出的成员
        /// </summary>
        public string ExitGroupUser { get; set; }
    }
}
