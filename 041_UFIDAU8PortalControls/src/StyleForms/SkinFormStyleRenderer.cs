/*
 * Paints a custom-skinned window frame. SkinFormStyleRenderer sets the form's back color, padding
 * and corner rounding, builds the window Region, and draws the caption icon and text, the frame,
 * and the title-bar buttons. Buttons are cut as frames from sprite images in Resources, selected
 * by button kind and ControlBoxState. SkinFormStyleTable supplies the colors. Its instance colors
 * belong to one renderer, while its static members, above all Style, are shared by every renderer
 * in the process. Style is read at init time and again on each border or separator paint, so
 * changing it switches between the image-based Glass frame and the flat frame.
 */
using System;
using System.Drawing;
using UFIDA.U8.Portal.Controls.Common;
using System.Windows.Forms;
using UFIDA.U8.Portal.Controls.Properties;
using System.Threading;
using System.Drawing.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Drawing2D;
using ServiceDesktop.Controls.ToolStripRendererEx;

namespace UFIDA.U8.Portal.Controls.StyleForms
{
    public class SkinFormStyleRenderer : SkinFormRenderer
    {
        /// <summary>
        /// Stays null after the parameterless constructor until StyleTable first creates a default
        /// table.
        /// </summary>
        private SkinFormStyleTable _colorTable;

        public SkinFormStyleRenderer()
        {
        }

        /// <summary>
        /// A null argument is accepted; StyleTable then falls back to a new default table on first
        /// use.
        /// </summary>
        public SkinFormStyleRenderer(SkinFormStyleTable colortable)
        {
            _colorTable = colortable;
        }

        /// <summary>
        /// Every drawing method reads colors through this getter, so a null table never reaches the
        /// drawing code.
        /// </summary>
        public SkinFormStyleTable StyleTable
        {
            get
            {
                if (_colorTable == null)
                {
                    _colorTable = new SkinFormStyleTable();
                }
                return _colorTable;
            }
        }


        /// <summary>
        /// Padding is 10 px on the left, right and bottom, and 0 on top. Only the Glass style
        /// rounds the top corners. Style is read once here, so a later change to Style does not
        /// alter the rounding of a form that was already initialized.
        /// </summary>
        public override void InitSkinForm(SkinForm form)
        {
            form.BackColor = this.StyleTable.Back;
            form.Padding = new Padding(10, 0, 10, 10);
            form.RoundStyle = SkinFormStyleTable.Style != WindowStyle.Glass?
                RoundStyle.None : RoundStyle.Top;
        }

        /// <summary>
        /// The shape covers the whole form from (0,0) to form.Size, rounded by the form's Radius
        /// and RoundStyle. A new Region is returned on each call.
        /// </summary>
        public override Region CreateRegion(SkinForm form)
        {
            Rectangle rect = new Rectangle(Point.Empty, form.Size);

            using (GraphicsPath path = GraphicsPathHelper.CreatePath(rect, form.Radius, form.RoundStyle, false))
            {
                return new Region(path);
            }
        }

        ///<summary>
        ///呈现 <see cref="SkinForm"/> 标题栏的背景。
        /// </summary>
        /// <param name="e">
        /// <see cref="SkinFormCaptionRenderEventArgs"/>，它包含事件数据。</param>
        /// <seealso cref="SkinFormCaptionRenderEventArgs"/>
        protected override void OnRenderSkinFormCaption(SkinFormCaptionRenderEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle clipRect = e.ClipRectangle;
            SkinForm form = e.SkinForm;


            Rectangle iconRect = form.IconRect;
            Rectangle textRect = Rectangle.Empty;
            // Close needs only ControlBox, while minimize and maximize need both ControlBox and
            // their own flag.
            bool hasColseBox = form.ControlBox;
            bool hasMinBox = form.ControlBox && form.MinimizeBox;
            bool hasMaxBox = form.ControlBox && form.MaximizeBox;
            //绘制标题文本
            int captionButtonsWidth = 0;
            // Reserves caption width for the buttons: close adds its width plus
            // ControlBoxOffset.X, and max and min each add their width plus ControlBoxSpace. With
            // close 30, offset 5, max 30, min 30 and space 2, the total is 35 + 32 + 32 = 99.
            if (hasColseBox)
            {
                captionButtonsWidth += form.CloseBoxSize.Width + form.ControlBoxOffset.X;
            }
            if (hasMaxBox)
            {
                captionButtonsWidth += form.MaximizeBoxSize.Width + form.ControlBoxSpace;
            }
            if (hasMinBox)
            {
                captionButtonsWidth += form.MinimizeBoxSize.Width + form.ControlBoxSpace;
            }
            // Text starts 3 px right of the icon, and the extra 6 px also leaves 3 px before the
            // buttons. With clip width 800, icon right 30 and 99 px of buttons, the width is 800 -
            // 30 - 99 - 6 = 665.
            textRect = new Rectangle(
                iconRect.Right + 3,
                form.BorderWidth,
                clipRect.Width - iconRect.Right - captionButtonsWidth - 6,
                clipRect.Height - form.BorderWidth);

            // The icon and text drawing happens inside an AntiAliasGraphics scope that ends with
            // this using block.
            using (AntiAliasGraphics aag = new AntiAliasGraphics(g))
            {
                // TitleImage takes precedence over Icon. Even when nothing is drawn, iconRect
                // still sets where the text starts.
                if (form.ShowIcon)
                {
                    if (form.TitleImage != null)
                    {
                        DrawTitleImage(g, iconRect, form.TitleImage);
                    }
                    else if (form.Icon != null)
                    {
                        DrawIcon(g, iconRect, form.Icon);
                    }
                }
                // Text is skipped when IsShowText is false or Text is null or empty.
                if (form.IsShowText && !string.IsNullOrEmpty(form.Text))
                {
                    // 标题文本
                    DrawCaptionText(g, textRect, form.Text, form.CaptionFont);
                }
            }
        }

