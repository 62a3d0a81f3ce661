using System;
using UFIDA.U8.ECE.UTU.Common.Contracts;
using UFIDA.U8.ECE.UTU.Common.Contracts.MultimediaManager;

namespace UFIDA.U8.ECE.UTU.Client.UI.Base.Engine
{
    /// <summary>
    /// Audio, video and remote-assistance sessions between two users: the request, the answer
    /// (accept, refuse), the cancel and the end travel to the other user, whose manager raises
    /// Connected with them (a new request with ActionType None).
    /// </summary>
    public class MultimediaManager
    {
        private readonly UTUClient _engine;

        public MultimediaManager(UTUClient engine)
        {
            _engine = engine;
        }

        public event EventHandler<UTUMultimediaConnectEventArgs> Connected;

        public void RequestConnect(string destUserID, UTUMultimediaDeviceType deviceType)
        {
            // The request names the sender as ID; the receiver still takes the sender from
            // sourceUserID.
            _engine.SendByServer((int)MultimediaManagerTypeEnum.RequestConnect, new RequestConnectContract { ID = _engine.CurrentUserID, DeviceType = deviceType }, destUserID);
        }

        public void Accept(string destUserID, UTUMultimediaDeviceType deviceType)
        {
            Respond(destUserID, deviceType, ResponseTypeEnum.Accept);
        }

        public void Refuse(string destUserID, UTUMultimediaDeviceType deviceType)
        {
            Respond(destUserID, deviceType, ResponseTypeEnum.Refuse);
        }

        public void Cancel(string destUserID, UTUMultimediaDeviceType deviceType)
        {
            Respond(destUserID, deviceType, ResponseTypeEnum.Cancel);
        }

        public void Disconnect(string destUserID, UTUMultimediaDeviceType deviceType)
        {
            Respond(destUserID, deviceType, ResponseTypeEnum.Disconnect);
        }

        /// <summary>
        /// Accept, refuse, cancel and disconnect share one message type and differ only in
        /// ResponseType; this contract carries no sender ID.
        /// </summary>
        private void Respond(string destUserID, UTUMultimediaDeviceType deviceType, ResponseTypeEnum responseType)
        {
            _engine.SendByServer((int)MultimediaManagerTypeEnum.ResponseConnect, new ResponseConnectContract { ResponseType = responseType, DeviceType = deviceType }, destUserID);
        }

        internal void Handle(string sourceUserID, int informationType, byte[] info)
        {
            UTUMultimediaConnectEventArgs args;
            // Any other information type is ignored and raises nothing.
            if (informationType == (int)MultimediaManagerTypeEnum.RequestConnect)
            {
                RequestConnectContract request = ContractBase.GetInstance<RequestConnectContract>(info);
                // A request is raised with ActionType None, which is how handlers tell it from an
                // answer.
                args = new UTUMultimediaConnectEventArgs(sourceUserID, request.DeviceType, ResponseTypeEnum.None);
            }
            else if (informationType == (int)MultimediaManagerTypeEnum.ResponseConnect)
            {
                ResponseConnectContract response = ContractBase.GetInstance<ResponseConnectContract>(info);
                args = new UTUMultimediaConnectEventArgs(sourceUserID, response.DeviceType, response.ResponseType);
            }
            else
            {
                return;
            }
            // Copied first, so an unsubscribe between the check and the call cannot leave it null.
            EventHandler<UTUMultimediaConnectEventArgs> handler = Connected;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        /// <summary>
        /// SourceUserID is the other user, who sent the message.
        /// </summary>
        public class UTUMultimediaConnectEventArgs : EventArgs
        {
            public UTUMultimediaConnectEventArgs(string sourceUserID, UTUMultimediaDeviceType deviceType, ResponseTypeEnum actionType)
            {
                SourceUserID = sourceUserID;
                DeviceType = deviceType;
                ActionType = actionType;
            }

            public string SourceUserID { get; private set; }
            public UTUMultimediaDeviceType DeviceType { get; private set; }
            public ResponseTypeEnum ActionType { get; private set; }
        }
    }
}
