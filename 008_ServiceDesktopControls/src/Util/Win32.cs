using System.Runtime.InteropServices;

namespace ServiceDesktop.Controls.Util
{
    /// <summary>
    /// user32 window-menu calls (Windows only).
    /// </summary>
    public static class Win32
    {
        /// <summary>
        /// With bRevert 0, this returns the handle of the window menu that DeleteMenu edits.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int GetSystemMenu(int hWnd, int bRevert);

        [DllImport("user32.dll")]
        public static extern int DeleteMenu(int hMenu, int nPosition, int wFlags);
    }
}
