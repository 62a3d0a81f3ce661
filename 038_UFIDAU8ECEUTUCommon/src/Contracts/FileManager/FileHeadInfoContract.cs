namespace UFIDA.U8.ECE.UTU.Common.Contracts.FileManager
{
    /// <summary>
    /// Sent ahead of an upload so the receiver knows the name, hash and size before any data
    /// arrives.
    /// </summary>
    public class FileHeadInfoContract : ContractBase
    {
        /// <summary>
        /// 文件名
        /// </summary>
        public string FileName { get; set; }
        /// <summary>
        /// 文件hash值
        /// </summary>
        public string FileHash { get; set; }        
        /// <summary>
        /// 文件大小
        /// </summary>
        public long FileSize { get; set; }        
    }
}
