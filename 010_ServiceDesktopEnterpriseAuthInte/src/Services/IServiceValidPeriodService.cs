/*
 * Checks a ProductData's service period as a ServiceValidPeriodState, or fetches the period as a
 * string with a ReadDogError out parameter.
 */
using ServiceDesktop.EnterpriseAuth.Interface;
using ServiceDesktop.EnterpriseAuth.Interface.Constants;

namespace ServiceDesktop.EnterpriseAuth.Interface.Services
{
    public interface IServiceValidPeriodService
    {

        /// <summary>
        /// 判断服务期限是否正常
        /// </summary>
        ServiceValidPeriodState IsOkServiceValidPeriod(ProductData productData);
        string GetServiceValidPeriod(ProductData productData, out ReadDogError errorCode);
    }
}
