using System.Windows.Forms;

namespace UFIDA.U8.ECE.UTU.Client.UI.Base.Controls
{
    /// <summary>A side panel of a chat window (a request, a call, a remote desktop), shown under its code.</summary>
    public abstract class AdditionalFunction
    {
        protected AdditionalFunction(IChatForm chatView, string title, string code)
        {
            Container = new Panel();
            ChatView = chatView;
            Title = title;
            Code = code;
        }

        public IChatForm ChatView { get; private set; }
        public string Title { get; private set; }
        public string Code { get; private set; }

        /// <summary>The panel that GetAdditionalControl fills and the chat window shows.</summary>
        public Panel Container { get; private set; }

        public abstract Panel GetAdditionalControl();
    }
}
