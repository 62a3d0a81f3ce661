/*
 * Declares a contract that counts handled items for given product data.
 */
using ServiceDesktop.EnterpriseAuth.Interface;
using System;

namespace ServiceDesktop.MainWorkbench.Interface.Services
{
    public interface I400QueryService
    {
        /// <summary>
        /// Both time bounds are nullable, so a caller may leave either open.
        /// </summary>
        int Get400HandledCount(ProductData productData, DateTime? begintime, DateTime? endtime);
    }
}
