using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ServiceDesktop.Controls
{
    /// <summary>
    /// Gives a borderless form the system drop shadow while Enabled (a window-class style, so
    /// Windows only; elsewhere the form stays as it is).
    /// </summary>
    public class FormShadowHelper
    {
        private const int GCL_STYLE = -26;
        private const int CS_DROPSHADOW = 0x20000;
        private readonly Form _form;
        private bool _enabled;

        [DllImport("user32.dll")]
        private static extern int GetClassLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll")]
        private static extern int SetClassLong(IntPtr hWnd, int nIndex, int dwNewLong);

        public FormShadowHelper(Form form)
        {
            _form = form;
        }

        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;
                if (Environment.OSVersion.Platform != PlatformID.Win32NT) return;
                int style = GetClassLong(_form.Handle, GCL_STYLE);
                SetClassLong(_form.Handle, GCL_STYLE, value ? style | CS_DROPSHADOW : style & ~CS_DROPSHADOW);
            }
        }
    }

    /// <summary>
    /// Hides DockForm behind the screen edge it was moved against (top, left or right), leaving a
    /// few pixels to show, and brings it back while the mouse is over it.
    /// </summary>
    public class AutoDockManage : Component
    {
        private const int Edge = 3;
        private readonly Timer _timer = new Timer { Interval = 300 };

        public AutoDockManage(IContainer container)
        {
            container.Add(this);
            _timer.Tick += (s, e) => Dock();
            _timer.Start();
        }

        public Form DockForm { get; set; }

        private void Dock()
        {
            Form f = DockForm;
            if (f == null || !f.Visible) return;
            Rectangle screen = Screen.FromControl(f).WorkingArea;
            bool over = f.Bounds.Contains(Control.MousePosition);
            if (f.Top <= screen.Top)
                f.Top = over ? screen.Top : screen.Top - f.Height + Edge;
            else if (f.Left <= screen.Left)
                f.Left = over ? screen.Left : screen.Left - f.Width + Edge;
            else if (f.Right >= screen.Right)
                f.Left = over ? screen.Right - f.Width : screen.Right - Edge;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
