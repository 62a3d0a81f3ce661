/*
 * Animates a horizontal slide between two controls by painting a bitmap snapshot of them side by
 * side and moving it. Slide captures the snapshot, sets the start offset and starts a timer. Each
 * tick computes the offset from elapsed time with a sine ease and repaints, and OnPaint draws the
 * bitmap at that offset. After the duration the timer stops, the canvas hides itself and
 * SlideComplete is raised with the direction and the snapshot.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ServiceDesktop.Controls
{
    /// <summary>
    /// 翻动两个区域的Canvas
    /// </summary>
    public class SlideCanvas : System.Windows.Forms.Control
    {
        private Timer timer;
        private Bitmap snapshot; //截图
        private Size totalSize;  //要画的整体大小
        private int tickBegin;
        private SlideDirection _currentDirection;
        public event EventHandler<SlideCompleteEventArgs> SlideComplete;

        private bool _initialized = false;
        // 翻动持续的时间 - 毫秒
        private int slideTicks = 500;
        private int horizontalOffset = 0;

        public SlideCanvas()
        {
            // Double buffering keeps the repaint on every 10 ms tick from flickering.
            SetStyle(ControlStyles.OptimizedDoubleBuffer |
                ControlStyles.UserPaint |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.SupportsTransparentBackColor |
                ControlStyles.CacheText, true);
        }

        public void Slide(Control controlLeft,
            Control controlRight,
            SlideDirection direction)
        {
            try
            {
                if (timer == null)
                {
                    timer = new Timer();
                    timer.Interval = 10;
                    timer.Tick += new System.EventHandler(this.timer_Tick);
                    timer.Enabled = false;
                }

                // The snapshot spans both controls, so with a canvas as wide as one control the
                // far end sits at Width - totalSize.Width, a negative offset.
                totalSize = new Size(controlLeft.Width + controlRight.Width, this.Height);

                // The bitmap is only allocated on the first slide and is reused afterwards at that
                // first size.
                if (snapshot == null)
                    snapshot = new Bitmap(totalSize.Width, totalSize.Height);

                _currentDirection = direction;

                // A left slide starts with the left control in view (offset 0); otherwise the
                // right control starts in view.
                if (direction == SlideDirection.Left)
                    horizontalOffset = 0;
                else
                    horizontalOffset = this.Width - totalSize.Width;

                // Only a left slide repaints the snapshot; any other direction shows the bitmap as
                // it was last drawn.
                if (direction == SlideDirection.Left)
                {
                    DrawSnapshot(snapshot, controlLeft, Point.Empty, /* clear */ true);
                    DrawSnapshot(snapshot, controlRight, new Point(controlLeft.Width, 0), /* clear */ false);
                }

                tickBegin = Environment.TickCount;
                timer.Enabled = true;
            }
            catch
            {
                timer.Enabled = false;
                this.Visible = false;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            if (snapshot != null)
                g.DrawImage(snapshot, new Point(horizontalOffset, 0));
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            int tickNow = Environment.TickCount;

            // Elapsed milliseconds since Slide started, compared with the 500 ms held in
            // slideTicks.
            int ticks = tickNow - tickBegin;

            int width = this.Width - totalSize.Width;

            if (ticks > slideTicks)
            {
                timer.Enabled = false;
                this.Visible = false;
                // On finish the offset is pinned to width so the final frame is exact rather than
                // the last eased value.
                horizontalOffset = width;
                this.Invalidate();
                OnSlideComplete();
            }
            else
            {
                double p = ticks * 1.0 / slideTicks;

                if (_currentDirection == SlideDirection.Left)
                {
                    // Sine easing: with width -750 and p 0.5 the offset is (int)(-750 * 0.707) =
                    // -530, so the motion is fast at first and slows near the end.
                    horizontalOffset = (int)(width * Math.Sin(Math.PI * 0.5 * p));
                }
                else
                {
                    // Mirror of the left case, running from width back to 0.
                    horizontalOffset = (int)(width - width * Math.Sin(Math.PI * 0.5 * p));
                }

                this.Invalidate();
            }
        }

        void DrawSnapshot(Bitmap img,
            Control control,
            Point position,
            bool clear)
        {
            Graphics gr = Graphics.FromImage(img);

            Size s = control.ClientRectangle.Size;

            // The first control clears the whole bitmap and renders straight into it; the second
            // renders into a temporary bitmap that is drawn at its position, so the first image is
            // kept.
            if (clear)
            {
                gr.Clear(control.BackColor);

                control.DrawToBitmap(img, new Rectangle(position, s));
            }
            else
            {
                Bitmap bmp = new Bitmap(s.Width, s.Height);

                control.DrawToBitmap(bmp, control.ClientRectangle);

                gr.DrawImage(bmp, position);

                bmp.Dispose();
            }

            gr.Dispose();
        }

        private void OnSlideComplete()
        {
            // Copying the delegate first means a handler removed between the check and the call
            // cannot cause a null call.
            EventHandler<SlideCompleteEventArgs> handler = this.SlideComplete;

            if (handler != null)
            {
                // The args carry the canvas's own bitmap, which later slides reuse.
                handler(this, new SlideCompleteEventArgs
                {
                    Direction = this._currentDirection,
                    Snapshot = this.snapshot
                });
            }
        }
    }

    /// <summary>
    /// 翻动完成的事件参数
    /// </summary>
    public class SlideCompleteEventArgs : EventArgs
    {
        private SlideDirection _direction;
        private Bitmap _snapshot;

        /// <summary>
        /// 获取或设置翻动方向
        /// </summary>
        public SlideDirection Direction
        {
            get { return _direction; }
            set { _direction = value; }
        }

        /// <summary>
        /// 获取或设置截图
        /// </summary>
        public Bitmap Snapshot
        {
            get { return _snapshot; }
            set { _snapshot = value; }
        }
    }
}
