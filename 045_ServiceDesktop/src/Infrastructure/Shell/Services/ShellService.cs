/*
 * Brings the one ShellForm given at construction to the front of the desktop, and logs any failure
 * instead of passing it on to the caller.
 */
using System;
using ServiceDesktop.Infrastructure.Interface.Services;
using ServiceDesktop.Utils;
using ServiceDesktop.Log;

namespace ServiceDesktop.Infrastructure.Shell.Services
{
    public class ShellService : IShellService
    {
        private ShellForm _shell;

        public ShellService(ShellForm shell)
        {
            _shell = shell;
        }

        #region IShellService 成员

        public void ShowMainWindow()
        {
            try
            {
                // The form is shown and activated before its handle is read and used in the native
                // calls below.
                _shell.Show();
                _shell.Activate();
                IntPtr fHwnd = _shell.Handle;
                // Sends a system message to the form's handle through NativeMethods, then
                // SetForegroundWindow raises it above other windows.
                NativeMethods.SendMessage(fHwnd, 0x112, 0xF120, 0);
                NativeMethods.SetForegroundWindow(fHwnd);
            }
            catch (Exception e)
            {
                // Only the message is logged, so the caller is not told that the window did not
                // appear.
                ISDLogger.Error("[ShellService] - ShowMainWindow() - catch exception " + e.Message);
            }
        }

        public void FlashOnTaskbar()
        {
        }

        #endregion
    }
}
