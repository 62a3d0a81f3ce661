/*
 * Event arguments carrying one read-only text message, set once at construction and kept out of
 * COM.
 */
using System;
using System.Runtime.InteropServices; 

namespace UFIDA.U8.Pub.WebFileLoader
{
     [ComVisible(false)]
    public class ExceptionEventArgs : EventArgs
    {
        public readonly string message;

        public ExceptionEventArgs(string message)
        {
            // Stored as given with no check, so null or empty text passes through to handlers.
            this.message = message;
        }
    }
}
