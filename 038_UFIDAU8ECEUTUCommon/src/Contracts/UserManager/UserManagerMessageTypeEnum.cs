namespace UFIDA.U8.ECE.UTU.Common.Contracts.UserManager
{
    /// <summary>
    /// Represents UserManagerMessageType
    /// </summary>
    public enum UserManagerMessageTypeEnum
    {
        /// <summary>
        /// 根据组织ID请求组织中的下一级单位
        /// </summary>
        QueryOrgList = 201,
        /// <summary>
        /// 服务器发送组织集合
        /// </summary>
        OrgListReturn = 202,
        /// <summary>
        /// 根据组织ID请求部门列表
        /// </summary>
        QueryDeptList = 203,
        
        /// <summary>
        /// /// 根据部门ID请求本级部门的人员
        /// </summary>
        QueryPersonList = 205,
        /// <summary>
        /// 通过帐号得该帐号拥有者的信息
        /// </summary>
        QueryUserInfo = 207,
        /// <summary>
        /// 搜索组织中的下且的用人员(根据组织ID，关键字(姓名))
        /// </summary>
        QuerySearchResult = 208,
        /// <summary>
        /// 好友状态改变通知
        /// </summary>
        FriendOnlineStateChange = 209,
        /// <summary>
        /// Codes run 201 to 238 with 204 and 206 unassigned; the numbers travel as message types,
        /// so existing values must keep their numbers and new ones should take a free number.
        /// </summary>
        GetOnlineUserState = 210,
        /// <summary>
        /// 改变在线状态
        /// </summary>
        ChangeOnlineState = 211,
        /// <summary>
        /// 请求查询所有的部门和人员信息
        /// </summary>
        QueryAllDeptAndUsers = 212,
         /// <summary>
        /// 返回精确查找结果，只用在搜索上,所有不需要支持分页，结果集也有限，返回摘要信息+“用户ID”字段
        /// </summary>
        PreciseQueryResult = 213,
 
        /// <summary>
        /// 请求修改密码
        /// </summary>
        ChangePassword = 214,
        /// <summary>
        /// 用户关联相关操作
        /// </summary>
        UserMappingAction = 215,
        /// <summary>
        /// 用户关联关系发送通知
        /// </summary>
        UserMappingChanged = 216,
        /// <summary>
        /// 客户端请求服务器关联列表
        /// </summary>
        GetUserMappingList = 217,

         /// <summary>
        /// 客户端查询群非共享查询，并更新
        /// </summary>
        CompareGroupVersion = 218,
        
        /// <summary>
        /// 用户内部可修改私有群
        /// </summary>
        EditorGroupInfo = 219,
        /// <summary>
        /// 已共享群版本比较变化
        /// </summary>
        PublicGroupVersionCompare = 220,
        /// <summary>
        /// 已共享群群里面人员版本比较
        /// </summary>
        PrivateGroupVersionCompare = 221,
        /// <summary>
        /// 修改头像
        /// </summary>
        ChangePersonPhoto = 222,
        /// <summary>
        /// 请求查询所有的部门和人员信息 带自定义字段
        /// </summary>
        QueryPersonCustomInfo =223,
        /// <summary>
        /// 修改用户配置
        /// </summary>
        ChangeUserConfig = 224,
        /// <summary>
        /// 请求获取用户配置
        /// </summary>
        GetUserConfig =225,
        /// <summary>
        /// 获取用户数据，用于刷新当前端显示数据
        /// </summary>
        GetUserInfoList = 226,
        /// <summary>
        /// 已共享群版本比较返回
        /// </summary>
        PublicGroupVersionData = 227,
        /// <summary>
        /// 已共享群群里面人员版本比较返回
        /// </summary>
        PrivateGroupVersionData = 228,
        /// <summary>
        /// 获取用户权限
        /// </summary>
        QueryUserPermission = 229,
        /// <summary>
        /// 获取用户设备token
        /// </summary>
        UserDeviceToken = 230,
        /// <summary>
        /// 通知用户更改消息内容显示设置
        /// </summary>
        UserNotificationArgus =231,
        /// <summary>
        /// 用户注销
        /// </summary>
        UserLogoutNotification = 232,
        /// <summary>
        /// 设置默认账套
        /// </summary>
        SetDefalutU8Account = 233,
        /// <summary>
        /// 获取默认账套
        /// </summary>
        GetDefaultU8Account=234,
        /// <summary>
        /// 获取带自定义字段的人员列表（客户和供应商）
        /// </summary>
        GetCustomerAndSupplerData = 235,

        /// <summary>
        /// 根据用户关联ID，获取用户ID
        /// </summary>
        GetUserIdByMappingId = 236,
        /// <summary>
        /// 个性签名变化
        /// </summary>
        PersonalSignatureChanged = 237,
        /// <summary>
        /// 用户聊天权限变化
        /// </summary>
        GetUserChatPermission = 238,
    } // end of megContract.UserManagerMessageType
}
