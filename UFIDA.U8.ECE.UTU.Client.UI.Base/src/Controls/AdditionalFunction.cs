using System.Windows.Forms;

namespace UFIDA.U8.ECE.UTU.Client.UI.Base.Controls
{
    /// <summary>A side panel of a chat window (a request, a call, a remote desktop), shown under its code.</summary>
    public abstract class AdditionalFunction
    {
        private Panel _container;

        protected AdditionalFunction(IChatForm chatView, string title, string code)
        {
            ChatView = chatView;
            Title = title;
            Code = code;
        }

        public IChatForm ChatView { get; private set; }
        public string Title { get; private set; }
        public string Code { get; private set; }

        /// <summary>The panel, made the first time it is asked for.</summary>
        public Panel Container
        {
            get { return _container ?? (_container = GetAdditionalControl()); }
        }

        public abstract Panel GetAdditionalControl();
    }
}
