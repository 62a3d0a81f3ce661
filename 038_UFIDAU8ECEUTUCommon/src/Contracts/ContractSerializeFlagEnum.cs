/*
 * Bit flags stored in one byte; combining Encrypt and Compress gives 3.
 */
using System;

namespace UFIDA.U8.ECE.UTU.Common.Contracts
{
    [Flags]
    public enum ContractSerializeFlagEnum:byte
    {
        None = 0,
        Encrypt =1,
        Compress =2
    }
}
