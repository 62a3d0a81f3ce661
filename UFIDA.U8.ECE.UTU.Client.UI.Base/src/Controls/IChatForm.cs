using System.Windows.Forms;

namespace UFIDA.U8.ECE.UTU.Client.UI.Base.Controls
{
    /// <summary>A chat window, with the side panels (audio, video, remote assistance) it shows beside the chat.</summary>
    public interface IChatForm
    {
        /// <summary>Shows a side panel under the code.</summary>
        void AddAdditional(string code, string title, Panel panel);

        void ShowAdditional(string code);

        void HideAdditional(string code);

        /// <summary>Whether new audio, video and remote sessions may be started.</summary>
        void SetMediaEnable(bool enable);
    }
}
