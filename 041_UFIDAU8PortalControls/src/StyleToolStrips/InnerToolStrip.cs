using System.Windows.Forms;

namespace UFIDA.U8.Portal.Controls.StyleToolStrips
{
    /// <summary>The tool strip that a ToolStripItemGroup hosts: flat, without grip or background of its own.</summary>
    internal class InnerToolStrip : ToolStrip
    {
        public InnerToolStrip()
        {
            GripStyle = ToolStripGripStyle.Hidden;
            Renderer = new InnerRendererFlat();
        }
    }
}
