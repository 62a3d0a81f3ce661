/*
 * Request to download the large attachment of a message ID to a local path.
 */
using UFIDA.U8.ECE.UTU.Common.Resource;

namespace UFIDA.U8.ECE.UTU.Common.Contracts.UTUMessageCenter
{
    public class DownloadBigAttachmentParam : ContractBase
    {
        public long MessageID { get; set; }
        public string LocalPath { get; set; }
    }
}
