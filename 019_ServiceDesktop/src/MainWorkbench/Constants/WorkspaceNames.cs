/*
 * Names used to look up workspaces in a WorkItem's Workspaces collection.
 */
namespace ServiceDesktop.MainWorkbench.Constants
{
    public class WorkspaceNames
    {
        public const string GuideWorkspace = "GuideWorkspace";
        public const string ManualServiceWorkspace = "ManualServiceWorkspace";
        public const string AdminAppsWorkspace = "AdminAppsWorkspace";
    }
}
