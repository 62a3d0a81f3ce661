using System;
using System.Xml;
using Microsoft.Practices.CompositeUI;
using ServiceDesktop.EnterpriseAuth.Interface;
using ServiceDesktop.EnterpriseAuth.Interface.Services;
using ServiceDesktop.Log;

namespace ServiceDesktop.EnterpriseAuth.Services
{
    [Service(typeof(IServiceProviderInfoService), AddOnDemand = true)]
    public class ServiceProviderInfoService : IServiceProviderInfoService
    {
        /// <summary>
        /// "name|tel" of the service provider that drasaNix's service-contract reply names for the
        /// dongle's service code; null when there is none or drasaNix can't be reached.
        /// </summary>
        public string GetServiceProviderInfo(ProductData productData)
        {
            try
            {
                XmlNode content = ServiceValidPeriodService.QueryServiceContract(productData);
                if (content == null) return null;
                return content.SelectSingleNode("serviceProviderName").InnerText + "|"
                    + content.SelectSingleNode("serviceProviderTel").InnerText;
            }
            catch (Exception ex)
            {
                Logger.Error("[ServiceProviderInfoService] - GetServiceProviderInfo()", ex);
                return null;
            }
        }
    }
}
