/*
 * Plugin message codes start at 20000. That keeps them well clear of the core ranges in
 * UTUMessageType, whose starting codes run from 1 to 1000. Each member after EditorGroupInfo is
 * one higher than the one before, up to 20012.
 */
namespace UFIDA.U8.ECE.UTU.Common.Contracts
{
    public enum PDomainPluginMessageTypeEnum
    {
        EditorGroupInfo = 20000,
        UpdatePersonInfo = 20001,
        IsSameNetwork = 20002,
        GetIPAddress = 20003,
        InsertFeedback = 20004,         // 提交P3问题反馈
        InsertFavorite = 20005,         // 把一条链接插入到收藏夹
        GetFavorite = 20006,            // 获取收藏夹
        GetToDoTaskCount = 20007,
        PostToDoTaskCount = 20008,
        InsertLog = 20009,
        UpdateLog = 20010,
        GetToDoTaskTreeNode = 20011,
        /// <summary>
        /// 行用户自定义消息
        /// </summary>
        SDPMessage = 20012
    }
}
