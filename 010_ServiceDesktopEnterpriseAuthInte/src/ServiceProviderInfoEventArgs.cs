/*
 * Wraps a ServiceProviderInfo for event handlers, such as those of
 * IEnterpriseAuthService.GotServiceProviderInfo; the value cannot be replaced after construction.
 */
using System;

namespace ServiceDesktop.EnterpriseAuth.Interface
{
    public class ServiceProviderInfoEventArgs : EventArgs
    {
        public ServiceProviderInfo ServiceProviderInfo { get; private set; }
        public ServiceProviderInfoEventArgs(ServiceProviderInfo providerInfo)
        {
            this.ServiceProviderInfo = providerInfo;
        }
    }
}
