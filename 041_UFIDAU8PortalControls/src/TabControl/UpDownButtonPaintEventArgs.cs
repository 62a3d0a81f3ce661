/*
 * Paint event arguments that add three read-only flags fixed at construction: MouseOver,
 * MousePress and MouseInUpButton, passed in by whoever raises the paint event.
 */
using System.Windows.Forms;
using System.Drawing;

namespace UFIDA.U8.Portal.Controls.TabControl
{
    public class UpDownButtonPaintEventArgs : PaintEventArgs
    {
        private bool _mouseOver;
        private bool _mousePress;
        private bool _mouseInUpButton;
        public UpDownButtonPaintEventArgs(Graphics graphics, Rectangle clipRect, bool mouseOver, bool mousePress, bool mouseInUpButton)
            : base(graphics, clipRect)
        {
            _mouseOver = mouseOver;
            _mousePress = mousePress;
            _mouseInUpButton = mouseInUpButton;
        }


        public bool MouseOver
        {
            get
            {
                return _mouseOver;
            }
        }
        public bool MousePress
        {
            get
            {
                return _mousePress;
            }
        }
        public bool MouseInUpButton
        {
            get
            {
                return _mouseInUpButton;
            }
        }
    }
}
