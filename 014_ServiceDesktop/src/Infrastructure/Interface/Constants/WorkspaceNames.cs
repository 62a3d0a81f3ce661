/*
 * Workspace names as constants. Each value is spelled exactly like its field, so code that looks a
 * workspace up by name can share one spelling.
 */
namespace ServiceDesktop.Infrastructure.Interface.Constants
{
    public class WorkspaceNames
    {
        public const string UserInfoWorkspace = "UserInfoWorkspace";

        public const string UserStatusWorkspace = "UserStatusWorkspace";

        public const string MainTabWorkspace = "MainTabWorkspace";

        public const string MsgBoxButtonWorkspace = "MsgBoxButtonWorkspace";

        public const string SearchWorkspace = "SearchWorkspace";
    }
}
