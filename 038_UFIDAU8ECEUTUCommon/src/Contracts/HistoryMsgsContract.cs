/*
 * A page of history messages with a page count and a current count; the constructor starts msgs as
 * an empty list, not null.
 */
using System.Collections.Generic;

namespace UFIDA.U8.ECE.UTU.Common.Contracts
{
    public class HistoryMsgsContract:ContractBase
    {
        public HistoryMsgsContract()
        {
            msgs = new List<TextImageContact>();
        }

        public List<TextImageContact> msgs{ get;set;}
        public int PageCount { get; set; }
        public int CurrentCount{ get; set; }
     
    }
}
