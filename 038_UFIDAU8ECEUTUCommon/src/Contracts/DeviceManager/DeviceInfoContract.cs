/*
 * Hardware and client details a device reports: MAC address, OS type and version, IMSI and IMEI
 * codes, SDK level, device and phone model, manufacturer, display, network type, client platform
 * identifier and client version.
 */
namespace UFIDA.U8.ECE.UTU.Common.Contracts.DeviceManager
{
    /// <summary>
    /// 设备上报的硬件信息
    /// </summary>
    public class DeviceInfoContract : ContractBase
    {
        /// <summary>
        /// 硬件mac地址
        /// </summary>
        public string MacAddress { get; set; }
        /// <summary>
        /// All fields except SDK are free-form strings, with no validation in this type.
        /// </summary>
        public string OSType { get; set; }
        public string OSVersion { get; set; }
        public string IMSIcode { get; set; }
        public string IMEICode { get; set; }

        public int SDK { get; set; }
        public string Device { get; set; }
        public string PhoneType { get; set; }
        /// <summary>
        /// 制造商
        /// </summary>
        public string Manufacturer { get; set; }
        public string Display { get; set; }
        public string NetType { get; set; }

        /// <summary>
        /// 终端标识 Android/IOS
        /// </summary>
        public string ClientIdentifier { get; set; }

        /// <summary>
        /// 终端的客户端版本号 
        /// </summary>
        public string ClientVersion { get; set; }
    }
}
