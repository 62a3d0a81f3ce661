namespace UFIDA.U8.ECE.UTU.Client.UI.Controls
{
    using System;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Drawing;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinEditors;

    public class UTUOptionSet : UltraOptionSet
    {
        private System.ComponentModel.IContainer components;

        private Image[] _checkedImages;
        private Image[] _uncheckedImages;
        private Image[] _indeterminateImages;

        /// <summary>
        /// Initializes a new instance of the <see cref="UTUOptionSet"/> class.
        /// </summary>
        public UTUOptionSet()
        {
            this.InitializeComponent();

            this.ItemSpacingVertical = 10;
            this.GlyphInfo = ToGlyphInfo();
            this.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
        }

        /// <summary>
        /// Converts to glyphinfo.
        /// </summary>
        /// <returns></returns>
        public GlyphInfoBase ToGlyphInfo()
        {
            RadioButtonImageGlyphInfo radioGlyph = new RadioButtonImageGlyphInfo(
                new System.Drawing.Size(13, 13),
              this.GetImage(System.Windows.Forms.CheckState.Unchecked, UFIDA.U8.ECE.UTU.Client.UI.Controls.VisualState.Disabled),
              this.GetImage(System.Windows.Forms.CheckState.Checked, UFIDA.U8.ECE.UTU.Client.UI.Controls.VisualState.Disabled),
              this.GetImage(System.Windows.Forms.CheckState.Unchecked, UFIDA.U8.ECE.UTU.Client.UI.Controls.VisualState.Normal),
              this.GetImage(System.Windows.Forms.CheckState.Checked, UFIDA.U8.ECE.UTU.Client.UI.Controls.VisualState.Normal),
              this.GetImage(System.Windows.Forms.CheckState.Unchecked, UFIDA.U8.ECE.UTU.Client.UI.Controls.VisualState.MouseOver),
              this.GetImage(System.Windows.Forms.CheckState.Checked, UFIDA.U8.ECE.UTU.Client.UI.Controls.VisualState.MouseOver),
              this.GetImage(System.Windows.Forms.CheckState.Unchecked, UFIDA.U8.ECE.UTU.Client.UI.Controls.VisualState.Pressed),
              this.GetImage(System.Windows.Forms.CheckState.Checked, UFIDA.U8.ECE.UTU.Client.UI.Controls.VisualState.Pressed),
              this.GetImage(System.Windows.Forms.CheckState.Unchecked, UFIDA.U8.ECE.UTU.Client.UI.Controls.VisualState.PressedAndOver),
              this.GetImage(System.Windows.Forms.CheckState.Checked, UFIDA.U8.ECE.UTU.Client.UI.Controls.VisualState.PressedAndOver));
            return radioGlyph;
        }

        /// <summary>
        /// Gets the image.
        /// </summary>
        /// <param name="checkState">State of the check.</param>
        /// <param name="visualState">State of the visual.</param>
        /// <returns></returns>
        protected Image GetImage(CheckState checkState, VisualState visualState)
        {
            int resultIndex = (int)visualState;

            Image[] images = null;
            int length = Enum.GetValues(typeof(VisualState)).Length;
            switch (checkState)
            {
                case CheckState.Checked:
                    if (this._checkedImages == null)
                    {
                        this._checkedImages = new Image[length];
                    }
                    images = this._checkedImages;
                    break;

                case CheckState.Indeterminate:
                    if (this._indeterminateImages == null)
                    {
                        this._indeterminateImages = new Image[length];
                    }
                    images = this._indeterminateImages;
                    break;

                case CheckState.Unchecked:
                    if (this._uncheckedImages == null)
                    {
                        this._uncheckedImages = new Image[length];
                    }
                    images = this._uncheckedImages;
                    break;
            }

            if (images[resultIndex] == null)
            {
                Color surroundFillColor = Color.FromArgb(0x47, 0xa8, 0x12);
                Color emptyFillColor = Color.FromArgb(0x10, 0x2e, 0x8b, 0x57);
                Color foreColor = Color.FromArgb(0xff, 0x2e, 0x8b, 0x57);
                Color outlineColor = Color.FromArgb(0x83, 0xa6, 0xd2);

                if (foreColor.IsEmpty)
                {
                    foreColor = checkState == CheckState.Indeterminate ? Color.FromArgb(0x80, surroundFillColor) : surroundFillColor;
                }
                if (emptyFillColor.IsEmpty)
                {
                    emptyFillColor = Color.FromArgb(0x10, foreColor);
                }
                if (outlineColor.IsEmpty)
                {
                    outlineColor = Color.FromArgb(0xc0, foreColor);
                }

                Size size = new Size(13, 13);
                Bitmap image = new Bitmap(size.Width, size.Height);
                Rectangle rectangle = new Rectangle(Point.Empty, size);
                rectangle.Width--;
                rectangle.Height--;

                bool isRectangular = false;
                using (Graphics graphics = Graphics.FromImage(image))
                {
                    graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                    using (SolidBrush brush = new SolidBrush(emptyFillColor))
                    {
                        if (isRectangular)
                        {
                            graphics.FillRectangle(brush, rectangle);
                        }
                        else
                        {
                            graphics.FillEllipse(brush, rectangle);
                        }
                    }

                    using (Pen pen = new Pen(outlineColor))
                    {
                        if (isRectangular)
                        {
                            graphics.DrawRectangle(pen, rectangle);
                        }
                        else
                        {
                            graphics.DrawEllipse(pen, rectangle);
                        }
                    }

                    if (checkState != CheckState.Unchecked)
                    {
                        using (SolidBrush brush = new SolidBrush(foreColor))
                        {
                            Rectangle rect = rectangle;
                            int inflateSize = isRectangular ? -2 : -3;
                            rect.Inflate(inflateSize, inflateSize);
                            if (isRectangular)
                            {
                                if (checkState == CheckState.Indeterminate)
                                {
                                    graphics.FillRectangle(brush, rect);
                                }
                                else if (checkState == CheckState.Checked)
                                {
                                    using (Pen pen = new Pen(brush, 2))
                                    {
                                        Point ptFrom = new Point(rect.X, rect.Y + rect.Height / 2);
                                        Point ptTo = new Point(rect.X + rect.Width / 2, rect.Bottom);

                                        graphics.DrawLine(pen, ptFrom, ptTo);

                                        ptFrom = ptTo;
                                        ptTo = new Point(rect.Right, rect.Y);
                                        graphics.DrawLine(pen, ptFrom, ptTo);
                                    }
                                }
                            }
                            else
                            {
                                graphics.FillEllipse(brush, rect);
                            }
                        }
                    }
                }

                images[resultIndex] = image;
            }

            return images[resultIndex];
        }

        #region Dispose

        /// <summary>
        /// Releases the unmanaged resources used by the control and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }

}
