/*
 * Offline messages for one chat: the chat ID, a message count and the messages themselves.
 */
using System.Collections.Generic;

namespace UFIDA.U8.ECE.UTU.Common.Contracts
{
    public class MobileOfflineMsgsContract : ContractBase
    {
        public string ChatID { get; set; }

        public int MsgCount { get; set; }

        public List<TextImageContact> Contacts { get; set; }    
    }
}
