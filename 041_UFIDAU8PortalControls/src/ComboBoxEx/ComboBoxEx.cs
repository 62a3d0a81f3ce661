using System.Windows.Forms;

namespace UFIDA.U8.Portal.Controls.ComboBoxEx
{
    /// <summary>The combo box that ToolStripComboBoxButton hosts; the plain WinForms one.</summary>
    public class ComboBoxEx : ComboBox
    {
    }
}
