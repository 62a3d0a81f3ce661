using UFIDA.U8.ECE.UTU.Common.Contracts;

namespace UFIDA.U8.ECE.UTU.Common.Contracts.FileManager
{
    /// <summary>
    /// Represents FileManagerType
    /// </summary>
    public enum FileManagerMessageTypeEnum
    {
        /// <summary>
        /// 获取群文件列表
        /// </summary>
        GetFileList = 1000,
        /// <summary>
        /// 向服务器上传文件头信息
        /// </summary>
        UploadFileHeadInfo = 1001,
        /// <summary>
        /// 向服务器请求下载文件 
        /// </summary>
        DownloadFile = 1002,
        /// <summary>
        /// 删除文件
        /// </summary>
        DeleteFile = 1003,
        /// <summary>
        /// 通知普通群成员群文件接收完毕
        /// </summary>
        ServerRecFileComplete = 1004,
        /// <summary>
        /// 重命名文件
        /// </summary>
        RenameFile = 1005,
        /// <summary>
        /// 根据好友ID通知下线文件更新
        /// </summary>
        OfflineFileNotice = 1006,
        /// <summary>
        /// 获取离线文件列表
        /// </summary>
        GetOfflineFileList = 1007,
        /// <summary>
        /// 针对使用同一账户登录的同步通知
        /// </summary>
        SynchroOfflineFileNotice = 1008


    } // end of FileManagerType
}
