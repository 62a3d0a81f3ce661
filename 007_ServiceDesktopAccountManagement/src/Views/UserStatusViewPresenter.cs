using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using ServiceDesktop.AccountManagement.Interface;
using ServiceDesktop.AccountManagement.Interface.Services;
using ServiceDesktop.Controls;
using ServiceDesktop.Infrastructure.Interface;

namespace ServiceDesktop.AccountManagement.Views
{
    /// <summary>
    /// Shows the sign-in state in the user-status bar and runs its links: sign in, sign up, sign out.
    /// </summary>
    public class UserStatusViewPresenter : Presenter<IUserStatusView>
    {
        [ServiceDependency]
        public IUserSelectService UserSelectService { get; set; }

        public override void OnViewReady()
        {
            var state = UserSelectService.CurrentState;
            var user = UserSelectService.CurrentUser;
            // Old and new state and user are identical, so the view draws the current state
            // without a transition.
            View.OnUserChanged(new UserStateChangedEventArgs(state, state, user, user));
        }

        [EventSubscription("UserStateChanged", Thread = ThreadOption.UserInterface)]
        public void OnUserStateChanged(object sender, UserStateChangedEventArgs e)
        {
            View.OnUserChanged(e);
        }

        public void Login()
        {
            UserSelectService.SelectUser();
        }

        public void Register()
        {
            // The main form owns the dialog, so the sign-up form stays above it.
            using (var form = new UURegisterForm(RegisterOrEdit.Register, WorkItem) { Owner = FormBaseEx.MainForm })
                form.ShowDialog();
        }

        public void Logout()
        {
            UserSelectService.UnSelectUser();
        }
    }
}
