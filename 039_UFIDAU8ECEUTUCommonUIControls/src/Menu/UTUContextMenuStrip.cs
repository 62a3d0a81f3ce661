using System.Windows.Forms;

namespace UFIDA.U8.ECE.UTU.Common.UIControls.Menu
{
    /// <summary>The chat client's context menus, drawn in the portal's menu style.</summary>
    public class UTUContextMenuStrip : ContextMenuStrip
    {
        public UTUContextMenuStrip()
        {
            Renderer = new MenuStripRenderer();
        }
    }
}
