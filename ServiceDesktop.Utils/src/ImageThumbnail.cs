using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace ServiceDesktop.Utils
{
    public static class ImageThumbnail
    {
        /// <summary>
        /// Scales the picture at sourcePath to width x height and saves it as a JPEG at destPath.
        /// </summary>
        public static void GetThumbnail(string sourcePath, string destPath, int width, int height)
        {
            using (Image source = Image.FromFile(sourcePath))
            using (Bitmap thumb = new Bitmap(width, height))
            {
                using (Graphics g = Graphics.FromImage(thumb))
                {
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.DrawImage(source, 0, 0, width, height);
                }
                thumb.Save(destPath, ImageFormat.Jpeg);
            }
        }
    }
}
