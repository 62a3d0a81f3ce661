using System;
using System.Collections.Generic;
using ESFramework;
using ESPlus.Application.Basic;
using ESPlus.Application.CustomizeInfo;
using UFIDA.U8.ECE.UTU.Client.UI.Base.Controls;
using UFIDA.U8.ECE.UTU.Client.UI.UTUData;
using UFIDA.U8.ECE.UTU.Common;
using UFIDA.U8.ECE.UTU.Common.Client;
using UFIDA.U8.ECE.UTU.Common.Contracts;
using UFIDA.U8.ECE.UTU.Common.Contracts.ChatManager;
using UFIDA.U8.ECE.UTU.Common.Contracts.UserManager;
using UFIDA.U8.ECE.UTU.Common.Contracts.UTUSystemMessage;
using UFIDA.U8.ECE.UTU.Common.MessageProcess;

namespace UFIDA.U8.ECE.UTU.Client.UI.Base.Engine
{
    /// <summary>
    /// The chat client's engine: logs on to the UTU server, takes what the server and the other
    /// users send (it is its own message handler) and hands it to its managers, keeps the user's
    /// online state, and saves the chat messages that arrive in the local store.
    /// </summary>
    public class UTUClient : ClientEngineBase, ICustomizeHandler
    {
        private OnlineStateEnum _onlineState = OnlineStateEnum.Offline;
        private OnlineStateEnum _stateBeforeDrop;
        private TimeSpan _serverTimeOffset;
        private string _password;
        private string _userID;
        private string _serverIP;
        private bool _closing;

        public UTUClient()
        {
            UserManager = new UserManager(this);
            GroupManager = new GroupManager(this);
            MessageCenter = new MessageCenter(this);
            MultimediaManager = new MultimediaManager(this);
            U8Helper = new U8Helper(this);
            ConnectionInterrupted += OnConnectionInterrupted;
            RelogonCompleted += OnRelogonCompleted;
        }

        /// <summary>The link to the server is up (after log-on and after each automatic re-log-on).</summary>
        public new event EventHandler<ConnectedEventArgs> Connected;

        public event EventHandler<DisconnectedEventArgs> Disconnected;

        /// <summary>A chat message (single 101 or group 105) from another user, already saved locally.</summary>
        public event EventHandler<ChatMessageEventArgs> ChatMessageReceived;

        public UserManager UserManager { get; private set; }
        public GroupManager GroupManager { get; private set; }
        public MessageCenter MessageCenter { get; private set; }
        public MultimediaManager MultimediaManager { get; private set; }
        public U8Helper U8Helper { get; private set; }

        /// <summary>The host's main window.</summary>
        public IMainForm MainForm { get; set; }

        public long ServerID { get; private set; }

        public DateTime ServerTime
        {
            get { return DateTime.Now + _serverTimeOffset; }
        }

        public OnlineStateEnum CurrentUserOnlineState
        {
            get { return _onlineState; }
        }

        /// <summary>Set once the messages left while the user was away have been asked for.</summary>
        public bool IsGetLeaveMessage { get; set; }

        /// <summary>
        /// Logs on to the server (host name or address, with an optional :port) in the token's
        /// online state; on success the context holds the user, and the engine raises Connected.
        /// </summary>
        public LoginReturnInfoContract Login(string userID, string password, string server, LoginToken token)
        {
            UTUContractTuple<string, int> address = GetUTUServerIPInfo(server);
            if (address == null)
            {
                throw new System.Net.Sockets.SocketException(11001);
            }
            DefaultPort = address.Item2;
            OnlineStateEnum state = token.OnlineState == OnlineStateEnum.Offline ? OnlineStateEnum.Online : token.OnlineState;
            token.OnlineState = state;
            token.OriginalUserID = userID;
            SetLoginToken(token);
            _closing = false;
            LoginReturnInfoContract result = UTUInitialize(userID, password, address.Item1, this);
            if (result.LoginResult != LoginResultEnum.Succeed)
            {
                return result;
            }
            ServerID = result.ServerID;
            _serverTimeOffset = result.ServerTime == DateTime.MinValue ? TimeSpan.Zero : result.ServerTime - DateTime.Now;
            _password = password;
            _userID = userID;
            _serverIP = address.Item1;
            _onlineState = state;
            IsGetLeaveMessage = false;
            UTUContext context = UTUContext.Current;
            context.UserID = CurrentUserID;
            context.Password = password;
            context.UserPath = Utlis.GetFilePath(System.IO.Path.Combine("Users", Utlis.ConvertUserID(CurrentUserID)));
            context.User = UserManager.GetUserinfo(CurrentUserID);
            context.UserConfig = new UserConfigOperation().GetUserConfig();
            OnConnected();
            return result;
        }

        /// <summary>Logs on with the U8 token that the portal handed over; the server to use is the one the token names, else the given one.</summary>
        public LoginReturnInfoContract LoginByU8Token(string userID, string password, string u8Token, string server)
        {
            string tokenServer = GetServerByU8Token(u8Token);
            return Login(userID, password, string.IsNullOrEmpty(tokenServer) ? server : tokenServer, new LoginToken());
        }

