/*
 * Exception type for server-access failures, built through the base Exception constructors with a
 * message, a cause, or both.
 */
using System;

namespace UFIDA.SolroVan.CommonLib
{
    public class SpServerException : Exception
    {
        /// <summary>
        /// Supplies a fixed default message.
        /// </summary>
        public SpServerException(Exception innerException)
            : base("访问服务端异常", innerException)
        {
        }

        public SpServerException(string message)
            : base(message)
        {
        }

        public SpServerException(string message, Exception innerException)
            : base(message, innerException)
        {

        }
    }
}
