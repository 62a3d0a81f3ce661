// Stand-in for the UTU chat server that the chat client (038-040) logs on to; the vendor ran it and
// it is not part of this code. A small working replacement: a console program on 127.0.0.1 (port
// 11521 unless another is given) that speaks the ESPlus stand-in's protocol. It accepts log-ons of
// the people in UTUServerData.xml, answers the client's server-information probe, relays messages,
// blobs and files between signed-in users, and answers queries through the handlers in Handlers.cs.
//   mono UTUServer.exe [port] [data file]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using ESFramework;
using ESPlus;
using UFIDA.U8.ECE.UTU.Common;
using UFIDA.U8.ECE.UTU.Common.Contracts;
using UFIDA.U8.ECE.UTU.Common.Contracts.UserManager;
using UFIDA.U8.ECE.UTU.Common.Contracts.UTUMessageCenter;
using UFIDA.U8.ECE.UTU.Common.Contracts.UTUSystemMessage;
using UFIDA.U8.ECE.UTU.Common.MessageProcess;

namespace UTUServer
{
    public class ChatServer
    {
        private readonly Dictionary<int, UTUContractTuple<Type, UTUServerHandler>> _handlers = new Dictionary<int, UTUContractTuple<Type, UTUServerHandler>>();
        private readonly Dictionary<string, ClientSession> _sessions = new Dictionary<string, ClientSession>();
        private readonly Dictionary<string, OnlineStateEnum> _logonStates = new Dictionary<string, OnlineStateEnum>();
        private TcpListener _listener;

        public ChatServer(ServerData data)
        {
            Data = data;
            MsgProcessHelper.RegisterHandlerFromAssembly(_handlers, typeof(ChatServer).Assembly);
        }

        public ServerData Data { get; private set; }