        /// <summary>The ID of the server at this address; 0 when it does not answer.</summary>
        public long GetServerID(string server)
        {
            UTUContractTuple<string, int> address = GetUTUServerIPInfo(server);
            if (address == null)
            {
                return 0;
            }
            UTUServerInfoContract info = GetServerInfo(address.Item1, address.Item2);
            return info == null ? 0 : info.ServerID;
        }

        /// <summary>Tells the server and the others the new state; Offline leaves it to the caller to close.</summary>
        public void ChangeOnlineState(OnlineStateEnum state)
        {
            if (!base.Connected || state == _onlineState)
            {
                return;
            }
            OnlineStateEnum old = _onlineState;
            _onlineState = state;
            SendByServer((int)UserManagerMessageTypeEnum.ChangeOnlineState, new UserOnlineStateContract { UserID = CurrentUserID, OnlineState = state, OldOnlineState = old });
        }

        /// <summary>Asks the server for the messages that were left while the user was offline; they arrive as chat messages.</summary>
        public void GetLeaveMessage()
        {
            SendByServer((int)ChatMessageTypeEnum.GetLeaveMessage, null);
        }

        public new void Close()
        {
            _closing = true;
            base.Close();
            SetOffline(DisconnectedEventArgs.DisconnectTypeEnum.Logout, string.Empty);
        }

        /// <summary>Called on a worker thread for everything that arrives; sourceUserID is null for the server.</summary>
        public void HandleInformation(string sourceUserID, int informationType, byte[] info)
        {
            try
            {
                switch (informationType)
                {
                    case (int)ChatMessageTypeEnum.OrdinaryMessage:
                    case (int)ChatMessageTypeEnum.DiscussMessage:
                        ReceiveChatMessage(ContractBase.GetInstance<TextImageContact>(info));
                        break;
                    case (int)UserManagerMessageTypeEnum.FriendOnlineStateChange:
                        UserManager.OnFriendOnlineStateChanged(ContractBase.GetInstance<UserOnlineStateContract>(info));
                        break;
                    case (int)UserManagerMessageTypeEnum.UserLogoutNotification:
                        // The same user signed in somewhere else.
                        _closing = true;
                        base.Close();
                        SetOffline(DisconnectedEventArgs.DisconnectTypeEnum.Kick, Encoding(info));
                        break;
                    default:
                        if (!GroupManager.Handle(informationType, info) && !MessageCenter.Handle(informationType, info))
                        {
                            MultimediaManager.Handle(sourceUserID, informationType, info);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Utlis.WriteLog("处理消息" + informationType + "出错", ex, true);
            }
        }

        private static string Encoding(byte[] info)
        {
            return info == null ? string.Empty : System.Text.Encoding.UTF8.GetString(info);
        }

        private void ReceiveChatMessage(TextImageContact contract)
        {
            contract.MessageState = 0;
            new ChatMsgOperation().SaveMessage(contract, this);
            EventHandler<ChatMessageEventArgs> handler = ChatMessageReceived;
            if (handler != null)
            {
                handler(this, new ChatMessageEventArgs(contract));
            }
        }

        private void OnConnected()
        {
            EventHandler<ConnectedEventArgs> handler = Connected;
            if (handler != null)
            {
                handler(this, new ConnectedEventArgs());
            }
        }

        /// <summary>
        /// Logged on again by itself after a drop: the state the user had comes back, and the
        /// server is told it when the log-on token carried another.
        /// </summary>
        private void OnRelogonCompleted(LogonResponse response)
        {
            if (response.LogonResult == LogonResult.Succeed)
            {
                _onlineState = ContractBase.GetInstanceFromString<LoginToken>(SystemToken).OnlineState;
                ChangeOnlineState(_stateBeforeDrop);
            }
            OnConnected();
        }

        private void OnConnectionInterrupted()
        {
            if (!_closing)
            {
                _stateBeforeDrop = _onlineState;
                SetOffline(DisconnectedEventArgs.DisconnectTypeEnum.ServerOffline, "与服务器的连接已断开。");
                // A drop sooner after a re-log-on than that took throws the engine away: the fresh
                // one, which has no server yet, is logged on here.
                if (string.IsNullOrEmpty(UTUServerIPAddress))
                {
                    Utlis.QueueUserWorkItem(delegate { Relogon(); });
                }
            }
        }

        /// <summary>Logs the fresh engine on once a second until the server answers or the user signs out.</summary>
        private void Relogon()
        {
            while (!_closing && !base.Connected)
            {
                try
                {
                    LoginReturnInfoContract result = UTUInitialize(_userID, _password, _serverIP, this);
                    OnRelogonCompleted(new LogonResponse(result.LoginResult == LoginResultEnum.Succeed ? LogonResult.Succeed : LogonResult.Failed, null));
                    return;
                }
                catch (Exception)
                {
                    System.Threading.Thread.Sleep(1000);
                }
            }
        }

        private void SetOffline(DisconnectedEventArgs.DisconnectTypeEnum type, string message)
        {
            _onlineState = OnlineStateEnum.Offline;
            EventHandler<DisconnectedEventArgs> handler = Disconnected;
            if (handler != null)
            {
                handler(this, new DisconnectedEventArgs(type, message));
            }
        }
    }
}
