using System;
using System.Windows.Forms;
using UFIDA.U8.ECE.UTU.Common.Contracts.GroupManager;

namespace UFIDA.U8.ECE.UTU.Client.UI.Controls
{
    /// <summary>A person was added to the contact group.</summary>
    public class AddPersonToGroupEventArgs : EventArgs
    {
        public string GroupID { get; set; }
    }

    /// <summary>A contact group was made.</summary>
    public class AddGroupEventArgs : EventArgs
    {
        public string GroupName { get; set; }
        public string GroupID { get; set; }
    }

    /// <summary>A discussion group's chat is asked for.</summary>
    public class GroupChatEventArgs : EventArgs
    {
        public VoucherInfoContract contact { get; set; }
    }

    /// <summary>A message of the message centre is to be shown.</summary>
    public class ShowMsgManagerEventArgs : EventArgs
    {
        public string ID { get; set; }
    }

    /// <summary>The chat window is to change its size (history shown or hidden).</summary>
    public class ChangeFormSizeEventArgs : EventArgs
    {
        public FormWindowState WindowState { get; set; }
    }

    /// <summary>A page of the settings window; ConfigChanaged tells the window that it has unsaved changes.</summary>
    public interface IUTUSystemConfig
    {
        event EventHandler<EventArgs> ConfigChanaged;
    }
}
