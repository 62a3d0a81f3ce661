using ServiceDesktop.AccountManagement.Interface;

namespace ServiceDesktop.AccountManagement.Views
{
    public interface IUserStatusView
    {
        /// <summary>
        /// Receives the current state once when the view is ready, with old and new equal, and then
        /// every UserStateChanged.
        /// </summary>
        void OnUserChanged(UserStateChangedEventArgs e);
    }
}
