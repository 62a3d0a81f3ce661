/*
 * Gives a control a rounded window region, with the outline built by
 * GraphicsPathHelper.CreatePath; the two-argument overload uses radius 8 on all corners.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using ServiceDesktop.Controls.ToolStripRendererEx;

namespace UFIDA.U8.Portal.Controls.Common
{
    public static class RegionHelper
    {
        public static void CreateRegion(Control control, Rectangle bounds, int radius, RoundStyle roundStyle)
        {
            using (GraphicsPath path = GraphicsPathHelper.CreatePath(bounds, radius, roundStyle, true))
            {               
                Region r = new Region(path);                   
                // Widening by a one-pixel pen and uniting adds the outline stroke, so border
                // pixels drawn on the path edge are not clipped.
                path.Widen(Pens.White);
                r.Union(path);

                if (control.Region != null)
                {
                    control.Region.Dispose();
                }

                control.Region = r;                    
            }
        }

        public static void CreateRegion(Control control, Rectangle bounds)
        {
            CreateRegion(control, bounds, 8, RoundStyle.All);
        }
    }
}
