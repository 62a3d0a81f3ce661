/*
 * Request to give the file with FileID the name NewName.
 */
namespace UFIDA.U8.ECE.UTU.Common.Contracts.FileManager
{
    public class RenameContract : ContractBase
    {
        public string FileID { get; set; }
        public string NewName { get; set; }
    }
}
