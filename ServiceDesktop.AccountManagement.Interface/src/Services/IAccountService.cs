namespace ServiceDesktop.AccountManagement.Interface.Services
{
    /// <summary>
    /// 账户服务
    /// </summary>
    public interface IAccountService
    {
        /// <summary>
        /// 检查用户是否为企业的服务管理员
        /// </summary>
        bool CheckIsAdmin(string userName);
    }
}
