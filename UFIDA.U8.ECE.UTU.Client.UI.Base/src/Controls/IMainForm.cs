using UFIDA.U8.ECE.UTU.Common.Contracts.GroupManager;

namespace UFIDA.U8.ECE.UTU.Client.UI.Base.Controls
{
    /// <summary>The chat program's main window, as the controls reach it through the engine's MainForm.</summary>
    public interface IMainForm
    {
        /// <summary>Signs out (and shows the log-in panel again when relogin is set).</summary>
        void LoginOut(bool relogin);

        /// <summary>Shows a notice the way the type says (a small window near the tray).</summary>
        void RemindModel(RemindTypeEnum remindType, FloatWindowInfo info);

        /// <summary>Reads the discussion trees again from the local store.</summary>
        void RefreshVoucherTree();

        /// <summary>Opens the chat window of a document's or several people's group.</summary>
        void ShowVoucherChatRoom(VoucherInfoContract voucherInfo);

        /// <summary>The organisation's departments and people (List of DeptInfo) as the main panel holds them.</summary>
        object OrgNodes { get; }

        /// <summary>Gives the open chat window of this chat another title.</summary>
        void UpdateChatFormText(string chatID, string text);
    }

    public enum RemindTypeEnum
    {
        /// <summary>A small window that fades in over the tray.</summary>
        FormTool
    }

    /// <summary>What a notice window shows: caption, text, size, picture, and after how many milliseconds it closes (0: never).</summary>
    public class FloatWindowInfo
    {
        public string caption { get; set; }
        public string Text { get; set; }
        public int Height { get; set; }
        public int Width { get; set; }
        public int AutoCloseDelay { get; set; }
        public string ImageName { get; set; }
    }
}