        ///<summary>
        ///呈现 <see cref="SkinForm"/> 的边框。
        /// </summary>
        /// <param name="e">
        /// <see cref="SkinFormBorderRenderEventArgs"/>，它包含事件数据。</param>
        /// <seealso cref="SkinFormBorderRenderEventArgs"/>
        protected override void OnRenderSkinFormBorder(SkinFormBorderRenderEventArgs e)
        {
            Graphics g = e.Graphics;
            using (AntiAliasGraphics aag = new AntiAliasGraphics(g))
            {
                // Delegates to the DrawBorder(Graphics, SkinForm) overload, which picks the Glass
                // or flat frame from the static Style.
                DrawBorder(g, e.SkinForm);
            }
        }

        /// <summary>
        /// Paints nothing. In the flat style, DrawBorder fills the frame area with Back instead.
        /// </summary>
        protected override void OnRenderSkinFormBackground(SkinFormBackgroundRenderEventArgs e)
        {
        }

        ///<summary>
        ///呈现 <see cref="SkinForm"/> 的 标题栏控制按钮 的背景。
        /// </summary>
        /// <param name="e">
        /// <see cref="SkinFormControlBoxRenderEventArgs"/>，它包含事件数据。</param>
        /// <seealso cref="SkinFormControlBoxRenderEventArgs"/>
        protected override void OnRenderSkinFormControlBox(
            SkinFormControlBoxRenderEventArgs e)
        {
            // Dispatches on the button kind. Only the maximize button gets the current window
            // state, so it can pick the maximized or normal frame. An unrecognized style draws
            // nothing.
            SkinForm form = e.Form;
            Graphics g = e.Graphics;
            Rectangle clipRect = e.ClipRectangle;
            ControlBoxState state = e.ControlBoxtate;
            bool active = e.Active;
            bool minimizeBox = form.ControlBox && form.MinimizeBox;
            bool maximizeBox = form.ControlBox && form.MaximizeBox;
            switch (e.ControlBoxStyle)
            {
                case ControlBoxStyle.Close:
                    RenderSkinFormCloseBoxInternal(g, clipRect, state, active, minimizeBox, maximizeBox);
                    break;
                case ControlBoxStyle.Maximize:
                    RenderSkinFormMaximizeBoxInternal(g, clipRect, state, active, minimizeBox,
                        (form.WindowState == FormWindowState.Maximized));
                    break;
                case ControlBoxStyle.Minimize:
                    RenderSkinFormMinimizeBoxInternal(g, clipRect, state, active);
                    break;
                case ControlBoxStyle.DropDown:
                    RenderSkinFormDropDownBoxInternal(g, clipRect, state, active);
                    break;
                case ControlBoxStyle.Separator:
                    RenderSkinFormSeparatorBoxInternal(g, clipRect, state, active,form);
                    break;
                case ControlBoxStyle.UTU:
                    RenderSkinFormUTUBoxInternal(g, clipRect, state, active);
                    break;
                case ControlBoxStyle.ISD:
                    RenderSkinFormISDBoxInternal(g, clipRect, state, active);
                    break;
                case ControlBoxStyle.ISDDropDown:
                    RenderSkinFormISDDropDownBoxInternal(g, clipRect, state, active);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Fills captionRect with the vertical HeaderColorBlend gradient, with square corners,
        /// outlined by Border and InnerBorder.
        /// </summary>
        private void DrawCaptionBackground(Graphics g, Rectangle captionRect, bool active)
        {
            Color captionColor = active ? StyleTable.CaptionActive : StyleTable.CaptionDeactive;

            RenderHelper.RenderBackgroundInternal(g,
                    captionRect,
                    StyleTable.HeaderColorBlend,
                    StyleTable.Border,
                    StyleTable.InnerBorder,
                    RoundStyle.None, 0, false,
                    LinearGradientMode.Vertical);
        }

        /// <summary>
        /// Virtual so a derived renderer can draw the title image differently. The interpolation
        /// mode set here stays on the shared Graphics after the call returns.
        /// </summary>
        protected virtual void DrawTitleImage(Graphics g, Rectangle imageRect, Image image)
        {
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            g.DrawImage(image, imageRect);
        }

        /// <summary>
        /// Draws the icon scaled into iconRect, also leaving the Graphics set to bicubic
        /// interpolation.
        /// </summary>
        private void DrawIcon(Graphics g, Rectangle iconRect, Icon icon)
        {
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            g.DrawIcon(icon, iconRect);
        }

        /// <summary>
        /// Draws a single vertically centered line in CaptionText. Text that does not fit is cut
        /// with an ellipsis.
        /// </summary>
        private void DrawCaptionText(Graphics g, Rectangle textRect, string text, Font font)
        {
            TextRenderer.DrawText(g, text, font, textRect, StyleTable.CaptionText, TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter | TextFormatFlags.WordEllipsis);
        }

        /// <summary>
        /// Shrinks the rectangle by 1 px so a 1 px pen stays inside it, then draws the inner border
        /// 1 px further in. A rect of (0,0,100,50) gives an outer path of (0,0,99,49) and an inner
        /// path of (1,1,97,47).
        /// </summary>
        private void DrawBorder(Graphics g, Rectangle rect, RoundStyle roundStyle, int radius)
        {
            rect.Width -= 1;
            rect.Height -= 1;
            using (GraphicsPath path = GraphicsPathHelper.CreatePath(rect, radius, roundStyle, false))
            {
                using (Pen pen = new Pen(StyleTable.Border))
                {
                    g.DrawPath(pen, path);
                }
            }
            rect.Inflate(-1, -1);
            using (GraphicsPath path = GraphicsPathHelper.CreatePath(rect, radius, roundStyle, false))
            {
                using (Pen pen = new Pen(StyleTable.InnerBorder))
                {
                    g.DrawPath(pen, path);
                }
            }
        }

        /// <summary>
        /// Uses the square-frame overload, so each state frame is as wide as the UTU image is tall.
        /// </summary>
        private void RenderSkinFormUTUBoxInternal(Graphics g, Rectangle rect, ControlBoxState state,
          bool active)
        {
            DrawControlBoxItem(Resources.UTU, g, state, rect);
        }

        private void RenderSkinFormISDBoxInternal(Graphics g, Rectangle rect, ControlBoxState state,
         bool active)
        {
            // The lowercased culture name picks the logo. zh-cn and zh-tw have their own images,
            // and en-us and every other culture get ISD_EN.
            string name=Thread.CurrentThread.CurrentCulture.Name;
            Image logoImage = null;
            switch (name.ToLower())
            {
                case "zh-cn":
                    logoImage = Resources.ISD_CN;
                    break;
                case "zh-tw":
                    logoImage = Resources.ISD_TW;
                    break;
                case "en-us":
                    logoImage = Resources.ISD_EN;
                    break;
                default:
                    logoImage = Resources.ISD_EN;
                    break;
            }
            // The ISD logo strip holds one 75 px wide frame per state, so the frame starts at 75 ×
            // the numeric state value.
            DrawControlBoxItem(logoImage, g, state, rect,75);
        }

        private void RenderSkinFormISDDropDownBoxInternal(Graphics g, Rectangle rect, ControlBoxState state,
         bool active)
        {
            // The drop-down strip uses 10 px wide frames, one per state.
            DrawControlBoxItem(Resources.ISD_DropDown, g, state, rect, 10);
        }

        private void RenderSkinFormSeparatorBoxInternal(Graphics g, Rectangle rect, ControlBoxState state, bool active, SkinForm form)
        {
            // In Glass style, the whole Line image is stretched into rect whatever the state.
            if (SkinFormStyleTable.Style == WindowStyle.Glass)
            {
                Rectangle srcRect = Rectangle.Empty;
                if (ControlBoxState.PressedLeave == state) state = ControlBoxState.Normal;

                srcRect = new Rectangle(0, 0, Resources.Line.Width, Resources.Line.Height);
                g.DrawImage(Resources.Line, rect,
                  srcRect, System.Drawing.GraphicsUnit.Pixel);
            }
            else
            {
                // In flat style, a vertical line is drawn at rect.Left, centered in the caption
                // height. With CaptionHeight 30 and a splitter height of 24, it runs from y = 3 to
                // y = 27; integer division rounds an odd remainder down.
                using (Pen p = new Pen(SkinFormStyleTable.TitleBarSpliterColor))
                {
                    Point from = new Point(rect.Left, (form.CaptionHeight - SkinFormStyleTable.TilteBarSpliterSize.Height) / 2);
                    Point to = new Point(rect.Left, from.Y + SkinFormStyleTable.TilteBarSpliterSize.Height);
                    g.DrawLine(p, from, to);
                }
            }
   
        }

        private void RenderSkinFormDropDownBoxInternal(Graphics g, Rectangle rect, ControlBoxState state,
          bool active)
        {
            DrawControlBoxItem(ControlBoxImage.DropDown, g, state, rect);
        }

        private void RenderSkinFormMinimizeBoxInternal(Graphics g, Rectangle rect, ControlBoxState state,
          bool active)
        {
            DrawControlBoxItem(ControlBoxImage.MinBox, g, state, rect);
        }

        private void RenderSkinFormMaximizeBoxInternal(Graphics g, Rectangle rect, ControlBoxState state,
            bool active, bool minimizeBox, bool maximize)
        {
            // The flag is true while the window is maximized, and then the MaxBox frame is drawn;
            // otherwise the NormalBox frame is drawn.
            if (maximize)
            {
                DrawControlBoxItem(ControlBoxImage.MaxBox, g, state, rect);
            }
            else
            {
                DrawControlBoxItem(ControlBoxImage.NormalBox, g, state, rect);
            }
        }

        /// <summary>
        /// ControlBar is a strip of square frames as wide as the image is tall, with five button
        /// kinds per state group. The offset is (box + state × 5) × height. With height 20,
        /// CloseBox (4) and a state value of 1, srcX = (4 + 5) × 20 = 180.
        /// </summary>
        private void DrawControlBoxItem(ControlBoxImage box, Graphics g, ControlBoxState state, Rectangle destRect)
        {
            Rectangle srcRect = Rectangle.Empty;
            // A press whose pointer has left the button is drawn with the Normal frame. The other
            // two overloads map it the same way.
            if (ControlBoxState.PressedLeave == state) state = ControlBoxState.Normal;

            int srcX = (int)box * ControlBarImage.Height;
              srcX +=  (int)state * ControlBarImage.Height * 5;
            srcRect = new Rectangle(srcX, 0, ControlBarImage.Height, ControlBarImage.Height);
            g.DrawImage(ControlBarImage, destRect,
              srcRect, System.Drawing.GraphicsUnit.Pixel);
        }

        /// <summary>
        /// The frame width is given by the caller and the frame spans the full image height, so
        /// frame n starts at width × n.
        /// </summary>
        private void DrawControlBoxItem(Image image, Graphics g, ControlBoxState state, Rectangle destRect,int width)
        {
            Rectangle srcRect = Rectangle.Empty;
            if (ControlBoxState.PressedLeave == state) state = ControlBoxState.Normal;

            int srcX = width * (int)state;
            srcRect = new Rectangle(srcX, 0, width, image.Height);
            g.DrawImage(image, destRect,
              srcRect, System.Drawing.GraphicsUnit.Pixel);
        }

        /// <summary>
        /// Frames are square and sized by the image height, so frame n starts at height × n.
        /// </summary>
        private void DrawControlBoxItem(Image image, Graphics g, ControlBoxState state, Rectangle destRect)
        {
            Rectangle srcRect = Rectangle.Empty;
            if (ControlBoxState.PressedLeave == state) state = ControlBoxState.Normal;

            int srcX = image.Height * (int)state;
            srcRect = new Rectangle(srcX, 0, image.Height, image.Height);
            g.DrawImage(image, destRect,
              srcRect, System.Drawing.GraphicsUnit.Pixel);
        }

        /// <summary>
        /// The member order fixes each button's column within a state group of ControlBar. The
        /// count of five is hard-coded in DrawControlBoxItem, so adding or reordering members
        /// shifts every offset.
        /// </summary>
        private enum ControlBoxImage
        {
            DropDown,
            MinBox,
            NormalBox,
            MaxBox,
            CloseBox
        }


        /// <summary>
        /// Sprite sheet for the standard minimize, maximize, restore, close and drop-down buttons.
        /// </summary>
        private Image ControlBarImage
        {
            get
            {
                return Resources.ControlBar;
            }
        }


        /// <summary>
        /// The minimize and maximize flags do not affect the close button; it always uses the
        /// CloseBox frame.
        /// </summary>
        private void RenderSkinFormCloseBoxInternal(Graphics g, Rectangle rect, ControlBoxState state, bool active, bool minimizeBox, bool maximizeBox)
        {
            DrawControlBoxItem(ControlBoxImage.CloseBox, g, state, rect);
        }

        /// <summary>
        /// Builds a closed X-shaped outline within ±4 px of rect's center. The caller owns and must
        /// dispose the returned path.
        /// </summary>
        private GraphicsPath CreateCloseFlagPath(Rectangle rect)
        {
            PointF center = new PointF(
                    rect.X + rect.Width / 2f,
                    rect.Y + rect.Height / 2f);

            GraphicsPath path = new GraphicsPath();

            path.AddLine(center.X - 0,
                center.Y - 1,
                center.X - 2,
                center.Y - 3);
            path.AddLine(center.X - 2,
                center.Y - 3,
                center.X - 4,
                center.Y - 3);
            path.AddLine(center.X - 4,
                center.Y - 3,
                center.X - 1,
                center.Y - 0);
            path.AddLine(center.X - 1,
                center.Y + 1,
                center.X - 4,
                center.Y + 4);
            path.AddLine(center.X - 4,
                center.Y + 4,
                center.X - 2,
                center.Y + 4);
            path.AddLine(center.X - 2,
                center.Y + 4,
                center.X - 0,
                center.Y + 2);
            path.AddLine(center.X + 0,
                center.Y + 2,
                center.X + 2,
                center.Y + 4);
            path.AddLine(center.X + 2,
                center.Y + 4,
                center.X + 4,
                center.Y + 4);
            path.AddLine(center.X + 4,
                center.Y + 4,
                center.X + 1,
                center.Y + 0);
            path.AddLine(center.X + 1,
                center.Y - 0,
                center.X + 4,
                center.Y - 3);
            path.AddLine(center.X + 4,
                center.Y - 3,
                center.X + 2,
                center.Y - 3);
            path.CloseFigure();

            return path;
        }

        /// <summary>
        /// Builds a 12 px wide bar starting 1 px below the center. For rect (0,0,20,20) and height
        /// 2, this gives RectangleF(4, 11, 12, 2).
        /// </summary>
        private GraphicsPath CreateMinimizeFlagPath(Rectangle rect, float height)
        {
            PointF center = new PointF(
                    rect.X + rect.Width / 2f,
                    rect.Y + rect.Height / 2f);

            GraphicsPath path = new GraphicsPath();
            path.AddRectangle(new RectangleF(center.X - 6,
                           center.Y + 1,
                           12, height));
            return path;
        }

        /// <summary>
        /// The first figure is a closed outline of overlapping window shapes. Three horizontal
        /// strokes follow: the first two are closed as separate figures, and the last is left open.
        /// </summary>
        private GraphicsPath CreateMaximizeFlagPath(Rectangle rect)
        {
            PointF center = new PointF(
                    rect.X + rect.Width / 2f,
                    rect.Y + rect.Height / 2f);

            GraphicsPath path = new GraphicsPath();
            path.AddLine(center.X - 5,
                center.Y + 4,
                center.X - 5,
                center.Y - 1);
            path.AddLine(center.X - 5,
                center.Y - 1,
                center.X - 3,
                center.Y - 1);
            path.AddLine(center.X - 3,
                center.Y - 1,
                center.X - 3,
                center.Y - 4);
            path.AddLine(center.X - 2,
                center.Y - 4,
                center.X + 3,
                center.Y - 4);
            path.AddLine(center.X + 3,
                center.Y - 4,
                center.X + 3,
                center.Y + 1);
            path.AddLine(center.X + 3,
                center.Y + 1,
                center.X + 1,
                center.Y + 1);
            path.AddLine(center.X + 1,
                center.Y + 1,
                center.X + 1,
                center.Y + 4);
            path.CloseFigure();

            path.AddLine(center.X - 2,
                center.Y - 3,
                center.X + 3,
                center.Y - 3);
            path.CloseFigure();

            path.AddLine(center.X - 4,
                center.Y - 1,
                center.X + 1,
                center.Y - 1);
            path.CloseFigure();

            path.AddLine(center.X - 4,
                center.Y - 0,
                center.X + 1,
                center.Y - 0);

            return path;
        }

        /// <summary>
        /// Four short horizontal strokes, each closed into its own figure, all placed relative to
        /// rect's center.
        /// </summary>
        private GraphicsPath CreateMaximizeFlag2Path(Rectangle rect)
        {
            PointF center = new PointF(
                    rect.X + rect.Width / 2f,
                    rect.Y + rect.Height / 2f);

            GraphicsPath path = new GraphicsPath();
            path.AddLine(center.X - 2,
                center.Y - 2,
                center.X + 2,
                center.Y - 2);
            path.CloseFigure();

            path.AddLine(center.X - 4,
                center.Y + 1,
                center.X + 0,
                center.Y + 1);
            path.CloseFigure();

            path.AddLine(center.X + 2,
                center.Y + 2,
                center.X + 3,
                center.Y + 2);
            path.CloseFigure();

            path.AddLine(center.X - 5,
                center.Y + 5,
                center.X + 1,
                center.Y + 5);
            path.CloseFigure();

            return path;
        }

        /// <summary>
        /// An outer 12×8 rectangle centered on rect, with a 6×3 rectangle inside it starting 3 px
        /// right and 3 px down from its corner.
        /// </summary>
        private GraphicsPath CreateRestoreFlagPath(Rectangle rect)
        {
            PointF center = new PointF(
                    rect.X + rect.Width / 2f,
                    rect.Y + rect.Height / 2f);

            GraphicsPath path = new GraphicsPath();
            path.AddRectangle(new RectangleF(center.X - 6,
                       center.Y - 4,
                       12, 8));
            path.AddRectangle(new RectangleF(center.X - 3,
                       center.Y - 1,
                       6, 3));

            return path;
        }

        void DrawBorder(Graphics g, SkinForm skinForm)
        {
            // Glass style draws the frame from glassframe in slices, 9 px wide. The top row has
            // two corners titleHeight tall plus a stretched middle. The bottom row has 9×9 corners
            // plus a stretched middle. The side slices run between the two rows. The center of the
            // form is not drawn.
            if (SkinFormStyleTable.Style == WindowStyle.Glass)
            {

                #region Image Style
                Image image = Resources.glassframe;
                int frameWidth = 9;
                int titleHeight = skinForm.CaptionHeight;

                Rectangle srcRect = new Rectangle(0, 0, frameWidth, titleHeight) ;
                Rectangle destRect = new Rectangle(0, 0, frameWidth, titleHeight);
                g.DrawImage(image, destRect, srcRect, GraphicsUnit.Pixel);

                srcRect = new Rectangle(image.Width - frameWidth, 0, frameWidth, titleHeight);
                destRect = new Rectangle(skinForm.Width - frameWidth, 0, frameWidth, titleHeight);
                g.DrawImage(image, destRect, srcRect, GraphicsUnit.Pixel);

                // The middle slice stretches horizontally. With a 200 px wide image and an 800 px
                // wide form, the source width 182 is drawn across 782 px.
                srcRect = new Rectangle(frameWidth, 0, image.Width - frameWidth * 2, titleHeight);
                destRect = new Rectangle(frameWidth, 0, skinForm.Width - frameWidth * 2, titleHeight);
                g.DrawImage(image, destRect, srcRect, GraphicsUnit.Pixel);

                int srcY = image.Height - frameWidth;
                int destY = skinForm.Height - frameWidth;
                srcRect = new Rectangle(0, srcY, frameWidth, frameWidth);
                destRect = new Rectangle(0, destY, frameWidth, frameWidth);
                g.DrawImage(image, destRect, srcRect, GraphicsUnit.Pixel);

                srcRect = new Rectangle(image.Width - frameWidth, srcY, frameWidth, frameWidth);
                destRect = new Rectangle(skinForm.Width - frameWidth, destY, frameWidth, frameWidth);
                g.DrawImage(image, destRect, srcRect, GraphicsUnit.Pixel);

                srcRect = new Rectangle(frameWidth, srcY, image.Width - frameWidth * 2, frameWidth);
                destRect = new Rectangle(frameWidth, destY, skinForm.Width - frameWidth * 2, frameWidth);
                g.DrawImage(image, destRect, srcRect, GraphicsUnit.Pixel);

                // The side slices stretch vertically. With a 100 px tall image, caption 30 and
                // form height 600, the source height 100 - 9 - 30 = 61 is drawn over 600 - 9 - 30
                // = 561 px. The image must be taller than titleHeight + 9 for this to be positive.
                int bottomCaptionHeight = skinForm.Height - frameWidth - titleHeight;
                srcRect = new Rectangle(0, titleHeight, frameWidth, image.Height - frameWidth - titleHeight);
                destRect = new Rectangle(0, titleHeight, frameWidth, bottomCaptionHeight);
                g.DrawImage(image, destRect, srcRect, GraphicsUnit.Pixel);

                srcRect = new Rectangle(image.Width - frameWidth, titleHeight, frameWidth, image.Height - frameWidth - titleHeight);
                destRect = new Rectangle(skinForm.Width - frameWidth, titleHeight, frameWidth, bottomCaptionHeight);
                g.DrawImage(image, destRect, srcRect, GraphicsUnit.Pixel);
                #endregion
            }
            else
            {
                // Flat style fills the ring between the client rectangle and an inner rectangle.
                // The inner one is inset 8 px at the sides and bottom and starts 1 px above the
                // caption's bottom edge. For an 800×600 form with caption 30, it is (8, 29, 784,
                // 562).
                Rectangle baseRect = skinForm.ClientRectangle;
                baseRect.Width -= 1;
                baseRect.Height -= 1;
                Rectangle captionRect = new Rectangle(8, skinForm.CaptionHeight - 1, skinForm.Width - 16, skinForm.Height - skinForm.CaptionHeight - 8);
                using (GraphicsPath path = new GraphicsPath())
                {
                    // A GraphicsPath fills with the Alternate mode by default, so the area inside
                    // the inner rectangle is left out and only the frame band gets the Back color.
                    path.AddRectangle(baseRect);
                    path.AddRectangle(captionRect);
                    using (Brush brush = new SolidBrush(StyleTable.Back))
                    {
                        g.FillPath(brush, path);
                    }
                }
                // Both rectangles are then outlined in Border, giving an outer edge and an inner
                // edge around the frame.
                using (Pen pen = new Pen(StyleTable.Border))
                {
                    g.DrawRectangle(pen, baseRect);
                }
                using (Pen pen = new Pen(StyleTable.Border))
                {
                    g.DrawRectangle(pen, captionRect);
                }

            }
        }
    }

    /// <summary>
    /// Instance colors belong to one table and one renderer, while the static members are shared
    /// process-wide by every table and renderer.
    /// </summary>
    public class SkinFormStyleTable
    {
        #region new elements
        /// <summary>
        /// Shared back colors for other bars. Only DotNetTabTitleBackColor can be changed, and only
        /// from inside this assembly.
        /// </summary>
        private static Color _statusBarBackColor = Color.FromArgb(70, 130, 200);
        private static Color _navBarBackColor = Color.FromArgb(70, 130, 200);
        private static Color _dotNetTabTitleBackColor = Color.FromArgb(70, 130, 200);

        public static Color StatusBarBackColor
        {
            get { return SkinFormStyleTable._statusBarBackColor; }
        }

        public static Color NavBarBackColor
        {
            get { return SkinFormStyleTable._navBarBackColor; }
        }

        public static Color DotNetTabTitleBackColor
        {
            get { return SkinFormStyleTable._dotNetTabTitleBackColor; }
            internal set { SkinFormStyleTable._dotNetTabTitleBackColor = value; }
        }
		/// <summary>
		/// Sets the length of the flat-style title-bar separator line; its width of 1 px is not
		/// read by the separator drawing.
		/// </summary>
		public static readonly Size TilteBarSpliterSize = new Size(1, 24);
		static Color titleBarSpliterColor = Color.FromArgb(117, 117, 117);
		/// <summary>
		/// Flat by default. Every renderer reads it when painting borders and separators and when
		/// initializing a form.
		/// </summary>
		static WindowStyle style = WindowStyle.Flat;
		public static readonly Size StatusBarSpliterSize = new Size(1, 24);
		public static readonly Color StatusBarSpliterColor = Color.FromArgb(57, 109, 178);

		/// <summary>
		/// Both blends are created lazily and then cached statically, so all tables share the first
		/// instance created.
		/// </summary>
		private static ColorBlend _headerColorBlend;
		private static ColorBlend _controlBoxColorBlend;


        /// <summary>
        /// A two-stop vertical gradient from near-white to light blue, with positions 0 and 1.
        /// </summary>
        public ColorBlend ControlBoxColorBlend
        {
            get
            {
                if (_controlBoxColorBlend == null)
                {
                    _controlBoxColorBlend = new ColorBlend();
                    _controlBoxColorBlend.Colors = new Color[]{
                        Color.FromArgb(0xff, 0xf7, 0xf9, 0xfb),
                        Color.FromArgb(0xff, 0xc1, 0xd5, 0xe9)};
                    _controlBoxColorBlend.Positions = new float[] { 0, 1f };
                }
                return _controlBoxColorBlend;
            }
        }

        /// <summary>
        /// Both stops use the Back of whichever table first reads this property. Because the result
        /// is cached statically, tables with a different Back still get the first color, drawn as a
        /// solid fill.
        /// </summary>
        public ColorBlend HeaderColorBlend
        {
            get
            {
                if (_headerColorBlend == null)
                {
                    _headerColorBlend = new ColorBlend();
                    _headerColorBlend.Colors = new Color[] { _back, _back };
                    _headerColorBlend.Positions = new float[] { 0, 1f };
                }
                return _headerColorBlend;
            }
        }

        #endregion

        /// <summary>
        /// Default per-table colors. The inner-border color is partly transparent (alpha 200).
        /// </summary>
        private Color _captionActive = Color.FromArgb(206, 222, 236);
        private Color _captionDeactive = Color.FromArgb(183, 203, 221);
        private Color _captionText = Color.FromArgb(0, 0, 0);
        private Color _border = Color.FromArgb(107, 107, 107);
        private Color _innerBorder = Color.FromArgb(200, 250, 250, 250);
        private Color _back = Color.FromArgb(135, 135, 135);

        /// <summary>
        /// Colors for button states. The close button has its own hover and pressed colors. The
        /// button inner border is half transparent (alpha 128).
        /// </summary>
        private Color _controlBoxActive = Color.FromArgb(102, 102, 102);
        private Color _controlBoxDeactive = Color.FromArgb(102, 102, 102);
        private Color _controlBoxHover = Color.FromArgb(165, 212, 253);
        private Color _controlBoxPressed = Color.FromArgb(42, 152, 248);
        private Color _controlCloseBoxHover = Color.FromArgb(213, 66, 22);
        private Color _controlCloseBoxPressed = Color.FromArgb(171, 53, 17);
        private Color _controlBoxInnerBorder = Color.FromArgb(128, 250, 250, 250);

        /// <summary>
        /// These color properties are virtual, so a derived table can compute colors instead of
        /// storing them.
        /// </summary>
        public virtual Color CaptionActive
        {
            get { return _captionActive; }
            set { _captionActive = value; }
        }

        public virtual Color CaptionDeactive
        {
            get { return _captionDeactive; }
            set { _captionDeactive = value; }
        }

        public virtual Color CaptionText
        {
            get { return _captionText; }
            set { _captionText = value; }
        }

        public virtual Color Border
        {
            get { return _border; }
            set { _border = value; }
        }


        public virtual Color InnerBorder
        {
            get { return _innerBorder; }
            set { _innerBorder = value; }
        }

        public virtual Color Back
        {
            get { return _back; }
            set { _back = value; }
        }

        public virtual Color ControlBoxActive
        {
            get { return _controlBoxActive; }
            set { _controlBoxActive = value; }
        }

        public virtual Color ControlBoxDeactive
        {
            get { return _controlBoxDeactive; }
            set { _controlBoxDeactive = value; }
        }

        public virtual Color ControlBoxHover
        {
            get { return _controlBoxHover; }
            set { _controlBoxHover = value; }
        }

        public virtual Color ControlBoxPressed
        {
            get { return _controlBoxPressed; }
            set { _controlBoxPressed = value; }
        }

        public virtual Color ControlCloseBoxHover
        {
            get { return _controlCloseBoxHover; }
            set { _controlCloseBoxHover = value; }
        }
        public virtual Color ControlCloseBoxPressed
        {
            get { return _controlCloseBoxPressed; }
            set { _controlCloseBoxPressed = value; }
        }

        public virtual Color ControlBoxInnerBorder
        {
            get { return _controlBoxInnerBorder; }
            set { _controlBoxInnerBorder = value; }
        }

        /// <summary>
        /// A static separator color used by the flat-style separator in every renderer.
        /// </summary>
        public static Color TitleBarSpliterColor
        {
            get
            {
                return SkinFormStyleTable.titleBarSpliterColor;
            }
            set
            {
                SkinFormStyleTable.titleBarSpliterColor = value;
            }
        }

        /// <summary>
        /// Changing this affects all forms: InitSkinForm reads it for rounding, and DrawBorder and
        /// the separator read it on every paint.
        /// </summary>
        public static WindowStyle Style
        {
            get
            {
                return SkinFormStyleTable.style;
            }
            set
            {
                SkinFormStyleTable.style = value;
            }
        }
    }
}
