/*
 * Paints tool strips, menus, drop-downs and their items with bitmap skins by overriding
 * ToolStripRenderer hooks. Menu strips and drop-downs get a rounded window region and a nine-slice
 * frame stretched from one panel bitmap, while other strips are tiled with a texture. Button
 * states (hover, pressed, checked, stroke) are drawn by picking a state bitmap and stretching it
 * in three slices, sharing the Radius field as the end-cap width. Text and images of the custom
 * button types are drawn by the items themselves or centered here, and disabled items are grayed.
 * Drop-down menu items are given a fixed height and edge margins while their background is
 * painted.
 */
namespace UFIDA.U8.Portal.Controls.StyleToolStrips
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using UFIDA.U8.Portal.Controls.Common;
    using UFIDA.U8.Portal.Controls.Properties;
    using ServiceDesktop.Controls.ToolStripRendererEx;

    public class StyleRenderer : ToolStripRenderer
    {
        /// <summary>
        /// End-cap width in pixels for every three-slice draw: the left and right Radius columns of
        /// a state bitmap are copied unscaled and one column just inside the left cap is stretched
        /// between them. With Radius 2 and a 60-pixel-wide button, the caps cover x 0–1 and 58–59
        /// and the stretched middle covers 56 pixels.
        /// </summary>
        private int Radius = 2;
        /// <summary>
        /// Top and bottom margin that SetMenuItemMargin gives the first and last items of a
        /// drop-down.
        /// </summary>
        internal const int PADDING = 4;
        internal const int TRASPADDING = 0;

        /// <summary>
        /// Nine-slice frame from the panel bitmap with 10-pixel corners: corners are copied, each
        /// edge stretches a single 1-pixel row or column next to its corner, and the center
        /// stretches the bitmap's middle pixel. For a 200x100 strip the top and bottom edges span x
        /// 10–189, the side edges y 10–89, and the center is 180x80.
        /// </summary>
        protected void DrawBorder(Graphics g, ToolStrip toolStrip)
        {
            Rectangle clientRectangle = toolStrip.ClientRectangle;
            // The rounded path of radius 10 becomes the control's Region, so pixels outside the
            // curve are not shown; it is rebuilt from the current client rectangle on every call
            // and so follows size changes.
            GraphicsPath pathw = GraphicsPathHelper.CreatePath(clientRectangle, 10, RoundStyle.All, false);
            toolStrip.Region = new Region(pathw);
            Image toolbarDropDownPanel = Resources.toolbar_dropdown_panel;
            int width = 10;
            int height = 10;
            Rectangle srcRect = new Rectangle(0, 0, width, height);
            Rectangle destRect = new Rectangle(0, 0, width, height);
            g.DrawImage(toolbarDropDownPanel, destRect, srcRect, GraphicsUnit.Pixel);
            // Top edge: the 1-pixel column at x=10 of the bitmap's top 10 rows, stretched across
            // everything between the two top corners.
            Rectangle rectangle = new Rectangle(width, 0, 1, height);
            Rectangle rectangle5 = new Rectangle(width, 0, toolStrip.Width - (width * 2), height);
            g.DrawImage(toolbarDropDownPanel, rectangle5, rectangle, GraphicsUnit.Pixel);
            // Top-right corner comes from the bitmap's rightmost 10 columns, so it works for any
            // bitmap width.
            Rectangle rectangle7 = new Rectangle(toolbarDropDownPanel.Width - width, 0, width, height);
            Rectangle rectangle9 = new Rectangle(toolStrip.Width - width, 0, width, height);
            g.DrawImage(toolbarDropDownPanel, rectangle9, rectangle7, GraphicsUnit.Pixel);
            // num3 is the bitmap row where the bottom corners start and num4 the matching strip
            // row; for a 30-pixel bitmap and a 100-pixel strip these are 20 and 90.
            int num3 = toolbarDropDownPanel.Height - width;
            int num4 = toolStrip.Height - width;
            Rectangle rectangle11 = new Rectangle(0, num3, width, width);
            Rectangle rectangle13 = new Rectangle(0, num4, width, width);
            g.DrawImage(toolbarDropDownPanel, rectangle13, rectangle11, GraphicsUnit.Pixel);
            Rectangle rectangle15 = new Rectangle(width, num3, 1, width);
            Rectangle rectangle17 = new Rectangle(width, num4, toolStrip.Width - (width * 2), width);
            g.DrawImage(toolbarDropDownPanel, rectangle17, rectangle15, GraphicsUnit.Pixel);
            Rectangle rectangle19 = new Rectangle(toolbarDropDownPanel.Width - width, num3, width, width);
            Rectangle rectangle21 = new Rectangle(toolStrip.Width - width, num4, width, width);
            g.DrawImage(toolbarDropDownPanel, rectangle21, rectangle19, GraphicsUnit.Pixel);
            // Height left for the side edges between the top and bottom corners, e.g. 100 - 10 -
            // 10 = 80.
            int num5 = (toolStrip.Height - width) - height;
            Rectangle rectangle23 = new Rectangle(0, height, width, 1);
            Rectangle rectangle25 = new Rectangle(0, height, width, num5);
            g.DrawImage(toolbarDropDownPanel, rectangle25, rectangle23, GraphicsUnit.Pixel);
            Rectangle rectangle27 = new Rectangle(toolbarDropDownPanel.Width - width, height, width, 1);
            Rectangle rectangle29 = new Rectangle(toolStrip.Width - width, height, width, num5);
            g.DrawImage(toolbarDropDownPanel, rectangle29, rectangle27, GraphicsUnit.Pixel);
            // The center is filled by stretching the single pixel at the bitmap's middle, so the
            // panel interior is one flat color.
            Rectangle rectangle31 = new Rectangle(toolbarDropDownPanel.Width / 2, toolbarDropDownPanel.Height / 2, 1, 1);
            Rectangle rectangle33 = new Rectangle(width, height, toolStrip.Width - (width * 2), toolStrip.Height - (height * 2));
            g.DrawImage(toolbarDropDownPanel, rectangle33, rectangle31, GraphicsUnit.Pixel);
            // A light gray vertical line at the left of the display rectangle, running from y=4
            // down to y=Height-8.
            using (Pen pen = new Pen(Color.FromArgb(0xe5, 0xe5, 0xe5)))
            {
                g.DrawLine(pen, toolStrip.DisplayRectangle.Left, 4, toolStrip.DisplayRectangle.Left, toolStrip.Height - 8);
            }
        }

        /// <summary>
        /// The base background is painted first and then fully overdrawn, either with the
        /// nine-slice frame or with the tiled texture.
        /// </summary>
        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            base.OnRenderToolStripBackground(e);
            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
            ToolStrip toolStrip = e.ToolStrip;
            // ToolStripDropDown covers ContextMenuStrip and other drop-down menus, so every popup
            // takes the frame path.
            if ((toolStrip is MenuStrip) || (toolStrip is ToolStripDropDown))
            {
                this.DrawBorder(e.Graphics, toolStrip);
            }
            else
            {
                Rectangle rect = new Rectangle(0, 0, e.ToolStrip.Width, e.ToolStrip.Height);
                // TextureBrush tiles the background bitmap from the strip's origin over its whole
                // size.
                using (TextureBrush brush = new TextureBrush(Resources.toolbar_Background))
                {
                    e.Graphics.FillRectangle(brush, rect);
                }
            }
        }

        /// <summary>
        /// Menu strips and drop-downs get a rounded outline of radius 4 in ColorTable.BottomBorder
        /// over the full control size, drawn on top of the frame painted by the background hook.
        /// </summary>
        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            ToolStrip toolStrip = e.ToolStrip;
            Graphics graphics = e.Graphics;
            graphics.SmoothingMode = SmoothingMode.HighQuality;
            if ((toolStrip is MenuStrip) || (toolStrip is ToolStripDropDown))
            {
                using (Pen pen = new Pen(ColorTable.BottomBorder))
                {
                    Rectangle rect = new Rectangle(Point.Empty, toolStrip.Size);
                    GraphicsPath path = GraphicsPathHelper.CreatePath(rect, 4, RoundStyle.All, true);
                    graphics.DrawPath(pen, path);
                }
            }
            else
            {
                // Any other non-null strip returns here without drawing, so ordinary tool strips
                // show no border.
                if (toolStrip != null)
                {
                    return;
                }
                if (toolStrip is ContextMenuStrip)
                {
                    using (Pen pen2 = new Pen(ColorTable.BottomBorder))
                    {
                        Rectangle rectangle2 = new Rectangle(Point.Empty, toolStrip.Size);
                        GraphicsPath path2 = GraphicsPathHelper.CreatePath(rectangle2, 4, RoundStyle.All, true);
                        graphics.DrawPath(pen2, path2);
                    }
                }
                else
                {
                    base.OnRenderToolStripBorder(e);
                }
            }
        }

        /// <summary>
        /// The type tests run in order: the custom split-down button, ToolStripButton2 and the
        /// custom drop-down button draw their own text, menu items are drawn by hand here, and
        /// every other item goes through the last branch.
        /// </summary>
        protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
        {
            if (e.Item is ToolStripSplitDownButton)
            {
                (e.Item as ToolStripSplitDownButton).DrawText(e.Graphics);
            }
            else
            {
                if (e.Item is ToolStripButton2)
                {
                    (e.Item as ToolStripButton2).DrawText(e.Graphics);
                }
                else
                {
                    if (e.Item is ToolStripDropDownButton)
                    {
                        (e.Item as ToolStripDropDownButton).DrawText(e.Graphics);
                    }
                    else
                    {
                        if (e.Item is ToolStripMenuItem)
                        {
                            // A selected menu item uses its own ForeColor instead of the highlight
                            // color; the disabled check comes after it, so a disabled item is gray
                            // even when selected.
                            if (e.Item.Selected)
                            {
                                e.TextColor = e.Item.ForeColor;
                            }
                            ToolStripMenuItem item = e.Item as ToolStripMenuItem;
                            if (!item.Enabled)
                            {
                                e.TextColor = ColorTable.ToolStripItemGrayColor;
                            }
                            using (Brush brush = new SolidBrush(e.TextColor))
                            {
                                // Text starts 10 pixels right of TextRectangle.Left and is
                                // centered on the item height, ignoring the text rectangle's top;
                                // with a 24-pixel item and a 12-pixel font, y is 6.
                                e.Graphics.DrawString(e.Text, e.Item.Font, brush, new Point(e.TextRectangle.Left + 10, (e.Item.Height - e.Item.Font.Height) / 2));
                            }
                        }
                        else
                        {
                            // The owning strip's font replaces the item's own font, both for the
                            // gray disabled draw and for the base draw.
                            e.TextFont = e.ToolStrip.Font;
                            if (!e.Item.Enabled)
                            {
                                TextRenderer.DrawText(e.Graphics, e.Text, e.TextFont, e.TextRectangle, ColorTable.ToolStripItemGrayColor);
                            }
                            else
                            {
                                base.OnRenderItemText(e);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Images of the three custom button types are centered in their bounds here; every other
        /// item falls back to the base renderer.
        /// </summary>
        protected override void OnRenderItemImage(ToolStripItemImageRenderEventArgs e)
        {
            ToolStripSplitDownButton item;
            int left;
            int top;
            if (e.Item is ToolStripSplitDownButton)
            {
                item = e.Item as ToolStripSplitDownButton;
                if (item.Image != null)
                {
                    // Integer centering: a 24-pixel image in 32-pixel-wide bounds starts 4 pixels
                    // in, and an image larger than its bounds gets a negative offset and spills
                    // over both sides.
                    left = item.ButtonBounds.Left + ((item.ButtonBounds.Width - item.Image.Width) / 2);
                    top = item.ButtonBounds.Top + ((item.ButtonBounds.Height - item.Image.Height) / 2);
                    this.DrawImage(e, left, top, item.Image.Width, item.Image.Height);
                }
            }
            else
            {
                ToolStripButton2 button2;
                int num3;
                int num4;
                if (e.Item is ToolStripButton2)
                {
                    button2 = e.Item as ToolStripButton2;
                    if (button2.Image != null)
                    {
                        num3 = button2.ImageRectangle.Left + ((button2.ImageRectangle.Width - button2.Image.Width) / 2);
                        // The extra 2 pixels line the image up with the background these buttons
                        // get, which is drawn 2 pixels down.
                        num4 = button2.ImageRectangle.Top + (((button2.ImageRectangle.Height - button2.Image.Height) / 2) + 2);
                        this.DrawImage(e, num3, num4, button2.Image.Width, button2.Image.Height);
                    }
                }
                else if (e.Item is ToolStripDropDownButton)
                {
                    ToolStripDropDownButton button = e.Item as ToolStripDropDownButton;
                    if (button.Image != null)
                    {
                        int num5 = button.ImageRectangle.Left + ((button.ImageRectangle.Width - button.Image.Width) / 2);
                        int num6 = button.ImageRectangle.Top + (((button.ImageRectangle.Height - button.Image.Height) / 2) + 2);
                        this.DrawImage(e, num5, num6, button.Image.Width, button.Image.Height);
                    }
                }
                else
                {
                    base.OnRenderItemImage(e);
                }
            }
        }

        /// <summary>
        /// Draws the item's image at its own pixel size with its top-left at (left, top); disabled
        /// items are drawn grayed into the same rectangle through ControlPaintEx.
        /// </summary>
        private void DrawImage(ToolStripItemImageRenderEventArgs e, int left, int top, int width, int height)
        {
            if (e.Item.Enabled)
            {
                e.Graphics.DrawImage(e.Item.Image, left, top, e.Item.Image.Width, e.Item.Image.Height);
            }
            else
            {
                ControlPaintEx.DrawGrayImagePixel(e.Graphics, e.Item.Image, new Rectangle(left, top, e.Item.Image.Width, e.Item.Image.Height));
            }
        }

        /// <summary>
        /// Not a base-class hook: it is called only from OnRenderDropDownButtonBackground for
        /// split-down buttons, and as a virtual method it can be replaced by a subclass. image
        /// paints ButtonBounds and image2 paints DropDownButtonBounds, and each later check
        /// overrides the earlier ones.
        /// </summary>
        protected virtual void OnRenderSplitDownButton(ToolStripItemRenderEventArgs e)
        {
            ToolStripSplitDownButton item = e.Item as ToolStripSplitDownButton;
            if (item != null)
            {
                Image image = null;
                Image image2 = null;
                if (item.Selected)
                {
                    image = Resources.toolbar_big_stroke_top;
                    image2 = Resources.toolbar_big_stroke_bottom;
                }
                // Hovering the button part without the item being selected sets only the top
                // image, which leaves image2 null and draws nothing.
                if (item.IsPointInButton)
                {
                    image = Resources.toolbar_big_hover_top;
                }
                if (item.IsPointInDropDown)
                {
                    image2 = Resources.toolbar_big_hover_bottom;
                }
                // While pressed, the bottom part always shows the select bitmap, and the top shows
                // select only when the pointer is in the button part, otherwise hover.
                if (item.Pressed)
                {
                    image = Resources.toolbar_big_hover_top;
                    image2 = Resources.toolbar_big_select_bottom;
                    if (item.IsPointInButton)
                    {
                        image = Resources.toolbar_big_select_top;
                    }
                    else if (item.IsPointInDropDown)
                    {
                        image = Resources.toolbar_big_hover_top;
                        image2 = Resources.toolbar_big_select_bottom;
                    }
                    else
                    {
                        image = Resources.toolbar_big_hover_top;
                        image2 = Resources.toolbar_big_select_bottom;
                    }
                }
                // Both halves are drawn only as a pair; if either bitmap is still null, no
                // background is drawn.
                if ((image != null) && (image2 != null))
                {
                    Graphics g = e.Graphics;
                    this.DrawBackGround(g, image, item.ButtonBounds, e.Item);
                    this.DrawBackGround(g, image2, item.DropDownButtonBounds, e.Item);
                }
            }
        }

        /// <summary>
        /// Check-box buttons keep only the base background. Pressed or checked buttons take the
        /// select bitmap and merely selected ones the hover bitmap, and a button taller than the
        /// small bitmap switches to the big one, e.g. a button one pixel taller than the small
        /// bitmap.
        /// </summary>
        protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
        {
            base.OnRenderButtonBackground(e);
            if (!(e.Item is ToolStripCheckBoxButton))
            {
                Graphics g = e.Graphics;
                new Rectangle(Point.Empty, e.Item.Size);
                Image image = null;
                ToolStripButton item = e.Item as ToolStripButton;
                if (item.Pressed || item.Checked)
                {
                    image = Resources.toolbar_small_select;
                    if (item.Height > image.Height)
                    {
                        image = Resources.toolbar_big_select;
                    }
                }
                else if (item.Selected)
                {
                    image = Resources.toolbar_small_hover;
                    if (item.Height > image.Height)
                    {
                        image = Resources.toolbar_big_hover;
                    }
                }
                if ((item.Selected || item.Pressed) || item.Checked)
                {
                    if (image != null)
                    {
                        // ToolStripButton2 and the custom drop-down button are drawn 2 pixels
                        // down, matching the 2-pixel shift of their images in OnRenderItemImage.
                        int top = (((e.Item is ToolStripButton2) || (e.Item is ToolStripDropDownButton)) ? 2 : 0);
                        // The painted height is the bitmap's height, not the item's, so the state
                        // bitmap is not stretched vertically.
                        int height = image.Height;
                        this.DrawButtonBackground(g, top, height, item.Width, image);
                    }
                }
            }
        }

        /// <summary>
        /// Three-slice horizontal stretch at vertical offset top: the bitmap's first Radius
        /// columns, then its column at x=Radius stretched to width - 2*Radius, then its last Radius
        /// columns at the right edge. Rows 0 to height-1 are copied one to one.
        /// </summary>
        private void DrawButtonBackground(Graphics g, int top, int height, int width, Image image)
        {
            Rectangle srcRect = new Rectangle(0, 0, this.Radius, height);
            Rectangle destRect = new Rectangle(0, top, this.Radius, height);
            g.DrawImage(image, destRect, srcRect, GraphicsUnit.Pixel);
            Rectangle rectangle3 = new Rectangle(this.Radius, 0, 1, height);
            Rectangle rectangle5 = new Rectangle(this.Radius, top, width - (this.Radius * 2), height);
            g.DrawImage(image, rectangle5, rectangle3, GraphicsUnit.Pixel);
            Rectangle rectangle7 = new Rectangle(image.Width - this.Radius, 0, this.Radius, height);
            Rectangle rectangle9 = new Rectangle(width - this.Radius, top, this.Radius, height);
            g.DrawImage(image, rectangle9, rectangle7, GraphicsUnit.Pixel);
        }

        /// <summary>
        /// Item backgrounds are painted only on drop-downs, context menus included; items on other
        /// strips, such as a top-level MenuStrip, get no background because the base hook is not
        /// called.
        /// </summary>
        protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
        {
            Graphics graphics = e.Graphics;
            ToolStripItem item = e.Item;
            ToolStrip toolStrip = e.ToolStrip;
            graphics.SmoothingMode = SmoothingMode.HighQuality;
            if (toolStrip is ContextMenuStrip)
            {
                this.RenderMenuItemBackground2(e);
            }
            else
            {
                if (toolStrip is ToolStripDropDown)
                {
                    this.RenderMenuItemBackground2(e);
                }
            }
        }

        /// <summary>
        /// Each paint fixes the item at 24 pixels high with AutoSize off and resets its edge
        /// margins before drawing. Pressed beats selected, and an item in neither state gets no
        /// background.
        /// </summary>
        private void RenderMenuItemBackground2(ToolStripItemRenderEventArgs e)
        {
            Graphics graphics = e.Graphics;
            ToolStripItem item = e.Item;
            item.AutoSize = false;
            item.Height = 24;
            this.SetMenuItemMargin(e);
            Image image = null;
            Image image2;
            Graphics graphics2;
            if (item.Pressed)
            {
                image = Resources.toolbar_dropdown_list_selected;
            }
            else
            {
                if (item.Selected)
                {
                    image = Resources.toolbar_dropdown_list_hover;
                }
            }
            if (image != null)
            {
                // The state bitmap is tiled with mirrored alternate tiles into an offscreen bitmap
                // one pixel narrower than the item, which is then drawn at x=1, leaving column 0
                // unpainted; a 150-pixel item gets a 149-pixel fill over x 1–149.
                image2 = new Bitmap(item.Width - 1, image.Height);
                graphics2 = Graphics.FromImage(image2);
                graphics2.FillRectangle(new TextureBrush(image, WrapMode.TileFlipX), 0, 0,image2.Width,image2.Height);
                graphics.DrawImage(image2, 1, 0, image2.Width, image2.Height);
                graphics2.Dispose();
            }
        }
        /// <summary>
        /// A lone item gets PADDING above and below; otherwise the first item gets it on top and
        /// the last on the bottom, and middle items keep whatever margin they already have.
        /// </summary>
        private void SetMenuItemMargin(ToolStripItemRenderEventArgs e)
        {
            int padding = StyleRenderer.PADDING;
            if (e.ToolStrip.Items.Count == 1)
            {
                e.Item.Margin = new Padding(0, padding, 0, padding);
            }
            else
            {
                if (e.ToolStrip.Items.IndexOf(e.Item) == 0)
                {
                    e.Item.Margin = new Padding(0, padding, 0, 0);
                }
                if (e.ToolStrip.Items.IndexOf(e.Item) == (e.ToolStrip.Items.Count - 1))
                {
                    e.Item.Margin = new Padding(0, 0, 0, padding);
                }
            }
        }

        protected override void OnRenderDropDownButtonBackground(ToolStripItemRenderEventArgs e)
        {
            base.OnRenderDropDownButtonBackground(e);
            // This cast is to the WinForms type and is used only in the last branch below; for the
            // custom types it is not needed.
            System.Windows.Forms.ToolStripDropDownButton item = e.Item as System.Windows.Forms.ToolStripDropDownButton;
            Graphics graphics = e.Graphics;
            Image image = null;
            // The EVVOLIN drop-down button type uses the big bitmaps at a 2-pixel offset. Other
            // drop-down buttons use the small bitmaps at the top.
            if (e.Item is ToolStripDropDownButton)
            {
                ToolStripDropDownButton button2 = e.Item as ToolStripDropDownButton;
                if (button2.Pressed)
                {
                    image = Resources.toolbar_big_select;
                }
                else
                {
                    if (button2.Selected)
                    {
                        image = Resources.toolbar_big_hover;
                    }
                }
                if ((button2.Selected || button2.Pressed) && (image != null))
                {
                    int top = 2;
                    int height = image.Height;
                    this.DrawButtonBackground(graphics, top, height, button2.Width, image);
                }
            }
            else
            {
                // Split-down buttons are passed on to OnRenderSplitDownButton, which picks
                // separate bitmaps for the button and drop-down parts.
                if (e.Item is ToolStripSplitDownButton)
                {
                    this.OnRenderSplitDownButton(e);
                }
                else
                {
                    // Other drop-down buttons use the small bitmaps with no switch to the big
                    // ones, drawn in three slices at the top, the same as DrawButtonBackground
                    // with top 0.
                    if (item.Pressed)
                    {
                        image = Resources.toolbar_small_select;
                    }
                    else
                    {
                        if (item.Selected)
                        {
                            image = Resources.toolbar_small_hover;
                        }
                    }
                    if (image != null)
                    {
                        int top = 0;
                        int height = image.Height;
                        Rectangle srcRect = new Rectangle(0, 0, this.Radius, height);
                        Rectangle destRect = new Rectangle(0, top, this.Radius, height);
                        graphics.DrawImage(image, destRect, srcRect, GraphicsUnit.Pixel);
                        Rectangle rectangle3 = new Rectangle(this.Radius, 0, 1, height);
                        Rectangle rectangle5 = new Rectangle(this.Radius, top, item.Width - (this.Radius * 2), height);
                        graphics.DrawImage(image, rectangle5, rectangle3, GraphicsUnit.Pixel);
                        Rectangle rectangle7 = new Rectangle(image.Width - this.Radius, 0, this.Radius, height);
                        Rectangle rectangle9 = new Rectangle(item.Width - this.Radius, top, this.Radius, height);
                        graphics.DrawImage(image, rectangle9, rectangle7, GraphicsUnit.Pixel);
                    }
                }
            }
        }



        /// <summary>
        /// The split button is treated as a ToolStripSplitButtonEx with separate left and right
        /// bitmaps. The stroke pair comes first, then hover for each part, then the pressed states;
        /// ButtonPressed is tested last, so it wins when both parts report pressed.
        /// </summary>
        protected override void OnRenderSplitButtonBackground(ToolStripItemRenderEventArgs e)
        {
            base.OnRenderSplitButtonBackground(e);
            ToolStripSplitButtonEx item = e.Item as ToolStripSplitButtonEx;
            new Rectangle(Point.Empty, e.Item.Size);
            Graphics graphics = e.Graphics;
            Image image = null;
            Image button = null;
            if (item.ButtonSelected)
            {
                image = Resources.toolbar_small_stroke_left;
                button = Resources.toolbar_small_stroke_right;
            }
            if (item.IsButtonSelected)
            {
                image = Resources.toolbar_small_hover_left;
            }
            if (item.IsDropDownButtonSelected)
            {
                button = Resources.toolbar_small_hover_right;
            }
            if (item.DropDownButtonPressed)
            {
                image = Resources.toolbar_small_hover_left;
                button = Resources.toolbar_small_select_right;
            }
            if (item.ButtonPressed)
            {
                image = Resources.toolbar_small_select_left;
                button = Resources.toolbar_small_hover_right;
            }
            if ((image != null) && (button != null))
            {
                // The button part is drawn one pixel wider than its bounds so its right cap
                // overlaps the seam with the drop-down part.
                Rectangle r = new Rectangle(item.ButtonBounds.Left, item.ButtonBounds.Top, item.ButtonBounds.Width + 1, item.ButtonBounds.Height);
                this.DrawBackGround(graphics, image, r, item);
                this.DrawBackGround(graphics, button, item.DropDownButtonBounds, item);
            }
            // The arrow bitmap is drawn on every paint, with or without a background. It is
            // centered with integer division before conversion to float, so a width gap of 5 gives
            // an offset of 2, and its y is measured from 0 rather than from the bounds' top.
            float left = item.DropDownButtonBounds.X + ((item.DropDownButtonBounds.Width - Resources.OverFlowButton.Width) / 2);
            float top = (item.DropDownButtonBounds.Height - Resources.OverFlowButton.Height) / 2;
            e.Graphics.DrawImage(Resources.OverFlowButton, left, top);
        }

        /// <summary>
        /// Same three-slice stretch as DrawButtonBackground, but placed inside rect and using
        /// rect's height as the number of bitmap rows copied.
        /// </summary>
        private void DrawBackGround(Graphics g, Image image, Rectangle rect, ToolStripItem item)
        {
            Rectangle srcRect = new Rectangle(0, 0, this.Radius, rect.Height);
            Rectangle destRect = new Rectangle(rect.Left, rect.Top, this.Radius, rect.Height);
            g.DrawImage(image, destRect, srcRect, GraphicsUnit.Pixel);
            Rectangle rectangle2 = new Rectangle(Radius, 0, 1, rect.Height);
            Rectangle rectangle3 = new Rectangle(rect.Left + Radius, rect.Top, rect.Width - 2 * Radius, rect.Height);
            g.DrawImage(image, rectangle3, rectangle2, GraphicsUnit.Pixel);
            Rectangle rectangle5 = new Rectangle(image.Width - this.Radius, 0, this.Radius, rect.Height);
            Rectangle rectangle4 = new Rectangle(rect.Right - this.Radius, rect.Top, this.Radius, rect.Height);
            g.DrawImage(image, rectangle4, rectangle5, GraphicsUnit.Pixel);
        }

        protected override void OnRenderArrow(ToolStripArrowRenderEventArgs e)
        {
            // Both EVVOLIN button types draw their own arrows, so no arrow is drawn for them here.
            if (!(e.Item is ToolStripDropDownButton) && !(e.Item is ToolStripSplitDownButton))
            {
                float x;
                float y;
                float num3;
                float num4;
                // The combo button's arrow is replaced by OverFlowButton centered horizontally in
                // the arrow rectangle and vertically in its height, measured from y=0.
                if (e.Item is ToolStripCmbButton)
                {
                    x = e.ArrowRectangle.Left + ((e.ArrowRectangle.Width - Resources.OverFlowButton.Width) / 2);
                    y = (e.ArrowRectangle.Height - Resources.OverFlowButton.Height) / 2;
                    e.Graphics.DrawImage(Resources.OverFlowButton, x, y);
                }
                else if (e.Item is System.Windows.Forms.ToolStripDropDownButton)
                {
                    num3 = e.ArrowRectangle.Left + ((e.ArrowRectangle.Width - Resources.OverFlowButton.Width) / 2);
                    num4 = (e.ArrowRectangle.Height - Resources.OverFlowButton.Height) / 2;
                    e.Graphics.DrawImage(Resources.OverFlowButton, num3, num4);
                }
                else
                {
                    Color color2;
                    Brush brush;
                    Brush brush2;
                    // Menu items without sub-items get no arrow at all, and items that are not
                    // menu items fall through to the base renderer.
                    if (e.Item is ToolStripMenuItem)
                    {
                        ToolStripMenuItem item = e.Item as ToolStripMenuItem;
                        if ((item != null) && item.HasDropDownItems)
                        {
                            if (item.Selected)
                            {
                                Rectangle arrowRectangle = e.ArrowRectangle;
                                // The highlight box grows 4 pixels each side and 1 pixel up and
                                // down: a 10x16 arrow rectangle at (100,4) becomes 18x18 at
                                // (96,3), and after the later inset of 2 it is a 14x14 gradient at
                                // (98,5).
                                arrowRectangle.Inflate(4, 1);
                                ToolStripMenuItemEx ex = e.Item as ToolStripMenuItemEx;
                                if ((ex != null) && (ex.MenuItemStyle == MenuItemStyle.DropDownArrow))
                                {
                                    Color buttonOnBeginColor = ColorTable.ButtonOnBeginColor;
                                    color2 = ColorTable.ButtonOnEndColor;
                                    using (brush = new SolidBrush(ColorTable.MouseOnBorder))
                                    {
                                        GraphicsPath pathw = GraphicsPathHelper.CreatePath(arrowRectangle, 4, RoundStyle.All, false);
                                        e.Graphics.FillPath(brush, pathw);
                                    }
                                    using (brush2 = new LinearGradientBrush(arrowRectangle, buttonOnBeginColor, color2, LinearGradientMode.Vertical))
                                    {
                                        arrowRectangle.Inflate(-2, -2);
                                        e.Graphics.FillRectangle(brush2, arrowRectangle);
                                    }
                                    // The shrunken rectangle is written back so the arrow glyph
                                    // below is centered inside the gradient box.
                                    e.ArrowRectangle = arrowRectangle;
                                }
                            }
                            Image imageOverFlow = Resources.ToolBar_OverFlow;
                            if (imageOverFlow != null)
                            {
                                // The glyph is centered horizontally in the arrow rectangle and
                                // vertically on the whole item height.
                                int destX = ((e.ArrowRectangle.Width - imageOverFlow.Width) / 2) + e.ArrowRectangle.Left;
                                int destY = (e.Item.Height - imageOverFlow.Height) / 2;
                                e.Graphics.DrawImage(imageOverFlow, destX, destY, imageOverFlow.Width, imageOverFlow.Height);
                            }
                            // ArrowColor is set after the glyph has been drawn, and this branch
                            // does not call the base renderer.
                            e.ArrowColor = Color.Black;
                        }
                    }
                    else
                    {
                        base.OnRenderArrow(e);
                    }
                }
            }
        }

        /// <summary>
        /// After the base background, a 2-pixel vertical gradient strip is painted at the button's
        /// left edge and the OverFlowButton bitmap is centered in the button.
        /// </summary>
        protected override void OnRenderOverflowButtonBackground(ToolStripItemRenderEventArgs e)
        {
            base.OnRenderOverflowButtonBackground(e);
            ToolStripOverflowButton item = e.Item as ToolStripOverflowButton;
            if (item != null)
            {
                Rectangle rect = new Rectangle(0, 0, 2, e.Item.Height);
                using (Brush brush = new LinearGradientBrush(rect, ColorTable.SeparatorBeginColor, ColorTable.SeparatorEndColor, 90f, true))
                {
                    e.Graphics.FillRectangle(brush, rect);
                    int y = (e.Item.Height - Resources.OverFlowButton.Height) / 2;
                    int x = (e.Item.Width - Resources.OverFlowButton.Width) / 2;
                    Rectangle r = new Rectangle(x, y, Resources.OverFlowButton.Width, Resources.OverFlowButton.Height);
                    e.Graphics.DrawImage(Resources.OverFlowButton, r);
                }
            }
        }

        /// <summary>
        /// Every separator gets a 1-pixel vertical line at x=1 over its content height, shaded by
        /// the separator color blend; on drop-downs a horizontal 1-pixel line at half the item
        /// height is drawn as well.
        /// </summary>
        protected override void OnRenderSeparator(ToolStripSeparatorRenderEventArgs e)
        {
            base.OnRenderSeparator(e);
            if (e.Item is ToolStripSeparator)
            {
                ToolStripItem item = e.Item;
                Rectangle rectangle = new Rectangle(0, 0, e.Item.Width, e.Item.Height);
                if (e.ToolStrip != null)
                {
                    // The two Transparent end colors are placeholders, because the
                    // InterpolationColors set next define the whole vertical gradient.
                    using (LinearGradientBrush brush = new LinearGradientBrush(rectangle, Color.Transparent, Color.Transparent, 90f, true))
                    {
                        brush.InterpolationColors = ColorTable.ToolStripSeparatorColorBlend;
                        Rectangle rect = new Rectangle(1, e.Item.ContentRectangle.Y, 1, e.Item.ContentRectangle.Height);
                        e.Graphics.FillRectangle(brush, rect);
                    }
                }

                if (((e.ToolStrip is ToolStripDropDown) || (e.ToolStrip is ContextMenuStrip)))
                {
                    using (Brush brush = new LinearGradientBrush(rectangle, ColorTable.SeparatorBeginColor, ColorTable.SeparatorEndColor, 90f, true))
                    {
                        // The horizontal line starts at the strip's display-rectangle left and
                        // runs for the full strip width.
                        Rectangle rectangle3 = new Rectangle(e.ToolStrip.DisplayRectangle.Left, e.Item.Height / 2, e.ToolStrip.Width, 1);
                        e.Graphics.FillRectangle(brush, rectangle3);
                    }
                }
            }
        }
    }
}
