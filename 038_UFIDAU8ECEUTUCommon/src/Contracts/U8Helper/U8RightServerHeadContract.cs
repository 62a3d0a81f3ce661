using System.ServiceModel;

namespace UFIDA.U8.ECE.UTU.Common.Contracts.U8Helper
{
    /// <summary>
    /// U8加密服务器需要的报文头
    /// </summary>
    public class U8RightServerHeadContract : ContractBase
    {
        /// <summary>
        /// 加密狗的类型
        /// </summary>
        public int DogType { get; set; } //0:并口，1：单机版挂并口，2：单机版挂USB口，3：网络加密锁，4：软锁

        /// <summary>
        /// 加密狗序列号
        /// </summary>
        public string DogSerial { get; set; }

        /// <summary>
        /// 硬件码
        /// </summary>
        public string HardwareCode { get; set; }

        /// <summary>
        /// 客户编码
        /// </summary>
        public string Customer { get; set; }

        /// <summary>
        /// 用户名UserName
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// SD卡序列号
        /// </summary>
        public string SDSerial { get; set; }

        /// <summary>
        /// 物理地址
        /// </summary>
        public string MACAddress { get; set; }
    }
}
