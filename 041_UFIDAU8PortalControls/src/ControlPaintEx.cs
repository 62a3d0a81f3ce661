using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace UFIDA.U8.Portal.Controls
{
    /// <summary>Painting helpers of the portal's renderers.</summary>
    public static class ControlPaintEx
    {
        /// <summary>A white glow over glassRect, alphaCenter opaque in its middle and alphaSurround at its edge.</summary>
        public static void DrawGlass(Graphics g, RectangleF glassRect, int alphaCenter, int alphaSurround)
        {
            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddEllipse(glassRect);
                using (PathGradientBrush brush = new PathGradientBrush(path))
                {
                    brush.CenterColor = Color.FromArgb(alphaCenter, Color.White);
                    brush.SurroundColors = new[] { Color.FromArgb(alphaSurround, Color.White) };
                    brush.CenterPoint = new PointF(glassRect.X + glassRect.Width / 2, glassRect.Y + glassRect.Height / 2);
                    g.FillPath(brush, path);
                }
            }
        }

        /// <summary>Draws the image in grey, as a disabled item shows it.</summary>
        public static void DrawGrayImagePixel(Graphics g, Image image, Rectangle rect)
        {
            float[][] gray =
            {
                new[] { 0.3f, 0.3f, 0.3f, 0f, 0f },
                new[] { 0.59f, 0.59f, 0.59f, 0f, 0f },
                new[] { 0.11f, 0.11f, 0.11f, 0f, 0f },
                new[] { 0f, 0f, 0f, 1f, 0f },
                new[] { 0f, 0f, 0f, 0f, 1f }
            };
            using (ImageAttributes attributes = new ImageAttributes())
            {
                attributes.SetColorMatrix(new ColorMatrix(gray));
                g.DrawImage(image, rect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
            }
        }
    }
}
