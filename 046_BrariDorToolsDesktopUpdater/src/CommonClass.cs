using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Xml;
using ServiceDesktop.Log;

namespace BrariDor.Tools.DesktopUpdater
{
    /// <summary>
    /// What the updater windows share: the log and the steps of an update. An update list
    /// (UpdateList.xml) holds its version at /AutoUpdater/Updater/SysVersion; the desktop's own list
    /// lies in its program folder, the server's at UrlConfig.UpdateURL, where it also names the files
    /// of that version (/AutoUpdater/Files/File/@Name, a path relative to the program folder with
    /// "/" between folders), each served beside it under the same path.
    /// </summary>
    public static class CommonClass
    {
        public const string UpdateListName = "UpdateList.xml";
        private const string VersionPath = "/AutoUpdater/Updater/SysVersion";
        private const string DesktopExe = "BrariDor.exe";

        public static void Log(Exception ex)
        {
            Logger.Error("[DesktopUpdater] - catch exception", ex);
        }

        /// <summary>
        /// Loads an update list from a file or a URL (through WebRequest.DefaultWebProxy); throws if
        /// it can't be read.
        /// </summary>
        public static XmlDocument LoadList(string location)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(location);
            return doc;
        }

        public static Version GetVersion(XmlDocument list)
        {
            return new Version(list.SelectSingleNode(VersionPath).InnerText.Trim());
        }

        public static List<string> GetFiles(XmlDocument list)
        {
            List<string> files = new List<string>();
            foreach (XmlElement file in list.SelectNodes("/AutoUpdater/Files/File"))
                files.Add(file.GetAttribute("Name"));
            return files;
        }

        /// <summary>
        /// Brings the program in <paramref name="folder"/> to the server list's version: downloads
        /// every file it names from <paramref name="url"/> into a temporary folder first, so a failed
        /// download leaves the program as it was; then stops the desktop that runs from this folder,
        /// puts the files in place, writes the new version into the folder's UpdateList.xml and
        /// starts the desktop again if it was stopped. Reports the percentage done.
        /// </summary>
        public static void Update(string url, XmlDocument serverList, string folder, IProgress<int> progress)
        {
            List<string> files = GetFiles(serverList);
            string temp = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            try
            {
                using (WebClient client = new WebClient())
                {
                    for (int i = 0; i < files.Count; i++)
                    {
                        string downloaded = LocalPath(temp, files[i]);
                        Directory.CreateDirectory(Path.GetDirectoryName(downloaded));
                        client.DownloadFile(url + files[i], downloaded);
                        progress.Report((i + 1) * 90 / files.Count);
                    }
                }

                bool stopped = StopDesktop(folder);
                foreach (string file in files)
                {
                    string target = LocalPath(folder, file);
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    File.Copy(LocalPath(temp, file), target, true);
                }
                Version version = GetVersion(serverList);
                WriteVersion(folder, version);
                Logger.Info("[DesktopUpdater] - Update() - " + files.Count + " file(s) updated to version " + version);
                progress.Report(100);
                if (stopped)
                    Process.Start(new ProcessStartInfo(Path.Combine(folder, DesktopExe)) { WorkingDirectory = folder });
            }
            finally
            {
                if (Directory.Exists(temp))
                    Directory.Delete(temp, true);
            }
        }

        private static string LocalPath(string folder, string file)
        {
            return Path.Combine(folder, file.Replace('/', Path.DirectorySeparatorChar));
        }

        /// <summary>
        /// Ends the desktop (BrariDor.exe) started from this folder, so that its files can be
        /// replaced (Windows locks the files of a running program); true if one was running.
        /// </summary>
        private static bool StopDesktop(string folder)
        {
            string exe = Path.Combine(folder, DesktopExe);
            bool stopped = false;
            foreach (Process process in Process.GetProcessesByName(Path.GetFileNameWithoutExtension(DesktopExe)))
            {
                try
                {
                    // Under Mono the main module is the runtime, so no desktop is found there.
                    if (!string.Equals(process.MainModule.FileName, exe, StringComparison.OrdinalIgnoreCase))
                        continue;
                    process.Kill();
                    process.WaitForExit();
                    stopped = true;
                }
                catch (Exception ex)
                {
                    // Another user's process can't be looked into; it isn't this folder's desktop.
                    Logger.Error("[DesktopUpdater] - StopDesktop() - " + ex.Message);
                }
            }
            return stopped;
        }

        private static void WriteVersion(string folder, Version version)
        {
            string path = Path.Combine(folder, UpdateListName);
            XmlDocument doc = LoadList(path);
            doc.SelectSingleNode(VersionPath).InnerText = version.ToString();
            doc.Save(path);
        }
    }
}
