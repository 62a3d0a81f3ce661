/*
 * Kinds of connection and state-change events to log, numbered 0 to 5 in declaration order.
 */
namespace UFIDA.U8.ECE.UTU.Common
{
    public enum ChanageStateLogTypeEnum
    {
        Connected,
        Disconnected,
        ChanageState,
        ChanageStating,
        RcvChanageState,
        Close
    }
}
