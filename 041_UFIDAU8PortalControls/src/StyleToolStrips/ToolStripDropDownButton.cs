/*
 * A fixed-size drop-down button whose lower label area is painted by the public DrawText method,
 * with an optional two-line caption. Setting Text with exactly one '#' splits it into two lines,
 * keeps the longer part as the base text and sets IsTextWrapped. The layout is a 36-pixel image
 * band at the top and a 34-pixel label band below it, and every mouse move invalidates the item so
 * it repaints.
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
    /// 下拉按钮
    /// </summary>
    [DefaultProperty("Value")]
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.All)]
    public class ToolStripDropDownButton : System.Windows.Forms.ToolStripDropDownButton
    {
        /// <summary>
        /// Set to true by the Text setter when the text holds exactly one '#', and never set back
        /// to false by later assignments.
        /// </summary>
        private bool isTextWrapped = false;
        /// <summary>
        /// Holds one element when the text has no '#' and two when it has one; with three or more
        /// parts DrawText takes the two-line branch and uses only the first two.
        /// </summary>
        private string[] splitText;

        public ToolStripDropDownButton()
        {
            Initialize(string.Empty, null);
        }

        public ToolStripDropDownButton(string text, Image image)
        {
            Initialize(text, image);
        }

        private void Initialize(string text, Image image)
        {
            Text = text;
            Image = image;
            Margin = new Padding(0, 2, 0, 3);
            // With AutoSize off the item keeps whatever size it is given instead of fitting its
            // content, which the fixed 36 and 34 pixel bands depend on.
            AutoSize = false;
            this.MouseMove += new MouseEventHandler(ToolStripDropDownButton_MouseMove);
        }

        public Rectangle ImageRectangle
        {
            get
            {
                // Image band: full width, from y 0 to 36.
                return new Rectangle(0, 0, Width, 36);
            }
        }

        public Rectangle TextRectangle
        {
            get
            {
                // Label band directly below the image band, from y 36 to 70.
                return new Rectangle(0, ImageRectangle.Bottom, Width, 34);
            }
        }

        private void ToolStripDropDownButton_MouseMove(object sender, MouseEventArgs e)
        {
            Invalidate();
        }

        /// <summary>
        /// Draws nothing while splitText is null; the single-line branch measures with the item
        /// Font, the two-line branch with Owner.Font.
        /// </summary>
        public void DrawText(Graphics g)
        {
            if (splitText != null)
            {
                Color textColor = Enabled ? ForeColor : ColorTable.ToolStripItemGrayColor;
                using (SolidBrush brush = new SolidBrush(textColor))
                {
                    if (splitText.Length == 1)
                    {
                        // Single line is centred horizontally and drawn 6 pixels below the band
                        // top; the arrow is centred below it, 9 pixels above the band bottom.
                        int x = (Width - TextRenderer.MeasureText(Text, Font).Width) / 2;
                        int y = TextRectangle.Top + 6;
                        g.DrawString(Text, Font, brush, new Point(x, y));
                        //下拉箭头
                        int imgX = (TextRectangle.Width - Properties.Resources.OverFlowButton.Width) / 2 + TextRectangle.Left;
                        int imgY = TextRectangle.Bottom - Properties.Resources.OverFlowButton.Height - 9;
                        g.DrawImage(Properties.Resources.OverFlowButton, imgX, imgY);
                    }
                    else
                    {
                        Size size = TextRenderer.MeasureText(splitText[0], Owner.Font);
                        Point point = new Point((TextRectangle.Width - size.Width) / 2 + Padding.Left, 4 + TextRectangle.Top);
                        g.DrawString(splitText[0], Owner.Font, brush, point.X, point.Y);

                        // The arrow width is added before centring so the second line and arrow
                        // are centred as one unit; e.g. band width 60, text 30 and arrow 8 give x
                        // = (60 - 38) / 2 = 11 plus Padding.Left, and the arrow lands at 11 + 38 -
                        // 8 - 2 = 39 plus Padding.Left.
                        size = TextRenderer.MeasureText(splitText[1], Owner.Font);
                        size.Width += Properties.Resources.OverFlowButton.Width;
                        point = new Point((TextRectangle.Width - size.Width) / 2 + Padding.Left, 4 + TextRectangle.Top);
                        // The second line is drawn one text height below the first, which shares
                        // the same top offset of 4.
                        g.DrawString(splitText[1], Owner.Font, brush, point.X, point.Y + size.Height);

                        int x = point.X + size.Width - Properties.Resources.OverFlowButton.Width - 2;
                        int y = point.Y + (size.Height - Properties.Resources.OverFlowButton.Height) / 2 + size.Height - 1;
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
                // Example: "New#Order" splits into two parts, the base text becomes "Order" and
                // IsTextWrapped turns true; "Plain" stays one part and keeps its text.
                splitText = base.Text.Split('#');
                if (splitText.Length == 2)
                {
                    base.Text = splitText[0].Length > splitText[1].Length ? splitText[0] : splitText[1];
                    isTextWrapped = true;
                }
                Invalidate();
            }
        }

        private bool IsPointIntRect(Rectangle rect)
        {
            Point p = Cursor.Position;
            p = base.Parent.PointToClient(p);
            return rect.Contains(p);
        }
    }
}
