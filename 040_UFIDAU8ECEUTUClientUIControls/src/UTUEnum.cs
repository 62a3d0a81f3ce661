/*
 * Declares a message callback taking a TextImageContact, plus a control visual-state enum.
 */
using UFIDA.U8.ECE.UTU.Common.Contracts;

namespace UFIDA.U8.ECE.UTU.Client.UI.Controls
{
    /// <summary>
    /// 消息信息
    /// </summary>
    /// <param name="contact"></param>
    public delegate void MsgInfo(TextImageContact contact);

    /// <summary>
    /// 控件视觉状态
    /// </summary>
    public enum VisualState
    {
        Normal = 0,
        Disabled = 1,
        Pressed = 2,
        MouseOver = 3,
        /// <summary>
        /// The highest value is 4, so UTUOptionSet's per-state image arrays get five slots.
        /// </summary>
        PressedAndOver = 4
    }
}
