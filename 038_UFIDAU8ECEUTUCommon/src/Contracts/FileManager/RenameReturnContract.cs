/*
 * Reply to a rename, with a success flag and a message.
 */
namespace UFIDA.U8.ECE.UTU.Common.Contracts.FileManager
{
    public class RenameReturnContract : ContractBase
    {
        public bool IsSuccess { get; set; }
        public string Message { get; set; }
    }
}
