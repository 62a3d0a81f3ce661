/*
 * Sync result holding three lists: chat summaries, text and image messages, and per-chat offline
 * message info.
 */
using System.Collections.Generic;

namespace UFIDA.U8.ECE.UTU.Common.Contracts.ChatManager
{
    public class SynchroMessagesContact : ContractBase
    {
        public List<ChatInfoContact> DisscussUIDs{get;set;}
        public List<TextImageContact> Msgs { get; set; }
        public List<ChatInfoContact> OfflineMsgInfos { get; set; }
    }
}
