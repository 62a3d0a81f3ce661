using System.Drawing;
using System.Windows.Forms;

namespace UFIDA.U8.Portal.Controls.StyleToolStrips
{
    /// <summary>A big tool-strip button: a 36-pixel image band on top and the text centred below it.</summary>
    public class ToolStripButton2 : ToolStripButton
    {
        public ToolStripButton2()
        {
            AutoSize = false;
            Margin = new Padding(0, 2, 0, 3);
        }

        public Rectangle ImageRectangle
        {
            get { return new Rectangle(0, 0, Width, 36); }
        }

        public void DrawText(Graphics g)
        {
            Rectangle textRect = new Rectangle(0, ImageRectangle.Bottom, Width, Height - ImageRectangle.Bottom);
            TextRenderer.DrawText(g, Text, Font, textRect, Enabled ? ForeColor : ColorTable.ToolStripItemGrayColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.Top | TextFormatFlags.WordBreak);
        }
    }
}
