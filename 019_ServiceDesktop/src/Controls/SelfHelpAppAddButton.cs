using System;
using System.Drawing;
using System.Windows.Forms;
using ServiceDesktop.Infrastructure.Interface;

namespace ServiceDesktop.Controls
{
    /// <summary>
    /// 自助服务应用按钮（“更多”页）：点击图标或名称启动应用，点击“+”把它添加到首页的常用列表。
    /// </summary>
    public class SelfHelpAppAddButton : UserControl
    {
        /// <summary>
        /// The picture spans x 20–70 and the "+" button spans x 68–88, so the two overlap by 2
        /// pixels at the top right.
        /// </summary>
        private readonly PictureBox _picApp = new PictureBox { Location = new Point(20, 4), Size = new Size(50, 50), SizeMode = PictureBoxSizeMode.Zoom, Cursor = Cursors.Hand };
        private readonly Label _lblTitle = new Label { Location = new Point(0, 56), Size = new Size(90, 20), TextAlign = ContentAlignment.TopCenter, Cursor = Cursors.Hand };
        private readonly Button _btnAdd = new Button { Location = new Point(68, 0), Size = new Size(20, 20), Text = "+", FlatStyle = FlatStyle.Flat, Cursor = Cursors.Hand };
        private readonly ToolTip _toolTip = new ToolTip();

        public SelfHelpAppAddButton()
        {
            // All three children are laid out for this fixed 90×80 size.
            Size = new Size(90, 80);
            _btnAdd.FlatAppearance.BorderSize = 0;
            _toolTip.SetToolTip(_btnAdd, "添加到首页");
            // The button is added before the picture. WinForms puts the first-added control at the
            // top of the z-order, so the "+" stays clickable where it overlaps the picture.
            Controls.Add(_btnAdd);
            Controls.Add(_picApp);
            Controls.Add(_lblTitle);
            // The icon and the name run the same command, and the "+" only raises Adding.
            _picApp.Click += (s, e) => Execute();
            _lblTitle.Click += (s, e) => Execute();
            _btnAdd.Click += (s, e) =>
            {
                if (Adding != null)
                    Adding(this, EventArgs.Empty);
            };
        }

        public string Title
        {
            get { return _lblTitle.Text; }
            set { _lblTitle.Text = value; }
        }

        public Image Image
        {
            get { return _picApp.Image; }
            set { _picApp.Image = value; }
        }

        /// <summary>
        /// 启动应用的命令
        /// </summary>
        public ICommand Command { get; set; }

        /// <summary>
        /// 当用户点击“+”时发生
        /// </summary>
        public event EventHandler Adding;

        /// <summary>
        /// With no Command set, a click on the icon or the name does nothing. The command always
        /// gets a null parameter.
        /// </summary>
        private void Execute()
        {
            if (Command != null)
                Command.Execute(null);
        }

        /// <summary>
        /// The ToolTip is not in Controls, so the base Dispose does not reach it and it is disposed
        /// here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
