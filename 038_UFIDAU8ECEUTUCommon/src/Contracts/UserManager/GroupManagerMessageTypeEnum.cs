namespace UFIDA.U8.ECE.UTU.Common.Contracts.UserManager
{
	/// <summary>
	/// 群管理，维护群和资料
	/// </summary>
    public enum GroupManagerMessageTypeEnum
    {
        /// <summary>
        /// 创建凭证群
        /// </summary>
        CreateVoucherGroup = 301,
        /// <summary>
        /// 根据凭证获取凭证群信息
        /// </summary>
        QueryVoucherGroupInfo = 302,
        /// <summary>
        /// 添加成员
        /// </summary>
        AddMemberToVoucherGroup = 303,
        /// <summary>
        /// 移除成员
        /// </summary>
        RemoveMemberFromVoucherGroup = 304,
        /// <summary>
        /// 修改凭证群凭证信息
        /// </summary>
        UpdateVoucherContent = 305,
        /// <summary>
        /// 获取凭证群成员列表
        /// </summary>
        GetMemberList = 306,
        /// <summary>
        /// 退出凭证群
        /// </summary>
        ExitGroup = 307,
        /// <summary>
        /// 凭证群成员发生变化
        /// </summary>
        MemberChanage = 308,
        /// <summary>
        /// 创建多人聊天会话(普通群)/2010-8-26
        /// </summary>
        CreateNormalGroup = 309,
        /// <summary>
        /// 历史聊天记录
        /// </summary>
        GetHistroyMessage =310,
        /// <summary>
        /// 获取凭证讨论群图片
        /// </summary>
        GetVoucherImg=311,
        /// <summary>
        /// 存储凭证讨论群图片
        /// </summary>
        SaveVoucherImg =312,
        /// <summary>
        /// 改变群名
        /// </summary>
        ModifyGroupName = 313,
        /// <summary>
        /// 获取所有共享群
        /// </summary>
        GetGroupInfos =314,
        /// <summary>
        /// 是否保存聊天记录
        /// </summary>
        GetIsSaveMassage =315,
        /// <summary>
        /// 移动端查询零漏消息
        /// </summary>
        GetHistoryMessageByMobile =316,
        /// <summary>
        /// 获取所有凭证群列表
        /// </summary>
        GetVoucherInfoChatList=317,
        /// <summary>
        /// 凭证群管理员发生变更
        /// </summary>
        GroupManagerChanged = 318,
        /// <summary>
        /// 解散凭证群
        /// </summary>
        DissolveGroup = 319,
        /// <summary>
        /// 标记群是否被收藏
        /// </summary>
        DiscussionCollectedChanged = 320
    } // end of GroupManagerMessageType
}
