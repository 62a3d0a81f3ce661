/*
 * A Button subclass that paints itself entirely. It draws the parent background, an optional hover
 * image while the pointer is over it, the Text, and the Image scaled to ImageSize. The mouse
 * hover, move and leave overrides set a private over-flag whose setter repaints only when the
 * value changes. OnPaint reads that flag together with IsTagImage, TextInMiddle, IsMenuImage1 and
 * IsButton to pick text rectangles and image offsets. The layout flags and images are plain fields
 * that do not repaint when set, so a change shows at the next repaint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ServiceDesktop.Controls
{
    ///   <summary>   
    ///   图文按钮   
    ///   </summary>   
    public class ImageTextButton : Button
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Size used both for drawing Image and for the text offsets in OnPaint; it defaults to 15
        /// by 15 pixels.
        /// </summary>
        Size _ImageSize = new Size(15, 15);

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ImageTextButton
            // 
            this.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.ResumeLayout(false);
        }

        bool isTagImage;
        bool IsMenuImage;
        bool isButton;
        /// <summary>
        /// 图标是否贴边 True:靠右 False:右浮15像素
        /// </summary>
        public bool IsTagImage { get => isTagImage; set => isTagImage = value; }
        /// <summary>
        /// 是否是菜单图标 True:靠右25 False:右浮15像素
        /// </summary>
        public bool IsMenuImage1 { get => IsMenuImage; set => IsMenuImage = value; }

        /// <summary>
        /// 是否是启动窗体按钮 True:按钮 False:tag
        /// </summary>
        public bool IsButton { get => isButton; set => isButton = value; }
        bool textInMiddle;
        /// <summary>
        /// 文字是否居中 True:居中显示 False:左边浮动BTN高度+5像素
        /// </summary>
        public bool TextInMiddle { get => textInMiddle; set => textInMiddle = value; }
        /// <summary>
        /// Hover background used only when Text is exactly "关闭应用"; every other button uses
        /// hoverImage1 instead.
        /// </summary>
        Image hoverImage;
        Image hoverImage1;
        /// <summary>
        /// 鼠标移动到按钮上悬浮背景图标
        /// </summary>
        public Image HoverImage { get => hoverImage; set => hoverImage = value; }
        /// <summary>
        /// 鼠标移动到按钮上悬浮背景图标
        /// </summary>
        public Image HoverImage1 { get => hoverImage1; set => hoverImage1 = value; }

        /// <summary>
        /// UserPaint together with the double-buffer styles hands all drawing to OnPaint without
        /// flicker. ResizeRedraw repaints the whole control on resize, so the stretched hover image
        /// and the centred text follow the new size.
        /// </summary>
        public ImageTextButton()
        {
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.UpdateStyles();
        }

        public Size ImageSize
        {
            get { return _ImageSize; }
            set { _ImageSize = value; }
        }

        bool _MouseOver;
       
        /// <summary>
        /// Invalidates only when the value actually changes, so the stream of OnMouseMove calls
        /// does not cause a repaint on every move.
        /// </summary>
        bool MouseOver
        {
            get { return _MouseOver; }
            set
            {
                if (_MouseOver != value)
                {
                    _MouseOver = value;
                    this.Invalidate();
                }
            }
        }

        protected override void OnMouseHover(EventArgs e)
        {
            base.OnMouseHover(e);
            MouseOver = true;
        }
        /// <summary>
        /// Move sets the flag as soon as the pointer moves over the control; hover is raised only
        /// after the pointer rests.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs mevent)
        {
            base.OnMouseMove(mevent);
            MouseOver = true;
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            MouseOver = false;
        }

        /// <summary>
        /// Draws the background first, then the hover image, then the text and icon, so the text
        /// lands on top of the hover image. base.OnPaint is not called, so the default button face
        /// and border are never drawn.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaintBackground(pevent);
            Graphics g = pevent.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            Color c = this.ForeColor; //控件前景颜色
            if (IsTagImage)
            {
                c = this.ForeColor;
            }

            SolidBrush myBrush = null;
            StringFormat sf = null;
            try
            {
                // Fixed 5-pixel margin used by most of the offsets below.
                int i = 5;
                myBrush = new SolidBrush(c);
                sf = new StringFormat();
                sf.LineAlignment = StringAlignment.Center;
                sf.Alignment = StringAlignment.Center;

                if (_MouseOver)///如果鼠标指针在控件上
                {
                    if (this.Text == "关闭应用")
                    {
                        if (hoverImage != null)
                        {
                            // The image is first resampled to two pixels smaller than the control
                            // and then stretched back to full size; for a 100x30 button that is a
                            // 98x28 bitmap drawn into 100x30.
                            Bitmap bitmap = new Bitmap(hoverImage, new Size(this.Width - 2, this.Height - 2));
                            g.DrawImage(bitmap, 0, 0, this.Width, this.Height);
                        }
                    }
                    else if (hoverImage1 != null)
                    {
                        Bitmap bitmap = new Bitmap(hoverImage1, new Size(this.Width - 2, this.Height - 2));
                        g.DrawImage(bitmap, 0, 0, this.Width, this.Height);
                    }
                }
                if (IsTagImage)
                {
                    if (!TextInMiddle)//TAG类型的图标背景左边文字
                    {
                        // Text starts to the right of the icon. With the default 15x15 size the
                        // rectangle begins at x = 20 and is Width - 20 wide, and the StringFormat
                        // centres the text inside it.
                        g.DrawString(this.Text, this.Font, myBrush, new Rectangle(i + ImageSize.Width, 0, this.Width - i - ImageSize.Width, this.Height), sf);
                    }
                    else
                    {
                        if (IsMenuImage1)//菜单TAG模式
                        {
                            // Leaves 20 pixels free on the right, the same as the final else
                            // below; only IsButton gets the full width.
                            g.DrawString(this.Text, this.Font, myBrush, new Rectangle(0, 0, this.Width - 20, this.Height), sf);
                        }
                        else if (isButton)
                        {
                            g.DrawString(this.Text, this.Font, myBrush, new Rectangle(0, 0, this.Width, this.Height), sf);
                        }
                        else
                        {
                            g.DrawString(this.Text, this.Font, myBrush, new Rectangle(0, 0, this.Width - 20, this.Height), sf);
                        }
                    }

                    if (this.Image != null) //标记图标
                    {
                        if (!IsTagImage)
                        {
                            g.DrawImage(this.Image, i + 2, 3, ImageSize.Width, ImageSize.Height);
                        }
                        else
                        {
                            // Non-menu tag icons sit at x = 32 (margin 5 + 27), y = 3; menu tags
                            // use a fixed (10, 10).
                            if (!IsMenuImage1)
                            {
                                g.DrawImage(this.Image, i + 27, 3, ImageSize.Width, ImageSize.Height);
                            }
                            else
                            {
                                g.DrawImage(this.Image, 10, 10, ImageSize.Width, ImageSize.Height);
                            }
                        }
                    }
                }
                else
                {
                    // Non-tag layout: the text box begins at x = 2 + image width (17 by default)
                    // and y = 6, and is only ImageSize.Height tall, so the text is centred on the
                    // icon row rather than on the whole button.
                    g.DrawString(this.Text, this.Font, myBrush, new Rectangle(2 + ImageSize.Width, i + 1, this.Width - i - ImageSize.Width, ImageSize.Height), sf);
                    if (this.Image != null) //标记图标
                    {
                        // The icon goes to (5, 3) in menu mode and to (5, 5) otherwise.
                        if (IsMenuImage1)
                        {
                            g.DrawImage(this.Image, 5, 3, ImageSize.Width, ImageSize.Height);
                        }
                        else
                        {
                            g.DrawImage(this.Image, i, i, ImageSize.Width, ImageSize.Height);
                        }
                    }
                }

            }
            finally
            {
                // The brush and StringFormat are released even if a draw call throws.
                if (myBrush != null)
                    myBrush.Dispose();
                if (sf != null)
                    sf.Dispose();
            }
        }

    }
}
