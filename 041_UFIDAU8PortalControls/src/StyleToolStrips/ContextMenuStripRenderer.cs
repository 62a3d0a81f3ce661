namespace UFIDA.U8.Portal.Controls.StyleToolStrips
{
    /// <summary>Renderer of the portal's context menus; draws as StyleRenderer does.</summary>
    public class ContextMenuStripRenderer : StyleRenderer
    {
    }
}
