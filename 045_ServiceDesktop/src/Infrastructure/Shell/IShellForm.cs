/*
 * Gives shell code access to the main form's tray icon.
 */
using System.Windows.Forms;

namespace ServiceDesktop.Infrastructure.Shell
{
    public interface IShellForm
    {
        NotifyIcon NotifyIcon { get; }
    }
}
