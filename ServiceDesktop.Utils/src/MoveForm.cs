using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ServiceDesktop.Utils
{
    /// <summary>
    /// Lets a borderless form be dragged by one of its controls (a title bar or panel).
    /// </summary>
    public static class MoveForm
    {
        /// <summary>
        /// An entry exists only while the left button is held down on that control.
        /// </summary>
        private static readonly Dictionary<Control, Point> _dragStart = new Dictionary<Control, Point>();

        public static void Register(Control control)
        {
            // Unhooks first, so registering twice never attaches two handlers that would move the
            // form twice per step.
            UnRegister(control);
            control.MouseDown += OnMouseDown;
            control.MouseMove += OnMouseMove;
            control.MouseUp += OnMouseUp;
        }

        public static void UnRegister(Control control)
        {
            control.MouseDown -= OnMouseDown;
            control.MouseMove -= OnMouseMove;
            control.MouseUp -= OnMouseUp;
            _dragStart.Remove(control);
        }

        private static void OnMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                _dragStart[(Control)sender] = Control.MousePosition;
        }

        private static void OnMouseMove(object sender, MouseEventArgs e)
        {
            Control control = (Control)sender;
            Point start;
            Form form = control.FindForm();
            if (form == null || !_dragStart.TryGetValue(control, out start)) return;
            Point now = Control.MousePosition;
            // Screen coordinates, so moving the form doesn't shift them: start (100,100) and now
            // (110,95) move the form 10 right and 5 up.
            form.Location = new Point(form.Left + now.X - start.X, form.Top + now.Y - start.Y);
            _dragStart[control] = now;
        }

        private static void OnMouseUp(object sender, MouseEventArgs e)
        {
            _dragStart.Remove((Control)sender);
        }
    }
}
