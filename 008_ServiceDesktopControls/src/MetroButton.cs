using System;
using System.Drawing;
using System.Windows.Forms;

namespace ServiceDesktop.Controls
{
    /// <summary>
    /// A flat icon button whose background takes NormalColor, MouseOverColor or MouseDownColor
    /// with the mouse; the Icon is drawn centred.
    /// </summary>
    public class MetroButton : Control
    {
        private Color _normalColor;
        private bool _over, _down;

        public MetroButton()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
        }

        public Image Icon { get; set; }
        public Color MouseOverColor { get; set; }
        public Color MouseDownColor { get; set; }

        public Color NormalColor
        {
            get { return _normalColor; }
            set { _normalColor = value; Invalidate(); }
        }

        protected override void OnMouseEnter(EventArgs e) { _over = true; Invalidate(); base.OnMouseEnter(e); }
        protected override void OnMouseLeave(EventArgs e) { _over = false; Invalidate(); base.OnMouseLeave(e); }
        protected override void OnMouseDown(MouseEventArgs e) { _down = true; Invalidate(); base.OnMouseDown(e); }
        protected override void OnMouseUp(MouseEventArgs e) { _down = false; Invalidate(); base.OnMouseUp(e); }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Pressed takes priority over hover, and hover over normal.
            Color back = _down ? MouseDownColor : _over ? MouseOverColor : NormalColor;
            // An empty colour paints no background, leaving whatever shows through the transparent
            // back colour.
            if (!back.IsEmpty)
                using (Brush brush = new SolidBrush(back))
                    e.Graphics.FillRectangle(brush, ClientRectangle);
            if (Icon != null)
                e.Graphics.DrawImage(Icon, (Width - Icon.Width) / 2, (Height - Icon.Height) / 2, Icon.Width, Icon.Height);
            base.OnPaint(e);
        }
    }
}
