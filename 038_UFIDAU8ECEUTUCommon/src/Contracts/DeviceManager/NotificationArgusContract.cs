/*
 * Per-user notification settings: whether to show a message summary, and which sound to play.
 */
namespace UFIDA.U8.ECE.UTU.Common.Contracts.DeviceManager
{
    public class NotificationArgusContract : ContractBase
    {
        public string UserId { get; set; }
        public bool ShowSummaryMsg { get; set; }
        public string NotificationSound { get; set; }
    }
}
