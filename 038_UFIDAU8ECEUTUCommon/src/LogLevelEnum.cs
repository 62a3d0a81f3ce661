/*
 * Log levels with explicit values: Disabled 0, Error 1, Info 2. Zero is the default.
 */
using ESBasic.Loggers;

namespace UFIDA.U8.ECE.UTU.Common
{
    public enum LogLevelEnum
    {
        Disabled = 0,
        Error = 1,
        Info = 2,
    }
}
