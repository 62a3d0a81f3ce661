/*
 * Links a device token to a user ID and an app identifier.
 */
namespace UFIDA.U8.ECE.UTU.Common.Contracts.DeviceManager
{
    public class DeviceTokenContract: ContractBase
    {
        public string DeviceToken { get; set; }
        public string UserId { get; set; }
        public string AppIdentifier { get; set; }
    }
}
