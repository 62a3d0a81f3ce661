using System;

namespace ServiceDesktop.AccountManagement.Interface.Services
{
    /// <summary>
    /// 用户选择服务：the desktop's signed-in user and the way to sign in.
    /// </summary>
    public interface IUserSelectService
    {
        UserState CurrentState { get; }

        /// <summary>
        /// Null while no user is signed in.
        /// </summary>
        UserData CurrentUser { get; }

        event EventHandler<UserStateChangedEventArgs> UserStateChanged;

        /// <summary>
        /// Returns the signed-in user, asking the user to sign in first when needed; null when no
        /// user signs in.
        /// </summary>
        UserData SelectUser();

        UserData SelectUser(string userName, string password);

        /// <summary>
        /// Signs in with the user that loginFunc returns; enableLoggingState reports the Logining
        /// state while it runs.
        /// </summary>
        UserData SelectUser(Func<UserInfo> loginFunc, bool enableLoggingState);

        /// <summary>
        /// Signs the current user out (Offline).
        /// </summary>
        void UnSelectUser();
    }
}
