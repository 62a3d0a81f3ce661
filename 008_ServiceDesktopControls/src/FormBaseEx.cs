using System;
using System.Drawing;
using System.Windows.Forms;
using ServiceDesktop.Controls.Util;
using ServiceDesktop.Utils;

namespace ServiceDesktop.Controls
{
    /// <summary>
    /// Base of the desktop's borderless dialogs: a 30 px caption (kept free through Padding) with
    /// the title and a close box, dragged by the mouse, with a drop shadow unless ShowShadow is
    /// turned off before the form is shown.
    /// </summary>
    public class FormBaseEx : Form
    {
        private const int CaptionHeight = 30;
        private const int CS_DROPSHADOW = 0x20000;

        /// <summary>
        /// The main window, owner of dialogs that are opened from services.
        /// </summary>
        public static Form MainForm { get; set; }

        /// <summary>
        /// Drawn over the caption when set.
        /// </summary>
        public Image skinImage;

        public bool ShowShadow { get; set; } = true;

        public FormBaseEx()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterParent;
            BackColor = Color.White;
            Padding = new Padding(0, CaptionHeight, 0, 0);
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            MoveForm.Register(this);
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                if (ShowShadow) cp.ClassStyle |= CS_DROPSHADOW;
                return cp;
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // Gives the borderless window its taskbar menu; user32 exists on Windows only.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                TaskMenu.ShowSYSMENU(this);
        }

        private Rectangle CloseBox
        {
            get { return new Rectangle(Width - CaptionHeight, 0, CaptionHeight, CaptionHeight); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle caption = new Rectangle(0, 0, Width, CaptionHeight);
            if (skinImage != null)
                e.Graphics.DrawImage(skinImage, caption);
            else
                using (Brush back = new SolidBrush(Color.FromArgb(34, 148, 229)))
                    e.Graphics.FillRectangle(back, caption);
            TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(10, 0, Width - 10 - CaptionHeight, CaptionHeight),
                Color.White, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            if (ControlBox)
                TextRenderer.DrawText(e.Graphics, "×", Font, CloseBox, Color.White,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, Color.FromArgb(34, 148, 229), ButtonBorderStyle.Solid);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (ControlBox && e.Button == MouseButtons.Left && CloseBox.Contains(e.Location))
                Close();
        }
    }
}
