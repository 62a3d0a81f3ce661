/*
 * Holds text, margin, color, action and ellipsis settings and turns them into a WinForms Label
 * with CreateControl. The caller passes the x position and places the returned label in a row. The
 * label always sits at y 0, so stacking is left to the caller. The constructors chain to the
 * four-argument one, with margin 0, Color.Empty and no action as defaults.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace ServiceDesktop.Controls
{
    public class LabelInfo
    {
        public String Text { get; set; }
        public int Margin { get; set; }
        public Color ForeColor { get; set; }
        public Action Action { get; set; }

        public bool AutoEllipsis { get; set; }

        public LabelInfo(string text, int margin, Color foreColor, Action action)
        {
            this.Text = text;
            this.Margin = margin;
            this.ForeColor = foreColor;
            this.Action = action;
        }

        public LabelInfo(string text, int margin):this(text, margin, Color.Empty, null)
        { }
            

        public LabelInfo(string text, Color foreColor, Action action) : this(text, 0, foreColor, action)
        { }

        public LabelInfo(string text, Color foreColor ) : this(text, 0, foreColor, null)
        { }

        public LabelInfo(string text) : this(text, 0, Color.Empty, null)
        { }

        public virtual Label CreateControl(int x)
        {

            Label label = new Label();
            label.Font = new Font("Microsoft YaHei", 12, FontStyle.Regular, GraphicsUnit.Pixel);

            // Only texts longer than 15 characters get a fixed 180-pixel width with an ellipsis.
            // Shorter or null texts stay auto-sized.
            if (this.AutoEllipsis && this.Text != null && this.Text.Length > 15)
            {
                label.AutoEllipsis = true;
                label.AutoSize = false;
                label.Width = 180;
            }
            else
            {
                label.AutoEllipsis = false;
                label.AutoSize = true;
            }

            label.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            label.Padding = new Padding(this.Margin - 5, 0, 0, 0);
            // The margin minus 5 becomes left padding and shifts the position, clamped at 0. For
            // example, x 10 with margin 20 gives padding 15 and position 25, while x 3 with margin
            // 0 gives position 0.
            int xx = Math.Max(0, x + this.Margin - 5);
            label.Location = new System.Drawing.Point(xx, 0);

            if (this.Text != null)
                label.Text = this.Text;

            if (!this.ForeColor.IsEmpty)
                label.ForeColor = this.ForeColor;

            if (this.Action != null)
                label.Cursor = Cursors.Hand;

            // The action is read when the click happens, so a later change to Action takes effect
            // here, but the cursor was set when the label was made.
            label.Click += (s, e) =>
            {
                if (this.Action != null)
                    this.Action();
            };

            return label;
        }
    }
}
