/*
 * Event arguments that carry a single UserControl in the public control field.
 */
using System;
using UFIDA.U8.ECE.UTU.Common;
using System.Windows.Forms;

namespace UFIDA.U8.ECE.UTU.Client.UI.Controls.Chat
{
    public class HistrorySeverControlCreateEvent : EventArgs
    {
        public UserControl control;
    }
}
