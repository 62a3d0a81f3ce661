using System;
using System.Windows.Forms;

namespace ServiceDesktop.Utils.ThreadUtils
{
    public static class ControlExtensions
    {
        /// <summary>
        /// Runs the action on the control's UI thread, waiting for it.
        /// </summary>
        public static void InvokeAction(this Control control, Action action)
        {
            if (control.InvokeRequired)
                control.Invoke(action);
            else
                action();
        }
    }
}
