using System;
using Microsoft.Practices.CompositeUI.EventBroker;
using ServiceDesktop.AccountManagement.Interface;
using ServiceDesktop.AccountManagement.Views;
using ServiceDesktop.EnterpriseAuth.Interface.Services;
using ServiceDesktop.Infrastructure.Interface;
using ServiceDesktop.Infrastructure.Interface.Constants;

namespace ServiceDesktop.AccountManagement
{
    /// <summary>
    /// Puts the user-status bar and the user's picture into the shell's workspaces, and pushes
    /// the enterprise information to the user's record when the licence is read or a user signs in.
    /// </summary>
    public class ModuleController : WorkItemController
    {
        public override void Run()
        {
            var statusWorkspace = WorkItem.RootWorkItem.Workspaces[WorkspaceNames.UserStatusWorkspace];
            if (statusWorkspace != null)
                statusWorkspace.Show(WorkItem.Items.AddNew<UserStatusView>());
            WorkItem.RootWorkItem.WorkItems.AddNew<UserInfoWorkItem>().Run();
        }

        [EventSubscription("GotProductData", Thread = ThreadOption.Background)]
        public void OnGotProductData(object sender, EventArgs e)
        {
            WorkItem.Services.Get<IUpdateEnterpriseInfoService>().UpdateEnterpriseInfo();
        }

        [EventSubscription("UserStateChanged", Thread = ThreadOption.Background)]
        public void OnUserStateChanged(object sender, UserStateChangedEventArgs e)
        {
            if (e.NewState == UserState.Online)
                WorkItem.Services.Get<IUpdateEnterpriseInfoService>().UpdateEnterpriseInfo();
        }
    }
}
