namespace UFIDA.U8.Portal.Controls.StyleToolStrips
{
    /// <summary>How StyleRenderer draws a ToolStripMenuItemEx: plainly, or with a drop-down arrow box.</summary>
    public enum MenuItemStyle
    {
        Default,
        DropDownArrow
    }
}
