using System.Collections.Generic;
using System.Drawing;

namespace ServiceDesktop.Controls
{
    public static class ImageUtils
    {
        /// <summary>
        /// Cuts a strip of equal pictures into width x height pieces, row by row, left to right.
        /// </summary>
        public static List<Image> SplitBitmap(Bitmap bitmap, int width, int height)
        {
            List<Image> pieces = new List<Image>();
            if (bitmap == null || width <= 0 || height <= 0) return pieces;
            for (int y = 0; y + height <= bitmap.Height; y += height)
                for (int x = 0; x + width <= bitmap.Width; x += width)
                    pieces.Add(bitmap.Clone(new Rectangle(x, y, width, height), bitmap.PixelFormat));
            return pieces;
        }
    }
}
