/*
 * Implements that COM interface: it stores a save path, runs a capture through
 * CQCaptureScreen.CatchScreen, then saves the clipboard image to that path.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;

namespace ISDCaptureScreen
{
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("2C5B7580-4038-4d90-BABD-8B83FCE5A467")]
    public class createCom : CatchScreenImage
    {
        private string imagePath = "";
        private CQCaptureScreen.CatchScreen catchSccreen = new CQCaptureScreen.CatchScreen();

        public void setImagePath(string imagePath)
        {
            this.imagePath = imagePath;
        }
 
        public bool captureScreen()
        {
            // When CatchScreen1 returns false, nothing is read or saved.
            if (catchSccreen.CatchScreen1())
            {
                // The saved image is whatever the clipboard holds once CatchScreen1 returns true.
                Image image = Clipboard.GetImage();
                image.Save(imagePath);
                return true;
            }
            else
                return false;
        }
       
    }
   
}
