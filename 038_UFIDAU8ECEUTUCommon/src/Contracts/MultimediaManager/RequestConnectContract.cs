/*
 * Connection request naming an ID and the multimedia device type wanted.
 */
namespace UFIDA.U8.ECE.UTU.Common.Contracts.MultimediaManager
{
    public class RequestConnectContract : ContractBase
    {
        public string ID { get; set; }

        public UTUMultimediaDeviceType DeviceType { get; set; }
    }
}
