namespace UFIDA.U8.Portal.Controls
{
    /// <summary>
    /// The state of a caption button; the value is the button's cell in its sprite strip, so the
    /// order matters.
    /// </summary>
    public enum ControlBoxState
    {
        Normal,
        Hover,
        Pressed,
        PressedLeave
    }

    /// <summary>The caption buttons that SkinFormStyleRenderer draws.</summary>
    public enum ControlBoxStyle
    {
        Close,
        Maximize,
        Minimize,
        DropDown,
        Separator,
        UTU,
        ISD,
        ISDDropDown
    }

    /// <summary>The mouse state of a tool-strip item.</summary>
    public enum ControlState
    {
        Normal,
        Hover,
        Pressed
    }

    /// <summary>The frame style that Skin.xml's style attribute selects (0 flat, 1 glass).</summary>
    public enum WindowStyle
    {
        Flat,
        Glass
    }
}
