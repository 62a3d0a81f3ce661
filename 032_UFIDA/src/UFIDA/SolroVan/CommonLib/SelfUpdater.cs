/*
 * Copies every file directly inside the WebUpdateFiles folder next to this assembly into the
 * folder that holds the CSC directory, overwriting existing files.
 */
namespace UFIDA.SolroVan.CommonLib
{
    using System;
    using System.Collections;
    using System.IO;

    public class SelfUpdater
    {
        public void CheckUpdater()
        {
            ArrayList list = new ArrayList();
            string directoryName = Path.GetDirectoryName(base.GetType().Assembly.Location);
            // Throws if WebUpdateFiles is missing; subfolders are not searched.
            string[] files = Directory.GetFiles(directoryName + @"\WebUpdateFiles");
            foreach (string str2 in files)
            {
                list.Add(this.GetUpdateInfos(str2));
            }
            for (int i = 0; i < list.Count; i++)
            {
                UpdateInfos infos = (UpdateInfos) list[i];
                string sourceFileName = directoryName + @"\WebUpdateFiles\" + infos.name;
                // The target prefix runs through the backslash before the last \CSC, matched
                // case-sensitively. For D:\App\CSC it is D:\App\, and another backslash and the
                // file name are added to it.
                string destFileName = (directoryName.Substring(0, directoryName.LastIndexOf(@"\CSC") + 1) + @"\") + infos.name;
                File.Copy(sourceFileName, destFileName, true);
            }
        }

        private UpdateInfos GetUpdateInfos(string filepath)
        {
            UpdateInfos infos = new UpdateInfos();
            infos.time = File.GetLastWriteTimeUtc(filepath);
            infos.name = filepath.Substring(filepath.LastIndexOf(@"\") + 1, filepath.Length - (filepath.LastIndexOf(@"\") + 1));
            return infos;
        }
    }
}
