/*
 * Describes one file download: transfer type, file ID, local receive path, chat ID, stored and
 * display names, and the receiving user ID that the existing remark explains for offline uploads.
 */
using UFIDA.U8.ECE.UTU.Common.UU;

namespace UFIDA.U8.ECE.UTU.Common.Contracts.FileManager
{
    public class DownloadFileCommentContract : ContractBase
    {
        public FileTransferTypeEnum FileType { get; set; }
        public string FileID { get; set; }
        public string RecFilePath { get; set; }
        public string ChatID { get; set; }
        public string FileName { get; set; }
        public string DisplayFileName { get; set; }
        /// <summary>
        /// 这是为了兼容文件传输的上层系统后期换芭芭UTU提供。
        /// 一开始文件发送不提供发送对象，所以上传离线文件时不知道接收对象（这个比较尴尬）
        /// 因此需要向上兼容由家里或公司上传离线文件时ToUserID用自己的
        /// </summary>
        public string ToUserID { get; set; }
    }
}
