using System;
using System.Drawing;
using System.Windows.Forms;

namespace ServiceDesktop.Controls
{
    /// <summary>
    /// A text box that shows WaterMark in grey while it is empty and not focused; Text stays the
    /// user's input.
    /// </summary>
    public class AskTextBox : TextBox
    {
        private readonly Label _mark = new Label { ForeColor = Color.Gray, BackColor = Color.Transparent, AutoSize = false, Dock = DockStyle.Fill, Cursor = Cursors.IBeam };

        public AskTextBox()
        {
            Controls.Add(_mark);
            _mark.Click += (s, e) => Focus();
        }

        public string WaterMark
        {
            get { return _mark.Text; }
            set { _mark.Text = value; }
        }

        protected override void OnTextChanged(EventArgs e) { UpdateMark(); base.OnTextChanged(e); }
        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); UpdateMark(); }
        protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); UpdateMark(); }

        private void UpdateMark()
        {
            _mark.Font = Font;
            _mark.Visible = TextLength == 0 && !Focused;
        }
    }

    /// <summary>
    /// The guide's ask button.
    /// </summary>
    public class AskButton : Button
    {
    }

    /// <summary>
    /// The browser control of the plug-in pages.
    /// </summary>
    public class WebBrowserEx : WebBrowser
    {
    }

    /// <summary>
    /// Shown over a view while it loads: a running progress bar.
    /// </summary>
    public class UCLoading : UserControl
    {
        public UCLoading()
        {
            Size = new Size(200, 20);
            Controls.Add(new ProgressBar { Style = ProgressBarStyle.Marquee, Dock = DockStyle.Fill });
        }
    }
}
