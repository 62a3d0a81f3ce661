/*
 * Reply carrying the matching offline files as a list of OfflineFileContract.
 */
using System.Collections.Generic;

namespace UFIDA.U8.ECE.UTU.Common.Contracts.FileManager
{
    public class GetOfflineFileListReturnContract : ContractBase
    {
        public List<OfflineFileContract> Files { get; set; }
    }
}
