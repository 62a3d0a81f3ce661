/*
 * Bundles several broadcast messages into one contract so they travel together as a single list.
 */
using System.Collections.Generic;


namespace UFIDA.U8.ECE.UTU.Common.Contracts.BroadcastMessage
{
    public class BroadcastPackageContract :ContractBase
    {
        /// <summary>
        /// 当前包含的所有消息
        /// </summary>
        public List<BroadcastContract> BroadcastContractsList { get; set; }
    }
}
