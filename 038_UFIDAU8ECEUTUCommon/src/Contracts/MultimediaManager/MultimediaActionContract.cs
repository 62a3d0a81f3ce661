/*
 * Describes a multimedia action: which device type, which action, and optional desktop
 * information.
 */
namespace UFIDA.U8.ECE.UTU.Common.Contracts.MultimediaManager
{
    public  class MultimediaActionContract : ContractBase
    {
        public UTUMultimediaDeviceType DeviceType { get; set; }

        public ActionTypeEnum ActionType { get; set; }

        public DesktopInfoContract DesktopInfo { get; set; }
    }
}
