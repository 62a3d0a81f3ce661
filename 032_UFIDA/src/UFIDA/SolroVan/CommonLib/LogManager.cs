/*
 * Writes severity-tagged lines to a single log file under ConfigFiles.FolderPath. Every public
 * overload first calls SetValve, which reloads the on/off switches and the length cap from
 * SpusConfig. Changes to that file therefore take effect on the next call, and each call also runs
 * the migration check behind ConfigFiles.SpusConfig. A line reaches WriteLog only when the
 * matching switch is on.
 */
namespace UFIDA.SolroVan.CommonLib
{
    using System;
    using System.IO;
    using System.Xml;

    public class LogManager
    {
        private static bool errorlog = false;
        private static bool infolog = true;
        /// <summary>
        /// Cap on message length, 99999 characters, kept until SpusConfig supplies a readable
        /// maxlength.
        /// </summary>
        private static int maxlength = 0x1869f;
        private static bool debuglog = false;

        /// <summary>
        /// Any missing node or attribute, or a non-numeric maxlength, throws into the empty catch.
        /// Switches set before the failure keep their new values and later ones keep their old
        /// ones, so a missing errorlog attribute updates only infolog.
        /// </summary>
        private static void SetValve()
        {
            try
            {
                XmlDocument document = new XmlDocument();
                document.Load(ConfigFiles.SpusConfig);
                XmlElement element = (XmlElement) document.DocumentElement.SelectSingleNode("/configuration/csc/othersetting/logvalve");
                // Only the exact value 1 after trimming turns a switch on; any other value turns
                // it off.
                if (element.Attributes.GetNamedItem("infolog").Value.Trim() == "1")
                {
                    infolog = true;
                }
                else
                {
                    infolog = false;
                }
                if (element.Attributes.GetNamedItem("errorlog").Value.Trim() == "1")
                {
                    errorlog = true;
                }
                else
                {
                    errorlog = false;
                }
                if (element.Attributes.GetNamedItem("debuglog").Value.Trim() == "1")
                {
                    debuglog = true;
                }
                else
                {
                    debuglog = false;
                }
                maxlength = Convert.ToInt32(element.Attributes.GetNamedItem("maxlength").Value.Trim());
            }
            catch
            {
            }
        }

        public static void WriteLogFile(string megLog)
        {
            SetValve();
            if (infolog)
            {
                WriteLog("|INFO|" + megLog);
            }
        }

        public static void WriteLogFile(Exception ex, bool trace = false)
        {
            SetValve();
            string Msg;
            if (errorlog)
            {
                if (trace)
                    Msg = ex.Message + ex.StackTrace;
                else
                    Msg = ex.Message;
                // With trace, the stack trace is appended directly after the message with no
                // separator.
                WriteLog("|ERROR|Exception:" + Msg);
            }
        }

        public static void WriteLogFile(string program, Exception ex)
        {
            SetValve();
            if (errorlog)
            {
                WriteLog("|ERROR|[" + program + "]Exception:" + ex.Message);
            }
        }

        /// <summary>
        /// Two string arguments bind to this debug overload rather than the info one, so a caller
        /// must pass exactly one string to log at info level.
        /// </summary>
        public static void WriteLogFile(string site, string Msg)
        {
            SetValve();
            if (debuglog)
            {
                WriteLog("|DEBUG|[" + site + "]" + Msg);
            }
        }

        /// <summary>
        /// Truncates, then appends one timestamped line to SpusLog\SolroVanLog.Log under FolderPath.
        /// All I/O errors are ignored, so logging never throws.
        /// </summary>
        private static void WriteLog(string megLog)
        {
            try
            {
                if (megLog.Length > maxlength)
                {
                    // The tag prefix counts toward the cap: with a cap of 99999, a
                    // 100005-character tagged message keeps its first 99999 characters.
                    megLog = megLog.Substring(0, maxlength);
                }
                string path = Path.Combine(ConfigFiles.FolderPath, "SpusLog");
                if (path == "")
                {
                    return;
                }
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                string str2 = "SolroVanLog.Log";
                path = Path.Combine(path, str2);
                // The timestamp is followed directly by the tag, which begins with a pipe, giving
                // lines shaped like yyyy-MM-dd HH:mm:ss|INFO|text.
                string str3 = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + megLog;
                if (File.Exists(path))
                {
                    StreamWriter writer = File.AppendText(path);
                    writer.WriteLine(str3);
                    writer.Close();
                }
                else
                {
                    StreamWriter writer2 = File.CreateText(path);
                    writer2.WriteLine(str3);
                    writer2.Close();
                }
            }
            catch
            {
            }
        }
    }
}
