/*
 * Adds nothing to StyleRenderer, so combo-box strips are painted exactly as StyleRenderer paints
 * them.
 */
using System.Windows.Forms;

namespace UFIDA.U8.Portal.Controls.StyleToolStrips
{
    public class ComboBoxStripRenderer : StyleRenderer
    {
    }
}
