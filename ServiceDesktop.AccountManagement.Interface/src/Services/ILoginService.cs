namespace ServiceDesktop.AccountManagement.Interface.Services
{
    /// <summary>
    /// 登录服务：signs an account in at the account server.
    /// </summary>
    public interface ILoginService
    {
        /// <summary>
        /// The account's record with its session token (AppToken); throws with the server's reason
        /// when the sign-in is refused or the server can't be reached.
        /// </summary>
        UserInfo Login(string userName, string password);
    }
}
