using System.ComponentModel;
using System.Windows.Forms;

namespace UFIDA.U8.ECE.UTU.Common.UIControls.Tool
{
    /// <summary>The chat windows' tool strips: flat, without grip.</summary>
    public class UTUToolStrip : ToolStrip
    {
        public UTUToolStrip()
        {
            GripStyle = ToolStripGripStyle.Hidden;
            // System rendering draws the strip flat, without the default renderer's gradient.
            RenderMode = ToolStripRenderMode.System;
        }

        public UTUToolStrip(IContainer container)
            : this()
        {
            // The container disposes the strip along with itself. A null container throws here.
            container.Add(this);
        }
    }
}
