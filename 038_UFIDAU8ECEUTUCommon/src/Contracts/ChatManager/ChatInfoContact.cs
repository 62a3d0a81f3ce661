/*
 * Summarizes one chat for a client list: its ID and name, last update and join times, offline
 * message count, group type, member user IDs and a collected flag.
 */
using System;
using System.Collections.Generic;
using UFIDA.U8.ECE.UTU.Common.Contracts.GroupManager;


namespace UFIDA.U8.ECE.UTU.Common.Contracts.ChatManager
{
    public class ChatInfoContact : ContractBase
    {
        public string ChatID { get; set; }
        public string ChatName { get; set; }
        public DateTime UpdateTime { get;set;}
        public int OfflineMsgCount{get;set;}
        public GroupTypeEnum GroupType { get;set;}

        public List<string> Users { get; set; }
        /// <summary>
        /// 是否收藏
        /// </summary>
        public bool IsCollected { get; set; }

        public DateTime JoinTime { get; set; }
    }
}
