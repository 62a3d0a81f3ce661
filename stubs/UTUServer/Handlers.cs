// Part of the chat server stand-in (see ChatServer.cs): the handlers of the messages and queries
// that clients send to the server itself, registered by message type through 038's
// MsgProcessHelper and CustomHandlerAttribute.
using System;
using UFIDA.U8.ECE.UTU.Common.Contracts.UTUSystemMessage;
using UFIDA.U8.ECE.UTU.Common.MessageProcess;

namespace UTUServer
{
    /// <summary>Handles one message type; a query's answer goes into args.ReturnInfo.</summary>
    public abstract class UTUServerHandler
    {
        public abstract void Handle(ChatServer server, MsgArgus args);
    }

    [CustomHandler(MessageType = (int)UTUSystemMessageTypeEnum.GetServerTime)]
    [CustomHandler(MessageType = (int)UTUSystemMessageTypeEnum.GetServerTimeString)]
    public class ServerTimeHandler : UTUServerHandler
    {
        public override void Handle(ChatServer server, MsgArgus args)
        {
            DateTime now = DateTime.Now;
            args.ReturnInfo = new UTUServerTimeContract { ServerTime = now, ServerTimeStr = now.ToString("yyyy-MM-dd HH:mm:ss") };
        }
    }
}
