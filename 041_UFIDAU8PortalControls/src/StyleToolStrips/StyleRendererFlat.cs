using System.Windows.Forms;

namespace UFIDA.U8.Portal.Controls.StyleToolStrips
{
    /// <summary>A flat tool-strip renderer: plain backgrounds and no rounded edges.</summary>
    public class StyleRendererFlat : ToolStripProfessionalRenderer
    {
        public StyleRendererFlat()
        {
            RoundedEdges = false;
        }
    }
}
