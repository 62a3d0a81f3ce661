/*
 * Wraps several system messages in one list named List.
 */
using System.Collections.Generic;

namespace UFIDA.U8.ECE.UTU.Common.Contracts.UTUSystemMessage
{
    public class SystemMessageListContract :ContractBase
    {
        public List<SystemMessageContract> List { get; set; }
    }
}
