/*
 * Plain holder for three strings: provider name, phone and service period, each with a public
 * setter.
 */
namespace ServiceDesktop.EnterpriseAuth.Interface
{
    /// <summary>
    /// 软件供应商服务器返回信息
    /// </summary>
    public class ServiceProviderInfo
    {
        /// <summary>
        /// 软件供应商名称
        /// </summary>
        public string ServiceProviderName { get; set; }

        /// <summary>
        /// 软件供应商电话
        /// </summary>
        public string ServiceProviderTel { get; set; }

        /// <summary>
        /// 服务期限
        /// </summary>
        public string ServiceValidPeriod { get; set; }

        /// <summary>
        /// Every property starts as an empty string rather than null until a value is assigned.
        /// </summary>
        public ServiceProviderInfo()
        {
            ServiceProviderName = string.Empty;
            ServiceProviderTel = string.Empty;
            ServiceValidPeriod = string.Empty;
        }
    }
}
