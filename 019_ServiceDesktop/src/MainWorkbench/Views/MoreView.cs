using System;
using System.Drawing;
using System.Windows.Forms;

namespace ServiceDesktop.MainWorkbench.Views
{
    /// <summary>
    /// “更多”页：左边一条是首页右缘的截图，点击它翻回首页；PnlRight 放全部自助应用。
    /// </summary>
    public class MoreView : UserControl
    {
        private readonly PictureBox _picReturn = new PictureBox { Dock = DockStyle.Left, Width = 78, Cursor = Cursors.Hand };

        public MoreView()
        {
            PnlRight = new Panel { Dock = DockStyle.Fill };
            Controls.Add(PnlRight);
            Controls.Add(_picReturn);
            _picReturn.Click += (s, e) =>
            {
                if (Returning != null)
                    Returning(this, EventArgs.Empty);
            };
        }

        public Panel PnlRight { get; private set; }

        /// <summary>
        /// 点击左边的首页截图，要求翻回首页
        /// </summary>
        public event EventHandler Returning;

        /// <summary>
        /// The snapshot holds the home page and PnlRight side by side; the slide ends with the home
        /// page's right edge left of PnlRight, and that strip is what the return picture shows.
        /// </summary>
        public void ShowSnapshot(Bitmap snapshot)
        {
            int left = snapshot.Width - PnlRight.Width - _picReturn.Width;
            int height = Math.Min(snapshot.Height, _picReturn.Height);
            if (left < 0 || height <= 0) return;
            _picReturn.Image = snapshot.Clone(new Rectangle(left, 0, _picReturn.Width, height), snapshot.PixelFormat);
        }
    }
}
