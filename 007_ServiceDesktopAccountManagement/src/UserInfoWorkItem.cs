/*
 * Work item that, once run, adds a new UserInfoView to its own items and shows it in the parent's
 * workspace named UserInfoWorkspace.
 */
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;
using ServiceDesktop.AccountManagement.Views;
using Microsoft.Practices.CompositeUI.Collections;

namespace ServiceDesktop.AccountManagement
{
    public class UserInfoWorkItem : WorkItem
    {
        protected override void OnRunStarted()
        {
            base.OnRunStarted();
            // Parent must be set. When the parent has no such workspace, nothing is shown.
            var workspace = Parent.Workspaces["UserInfoWorkspace"];
            if (workspace != null)
            {
                var view = Items.AddNew<UserInfoView>();

                workspace.Show(view);
            }
        }
    }
}
