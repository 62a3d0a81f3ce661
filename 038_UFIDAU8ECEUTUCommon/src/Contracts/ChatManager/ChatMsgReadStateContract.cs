/*
 * Data-only contract for a chat read-state record, serialized by ContractBase's default path.
 */
namespace UFIDA.U8.ECE.UTU.Common.Contracts.ChatManager
{
    public class ChatMsgReadStateContract : ContractBase
    {
        public string UserId { get; set; }

        public string ChatId { get; set; }

        public int ChatType { get; set; }

        public int Count { get; set; }

        public string ReadTimeStr { get; set; }

        public bool IsReadOffline { get; set; }
    }
}
