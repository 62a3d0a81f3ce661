using System.Collections.Generic;

namespace UFIDA.U8.ECE.UTU.Common.Contracts.FileManager
{
    /// <summary>
    /// The reply carrying the files of one group.
    /// </summary>
    public class GroupFileListContract : ContractBase
    {
        public List<GroupFileInfoContract> Files { get; set; }
    }
}
