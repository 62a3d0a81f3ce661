using System;
using System.Drawing;
using System.Windows.Forms;

namespace ServiceDesktop.Controls
{
    /// <summary>
    /// A flat button: Texts (its Text too) is centred over BackColor (or BackgroundImage), a darker
    /// edge shows while the mouse is over it.
    /// </summary>
    public class SimpleButton : UserControl
    {
        private string _texts = "";
        private bool _hover;

        public SimpleButton()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            Cursor = Cursors.Hand;
        }

        public string Texts
        {
            get { return _texts; }
            set { _texts = value ?? ""; Invalidate(); }
        }

        public override string Text
        {
            get { return Texts; }
            set { Texts = value; }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            _hover = true;
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            _hover = false;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, _texts, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, _hover ? SystemColors.Highlight : SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }
    }

    /// <summary>
    /// The second button style of the sign-up form; it looks like SimpleButton here.
    /// </summary>
    public class SimpleButton2 : SimpleButton
    {
    }
}
