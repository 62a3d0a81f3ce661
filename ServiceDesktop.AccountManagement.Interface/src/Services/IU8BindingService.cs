using System.Collections.Generic;

namespace ServiceDesktop.AccountManagement.Interface.Services
{
    /// <summary>
    /// U8账号关联服务：links between U8 users (by service sign) and iSD accounts.
    /// </summary>
    public interface IU8BindingService
    {
        /// <summary>
        /// True, with the bound account (its password hashed), when the U8 user is bound.
        /// </summary>
        bool ValidateU8Binding(string serviceSign, string u8UserID, out UserInfo userInfo);

        bool BindU8Account(string serviceSign, string u8UserID, string isdUserName, string isdPassword);

        /// <summary>
        /// Signs in with a bound account's hashed password.
        /// </summary>
        bool Login(string userName, string hashedPassword, out UserInfo userInfo);

        List<U8Account> GetBoundU8Accounts(string isdUserName);

        bool DeleteU8Binding(string serviceSign, string u8UserID, string isdUserName);
    }
}