        public int Port { get; private set; }

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 11521;
            string dataFile = args.Length > 1 ? args[1] : Utlis.GetFilePath("UTUServerData.xml");
            ChatServer server = new ChatServer(ServerData.Load(dataFile));
            server.Start(port);
            Console.WriteLine("UTU server stand-in listening on 127.0.0.1:{0} (Ctrl+C stops it)", server.Port);
            ManualResetEvent stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                stop.Set();
            };
            stop.WaitOne();
            server.Stop();
        }

        /// <summary>Listens on 127.0.0.1; port 0 takes a free one, which Port then tells.</summary>
        public void Start(int port)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
            // A restarted server takes its port back at once, and its clients log on again.
            _listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            _listener.Start();
            Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
            new Thread(AcceptLoop) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            _listener.Stop();
            lock (_sessions)
            {
                foreach (ClientSession session in _sessions.Values)
                {
                    session.Channel.Close();
                }
                _sessions.Clear();
            }
        }

        private void AcceptLoop()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = _listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        private void Serve(TcpClient client)
        {
            PacketChannel channel = new PacketChannel(client);
            ClientSession session = null;
            try
            {
                channel.ReceiveTimeout = 30000;
                Packet logon = channel.Receive();
                string userID = logon != null && logon.Kind == PacketKind.Logon ? Logon(channel, logon) : null;
                if (userID == null)
                {
                    return;
                }
                // A client that sends nothing, not even its heartbeat, for three of its heartbeat spans is taken as gone.
                channel.ReceiveTimeout = Math.Max(logon.ID, 1) * 3000;
                lock (_logonStates)
                {
                    session = new ClientSession(userID, channel) { OnlineState = _logonStates[userID] };
                }
                ClientSession old;
                lock (_sessions)
                {
                    _sessions.TryGetValue(userID, out old);
                    _sessions[userID] = session;
                }
                // The same user logging on again takes over: the older place is told why, then its connection closes.
                if (old != null)
                {
                    SendTo(old, (int)UserManagerMessageTypeEnum.UserLogoutNotification, Encoding.UTF8.GetBytes("您的账号已在其他地方登录，您已下线。"), null);
                    old.Channel.Close();
                }
                AnnounceState(userID, OnlineStateEnum.Offline, session.OnlineState);
                Packet packet;
                while ((packet = channel.Receive()) != null)
                {
                    Handle(session, packet);
                }
            }
            catch (Exception ex)
            {
                Utlis.WriteLog("UTU服务器处理客户端连接出错", ex, true);
            }
            finally
            {
                lock (_sessions)
                {
                    ClientSession current;
                    if (session != null && _sessions.TryGetValue(session.UserID, out current) && current == session)
                    {
                        _sessions.Remove(session.UserID);
                    }
                    else
                    {
                        session = null;
                    }
                }
                channel.Close();
                if (session != null)
                {
                    AnnounceState(session.UserID, session.OnlineState, OnlineStateEnum.Offline);
                }
            }
        }

        /// <summary>Answers the log-on; the user's full ID when it is accepted, else null.</summary>
        private string Logon(PacketChannel channel, Packet logon)
        {
            string tokenText = logon.Body == null ? null : Encoding.UTF8.GetString(logon.Body);
            LoginToken token = string.IsNullOrEmpty(tokenText) ? new LoginToken() : ContractBase.GetInstanceFromString<LoginToken>(tokenText);
            if (token.ActionType == LoginActinTypeEnum.GetServerInfo)
            {
                AnswerLogon(channel, LogonResult.Failed, new UTUServerInfoContract { ServerID = Data.ServerID, ServerTime = DateTime.Now });
                return null;
            }
            PersonInfo person = Data.FindPerson(logon.UserID);
            if (person == null || !Data.CheckPassword(person, logon.Text))
            {
                AnswerLogon(channel, LogonResult.Failed, new LoginReturnInfoContract { LoginResult = LoginResultEnum.Failed, ErrorMsg = "用户名或密码错误" });
                return null;
            }
            AnswerLogon(channel, LogonResult.Succeed, new LoginReturnInfoContract { LoginResult = LoginResultEnum.Succeed, ServerID = Data.ServerID, ServerTime = DateTime.Now });
            lock (_logonStates)
            {
                _logonStates[UserIDInfo.CreateUserID(logon.UserID)] = token.OnlineState == OnlineStateEnum.Offline ? OnlineStateEnum.Online : token.OnlineState;
            }
            return UserIDInfo.CreateUserID(logon.UserID);
        }

        private static void AnswerLogon(PacketChannel channel, LogonResult result, ContractBase info)
        {
            channel.Send(new Packet { Kind = PacketKind.LogonResult, Type = (int)result, Text = info.SerializeToString() });
        }

        private void Handle(ClientSession session, Packet packet)
        {
            try
            {
                switch (packet.Kind)
                {
                    case PacketKind.Information:
                        Deliver(session, packet.UserID, packet.Type, packet.Body);
                        break;
                    case PacketKind.BlobFragment:
                    case PacketKind.BlobLastFragment:
                        byte[] blob = session.AddFragment(packet);
                        if (blob != null)
                        {
                            Deliver(session, packet.UserID, packet.Type, blob);
                        }
                        break;
                    case PacketKind.File:
                        RelayFile(session, packet);
                        break;
                    case PacketKind.Query:
                        MsgArgus args = Process(session.UserID, SourceTypeEnum.UserQuery, packet.Type, packet.Body);
                        session.Channel.Send(new Packet { Kind = PacketKind.QueryResult, ID = packet.ID, Body = args.ReturnInfo == null ? null : args.ReturnInfo.Serialize() });
                        break;
                }
            }
            catch (Exception ex)
            {
                Utlis.WriteLog("UTU服务器处理消息" + packet.Type + "出错", ex, true);
            }
        }

        /// <summary>
        /// A message without a target is the server's to handle; one with a target goes to that user
        /// when signed in, except a message-centre message, which the server keeps for that user.
        /// </summary>
        private void Deliver(ClientSession source, string destUserID, int type, byte[] info)
        {
            if (destUserID == null || type == (int)UTUMessageTypeEnum.CreateMessage)
            {
                Process(destUserID == null ? source.UserID : UserIDInfo.CreateUserID(destUserID), SourceTypeEnum.User, type, info);
                return;
            }
            ClientSession target;
            lock (_sessions)
            {
                _sessions.TryGetValue(UserIDInfo.CreateUserID(destUserID), out target);
            }
            if (target != null)
            {
                try
                {
                    target.Channel.Send(new Packet { Kind = PacketKind.Information, Type = type, UserID = source.UserID, Body = info });
                }
                catch (IOException)
                {
                    // The target's own connection thread notices the broken connection.
                }
            }
        }

        /// <summary>The signed-in users and their online states.</summary>
        public Dictionary<string, OnlineStateEnum> OnlineStates
        {
            get
            {
                lock (_sessions)
                {
                    return _sessions.Values.ToDictionary(session => session.UserID, session => session.OnlineState);
                }
            }
        }

        /// <summary>Sends to the user when signed in, as from fromUserID (null: the server); false when the user is not.</summary>
        public bool SendTo(string userID, int type, byte[] info, string fromUserID)
        {
            ClientSession target;
            lock (_sessions)
            {
                _sessions.TryGetValue(UserIDInfo.CreateUserID(userID), out target);
            }
            return target != null && SendTo(target, type, info, fromUserID);
        }

        private static bool SendTo(ClientSession target, int type, byte[] info, string fromUserID)
        {
            return Send(target, new Packet { Kind = PacketKind.Information, Type = type, UserID = fromUserID, Body = info });
        }

        /// <summary>A file transfer's packet goes on to the other side; when that is not signed in, the sender is told the transfer stops.</summary>
        private void RelayFile(ClientSession source, Packet packet)
        {
            ClientSession target;
            lock (_sessions)
            {
                _sessions.TryGetValue(UserIDInfo.CreateUserID(packet.UserID), out target);
            }
            if (target == null || !Send(target, new Packet { Kind = PacketKind.File, Type = packet.Type, Text = packet.Text, UserID = source.UserID, Body = packet.Body }))
            {
                Send(source, new Packet { Kind = PacketKind.File, Type = (int)FileOperation.Cancel, Text = packet.Text, UserID = packet.UserID });
            }
        }

        private static bool Send(ClientSession target, Packet packet)
        {
            try
            {
                target.Channel.Send(packet);
                return true;
            }
            catch (Exception ex) when (ex is IOException || ex is ObjectDisposedException)
            {
                // The user's connection is going; its own thread takes the user off.
                return false;
            }
        }

        /// <summary>A user's new state, told to every other signed-in user.</summary>
        public void ChangeState(string userID, OnlineStateEnum state)
        {
            ClientSession session;
            lock (_sessions)
            {
                _sessions.TryGetValue(userID, out session);
            }
            if (session != null)
            {
                OnlineStateEnum old = session.OnlineState;
                session.OnlineState = state;
                AnnounceState(userID, old, state);
            }
        }

        private void AnnounceState(string userID, OnlineStateEnum old, OnlineStateEnum state)
        {
            byte[] info = new UserOnlineStateContract { UserID = userID, OnlineState = state, OldOnlineState = old }.Serialize();
            foreach (string other in OnlineStates.Keys.Where(other => other != userID))
            {
                SendTo(other, (int)UserManagerMessageTypeEnum.FriendOnlineStateChange, info, null);
            }
        }

        private MsgArgus Process(string userID, SourceTypeEnum sourceType, int type, byte[] info)
        {
            MsgArgus args = new MsgArgus { MessageType = type, SourceType = sourceType, OriginalSourceID = userID, Info = info };
            UTUContractTuple<Type, UTUServerHandler> handler;
            if (_handlers.TryGetValue(type, out handler))
            {
                handler.Item2.Handle(this, args);
            }
            return args;
        }

        private class ClientSession
        {
            private readonly Dictionary<int, MemoryStream> _blobs = new Dictionary<int, MemoryStream>();

            public ClientSession(string userID, PacketChannel channel)
            {
                UserID = userID;
                Channel = channel;
            }

            public string UserID { get; private set; }
            public PacketChannel Channel { get; private set; }
            public OnlineStateEnum OnlineState { get; set; }

            /// <summary>The whole blob once its last fragment has come, else null.</summary>
            public byte[] AddFragment(Packet fragment)
            {
                MemoryStream blob;
                if (!_blobs.TryGetValue(fragment.ID, out blob))
                {
                    _blobs[fragment.ID] = blob = new MemoryStream();
                }
                blob.Write(fragment.Body, 0, fragment.Body.Length);
                if (fragment.Kind != PacketKind.BlobLastFragment)
                {
                    return null;
                }
                _blobs.Remove(fragment.ID);
                return blob.ToArray();
            }
        }
    }
}
