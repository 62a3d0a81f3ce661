using System;
using System.Collections.Generic;
using System.Linq;
using UFIDA.U8.ECE.UTU.Common.Contracts;
using UFIDA.U8.ECE.UTU.Common.Contracts.UTUMessageCenter;

namespace UFIDA.U8.ECE.UTU.Client.UI.Base.Engine
{
    /// <summary>The user's message centre on the server (business messages of U8 and the plug-ins) and the plug-ins' settings.</summary>
    public class MessageCenter
    {
        private readonly UTUClient _engine;

        public MessageCenter(UTUClient engine)
        {
            _engine = engine;
        }

        public event EventHandler<EventArgs> NewMessageCountChanged;

        /// <summary>The number of unread messages the server last told.</summary>
        public int NewMessageCount { get; private set; }

        public int LoadNewMessageCount()
        {
            MessageCountContract count = _engine.Query<MessageCountContract>((int)UTUMessageTypeEnum.GetNewMessageCount, null);
            NewMessageCount = count == null ? 0 : count.NewCount;
            return NewMessageCount;
        }

        /// <summary>The user's messages, newest first (their title, send time and State: 0 unread, 1 read).</summary>
        public List<UTUMessageContract> GetMessageList()
        {
            MessageIDListContract list = _engine.Query<MessageIDListContract>((int)UTUMessageTypeEnum.GetMessageList, null);
            return list == null ? new List<UTUMessageContract>() : list.IDs.Select(GetMessage).Where(message => message != null).ToList();
        }

        /// <summary>One message with its body and attachment names; null when it is gone.</summary>
        public UTUMessageContract GetMessage(long id)
        {
            return _engine.Query<UTUMessageContract>((int)UTUMessageTypeEnum.GetMessage, new MessageIDListContract { IDs = { id } });
        }

        /// <summary>The server then tells the new count.</summary>
        public void SetMessageToRead(long id)
        {
            _engine.Query((int)UTUMessageTypeEnum.SetMessageToRead, new MessageIDListContract { IDs = { id }, MessageState = 1 });
        }

        /// <summary>The server then tells the new count.</summary>
        public void DeleteMessage(long id)
        {
            _engine.Query((int)UTUMessageTypeEnum.DeleteMessage, new MessageIDListContract { IDs = { id } });
        }

        /// <summary>A setting of a plug-in (such as the PDM server's address); empty when it has none.</summary>
        public string GetPluginParam(string pluginName, string name)
        {
            PluginParamContract param = _engine.Query<PluginParamContract>((int)UTUMessageTypeEnum.GetPluginParam, new PluginParamContract { PluginName = pluginName, Name = name });
            return param == null || param.Value == null ? string.Empty : param.Value;
        }

        /// <summary>The server tells the new count when a message arrives in the centre.</summary>
        internal bool Handle(int informationType, byte[] info)
        {
            if (informationType != (int)UTUMessageTypeEnum.GetNewMessageCount)
            {
                return false;
            }
            MessageCountContract count = ContractBase.GetInstance<MessageCountContract>(info);
            NewMessageCount = count.NewCount;
            EventHandler<EventArgs> handler = NewMessageCountChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
            return true;
        }
    }
}
