/*
 * Resolves the paths of this library's XML configuration files inside one folder, found from the
 * assembly location and cached for the process. The getters for SpusConfig, SolroVanInfo, SpusTask
 * and UfProductInfo run XmlUpdater.UpdateXmlFile on the file before returning its path, so reading
 * one of them may rewrite it. The other getters only build the path. SaveCommonConfig copies three
 * of the files to a folder under Common Files.
 */
using System;
using System.IO;
using BrariDor.Common;

namespace UFIDA.SolroVan.CommonLib
{
    public static class ConfigFiles
    {
        private static string OldPath
        {
            get
            {
                // None where the system has no Common Files folder (Mono on Linux): the copy is then skipped.
                string common = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonProgramFiles);
                return common.Length == 0 ? null : Path.Combine(common, "UFIDASPUS", "csc");
            }
        }

        /// <summary>
        /// Cache for FolderPath; once set it is never recomputed, even if the folder is later
        /// removed.
        /// </summary>
        private static string _folderPath = null;
        public static string FolderPath
        {
            get
            {
                if (_folderPath == null)
                {
                    // The folder is the sibling "UT20130228000001\csc" under the parent of this
                    // assembly's directory, or, where the desktop loads this library from its own
                    // folder, under that folder's uuTools. It is cached for the life of the process.
                    string dir = Path.GetDirectoryName(typeof(ConfigFiles).Assembly.Location);
                    string uuTools = Path.Combine(dir, "uuTools");
                    DirectoryInfo rp = Directory.Exists(uuTools) ? new DirectoryInfo(uuTools) : Directory.GetParent(dir);
                    // The trailing separator lets callers append a file name by plain
                    // concatenation; Path.Combine accepts the path either way.
                    _folderPath = Path.Combine(rp.FullName, "UT20130228000001", "csc") + Path.DirectorySeparatorChar;
                }

                return _folderPath;
            }
        }

        /// <summary>
        /// Each read triggers a migration check that loads the file, so callers that read this
        /// repeatedly pay that cost every time.
        /// </summary>
        public static string SpusConfig
        {
            get { return GetConfigFile("SpusConfig.xml"); }
        }
        public static string SolroVanInfo
        {
            get { return GetConfigFile("SolroVanInfo.xml"); }
        }
        public static string SpusTask
        {
            get { return GetConfigFile("SpusTask.xml"); }
        }

        public static string UfProductInfo
        {
            get { return GetConfigFile("UfProductInfo.xml"); }
        }

        /// <summary>
        /// Built with GetFullName, so these files are never migrated.
        /// </summary>
        public static string SpusSpInfo
        {
            get { return GetFullName("SpusSpInfo.xml"); }
        }

        public static string SpusDownList
        {
            get { return GetFullName("SpusDownList.xml"); }
        }

        public static string SpusSetupInfo
        {
            get { return GetFullName("SpusSetupInfo.xml"); }
        }

        public static void SaveCommonConfig()
        {
            try
            {
                string[] files = new string[] { "SpusConfig.xml", "SolroVanInfo.xml", "SpusTask.xml" };
                // When OldPath is null, CreateDirectory throws and the catch below logs it, so no
                // file is copied.
                if (!Directory.Exists(OldPath)) Directory.CreateDirectory(OldPath);

                foreach (string file in files)
                {
                    string fileName = GetFullName(file);
                    FileInfo fiSrc = new FileInfo(fileName);
                    if (fiSrc.Exists)
                    {
                        // Files missing from the source folder are skipped, and existing copies
                        // are overwritten.
                        fiSrc.CopyTo(Path.Combine(OldPath, file), true);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteLogFile(ex);
            }
        }

        private static string GetConfigFile(string fileName)
        {
            string path = GetFullName(fileName);
            // The result is ignored: the path is returned whether or not the file exists or the
            // migration ran.
            XmlUpdater.UpdateXmlFile(path);
            return path;
        }
        private static string GetFullName(string fileName)
        {
            return Path.Combine(FolderPath, fileName);
        }
    }
}
