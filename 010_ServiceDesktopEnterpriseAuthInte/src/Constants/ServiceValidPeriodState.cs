namespace ServiceDesktop.EnterpriseAuth.Interface.Constants
{
    /// <summary>
    /// Values start at 1, so a default(ServiceValidPeriodState) of 0 matches no named state.
    /// </summary>
    public enum ServiceValidPeriodState
    {
         /// <summary>
         /// The default state, meaning no check result yet.
         /// </summary>
         None = 1,//值为1保持默认
        /// <summary>
        /// 验证成功
        /// </summary>
        Success=2,
        /// <summary>
        /// 服务期限已过（IMC）
        /// </summary>
        ServiceOutOfDate=3,
        
        /// <summary>
        /// 需要升级U8服务
        /// </summary>
        U8ServiceUpdate=4,
        
        /// <summary>
        /// U8服务与加密狗服务期限不匹配
        /// </summary>
        NotMatching=5,
        
        /// <summary>
        /// 白名单未授权,或授权服务期限已过
        /// </summary>
        WhiteListServiceOutOfDate=6,
        
        /// <summary>
        /// IMC服务端异常
        /// </summary>
        ServerException=7,

        /// <summary>
        /// 授权文件不存在
        /// </summary>
        AuthorizeFileNotExist=8
        
    }
}
