/*
 * Batch download request: several file IDs of one transfer type, a shared local receive path and a
 * chat ID.
 */
using System.Collections.Generic;
using UFIDA.U8.ECE.UTU.Common.UU;

namespace UFIDA.U8.ECE.UTU.Common.Contracts.FileManager
{
    public class DownloadFileContract : ContractBase
    {
        public FileTransferTypeEnum FileType { get; set; }
        public List<string> FileIDs { get; set; }
        public string RecFilePath { get; set; }
        public string ChatID { get; set; }
    }
}
