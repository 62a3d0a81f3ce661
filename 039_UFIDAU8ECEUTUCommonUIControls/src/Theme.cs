/*
 * Loads a bitmap by file name from the default theme folder, resolving and caching that folder on
 * first use; a missing file falls back to one fixed image, and any exception yields null instead
 * of propagating.
 */
using System.Drawing.Text;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using UFIDA.U8.ECE.UTU.Common;

namespace UFIDA.U8.ECE.UTU.Client.UI.Controls
{
    public static class Theme
    {
        private static string _themePath;
        public static System.Drawing.Bitmap SetBackImage(string imageName)
        {
            try
            {
                if (string.IsNullOrEmpty(_themePath))
                    _themePath = Utlis.GetFilePath(@"Themes\Default");
                var path = System.IO.Path.Combine(_themePath, imageName);
                if (!System.IO.File.Exists(path))
                {
                    // Fallback image; if it is also missing, the Bitmap constructor throws and the
                    // catch returns null.
                    path = System.IO.Path.Combine(_themePath, "BtnDel.png"); 
                }

                System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(path);

                return bitmap;

            }
            catch
            {
                return null;
            }
        }
    }
 
}
