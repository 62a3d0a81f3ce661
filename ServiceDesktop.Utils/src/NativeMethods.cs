using System;
using System.IO;
using System.Runtime.InteropServices;

namespace ServiceDesktop.Utils
{
    /// <summary>
    /// user32 calls (Windows only).
    /// </summary>
    public static class NativeMethods
    {
        [DllImport("user32.dll")]
        public static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr FindWindow(string className, string windowName);

        /// <summary>
        /// The message number that Windows gives a name, the same in every process.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern int RegisterWindowMessage(string name);
    }

    /// <summary>
    /// The U8 smart-client download library (U8SmartDownload.dll, a native part of the U8
    /// client; Windows only).
    /// </summary>
    public static class SmartClient
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr LoadLibrary(string path);

        /// <summary>
        /// Loads a native library from the program folder; IntPtr.Zero if it can't be loaded.
        /// </summary>
        public static IntPtr LoadLibraryFromFile(string fileName)
        {
            return LoadLibrary(Path.Combine(Path.GetDirectoryName(typeof(SmartClient).Assembly.Location), fileName));
        }

        /// <summary>
        /// Tells the download library which U8 application server to fetch from.
        /// </summary>
        [DllImport("U8SmartDownload.dll", CharSet = CharSet.Unicode)]
        public static extern void SetU8AppServer(string server);
    }
}
