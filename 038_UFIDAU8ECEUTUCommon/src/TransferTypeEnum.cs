/*
 * Transfer kinds with explicit codes 1 to 6; Unknow is 0 and is also the default.
 */
namespace UFIDA.U8.ECE.UTU.Common
{
    public enum TransferTypeEnum
    {
        Unknow = 0,
        P2P = 1,        
        GroupFile = 2,
        OfflineFile = 3,
        UTUUpgrade = 4,
        TransferImageInfo = 5,
        MoreUserChat = 6
    }
}
