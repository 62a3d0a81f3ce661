namespace UFIDA.U8.ECE.UTU.Common.Contracts.BroadcastMessage
{
    /// <summary>
    /// Represents BroadcastSendState
    /// </summary>
    public enum BroadcastSendStateEnum
    {
        /// <summary>
        /// Unsend is 0, the default for a new record.
        /// </summary>
        Unsend=0,
        Sended=1
       
    } // end of BroadcastSendState

}
