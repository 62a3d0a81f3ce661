/*
 * Request for the file list of the group named by GroupID.
 */
namespace UFIDA.U8.ECE.UTU.Common.Contracts.FileManager
{
    public class QueryGroupFileListContract : ContractBase
    {
        public string GroupID { get; set; }        
    }
}
