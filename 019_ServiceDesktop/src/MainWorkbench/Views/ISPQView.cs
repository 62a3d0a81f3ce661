using ServiceDesktop.AccountManagement.Interface;

namespace ServiceDesktop.MainWorkbench.Views
{
    /// <summary>
    /// A view that must update when the user logs in or out.
    /// </summary>
    public interface ISPQView
    {
        /// <summary>
        /// 用户登录状态改变
        /// </summary>
        void OnUserChanged(UserStateChangedEventArgs e);
    }
}
