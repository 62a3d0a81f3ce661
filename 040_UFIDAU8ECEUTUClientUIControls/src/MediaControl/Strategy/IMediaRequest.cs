/*
 * Contract for the side that starts a media session, disposable: chat view, code, destination,
 * description and timeout settings, a Request call, and handlers for success, failure, hardware
 * testing, timeout, refusal, interruption and cancellation.
 */
using System;
using UFIDA.U8.ECE.UTU.Client.UI.Base.Controls;

namespace UFIDA.U8.ECE.UTU.Client.UI.Controls.MediaControl.Strategy
{
    public interface IMediaRequest:IDisposable
    {
        IChatForm ChatView { get; set; }

        string Code { get; set; }

        string DestUserID { get; set; }

        string RequestDescription { get; set; }

        int TimeOut { get; set; }

        bool IsSucess { get; }

        void Request();

        void RequestSuccessed();

        void DealRequestFailure();

        void HardwareTesting();

        void DealRequestTimeOut();

        void DealRequestRefused();

        void DealExceptionInterrupt();

        void CancelRequest();
    }
}
