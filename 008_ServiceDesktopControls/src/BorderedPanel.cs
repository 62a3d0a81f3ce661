using System.Drawing;
using System.Windows.Forms;

namespace ServiceDesktop.Controls
{
    /// <summary>
    /// A Panel with a border of BorderColor, BorderThickness wide on each side.
    /// </summary>
    public class BorderedPanel : Panel
    {
        private Color _borderColor = Color.Empty;
        private Padding _borderThickness = new Padding(1);

        public BorderedPanel()
        {
            // Without ResizeRedraw, a resize would leave border strips painted at the old size.
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; Invalidate(); }
        }

        public Padding BorderThickness
        {
            get { return _borderThickness; }
            set { _borderThickness = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The default Color.Empty draws no border at all.
            if (_borderColor.IsEmpty) return;
            Padding t = _borderThickness;
            using (Brush brush = new SolidBrush(_borderColor))
            {
                // Each side is a strip of its own thickness. With Padding(1) on 100×50, the top is
                // (0,0,100,1) and the bottom is (0,49,100,1).
                e.Graphics.FillRectangle(brush, 0, 0, Width, t.Top);
                e.Graphics.FillRectangle(brush, 0, Height - t.Bottom, Width, t.Bottom);
                e.Graphics.FillRectangle(brush, 0, 0, t.Left, Height);
                e.Graphics.FillRectangle(brush, Width - t.Right, 0, t.Right, Height);
            }
        }
    }
}
