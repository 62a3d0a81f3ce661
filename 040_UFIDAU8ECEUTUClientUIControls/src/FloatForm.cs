using System;
using System.Drawing;
using System.Windows.Forms;
using UFIDA.U8.ECE.UTU.Common.Contracts.UserManager;

namespace UFIDA.U8.ECE.UTU.Client.UI.Controls
{
    /// <summary>
    /// The card beside the main window with the details of the person under the mouse; it shows
    /// when a person is set and hides a moment after Start (the mouse left the person).
    /// </summary>
    public class FloatForm : Form
    {
        private readonly Label _details = new Label { Dock = DockStyle.Fill, Padding = new Padding(6) };
        private readonly Timer _hideTimer = new Timer { Interval = 800 };
        private PersonInfo _personInfo;

        public FloatForm()
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            TopMost = true;
            Size = new Size(220, 120);
            Controls.Add(_details);
            _hideTimer.Tick += (sender, e) =>
            {
                _hideTimer.Stop();
                Hide();
            };
        }

        public PersonInfo PersonInfo
        {
            get { return _personInfo; }
            set
            {
                _personInfo = value;
                _hideTimer.Stop();
                if (value == null)
                {
                    return;
                }
                Text = value.UserName;
                _details.Text = string.Join(Environment.NewLine, value.UserName, value.UserId, value.Dept, value.Phone, value.UserEmail);
                if (!Visible)
                {
                    Show();
                }
            }
        }

        /// <summary>Hides the card shortly, unless another person is set before.</summary>
        public void Start()
        {
            _hideTimer.Start();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _hideTimer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
