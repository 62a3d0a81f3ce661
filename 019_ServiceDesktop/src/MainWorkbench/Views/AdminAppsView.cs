using System.Windows.Forms;

namespace ServiceDesktop.MainWorkbench.Views
{
    /// <summary>
    /// The home page's area for administrators' apps (AdminAppsWorkspace). Nothing of the first
    /// commit names what it holds, so it shows nothing.
    /// </summary>
    public class AdminAppsView : UserControl
    {
    }
}
