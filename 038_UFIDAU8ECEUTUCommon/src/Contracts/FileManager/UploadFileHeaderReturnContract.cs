/*
 * Reply to an uploaded file header: a success flag and a message.
 */
namespace UFIDA.U8.ECE.UTU.Common.Contracts.FileManager
{
    public class UploadFileHeaderReturnContract : ContractBase
    {
        public bool IsSuccess { get; set; }
        public string Message { get; set; }
    }
}
