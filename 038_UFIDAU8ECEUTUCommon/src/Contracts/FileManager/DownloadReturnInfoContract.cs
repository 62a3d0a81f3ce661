/*
 * Reply to a download with one DownloadReturnInfo per file, each holding a success flag, error
 * message, project ID and file ID.
 */
using System.Collections.Generic;

namespace UFIDA.U8.ECE.UTU.Common.Contracts.FileManager
{
    public class DownloadReturnInfoContract : ContractBase
    {
        public List<DownloadReturnInfo> ReturnInfos { get; set; }
    }

    public class DownloadReturnInfo 
    {
        public bool IsSuccess { get; set; }
        public string ErrorMessage { get; set; }
        public string ProjectID { get; set; }
        public string FileID { get; set; }
    }
}
