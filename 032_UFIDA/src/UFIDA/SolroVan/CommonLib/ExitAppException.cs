/*
 * Exception that only passes its message to the base Exception.
 */
using System;

namespace UFIDA.SolroVan.CommonLib
{
    public class ExitAppException : Exception
    {
        public ExitAppException(string Message)
            : base(Message)
        {

        }
    }
}
