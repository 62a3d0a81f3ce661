using System.Drawing;
using System.Windows.Forms;

namespace UFIDA.SolroVan.Controls
{
    /// <summary>
    /// The settings pages' text box. BorderColor and HotColor (the border while the mouse is over
    /// it) are its look's colours; the box is drawn with the system's border.
    /// </summary>
    public class SimpleTextBox : TextBox
    {
        public Color BorderColor { get; set; } = Color.FromArgb(174, 174, 174);

        public Color HotColor { get; set; } = SystemColors.Highlight;
    }
}
