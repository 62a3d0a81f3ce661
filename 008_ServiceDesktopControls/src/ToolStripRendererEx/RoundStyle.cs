using System.Windows.Forms;

namespace ServiceDesktop.Controls.ToolStripRendererEx
{
    /// <summary>
    /// Which corners of a rectangle GraphicsPathHelper.CreatePath rounds.
    /// </summary>
    public enum RoundStyle
    {
        None,
        All,
        Left,
        Right,
        Top,
        Bottom,
        BottomLeft,
        BottomRight
    }

    /// <summary>
    /// The menu renderer the shell sets for all tool strips.
    /// </summary>
    public class ProfessionalToolStripRendererEx : ToolStripProfessionalRenderer
    {
    }
}
