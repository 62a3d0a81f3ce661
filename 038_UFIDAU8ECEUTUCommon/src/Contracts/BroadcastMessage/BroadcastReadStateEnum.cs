namespace UFIDA.U8.ECE.UTU.Common.Contracts.BroadcastMessage
{
    /// <summary>
    /// Represents BroadcastReadState
    /// </summary>
    public enum BroadcastReadStateEnum
    {
        /// <summary>
        /// Unread is 0, the default for a new record.
        /// </summary>
        Unread=0,
        Readed=1
    } // end of BroadcastReadState

}
