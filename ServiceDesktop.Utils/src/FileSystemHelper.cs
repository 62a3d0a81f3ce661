using System;

namespace ServiceDesktop.Utils.XmlHelper
{
    public static class FileSystemHelper
    {
        /// <summary>
        /// True when both paths name the same folder, whatever their case or trailing separator.
        /// </summary>
        public static bool DirectoryEquals(string path1, string path2)
        {
            return string.Equals(
                System.IO.Path.GetFullPath(path1).TrimEnd('\\', '/'),
                System.IO.Path.GetFullPath(path2).TrimEnd('\\', '/'),
                StringComparison.OrdinalIgnoreCase);
        }
    }
}
