/*
 * Event data holding one text message, passed to the constructor and publicly settable afterwards.
 */
using System;

namespace ServiceDesktop.Infrastructure.U8Interop
{
    public class AppMessageReceivedEventArgs : EventArgs
    {
        public string Message { get; set; }

        public AppMessageReceivedEventArgs(string message)
        {
            this.Message = message;
        }
    }
}
