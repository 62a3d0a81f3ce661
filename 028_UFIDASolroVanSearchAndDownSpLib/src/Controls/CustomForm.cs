using System.Drawing;
using System.Windows.Forms;

namespace UFIDA.SolroVan.Controls
{
    /// <summary>
    /// A window without the system's frame: a blue caption band on top, where the deriving form
    /// puts its title, with a close mark at its right end; a click on the mark calls
    /// OnCloseButtonClick.
    /// </summary>
    public class CustomForm : Form
    {
        private const int CaptionHeight = 32;

        public CustomForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            BackColor = Color.White;
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        private Rectangle CloseButtonBounds
        {
            get { return new Rectangle(ClientSize.Width - 28, 4, 24, 24); }
        }

        /// <summary>
        /// The close mark was clicked: closes the window.
        /// </summary>
        protected virtual void OnCloseButtonClick()
        {
            Close();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            if (CloseButtonBounds.Contains(e.Location))
                OnCloseButtonClick();
            else
                base.OnMouseClick(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Brush caption = new SolidBrush(Color.FromArgb(0, 99, 177)))
                e.Graphics.FillRectangle(caption, 0, 0, ClientSize.Width, CaptionHeight);
            TextRenderer.DrawText(e.Graphics, "×", Font, CloseButtonBounds, Color.White, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, Color.FromArgb(0, 99, 177), ButtonBorderStyle.Solid);
        }
    }
}
