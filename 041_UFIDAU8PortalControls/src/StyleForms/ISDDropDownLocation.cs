/*
 * Keeps one process-wide drop-down point in a static settable property.
 */
using System.Windows.Forms;

namespace UFIDA.U8.Portal.Controls.StyleForms
{
    public static class ISDDropDownLocation
    {
        public static System.Drawing.Point Location { get; set; }
    }
}
