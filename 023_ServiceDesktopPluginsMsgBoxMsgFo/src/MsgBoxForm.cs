using System.Drawing;
using System.Windows.Forms;
using ServiceDesktop.Controls;
using ServiceDesktop.Plugins.MsgBox.MsgForm.PeldaVikMsg;

namespace ServiceDesktop.Plugins.MsgBox.MsgForm
{
    /// <summary>
    /// The message box window: the list of broadcast messages (PeldaVikMsgControl).
    /// </summary>
    public class MsgBoxForm : FormBaseEx
    {
        public MsgBoxForm()
        {
            ClientSize = new Size(718, 562);
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(new PeldaVikMsgControl { Dock = DockStyle.Fill });
        }
    }
}
