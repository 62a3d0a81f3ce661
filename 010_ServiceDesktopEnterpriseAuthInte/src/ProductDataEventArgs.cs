/*
 * Carries a ProductData to event handlers; the private setter fixes the reference once
 * constructed.
 */
using System;
using ServiceDesktop.EnterpriseAuth.Interface;

namespace ServiceDesktop.EnterpriseAuth.Interface
{
    public class ProductDataEventArgs : EventArgs
    {
        public ProductData ProductData { get; private set; }
        public ProductDataEventArgs(ProductData productData)
        {
            this.ProductData = productData;
        }
    }
}
