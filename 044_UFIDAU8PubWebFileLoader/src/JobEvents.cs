using System;
using System.Runtime.InteropServices;

namespace UFIDA.U8.Pub.WebFileLoader
{
    public delegate void ProgressEventHandle(object sender, ProgressEventArgs args);

    public delegate void CompletedEventHandler(object sender, CompletedEventArgs args);

    public delegate void ExceptionEventHandle(object sender, ExceptionEventArgs args);

    /// <summary>
    /// A download's progress: the percentage, the bytes received and the file's length.
    /// </summary>
    [ComVisible(false)]
    public class ProgressEventArgs : EventArgs
    {
        public readonly int rate;
        public readonly long completedsize;
        public readonly long length;

        public ProgressEventArgs(int rate, long completedsize, long length)
        {
            this.rate = rate;
            this.completedsize = completedsize;
            this.length = length;
        }
    }

    /// <summary>
    /// A download has ended; the job tells how (IsCompleted, HasException).
    /// </summary>
    [ComVisible(false)]
    public class CompletedEventArgs : EventArgs
    {
    }
}
