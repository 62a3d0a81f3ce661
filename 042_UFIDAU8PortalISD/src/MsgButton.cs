/*
 * Draws a message-count badge in the top-right corner of a button. Setting the count clamps
 * negatives to zero and repaints. Painting picks a one-, two- or three-digit background image by
 * the size of the count, then centers white text over it.
 */
using System;
using System.Drawing;
using System.Linq;

namespace UFIDA.U8.Portal.ISD
{
    /// <summary>
    /// 具有消息计数的按钮
    /// </summary>
    public class MsgButton : ServiceDesktop.Controls.MetroButton
    {
        int _msgCount;
        /// <summary>
        /// 消息数量
        /// </summary>
        public int MsgCount
        {
            get { return _msgCount; }
            set
            {
                // The equality check runs before clamping, so a value of -5 while the count is 0
                // still gets through, is clamped to 0 and repaints once.
                if (_msgCount == value) return;
                _msgCount = Math.Max(0,value);               
                this.Invalidate();
            }
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e);
            // A count of zero leaves only the base button drawn.
            if (_msgCount < 1) return;

            Image img;
            // The background width follows the digit count: 7 uses the one-digit image, 42 the
            // two-digit image, and 150 the three-digit image, where the text shows as 99+.
            if (_msgCount < 10)
                img = Properties.Resources.num_bg_one;
            else if (_msgCount < 100)
                img = Properties.Resources.num_bg_two;
            else
                img = Properties.Resources.num_bg_three;
            //消息计数的背景绘制位置
            Rectangle rBack = new System.Drawing.Rectangle(this.Width-2 - img.Width , 2, img.Width, img.Height);
            //绘制消息计数的背景
            e.Graphics.DrawImage(img, rBack);

            //消息计数
            string msg = _msgCount < 100 ? _msgCount.ToString() : "99+";

            // Centering on both axes places the text in the middle of the badge rectangle drawn
            // above.
            StringFormat fmt = new StringFormat();
            fmt.Alignment = StringAlignment.Center;
            fmt.LineAlignment = StringAlignment.Center;
            using (Brush brush = new SolidBrush(Color.White))
            {
                //绘制消息计数
                e.Graphics.DrawString(msg, this.Font, brush, rBack, fmt);
            }
        }
    }
}
