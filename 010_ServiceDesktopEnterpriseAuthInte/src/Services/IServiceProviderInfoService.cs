/*
 * Maps a ProductData to a single string of service provider information.
 */
namespace ServiceDesktop.EnterpriseAuth.Interface.Services
{
    public interface IServiceProviderInfoService
    {
        string GetServiceProviderInfo(ProductData productData);
    }
}
