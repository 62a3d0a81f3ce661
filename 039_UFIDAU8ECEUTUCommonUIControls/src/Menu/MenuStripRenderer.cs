/*
 * Exposes the portal's context-menu strip renderer under this namespace and adds no behavior of
 * its own.
 */
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using UFIDA.U8.Portal.Controls;

namespace UFIDA.U8.ECE.UTU.Common.UIControls.Menu
{
    class MenuStripRenderer : UFIDA.U8.Portal.Controls.StyleToolStrips.ContextMenuStripRenderer
    {
        public MenuStripRenderer()
            : base()
        { 
        }

    }
}
