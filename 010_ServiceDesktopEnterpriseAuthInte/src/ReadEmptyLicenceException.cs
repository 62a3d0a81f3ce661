/*
 * Exception with no message or data, recognised only by its type.
 */
using System;

namespace ServiceDesktop.EnterpriseAuth.Interface
{
    public class ReadEmptyLicenceException: Exception
    {
        public ReadEmptyLicenceException()
        {

        }
    }
}
