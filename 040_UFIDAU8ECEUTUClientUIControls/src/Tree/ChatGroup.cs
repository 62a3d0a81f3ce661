/*
 * Declares an internal class with nothing but an empty constructor.
 */
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace UFIDA.U8.ECE.UTU.Client.UI.Controls.Tree
{
    class ChatGroup
    {
        public ChatGroup()
        {
        }
    }
}
