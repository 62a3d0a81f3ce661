/*
 * COM interface: callers set an image path first, then request a screen capture.
 */
using System;
using System.Runtime.InteropServices;

namespace ISDCaptureScreen
{
    [Guid("298D881C-E2A3-4638-B872-73EADE25511C")]
     public interface CatchScreenImage
    {
        [DispId(1)]
        void setImagePath(String imagePath);

        [DispId(2)]
        bool captureScreen();
    }
}
