/*
 * Disposable contract for answering a media session: chat view, code, destination and description
 * settings, a Respond call, and success, failure and refusal handlers.
 */
using System;
using UFIDA.U8.ECE.UTU.Client.UI.Base.Controls;

namespace UFIDA.U8.ECE.UTU.Client.UI.Controls.MediaControl.Strategy
{

    public interface IMediaRespond : IDisposable
    {
        IChatForm ChatView { get; set; }

        string Code { get; set; }

        string DestUserID { get; set; }

        string RespondDescription { get; set; }

        bool IsSucess { get; }

        void Respond();

        void RespondSuccessed();

        void RespondFailure();

        void Refuse();
    }
}
