namespace UFIDA.SolroVan.SearchAndDownSpLib
{
    /// <summary>
    /// A patch to download or install: its name, its file (the download's local path), the
    /// address it comes from and its spinfo element.
    /// </summary>
    public class DownFileInfo
    {
        public DownFileInfo(string spName, string fileName, string url, string spXml)
        {
            SpName = spName;
            FileName = fileName;
            Url = url;
            SpXml = spXml;
        }

        public string SpName { get; set; }
        public string FileName { get; set; }
        public string Url { get; set; }
        public string SpXml { get; set; }
    }
}
