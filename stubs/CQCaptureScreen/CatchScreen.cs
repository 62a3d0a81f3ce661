// Stand-in for the outside screen-capture tool CQCaptureScreen that 004 ISDCaptureScreen calls.
// The tool lets the user grab a part of the screen onto the clipboard; this plain stand-in grabs
// the whole primary screen.
using System.Drawing;
using System.Windows.Forms;

namespace CQCaptureScreen
{
    public class CatchScreen
    {
        /// <summary>
        /// Puts a picture of the screen on the clipboard; true when it is there.
        /// </summary>
        public bool CatchScreen1()
        {
            Rectangle bounds = Screen.PrimaryScreen.Bounds;
            // The clipboard keeps the bitmap, so it is not disposed here.
            Bitmap bitmap = new Bitmap(bounds.Width, bounds.Height);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.CopyFromScreen(bounds.Location, Point.Empty, bounds.Size);
            }
            Clipboard.SetImage(bitmap);
            return Clipboard.ContainsImage();
        }
    }
}
