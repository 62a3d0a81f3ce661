using System;

namespace UFIDA.SolroVan.CommonLib
{
    /// <summary>
    /// A file waiting in WebUpdateFiles: its name and last write time (UTC).
    /// </summary>
    public class UpdateInfos
    {
        public string name;
        public DateTime time;
    }
}
