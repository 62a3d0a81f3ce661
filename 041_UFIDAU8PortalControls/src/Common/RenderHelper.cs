/*
 * Paints gradient backgrounds, borders and images onto a supplied Graphics for the custom
 * controls. The first two RenderBackgroundInternal overloads only supply defaults (corner size 8,
 * split position 0.45) and forward to the full version. That version builds a four-stop gradient
 * from one base color with GetColor and fills a rounded path or a plain rectangle. It can then add
 * a top highlight, a glass overlay and a double border. The ColorBlend overload does the same fill
 * and border with a caller-made blend, but draws no highlight or glass. RenderAlphaImage draws an
 * image with its opacity scaled.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using ServiceDesktop.Controls.ToolStripRendererEx;

namespace UFIDA.U8.Portal.Controls.Common
{
    internal class RenderHelper
    {
        internal static void RenderBackgroundInternal(Graphics g, Rectangle rect, Color baseColor, Color borderColor, Color innerBorderColor, RoundStyle style, bool drawBorder, bool drawGlass, LinearGradientMode mode)
        {
            RenderBackgroundInternal(g, rect, baseColor, borderColor, innerBorderColor, style, 8, drawBorder, drawGlass, mode);
        }

        internal static void RenderBackgroundInternal(Graphics g, Rectangle rect, Color baseColor, Color borderColor, Color innerBorderColor, RoundStyle style, int roundWidth, bool drawBorder, bool drawGlass, LinearGradientMode mode)
        {
            RenderBackgroundInternal(g, rect, baseColor, borderColor, innerBorderColor, style, roundWidth, 0.45F, drawBorder, drawGlass, mode);
        }

        /// <summary>
        /// basePosition is the fraction of the rectangle, along the gradient direction, where the
        /// lighter leading band ends. The highlight band and the glass overlay are both placed from
        /// it.
        /// </summary>
        internal static void RenderBackgroundInternal(Graphics g, Rectangle rect, Color baseColor, Color borderColor, Color innerBorderColor, RoundStyle style, int roundWidth, 
            float basePosition, bool drawBorder, bool drawGlass, LinearGradientMode mode)
        {
            // Shrinking by one pixel when a border is wanted keeps the pen stroke on the right and
            // bottom edges inside the original bounds, because a one-pixel outline of width W
            // covers W+1 pixels. Rectangle is a struct, so the caller's value is unchanged.
            if (drawBorder)
            {
                rect.Width -= 1;
                rect.Height -= 1;
            }

            // The two transparent colors are placeholders; setting InterpolationColors below
            // replaces them with the four-stop blend.
            using (LinearGradientBrush lgb = new LinearGradientBrush(rect, Color.Transparent, Color.Transparent, mode))
            {
                Color[] colors = new Color[4];

                // Worked example with base (100,150,200): stops 0 and 3 become (135,174,209), stop
                // 1 becomes (113,158,203) and stop 2 is the base itself. Alpha is kept because
                // every alpha offset is 0.
                colors[0] = GetColor(baseColor, 0, 35, 24, 9);
                colors[1] = GetColor(baseColor, 0, 13, 8, 3);
                colors[2] = baseColor;
                colors[3] = GetColor(baseColor, 0, 35, 24, 9);               

                ColorBlend blend = new ColorBlend();
                // With the default 0.45 the stops sit at 0, 0.45, 0.5 and 1, so the change from
                // the lighter band to the base color happens over 5 percent of the length. The
                // stops stay ascending only while basePosition is at most 0.95.
                blend.Positions = new float[] { 0.0f, basePosition, basePosition + 0.05F, 1.0f };
                blend.Colors = colors;
                lgb.InterpolationColors = blend;

                if (style != RoundStyle.None)
                {
                    using (GraphicsPath path = GraphicsPathHelper.CreatePath(rect, roundWidth, style, false))
                    {
                        g.FillPath(lgb, path);
                    }

                    //画上端反光面
                    if (baseColor.A > 80)
                    {
                        // The highlight is drawn only for colors with alpha above 80, so mostly
                        // transparent bases get no white band. It covers the leading basePosition
                        // fraction: a rectangle 30 pixels high in vertical mode gets a band of
                        // (int)(30 * 0.45) = 13 pixels.
                        Rectangle tempRect = rect;

                        if (mode == LinearGradientMode.Vertical)
                        {
                            tempRect.Height = (int)(tempRect.Height * basePosition);
                        }
                        else
                        {
                            tempRect.Width = (int)(rect.Width * basePosition);
                        }
                        // The highlight always uses RoundStyle.Top, even in horizontal mode, and
                        // is filled with white at alpha 128 over the gradient.
                        using (GraphicsPath path = GraphicsPathHelper.CreatePath(tempRect, roundWidth, RoundStyle.Top, false))
                        {
                            using (SolidBrush sb = new SolidBrush(Color.FromArgb(128, Color.White)))
                            {
                                g.FillPath(sb, path);
                            }
                        }
                    }

                    if (drawGlass)
                    {
                        // The glass rectangle starts at the split and is twice as long as the
                        // remaining part, so it reaches past the far edge. For a height of 30 and
                        // 0.45 it starts 13.5 pixels down and is 33 pixels tall.
                        RectangleF rectF = rect;
                        if (mode == LinearGradientMode.Vertical)
                        {
                            rectF.Y = rect.Y + rect.Height * basePosition;
                            rectF.Height = (rect.Height - rect.Height * basePosition) * 2;
                        }
                        else
                        {
                            rectF.X = rect.X + rect.Width * basePosition;
                            rectF.Width = (rect.Width - rect.Width * basePosition) * 2;
                        }

                        ControlPaintEx.DrawGlass(g, rectF, 170, 0);
                    }

                    // The outer border is drawn in borderColor on the shrunken rectangle. After
                    // inflating by -1, a new path is built one pixel inward for the
                    // innerBorderColor line, because the path depends on the rectangle.
                    if (drawBorder)
                    {
                        using (GraphicsPath path = GraphicsPathHelper.CreatePath(rect, roundWidth, style, false))
                        {
                            using (Pen p = new Pen(borderColor))
                            {
                                g.DrawPath(p, path);
                            }
                        }

                        rect.Inflate(-1, -1);

                        using (GraphicsPath path = GraphicsPathHelper.CreatePath(rect, roundWidth, style, false))
                        {
                            using (Pen p = new Pen(innerBorderColor))
                            {
                                g.DrawPath(p, path);
                            }
                        }
                    }
                }
                else
                {
                    // Mirrors the rounded branch with plain rectangles. The only value that
                    // differs is 200 instead of 170 passed to DrawGlass.
                    g.FillRectangle(lgb, rect);

                    //画上端反光面
                    if (baseColor.A > 80)
                    {
                        Rectangle tempRect = rect;

                        if (mode == LinearGradientMode.Vertical)
                        {
                            tempRect.Height = (int)(tempRect.Height * basePosition);
                        }
                        else
                        {
                            tempRect.Width = (int)(rect.Width * basePosition);
                        }
                        using (SolidBrush sb = new SolidBrush(Color.FromArgb(128, Color.White)))
                        {
                            g.FillRectangle(sb, tempRect);
                        }
                    }

                    if (drawGlass)
                    {
                        RectangleF rectF = rect;
                        if (mode == LinearGradientMode.Vertical)
                        {
                            rectF.Y = rect.Y + rect.Height * basePosition;
                            rectF.Height = (rect.Height - rect.Height * basePosition) * 2;
                        }
                        else
                        {
                            rectF.X = rect.X + rect.Width * basePosition;
                            rectF.Width = (rect.Width - rect.Width * basePosition) * 2;
                        }

                        ControlPaintEx.DrawGlass(g, rectF, 200, 0);
                    }

                    if (drawBorder)
                    {
                        using (Pen p = new Pen(borderColor))
                        {
                            g.DrawRectangle(p, rect);
                        }

                        rect.Inflate(-1, -1);

                        using (Pen p = new Pen(innerBorderColor))
                        {
                            g.DrawRectangle(p, rect);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses a ready ColorBlend, so the caller controls the stops. GDI+ requires its Positions
        /// to start at 0 and end at 1 for InterpolationColors. Only the fill and the optional
        /// double border are drawn.
        /// </summary>
        internal static void RenderBackgroundInternal(Graphics g, Rectangle rect, ColorBlend blend, Color borderColor, Color innerBorderColor, RoundStyle style, int roundWidth, bool drawBorder, LinearGradientMode mode)
        {
            // Same one-pixel shrink as the other overload, so the border stays inside the bounds.
            if (drawBorder)
            {
                rect.Width -= 1;
                rect.Height -= 1;
            }

            using (LinearGradientBrush lgb = new LinearGradientBrush(rect, Color.Transparent, Color.Transparent, mode))
            {
                lgb.InterpolationColors = blend;

                if (style != RoundStyle.None)
                {
                    using (GraphicsPath path = GraphicsPathHelper.CreatePath(rect, roundWidth, style, false))
                    {
                        g.FillPath(lgb, path);
                    }

                    if (drawBorder)
                    {
                        using (GraphicsPath path = GraphicsPathHelper.CreatePath(rect, roundWidth, style, false))
                        {
                            using (Pen p = new Pen(borderColor))
                            {
                                g.DrawPath(p, path);
                            }
                        }

                        rect.Inflate(-1, -1);

                        using (GraphicsPath path = GraphicsPathHelper.CreatePath(rect, roundWidth, style, false))
                        {
                            using (Pen p = new Pen(innerBorderColor))
                            {
                                g.DrawPath(p, path);
                            }
                        }
                    }
                }
                else
                {
                    g.FillRectangle(lgb, rect);


                    if (drawBorder)
                    {
                        using (Pen p = new Pen(borderColor))
                        {
                            g.DrawRectangle(p, rect);
                        }

                        rect.Inflate(-1, -1);

                        using (Pen p = new Pen(innerBorderColor))
                        {
                            g.DrawRectangle(p, rect);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws the whole image scaled into imageRect with every pixel's alpha multiplied by
        /// alpha: 1 leaves it unchanged, 0.5 halves it and 0 makes it invisible.
        /// </summary>
        internal static void RenderAlphaImage(Graphics g, Image image, Rectangle imageRect, float alpha)
        {
            using (ImageAttributes imageAttribute = new ImageAttributes())
            {
                // The remap table turns opaque pure green pixels fully transparent, so that color
                // works as a color key on top of the alpha scaling.
                ColorMap map = new ColorMap();
                map.OldColor = Color.FromArgb(255, 0, 255, 0);
                map.NewColor = Color.FromArgb(0, 0, 0, 0);

                ColorMap[] mapArray = new ColorMap[] { map };
                imageAttribute.SetRemapTable(mapArray, ColorAdjustType.Bitmap);

                // This is an identity matrix except for the alpha diagonal, so red, green and blue
                // pass through and only alpha is multiplied.
                float[][] ptsArray ={ 
                         new float[]{1.0f,  0.0f,  0.0f,  0.0f, 0.0f}, 
                         new float[]{0.0f,  1.0f,  0.0f,  0.0f, 0.0f}, 
                         new float[]{0.0f,  0.0f,  1.0f,	 0.0f, 0.0f}, 
                         new float[]{0.0f,  0.0f,  0.0f, alpha, 0.0f}, 
                         new float[]{0.0f,  0.0f,  0.0f,  0.0f, 1.0f} 
                         }; 
                ColorMatrix clrMatrix = new ColorMatrix(ptsArray);
                imageAttribute.SetColorMatrix(clrMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);

                // The source rectangle is the full image measured in pixels, so the image's DPI
                // does not change which area is drawn.
                g.DrawImage(image, imageRect,
                    0, 0, image.Width, image.Height, GraphicsUnit.Pixel, imageAttribute);
            }
        }

        /// <summary>
        /// Adds a signed offset to each ARGB channel of colorBase and clamps every result to
        /// 0..255, so negative offsets darken and large ones saturate. For example, 250 + 35 gives
        /// 255 and 10 - 20 gives 0. The offset parameters are reused as the output channels.
        /// </summary>
        internal static Color GetColor(Color colorBase, int a, int r, int g, int b)
        {
            int cA = colorBase.A;
            int cR = colorBase.R;
            int cG = colorBase.G;
            int cB = colorBase.B;

            if (a + cA > 255)
            {
                a = 255;
            }
            else
            {
                a = Math.Max(0, a + cA);
            }

            if (r + cR > 255)
            {
                r = 255;
            }
            else
            {
                r = Math.Max(0, r + cR);
            }

            if (g + cG > 255)
            {
                g = 255;
            }
            else
            {
                g = Math.Max(0, g + cG);
            }

            if (b + cB > 255)
            {
                b = 255;
            }
            else
            {
                b = Math.Max(0, b + cB);
            }

            return Color.FromArgb(a, r, g, b);
        }
    }
}
