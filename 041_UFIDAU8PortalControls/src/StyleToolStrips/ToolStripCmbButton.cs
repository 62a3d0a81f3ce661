/*
 * Subclass of the standard drop-down button with a parameterless constructor and one that passes
 * text and image to the base.
 */
using System.Drawing;
using System.Windows.Forms;

namespace UFIDA.U8.Portal.Controls.StyleToolStrips
{
    public class ToolStripCmbButton:System.Windows.Forms.ToolStripDropDownButton
    {
        public ToolStripCmbButton()
        {
        }

        public ToolStripCmbButton(string text, Image image)
            : base(text, image) { }
    }
}
