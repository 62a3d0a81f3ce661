/*
 * Authorize takes a U8 application server address; ProductData, ServiceProviderInfo and the last
 * ReadDogError are exposed as read-only properties, with events carrying the first two.
 */
using System;

namespace ServiceDesktop.EnterpriseAuth.Interface.Services
{
    public interface IEnterpriseAuthService
    {
        ReadDogError ReadDogError { get; }
        ProductData ProductData { get; }
        ServiceProviderInfo ServiceProviderInfo { get; }

        event EventHandler<ProductDataEventArgs> GotProductData;
        event EventHandler<ServiceProviderInfoEventArgs> GotServiceProviderInfo;
        
        void Authorize(string u8AppServer);

        void ShowReadDogErrorMessageBox5300();
    }
}
