/*
 * Request for offline files, filtered by the user named in FromUser.
 */
namespace UFIDA.U8.ECE.UTU.Common.Contracts.FileManager
{
    public class GetOfflineFileListContract : ContractBase
    {
        public string FromUser { get; set; } 
    }
}
