/*
 * Notice bundling several offline-file entries, each an OfflineFileNoticeMsgContract, into one
 * list.
 */
using System.Collections.Generic;

namespace UFIDA.U8.ECE.UTU.Common.Contracts.FileManager
{
    public class OfflineFileNoticeContract : ContractBase
    {
        public List<OfflineFileNoticeMsgContract> Files { get; set; }
    }
}
