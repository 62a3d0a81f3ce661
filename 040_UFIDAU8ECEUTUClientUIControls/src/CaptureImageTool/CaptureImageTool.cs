using System;
using System.Drawing;
using System.Windows.Forms;

namespace UFIDA.U8.ECE.UTU.Client.UI.Controls.CaptureImageTool
{
    /// <summary>
    /// The screen capture: the screen is shown still, the user drags a rectangle over it and
    /// double-clicks it or presses Enter (OK, Image is that part); Esc or a right click cancels.
    /// </summary>
    public class CaptureImageTool : Form
    {
        private readonly Bitmap _screen;
        private Point _start;
        private Rectangle _selection;
        private bool _dragging;

        public CaptureImageTool()
        {
            // Only the primary screen is captured and covered.
            Rectangle bounds = Screen.PrimaryScreen.Bounds;
            _screen = new Bitmap(bounds.Width, bounds.Height);
            using (Graphics g = Graphics.FromImage(_screen))
            {
                // Copied before the form is shown, so the form itself is not in the picture.
                g.CopyFromScreen(bounds.Location, Point.Empty, bounds.Size);
            }
            FormBorderStyle = FormBorderStyle.None;
            // A manual start position lets Bounds place the form exactly over the screen, so form
            // coordinates equal the screenshot's pixels.
            StartPosition = FormStartPosition.Manual;
            Bounds = bounds;
            TopMost = true;
            DoubleBuffered = true;
            Cursor = Cursors.Cross;
            // KeyPreview lets the form see Esc and Enter whichever control has focus.
            KeyPreview = true;
        }

        /// <summary>The part of the screen chosen; null until one is.</summary>
        public Image Image { get; private set; }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Right)
            {
                // Setting DialogResult closes a form shown with ShowDialog.
                DialogResult = DialogResult.Cancel;
                return;
            }
            _start = e.Location;
            _dragging = true;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_dragging)
            {
                // Min and Max turn a drag in any direction into a rectangle with non-negative
                // width and height.
                _selection = Rectangle.FromLTRB(Math.Min(_start.X, e.X), Math.Min(_start.Y, e.Y), Math.Max(_start.X, e.X), Math.Max(_start.Y, e.Y));
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _dragging = false;
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            // The clicks of a double click also arrive as mouse-downs. They only move the start
            // point, and the selection changes only on a move, so it survives until Finish.
            base.OnDoubleClick(e);
            Finish();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
            }
            else if (e.KeyCode == Keys.Enter)
            {
                Finish();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.DrawImage(_screen, Point.Empty);
            using (Brush shade = new SolidBrush(Color.FromArgb(100, Color.Black)))
            {
                // Alpha 100 of 255 darkens the whole screen by about 40 percent. The selection is
                // then redrawn undimmed from the still copy.
                e.Graphics.FillRectangle(shade, ClientRectangle);
            }
            if (_selection.Width > 0 && _selection.Height > 0)
            {
                e.Graphics.DrawImage(_screen, _selection, _selection, GraphicsUnit.Pixel);
                e.Graphics.DrawRectangle(Pens.DeepSkyBlue, _selection);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Image is a separate copy and is not disposed here; whoever takes it owns it.
                _screen.Dispose();
            }
            base.Dispose(disposing);
        }

        private void Finish()
        {
            // With no area chosen, Enter or a double click does nothing and the form stays open.
            if (_selection.Width <= 0 || _selection.Height <= 0)
            {
                return;
            }
            // Clone copies the pixels, so Image outlives _screen.
            Image = _screen.Clone(_selection, _screen.PixelFormat);
            DialogResult = DialogResult.OK;
        }
    }
}
