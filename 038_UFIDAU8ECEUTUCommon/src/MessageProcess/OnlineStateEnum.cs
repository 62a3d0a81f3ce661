/*
 * The values do not follow declaration order: Online is 3, Leave 1, Busy 2.
 */
namespace UFIDA.U8.ECE.UTU.Common.MessageProcess
{
    public enum OnlineStateEnum
    {
        Offline = 0,
        Online = 3,
        Leave = 1,
        Busy = 2,
        Hide = 4
    }
}
