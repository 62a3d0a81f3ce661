namespace UFIDA.U8.ECE.UTU.Common.Contracts.ChatManager
{
    /// <summary>
    /// 消息搜索状态，初始化、find、find-context，下一页,前一页，首页，尾页，任意页
    /// Represents MsgExecutCommand
    /// </summary>
    public enum MsgExecutCommandEnum
    {
        /// <summary>
        /// Values are implicit ordinals from 0, so adding a command anywhere but the end shifts the
        /// numbers of the later ones.
        /// </summary>
        InitMsg,
        FindMsg,
        FindContextMsg,
        NextPage,
        PrePage,
        FirstPage,
        LastPage,
        AnyPage
    } // end of MsgExecutCommand
}
