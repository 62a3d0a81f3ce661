namespace UFIDA.U8.ECE.UTU.Client.UI.Controls.FileTransferControl
{
    /// <summary>
    /// 取消文件传输
    /// </summary>
    public delegate void CbCancelFile(string projectID, bool isSsend);

    /// <summary>
    /// 文件接收已取消
    /// </summary>
    public delegate void CbFileRecieveCanceled(string friend, string projectID);

    /// <summary>
    /// 获取文件传输项
    /// </summary>
    internal delegate FileTransferItem CbGetFileTransItem(string projectID, bool isSended);

    /// <summary>
    /// 开始保存文件
    /// </summary>
    public delegate void UTUBeginSaveing(FileTransferItem projectID, string savePath);

    /// <summary>
    /// 文件传输已取消
    /// </summary>
    public delegate void UTUFileCanceled(FileTransferItem item, string projectID, bool isSend);
}
