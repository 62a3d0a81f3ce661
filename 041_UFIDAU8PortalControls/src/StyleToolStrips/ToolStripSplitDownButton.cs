/*
 * A fixed-size drop-down button split into an upper click band (ButtonBounds) and a lower label
 * band (DropDownButtonBounds) that keeps the drop-down behaviour. Hit tests read the current
 * cursor position rather than event coordinates. A left press outside the lower band never reaches
 * the base handler, and a left release inside the upper band raises ButtonClick. DrawText paints
 * the label and arrow in the lower band, and Text with exactly one '#' wraps onto two lines,
 * keeping the longer part as the base text.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Drawing.Imaging;

namespace UFIDA.U8.Portal.Controls.StyleToolStrips
{
    /// <summary>
    /// 自定义下拉按钮
    /// </summary>
    [DefaultProperty("Value")]
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.All)]
    public class ToolStripSplitDownButton : System.Windows.Forms.ToolStripDropDownButton
    {
        /// <summary>
        /// Only ever set to true, by the Text setter, when the text holds exactly one '#'.
        /// </summary>
        private bool isTextWrapped = false;

        private string[] splitText;

        public ToolStripSplitDownButton()
        {
            Initialize(string.Empty, null);
        }

        public ToolStripSplitDownButton(string text, Image image)
        {
            Initialize(text, image);
        }
        
        private void Initialize(string text, Image image)
        {
            Text = text;
            Image = image;
            // Top-centre alignment keeps the image in the upper click band.
            ImageAlign = ContentAlignment.TopCenter;
            AutoSize = false;
            MouseMove += new MouseEventHandler(ToolStripSplitDownButton_MouseMove);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Outside the lower band only non-left buttons reach the base, so a left press on the
            // upper band does not open the drop-down; inside it the base runs only when this item
            // is not itself placed on a drop-down.
            if (!IsPointInDropDown)
            {
                if (e.Button != MouseButtons.Left)
                {
                    base.OnMouseDown(e);
                }
            }
            else
            {
                if (!IsOnDropDown)
                {
                    base.OnMouseDown(e);
                }
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            if (e.Button == MouseButtons.Left)
            {
                Invalidate();

                // Checked at release time only, so a press in the lower band dragged up and
                // released in the upper band still raises ButtonClick.
                if (IsPointInButton)
                {
                    if (ButtonClick != null)
                    {
                        ButtonClick(this, new EventArgs());
                    }
                }
            }
        }

        private void ToolStripSplitDownButton_MouseMove(object sender, MouseEventArgs e)
        {
            Invalidate();
        }

        public Rectangle ButtonBounds
        {
            get
            {
                // Upper band: full width, from y 3 to 39.
                return new Rectangle(0, 3, Width, 36);
            }
        }

        public Rectangle DropDownButtonBounds
        {
            get
            {
                // Lower band directly below, from y 39 to 73.
                return new Rectangle(0, ButtonBounds.Bottom, Width, 34);
            }
        }

        public void DrawText(Graphics g)
        {
            if (splitText != null)
            {
                Color textColor = Enabled ? ForeColor : ColorTable.ToolStripItemGrayColor;
                using (SolidBrush brush = new SolidBrush(textColor))
                {
                    if (splitText.Length == 1)
                    {
                        // Single line is measured with Owner.Font but drawn with the item Font via
                        // TextRenderer, 3 pixels below the band top; the arrow is centred 9 pixels
                        // above the band bottom.
                        Size size = TextRenderer.MeasureText(Text, Owner.Font);
                        Point point = new Point((DropDownButtonBounds.Width - size.Width) / 2 + Padding.Left, 3 + DropDownButtonBounds.Top);
                        TextRenderer.DrawText(g, Text, Font, point, textColor);
                        
                        int x = (DropDownButtonBounds.Width - Properties.Resources.OverFlowButton.Width) / 2 + DropDownButtonBounds.Left;
                        int y = DropDownButtonBounds.Bottom - Properties.Resources.OverFlowButton.Height - 9;
                        g.DrawImage(Properties.Resources.OverFlowButton, x, y);
                    }
                    else
                    {
                        // Two-line branch measures with float widths; Convert.ToInt16 rounds to
                        // the nearest whole number, e.g. 30.6 becomes 31, giving x = (60 - 31) / 2
                        // = 14 plus Padding.Left for a 60-pixel band.
                        SizeF size = g.MeasureString(splitText[0], Owner.Font);
                        Point point = new Point((DropDownButtonBounds.Width - (System.Convert.ToInt16( size.Width)))/ 2 + Padding.Left, 4 + DropDownButtonBounds.Top);
                        g.DrawString(splitText[0], Owner.Font, brush, point.X, point.Y);

                        size = g.MeasureString(splitText[1],Owner.Font);
                        // Adding the arrow width centres the second line and arrow as one unit;
                        // the arrow is then placed at its right end, 2 pixels in.
                        size.Width += Properties.Resources.OverFlowButton.Width;
                        point = new Point((DropDownButtonBounds.Width - (System.Convert.ToInt16(size.Width)))/ 2 + Padding.Left, 4 + DropDownButtonBounds.Top);

                        g.DrawString(splitText[1],Owner.Font,brush, point.X, point.Y + size.Height);

                        // These casts truncate rather than round, unlike the Convert.ToInt16 calls
                        // above.
                        int x = point.X + (int)size.Width - Properties.Resources.OverFlowButton.Width - 2;
                        int y = point.Y + ((int)size.Height - Properties.Resources.OverFlowButton.Height )/2 +
                            (int)size.Height - 1;
                        g.DrawImage(Properties.Resources.OverFlowButton, x, y);
                    }
                }
            }
        }

        public bool IsTextWrapped
        {
            get
            {
                return isTextWrapped;
            }
        }

        public new string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
                // Same split rule as in ToolStripDropDownButton: one '#' gives two lines, no '#'
                // one line.
                splitText = base.Text.Split('#');
                if (splitText.Length == 2)
                {
                    base.Text = splitText[0].Length > splitText[1].Length ? splitText[0] : splitText[1];
                    isTextWrapped = true;
                }
                Invalidate();
            }
        }

        public event EventHandler ButtonClick;


        /// <summary>
        /// True when the cursor, read at call time, lies in the upper band.
        /// </summary>
        public bool IsPointInButton
        {
            get
            {
                return IsPointIntRect(ButtonBounds);
            }
        }

        public bool IsPointInDropDown
        {
            get
            {
                return IsPointIntRect(DropDownButtonBounds);
            }
        }

        /// <summary>
        /// Converts the screen cursor position to the parent's client coordinates and shifts only X
        /// by Bounds.Left, so Y stays measured from the parent's top edge.
        /// </summary>
        private bool IsPointIntRect(Rectangle rect)
        {
            Point p = Cursor.Position;
            p = base.Parent.PointToClient(p);
            p.X = p.X - Bounds.Left;
            return rect.Contains(p);
        }
    }
}
