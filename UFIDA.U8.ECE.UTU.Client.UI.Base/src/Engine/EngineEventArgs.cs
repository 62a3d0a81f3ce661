using System;
using System.Collections.Generic;
using UFIDA.U8.ECE.UTU.Common.Contracts;
using UFIDA.U8.ECE.UTU.Common.Contracts.GroupManager;
using UFIDA.U8.ECE.UTU.Common.MessageProcess;

namespace UFIDA.U8.ECE.UTU.Client.UI.Base.Engine
{
    /// <summary>
    /// Carries no data; raising it is the whole signal.
    /// </summary>
    public class ConnectedEventArgs : EventArgs
    {
    }

    public class DisconnectedEventArgs : EventArgs
    {
        /// <summary>
        /// The message goes with the type; nothing here checks it for null.
        /// </summary>
        public DisconnectedEventArgs(DisconnectTypeEnum disconnectType, string message)
        {
            DisconnectType = disconnectType;
            Message = message;
        }

        public enum DisconnectTypeEnum
        {
            /// <summary>The user signed out or went offline.</summary>
            Logout,
            /// <summary>The same user signed in somewhere else.</summary>
            Kick,
            /// <summary>The server is gone or the link broke.</summary>
            ServerOffline
        }

        public DisconnectTypeEnum DisconnectType { get; private set; }
        public string Message { get; private set; }
    }

    public class ChatMessageEventArgs : EventArgs
    {
        public ChatMessageEventArgs(TextImageContact message)
        {
            Message = message;
        }

        public TextImageContact Message { get; private set; }
    }

    public class UserOnlineStateEventArgs : EventArgs
    {
        public string UserID { get; set; }
        public OnlineStateEnum OnlineState { get; set; }
    }

    public class GroupMemberChanagedEventArgs : EventArgs
    {
        public GroupIDContract GroupID { get; set; }
        /// <summary>
        /// User IDs added and removed; either list stays null unless the raiser sets it.
        /// </summary>
        public List<string> AddUsers { get; set; }
        public List<string> RemoveUsers { get; set; }
    }

    public class ModifyGroupNameEventArgs : EventArgs
    {
        public string NewName { get; set; }
        public string UID { get; set; }
    }
}
