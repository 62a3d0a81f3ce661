/*
 * Answer to a connection request: the response type and the device type.
 */
namespace UFIDA.U8.ECE.UTU.Common.Contracts.MultimediaManager
{
    public class ResponseConnectContract : ContractBase
    {
        public ResponseTypeEnum ResponseType { get; set; }

        public UTUMultimediaDeviceType DeviceType { get; set; }
    }
}
