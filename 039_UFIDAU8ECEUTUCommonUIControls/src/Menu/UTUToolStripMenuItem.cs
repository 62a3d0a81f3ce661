using UFIDA.U8.Portal.Controls.StyleToolStrips;

namespace UFIDA.U8.ECE.UTU.Common.UIControls.Menu
{
    /// <summary>An item of the chat client's menus, with the portal menu item's style settings.</summary>
    public class UTUToolStripMenuItem : ToolStripMenuItemEx
    {
    }
}
