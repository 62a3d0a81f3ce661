using System;
using UFIDA.U8.ECE.UTU.Common.Contracts.GroupManager;

namespace UFIDA.U8.ECE.UTU.Client.UI.Base
{
    public class PushOffEventArgs : EventArgs
    {
        public GroupIDContract GroupID { get; set; }
    }

    /// <summary>A person to chat with, and whether a file is to be sent to them.</summary>
    public class ContactClickEventArgs : EventArgs
    {
        public string ContactID { get; set; }
        public bool IsSendFile { get; set; }
    }
}
