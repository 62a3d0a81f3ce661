/*
 * Builds a closed GraphicsPath for a rectangle with rounded corners on a chosen side or corner.
 * The caller owns the returned path and must dispose it.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ServiceDesktop.Controls.ToolStripRendererEx
{
    public static class GraphicsPathHelper
    {
        /// <summary>
        /// 按角创建GraphicsPath
        /// </summary>
        public static GraphicsPath CreatePath(Rectangle rect, int radius, RoundStyle style, bool correction)
        {
            GraphicsPath path = new GraphicsPath();
            // With correction, the right and bottom edges move in by one pixel, because
            // Rectangle.Right and Bottom lie one past the last pixel. For rect (0,0,100,40) with
            // radius 10, the right arcs start at x = 89 and the bottom arcs at y = 29, instead of
            // 90 and 30.
            int recalculation = correction ? 1 : 0;
            switch (style)
            {
                case RoundStyle.None:
                    path.AddRectangle(rect);
                    break;
                case RoundStyle.All:
                    path.AddArc(rect.X, rect.Y, radius, radius, 180, 90);
                    path.AddArc(rect.Right - radius - recalculation, rect.Y, radius, radius, 270, 90);
                    path.AddArc(rect.Right - radius - recalculation, rect.Bottom - radius - recalculation, radius, radius, 0, 90);
                    path.AddArc(rect.X, rect.Bottom - radius - recalculation, radius, radius, 90, 90);
                    break;
                case RoundStyle.Left:
                    path.AddArc(rect.X, rect.Y, radius, radius, 180, 90);
                    path.AddLine(rect.Right - recalculation, rect.Y, rect.Right - recalculation, rect.Bottom - recalculation);
                    path.AddArc(rect.X, rect.Bottom - radius - recalculation, radius, radius, 90, 90);
                    break;
                case RoundStyle.Right:
                    path.AddArc(rect.Right - radius - recalculation, rect.Y, radius, radius, 270, 90);
                    path.AddArc(rect.Right - radius - recalculation, rect.Bottom - radius - recalculation, radius, radius, 0, 90);
                    path.AddLine(rect.X, rect.Bottom - recalculation, rect.X, rect.Y);
                    break;
                case RoundStyle.Top:
                    path.AddArc(rect.X, rect.Y, radius, radius, 180, 90);
                    path.AddArc(rect.Right - radius - recalculation, rect.Y, radius, radius, 270, 90);
                    path.AddLine(rect.Right - recalculation, rect.Bottom - recalculation, rect.X, rect.Bottom - recalculation);
                    break;
                case RoundStyle.Bottom:
                    path.AddArc(rect.Right - radius - recalculation, rect.Bottom - radius - recalculation, radius, radius, 0, 90);
                    path.AddArc(rect.X, rect.Bottom - radius - recalculation, radius, radius, 90, 90);
                    path.AddLine(rect.X, rect.Y, rect.Right - recalculation, rect.Y);
                    break;
                case RoundStyle.BottomLeft:
                    path.AddArc(rect.X, rect.Bottom - radius - recalculation, radius, radius, 90, 90);
                    path.AddLine(rect.X, rect.Y, rect.Right - recalculation, rect.Y);
                    path.AddLine(rect.Right - recalculation, rect.Y, rect.Right - recalculation, rect.Bottom - recalculation);
                    break;
                case RoundStyle.BottomRight:
                    path.AddArc(rect.Right - radius - recalculation, rect.Bottom - radius - recalculation, radius, radius, 0, 90);
                    path.AddLine(rect.X, rect.Bottom - recalculation, rect.X, rect.Y);
                    path.AddLine(rect.X, rect.Y, rect.Right - recalculation, rect.Y);
                    break;
            }
            // A RoundStyle value with no case adds no segments, so the result is an empty path.
            path.CloseFigure();
            return path;
        }
    }
}
