using System;
using System.IO;

namespace ServiceDesktop.Log
{
    /// <summary>
    /// Writes the desktop's log: one text file a day in the Logs folder beside the program
    /// (the same StartupPath\Logs that PathConfig names). A failed write is dropped, so logging
    /// never stops the caller.
    /// </summary>
    public static class Logger
    {
        private static readonly object _lock = new object();

        public static string LogFolder
        {
            get { return Path.Combine(Path.GetDirectoryName(typeof(Logger).Assembly.Location), "Logs"); }
        }

        public static void Info(string message)
        {
            Write("INFO", message);
        }

        public static void InfoFormat(string format, params object[] args)
        {
            Write("INFO", args == null || args.Length == 0 ? format : string.Format(format, args));
        }

        public static void Error(string message)
        {
            Write("ERROR", message);
        }

        public static void Error(string message, Exception ex)
        {
            Write("ERROR", message + Environment.NewLine + ex);
        }

        public static void ErrorFormat(string format, params object[] args)
        {
            Write("ERROR", args == null || args.Length == 0 ? format : string.Format(format, args));
        }

        internal static void Write(string level, string message)
        {
            DateTime now = DateTime.Now;
            string line = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}{3}", now, level, message, Environment.NewLine);
            lock (_lock)
            {
                try
                {
                    Directory.CreateDirectory(LogFolder);
                    File.AppendAllText(Path.Combine(LogFolder, now.ToString("yyyyMMdd") + ".log"), line);
                }
                catch (Exception)
                {
                }
            }
        }
    }

    /// <summary>
    /// Start-up step markers of the shell, written to the same log.
    /// </summary>
    public static class Dbg
    {
        public static void Log(string message)
        {
            Logger.Write("DEBUG", message);
        }
    }
}
