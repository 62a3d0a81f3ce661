namespace ServiceDesktop.AccountManagement.Interface.Services
{
    /// <summary>
    /// 账户缓存服务：the accounts signed in on this computer, kept in UULogin/&lt;user&gt;/.
    /// </summary>
    public interface IAccountCacheService
    {
        /// <summary>
        /// The account signed in last, its password decrypted when it was saved; null when none.
        /// </summary>
        UserData LastUser { get; }

        /// <summary>
        /// Keeps the account (its password only when SavePassword is set) and its head picture.
        /// </summary>
        void Save(UserData user);
    }
}
