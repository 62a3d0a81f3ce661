using System;
using ServiceDesktop.Log;
using ServiceDesktop.Utils;

namespace BrariDor.Tools.DesktopUpdater
{
    /// <summary>
    /// Tells another program's window, found by its title, a named message: the window message that
    /// Windows registers under that name, which the receiver registers the same way (the desktop's
    /// ShellForm for "EndUpdate"). Windows only: where user32 is missing the call is logged.
    /// </summary>
    public static class MessageHelper
    {
        public static void SendMessage(string windowTitle, string msg)
        {
            try
            {
                IntPtr hWnd = NativeMethods.FindWindow(null, windowTitle);
                // No window with that title: the desktop is not running, nobody to tell.
                if (hWnd != IntPtr.Zero)
                    NativeMethods.SendMessage(hWnd, NativeMethods.RegisterWindowMessage(msg), 0, 0);
            }
            catch (Exception ex)
            {
                // Called from the exception handlers too, so it must not throw.
                Logger.Error("[MessageHelper] - SendMessage() - " + msg + " not sent: " + ex.GetType().Name + ": " + ex.Message);
            }
        }
    }
}
