// Stand-in for ESPlus (with the ESFramework namespaces it carries), the commercial messaging
// framework that the chat client's ClientEngineBase (038) and its UI (040) use. Only the members
// that they call are here, written from those calls. RapidPassiveEngine is a real TCP client of the
// chat server stand-in (stubs/UTUServer): it logs on with user, password and system token, sends
// typed messages to the server or, relayed by it, to other users, runs queries with a response
// timeout, sends blobs in fragments, sends files to other users in fragments once they accept them,
// sends heartbeats, and on a lost connection raises ConnectionInterrupted and logs on again by
// itself. Direct (P2P) channels are not built: every message and file goes through the server.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using ESBasic;
using ESBasic.Loggers;
using ESFramework;
using ESFramework.Passive;
using ESPlus.Application.Basic;
using ESPlus.Application.Basic.Passive;
using ESPlus.Application.CustomizeInfo;
using ESPlus.Application.CustomizeInfo.Passive;
using ESPlus.Application.FileTransfering.Passive;
using ESPlus.FileTransceiver;

[assembly: InternalsVisibleTo("UTUServer")]

namespace ESFramework
{
    public enum LogonResult
    {
        Succeed,
        Failed
    }

    public enum ActionTypeOnChannelIsBusy
    {
        Continue
    }
}

namespace ESFramework.Passive
{
    public enum ActionTypeOnNoP2PChannel
    {
        TransferByServer
    }
}

namespace ESPlus
{
    public static class GlobalUtil
    {
        internal static int MaxLengthOfMessage = 1024 * 1024;
        internal static int MaxLengthOfUserID = 64;

        public static void SetMaxLengthOfMessage(int length)
        {
            MaxLengthOfMessage = length;
        }

        public static void SetMaxLengthOfUserID(int length)
        {
            MaxLengthOfUserID = length;
        }
    }

    internal enum PacketKind : byte
    {
        Logon = 1,
        LogonResult,
        Information,
        Query,
        QueryResult,
        BlobFragment,
        BlobLastFragment,
        HeartBeat,
        File
    }

    /// <summary>What a File packet carries: its Text is the transfer's ID.</summary>
    internal enum FileOperation
    {
        /// <summary>A file offered; the body is its size, a line break and its name.</summary>
        Offer = 1,
        Accept,
        Data,
        End,
        /// <summary>Declined or stopped by the side that sends it (or by the server, when the other side is not signed in).</summary>
        Cancel
    }

    /// <summary>
    /// One frame on the wire: kind, message type, call or blob id, a user id (the target when a
    /// client sends, the source when the server delivers), a text and a body.
    /// </summary>
    internal class Packet
    {
        public PacketKind Kind;
        public int Type;
        public int ID;
        public string UserID;
        public string Text;
        public byte[] Body;

        public byte[] ToBytes()
        {
            using (MemoryStream stream = new MemoryStream())
            using (BinaryWriter writer = new BinaryWriter(stream, Encoding.UTF8))
            {
                writer.Write((byte)Kind);
                writer.Write(Type);
                writer.Write(ID);
                writer.Write(UserID ?? string.Empty);
                writer.Write(Text ?? string.Empty);
                writer.Write(Body == null ? -1 : Body.Length);
                if (Body != null)
                {
                    writer.Write(Body);
                }
                writer.Flush();
                return stream.ToArray();
            }
        }

        public static Packet ReadFrom(BinaryReader reader)
        {
            Packet packet = new Packet { Kind = (PacketKind)reader.ReadByte(), Type = reader.ReadInt32(), ID = reader.ReadInt32() };
            packet.UserID = reader.ReadString();
            packet.Text = reader.ReadString();
            packet.UserID = packet.UserID.Length == 0 ? null : packet.UserID;
            packet.Text = packet.Text.Length == 0 ? null : packet.Text;
            int length = reader.ReadInt32();
            packet.Body = length < 0 ? null : reader.ReadBytes(length);
            return packet;
        }
    }

    /// <summary>Packets over one TCP connection; sends from several threads go out whole, one at a time.</summary>
    internal class PacketChannel
    {
        private readonly TcpClient _client;
        private readonly NetworkStream _stream;
        private readonly BinaryReader _reader;
        private readonly object _sendLock = new object();

        public PacketChannel(TcpClient client)
        {
            _client = client;
            _client.NoDelay = true;
            _stream = client.GetStream();
            _reader = new BinaryReader(_stream, Encoding.UTF8);
        }

        public int ReceiveTimeout
        {
            set { _client.ReceiveTimeout = value; }
        }

        public void Send(Packet packet)
        {
            byte[] bytes = packet.ToBytes();
            lock (_sendLock)
            {
                _stream.Write(bytes, 0, bytes.Length);
            }
        }

        /// <summary>The next packet; null once the connection is closed, broken or silent past the receive timeout.</summary>
        public Packet Receive()
        {
            try
            {
                return Packet.ReadFrom(_reader);
            }
            catch (IOException)
            {
                return null;
            }
            catch (ObjectDisposedException)
            {
                return null;
            }
        }

        public void Close()
        {
            _client.Close();
        }
    }
}

namespace ESPlus.Application.Basic
{
    public class LogonResponse
    {
        public LogonResponse(LogonResult logonResult, string failureCause)
        {
            LogonResult = logonResult;
            FailureCause = failureCause;
        }

        public LogonResult LogonResult { get; private set; }

        /// <summary>The text that the server answered the logon with, whether it succeeded or not.</summary>
        public string FailureCause { get; private set; }
    }
}

namespace ESPlus.Application.Basic.Passive
{
    public interface IBasicOutter
    {
    }
}

namespace ESPlus.Application.CustomizeInfo
{
    /// <summary>Receives the messages that the server delivers to this client, one at a time, in order of arrival.</summary>
    public interface ICustomizeHandler
    {
        /// <param name="sourceUserID">the sending user; null for a message from the server itself</param>
        void HandleInformation(string sourceUserID, int informationType, byte[] info);
    }
}

namespace ESPlus.Application.CustomizeInfo.Passive
{
    public interface ICustomizeOutter
    {
        /// <summary>To the server.</summary>
        void Send(int informationType, byte[] info);

        /// <summary>In fragments of fragmentSize bytes, which the server joins; to the server when destUserID is null.</summary>
        void SendBlob(string destUserID, int informationType, byte[] blobInfo, int fragmentSize);

        void SendByP2PChannel(string destUserID, int informationType, byte[] info, ActionTypeOnNoP2PChannel actionTypeOnNoP2PChannel, bool post, ActionTypeOnChannelIsBusy actionTypeOnChannelIsBusy);

        /// <summary>To another user, relayed by the server.</summary>
        void TransferByServer(string destUserID, int informationType, byte[] info);

        /// <summary>The server's answer; TimeoutException when none comes within WaitResponseTimeoutInSecs.</summary>
        byte[] Query(int informationType, byte[] info);
    }
}

namespace ESPlus.Application.FileTransfering.Passive
{
    /// <summary>
    /// Files to and from other users, relayed by the server in fragments. The events come on the
    /// engine's threads.
    /// </summary>
    public interface IFileOutter
    {
        /// <summary>Another user offers a file; BeginReceiveFile accepts it, CancelTransfering declines it.</summary>
        event CbGeneric<TransferingProject> FileRequestReceived;

        /// <summary>More of a file was sent or received (TransmittedSize).</summary>
        event CbGeneric<TransferingProject> FileTransProgress;

        event CbGeneric<TransferingProject> FileTransCompleted;

        /// <summary>A transfer ended unfinished: declined or stopped here (false) or by the other side (true).</summary>
        event CbGeneric<TransferingProject, bool> FileTransDisruptted;

        /// <summary>Offers the file to the user; it is sent once they accept.</summary>
        TransferingProject BeginSendFile(string accepterID, string filePath);

        /// <summary>Accepts an offered file, written to savePath.</summary>
        void BeginReceiveFile(string projectID, string savePath);

        /// <summary>Declines an offered file, or stops a transfer on either side; the other side is told.</summary>
        void CancelTransfering(string projectID);
    }
}

namespace ESPlus.FileTransceiver
{
    public class TransferingProject
    {
        public string ProjectID { get; set; }
        public string ProjectName { get; set; }
        public ulong TotalSize { get; set; }
        public bool IsSender { get; set; }
        public bool IsFolder { get; set; }
        /// <summary>Accepted and under way; it stays as it was when the transfer is disrupted.</summary>
        public bool IsTransfering { get; set; }
        /// <summary>The sender's file, or where the receiver saves it.</summary>
        public string LocalSavePath { get; set; }
        /// <summary>The other side.</summary>
        public string DestUserID { get; set; }
        public ulong TransmittedSize { get; set; }
    }
}

namespace ESPlus.Rapid
{
    public class ServerEndPoint
    {
        public ServerEndPoint(string ipAddress, int port)
        {
            IPAddress = ipAddress;
            Port = port;
        }

        public string IPAddress { get; private set; }
        public int Port { get; private set; }
    }

    /// <summary>No direct channels are built here, so none ever exists and every message is relayed by the server.</summary>
    public class P2PController
    {
        public bool IsP2PChannelExist(string destUserID)
        {
            return false;
        }

        public void P2PConnectAsyn(string destUserID)
        {
        }
    }

    public class RapidPassiveEngine
    {
        private readonly object _sync = new object();
        private readonly Dictionary<int, TaskCompletionSource<byte[]>> _pendingQueries = new Dictionary<int, TaskCompletionSource<byte[]>>();
        private readonly Queue<Packet> _inbox = new Queue<Packet>();
        private bool _delivering;
        private PacketChannel _channel;
        private Timer _heartBeatTimer;
        private ICustomizeHandler _customizeHandler;
        private readonly FileOutterImpl _fileOutter;
        private string _password;
        private int _lastID;
        // Each Initialize and Close starts a new session; work of an older session stops when it sees this change.
        private int _session;

        public RapidPassiveEngine()
        {
            CustomizeOutter = new CustomizeOutterImpl(this);
            _fileOutter = new FileOutterImpl(this);
            P2PController = new P2PController();
            HeartBeatSpanInSecs = 10;
            WaitResponseTimeoutInSecs = 30;
        }

        public event CbGeneric ConnectionInterrupted;
        public event CbGeneric ConnectionRebuildStart;
        public event CbGeneric<LogonResponse> RelogonCompleted;

        public IAgileLogger Logger { private get; set; }
        public int HeartBeatSpanInSecs { get; set; }
        public int WaitResponseTimeoutInSecs { get; set; }
        public string SystemToken { get; set; }
        public bool Connected { get; private set; }
        public string CurrentUserID { get; private set; }
        public ServerEndPoint ServerAddress { get; private set; }
        public P2PController P2PController { get; private set; }
        public ICustomizeOutter CustomizeOutter { get; private set; }

        public IFileOutter FileOutter
        {
            get { return _fileOutter; }
        }

        /// <summary>Basic services are not part of this stand-in.</summary>
        public IBasicOutter BasicOutter
        {
            get { return null; }
        }

        /// <summary>
        /// Connects and logs on; a connection that is already open is closed first. Throws
        /// SocketException when the server can't be reached or doesn't answer in time.
        /// </summary>
        public LogonResponse Initialize(string userID, string logonPassword, string serverIP, int serverPort, ICustomizeHandler customizeHandler)
        {
            if (userID.Length > GlobalUtil.MaxLengthOfUserID)
            {
                throw new ArgumentException("The user ID is longer than " + GlobalUtil.MaxLengthOfUserID + " characters.", "userID");
            }
            Close();
            CurrentUserID = userID;
            _password = logonPassword;
            _customizeHandler = customizeHandler;
            ServerAddress = new ServerEndPoint(serverIP, serverPort);
            return Logon(_session);
        }

        public void Close()
        {
            PacketChannel channel;
            lock (_sync)
            {
                _session++;
                Connected = false;
                channel = _channel;
                _channel = null;
                if (_heartBeatTimer != null)
                {
                    _heartBeatTimer.Dispose();
                    _heartBeatTimer = null;
                }
            }
            if (channel != null)
            {
                channel.Close();
            }
        }

        private LogonResponse Logon(int session)
        {
            TcpClient client = new TcpClient();
            client.Connect(ServerAddress.IPAddress, ServerAddress.Port);
            PacketChannel channel = new PacketChannel(client);
            channel.ReceiveTimeout = WaitResponseTimeoutInSecs * 1000;
            // The logon carries the heartbeat span, so that the server can drop a client that went silent.
            channel.Send(new Packet
            {
                Kind = PacketKind.Logon,
                ID = HeartBeatSpanInSecs,
                UserID = CurrentUserID,
                Text = _password,
                Body = SystemToken == null ? null : Encoding.UTF8.GetBytes(SystemToken)
            });
            Packet answer = channel.Receive();
            if (answer == null || answer.Kind != PacketKind.LogonResult)
            {
                channel.Close();
                throw new SocketException((int)SocketError.TimedOut);
            }
            LogonResponse response = new LogonResponse((LogonResult)answer.Type, answer.Text);
            lock (_sync)
            {
                if (response.LogonResult != LogonResult.Succeed || session != _session)
                {
                    channel.Close();
                    return response;
                }
                channel.ReceiveTimeout = 0;
                _channel = channel;
                Connected = true;
                int span = HeartBeatSpanInSecs * 1000;
                _heartBeatTimer = new Timer(state => SendHeartBeat(channel), null, span, span);
            }
            new Thread(() => ReceiveLoop(channel, session)) { IsBackground = true }.Start();
            return response;
        }

        private void SendHeartBeat(PacketChannel channel)
        {
            try
            {
                channel.Send(new Packet { Kind = PacketKind.HeartBeat });
            }
            catch (Exception)
            {
                // A broken connection is noticed by the receive loop.
            }
        }

        private void ReceiveLoop(PacketChannel channel, int session)
        {
            Packet packet;
            while ((packet = channel.Receive()) != null)
            {
                if (packet.Kind == PacketKind.QueryResult)
                {
                    TaskCompletionSource<byte[]> pending;
                    lock (_pendingQueries)
                    {
                        if (_pendingQueries.TryGetValue(packet.ID, out pending))
                        {
                            _pendingQueries.Remove(packet.ID);
                        }
                    }
                    if (pending != null)
                    {
                        pending.TrySetResult(packet.Body);
                    }
                }
                else if (packet.Kind == PacketKind.Information)
                {
                    Deliver(packet);
                }
                else if (packet.Kind == PacketKind.File)
                {
                    _fileOutter.Handle(packet);
                }
            }
            lock (_pendingQueries)
            {
                foreach (TaskCompletionSource<byte[]> pending in _pendingQueries.Values)
                {
                    pending.TrySetException(new IOException("The connection to the server was lost."));
                }
                _pendingQueries.Clear();
            }
            lock (_sync)
            {
                if (session != _session)
                {
                    return;
                }
                Connected = false;
                _channel = null;
                _heartBeatTimer.Dispose();
                _heartBeatTimer = null;
            }
            channel.Close();
            // What came before the drop is handled before the drop is told: a notice to sign out closes the engine.
            lock (_inbox)
            {
                while (_delivering)
                {
                    Monitor.Wait(_inbox);
                }
            }
            if (session != _session)
            {
                return;
            }
            if (ConnectionInterrupted != null)
            {
                ConnectionInterrupted();
            }
            Rebuild(session);
        }

        /// <summary>Tries to log on again once a second until it gets an answer or the engine is closed.</summary>
        private void Rebuild(int session)
        {
            if (ConnectionRebuildStart != null)
            {
                ConnectionRebuildStart();
            }
            while (session == _session)
            {
                try
                {
                    LogonResponse response = Logon(session);
                    if (session == _session && RelogonCompleted != null)
                    {
                        RelogonCompleted(response);
                    }
                    return;
                }
                catch (Exception ex)
                {
                    if (Logger != null)
                    {
                        Logger.LogSimple(ex, "RapidPassiveEngine.Rebuild", ErrorLevel.Standard);
                    }
                    Thread.Sleep(1000);
                }
            }
        }

        /// <summary>Hands received messages to the handler on a worker thread, one after another.</summary>
        private void Deliver(Packet packet)
        {
            lock (_inbox)
            {
                _inbox.Enqueue(packet);
                if (_delivering)
                {
                    return;
                }
                _delivering = true;
            }
            ThreadPool.QueueUserWorkItem(state =>
            {
                while (true)
                {
                    Packet next;
                    lock (_inbox)
                    {
                        if (_inbox.Count == 0)
                        {
                            _delivering = false;
                            Monitor.PulseAll(_inbox);
                            return;
                        }
                        next = _inbox.Dequeue();
                    }
                    try
                    {
                        if (_customizeHandler != null)
                        {
                            _customizeHandler.HandleInformation(next.UserID, next.Type, next.Body);
                        }
                    }
                    catch (Exception ex)
                    {
                        if (Logger != null)
                        {
                            Logger.Log(ex, "RapidPassiveEngine.Deliver", ErrorLevel.Standard);
                        }
                    }
                }
            });
        }

        private PacketChannel Channel
        {
            get
            {
                PacketChannel channel = _channel;
                if (channel == null)
                {
                    throw new InvalidOperationException("The engine is not connected to the server.");
                }
                return channel;
            }
        }

        private static void CheckLength(byte[] info)
        {
            if (info != null && info.Length > GlobalUtil.MaxLengthOfMessage)
            {
                throw new ArgumentException("The message is longer than " + GlobalUtil.MaxLengthOfMessage + " bytes; send it as a blob.", "info");
            }
        }

        private void Post(string destUserID, int informationType, byte[] info)
        {
            CheckLength(info);
            Channel.Send(new Packet { Kind = PacketKind.Information, Type = informationType, UserID = destUserID, Body = info });
        }

        private byte[] Query(int informationType, byte[] info)
        {
            CheckLength(info);
            PacketChannel channel = Channel;
            int id = Interlocked.Increment(ref _lastID);
            TaskCompletionSource<byte[]> pending = new TaskCompletionSource<byte[]>();
            lock (_pendingQueries)
            {
                _pendingQueries[id] = pending;
            }
            channel.Send(new Packet { Kind = PacketKind.Query, ID = id, Type = informationType, Body = info });
            try
            {
                if (!pending.Task.Wait(WaitResponseTimeoutInSecs * 1000))
                {
                    throw new TimeoutException("The server did not answer query " + informationType + " in time.");
                }
            }
            catch (AggregateException ex)
            {
                throw ex.InnerException;
            }
            finally
            {
                lock (_pendingQueries)
                {
                    _pendingQueries.Remove(id);
                }
            }
            return pending.Task.Result;
        }

        private void SendBlob(string destUserID, int informationType, byte[] blobInfo, int fragmentSize)
        {
            PacketChannel channel = Channel;
            int id = Interlocked.Increment(ref _lastID);
            for (int offset = 0; ; offset += fragmentSize)
            {
                int length = Math.Min(fragmentSize, blobInfo.Length - offset);
                byte[] fragment = new byte[length];
                Buffer.BlockCopy(blobInfo, offset, fragment, 0, length);
                bool last = offset + length >= blobInfo.Length;
                channel.Send(new Packet
                {
                    Kind = last ? PacketKind.BlobLastFragment : PacketKind.BlobFragment,
                    ID = id,
                    Type = informationType,
                    UserID = destUserID,
                    Body = fragment
                });
                if (last)
                {
                    return;
                }
            }
        }

        private class CustomizeOutterImpl : ICustomizeOutter
        {
            private readonly RapidPassiveEngine _engine;

            public CustomizeOutterImpl(RapidPassiveEngine engine)
            {
                _engine = engine;
            }

            public void Send(int informationType, byte[] info)
            {
                _engine.Post(null, informationType, info);
            }

            public void SendBlob(string destUserID, int informationType, byte[] blobInfo, int fragmentSize)
            {
                _engine.SendBlob(destUserID, informationType, blobInfo, fragmentSize);
            }

            public void SendByP2PChannel(string destUserID, int informationType, byte[] info, ActionTypeOnNoP2PChannel actionTypeOnNoP2PChannel, bool post, ActionTypeOnChannelIsBusy actionTypeOnChannelIsBusy)
            {
                // There is never a direct channel here, so the message takes the way given for that case.
                if (actionTypeOnNoP2PChannel == ActionTypeOnNoP2PChannel.TransferByServer)
                {
                    _engine.Post(destUserID, informationType, info);
                }
            }

            public void TransferByServer(string destUserID, int informationType, byte[] info)
            {
                _engine.Post(destUserID, informationType, info);
            }

            public byte[] Query(int informationType, byte[] info)
            {
                return _engine.Query(informationType, info);
            }
        }

        /// <summary>
        /// The sender offers the file; once the receiver accepts, a worker thread sends it in
        /// fragments and then its end, and the receiver writes them to the path it chose.
        /// </summary>
        private class FileOutterImpl : IFileOutter
        {
            private const int FragmentSize = 16 * 1024;
            private readonly RapidPassiveEngine _engine;
            private readonly Dictionary<string, TransferingProject> _projects = new Dictionary<string, TransferingProject>();
            private readonly Dictionary<string, FileStream> _received = new Dictionary<string, FileStream>();

            public FileOutterImpl(RapidPassiveEngine engine)
            {
                _engine = engine;
            }

            public event CbGeneric<TransferingProject> FileRequestReceived;
            public event CbGeneric<TransferingProject> FileTransProgress;
            public event CbGeneric<TransferingProject> FileTransCompleted;
            public event CbGeneric<TransferingProject, bool> FileTransDisruptted;

            public TransferingProject BeginSendFile(string accepterID, string filePath)
            {
                FileInfo file = new FileInfo(filePath);
                TransferingProject project = new TransferingProject { ProjectID = Guid.NewGuid().ToString("N"), ProjectName = file.Name, TotalSize = (ulong)file.Length, IsSender = true, LocalSavePath = file.FullName, DestUserID = accepterID };
                lock (_projects)
                {
                    _projects[project.ProjectID] = project;
                }
                Send(project, FileOperation.Offer, Encoding.UTF8.GetBytes(file.Length + "\n" + file.Name));
                return project;
            }

            public void BeginReceiveFile(string projectID, string savePath)
            {
                TransferingProject project = Find(projectID);
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(savePath)));
                lock (_projects)
                {
                    _received[projectID] = new FileStream(savePath, FileMode.Create, FileAccess.Write);
                }
                project.LocalSavePath = savePath;
                project.IsTransfering = true;
                Send(project, FileOperation.Accept, null);
            }

            public void CancelTransfering(string projectID)
            {
                TransferingProject project = Find(projectID);
                if (project != null && Stop(project, false))
                {
                    try
                    {
                        Send(project, FileOperation.Cancel, null);
                    }
                    catch (InvalidOperationException)
                    {
                        // Offline: the other side's transfer ended with the connection.
                    }
                }
            }

            /// <summary>A File packet from the other side (on the receiving thread).</summary>
            public void Handle(Packet packet)
            {
                TransferingProject project = Find(packet.Text);
                switch ((FileOperation)packet.Type)
                {
                    case FileOperation.Offer:
                        string[] offer = Encoding.UTF8.GetString(packet.Body).Split(new[] { '\n' }, 2);
                        project = new TransferingProject { ProjectID = packet.Text, ProjectName = Path.GetFileName(offer[1]), TotalSize = ulong.Parse(offer[0]), DestUserID = packet.UserID };
                        lock (_projects)
                        {
                            _projects[project.ProjectID] = project;
                        }
                        Raise(FileRequestReceived, project);
                        break;
                    case FileOperation.Accept:
                        if (project != null)
                        {
                            project.IsTransfering = true;
                            new Thread(() => SendFile(project)) { IsBackground = true }.Start();
                        }
                        break;
                    case FileOperation.Data:
                        FileStream stream;
                        lock (_projects)
                        {
                            _received.TryGetValue(packet.Text, out stream);
                        }
                        if (stream != null)
                        {
                            stream.Write(packet.Body, 0, packet.Body.Length);
                            project.TransmittedSize += (ulong)packet.Body.Length;
                            Raise(FileTransProgress, project);
                        }
                        break;
                    case FileOperation.End:
                        if (project != null && Remove(project))
                        {
                            project.IsTransfering = false;
                            Raise(FileTransCompleted, project);
                        }
                        break;
                    case FileOperation.Cancel:
                        if (project != null)
                        {
                            Stop(project, true);
                        }
                        break;
                }
            }

            private void SendFile(TransferingProject project)
            {
                try
                {
                    using (FileStream file = File.OpenRead(project.LocalSavePath))
                    {
                        byte[] buffer = new byte[FragmentSize];
                        int length;
                        while (Find(project.ProjectID) != null && (length = file.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            byte[] fragment = new byte[length];
                            Buffer.BlockCopy(buffer, 0, fragment, 0, length);
                            Send(project, FileOperation.Data, fragment);
                            project.TransmittedSize += (ulong)length;
                            Raise(FileTransProgress, project);
                        }
                    }
                    if (Find(project.ProjectID) != null)
                    {
                        Send(project, FileOperation.End, null);
                        if (Remove(project))
                        {
                            project.IsTransfering = false;
                            Raise(FileTransCompleted, project);
                        }
                    }
                }
                catch (Exception ex) when (ex is IOException || ex is InvalidOperationException || ex is UnauthorizedAccessException)
                {
                    CancelTransfering(project.ProjectID);
                }
            }

            private void Send(TransferingProject project, FileOperation operation, byte[] body)
            {
                _engine.Channel.Send(new Packet { Kind = PacketKind.File, Type = (int)operation, Text = project.ProjectID, UserID = project.DestUserID, Body = body });
            }

            private TransferingProject Find(string projectID)
            {
                TransferingProject project;
                lock (_projects)
                {
                    _projects.TryGetValue(projectID ?? string.Empty, out project);
                }
                return project;
            }

            /// <summary>The transfer is over: its file closes. False when it was over already.</summary>
            private bool Remove(TransferingProject project)
            {
                FileStream stream;
                lock (_projects)
                {
                    if (!_projects.Remove(project.ProjectID))
                    {
                        return false;
                    }
                    if (_received.TryGetValue(project.ProjectID, out stream))
                    {
                        _received.Remove(project.ProjectID);
                    }
                }
                if (stream != null)
                {
                    stream.Dispose();
                }
                return true;
            }

            /// <summary>Ends an unfinished transfer; a file received in part is deleted.</summary>
            private bool Stop(TransferingProject project, bool byOtherSide)
            {
                bool partial;
                lock (_projects)
                {
                    partial = _received.ContainsKey(project.ProjectID);
                }
                if (!Remove(project))
                {
                    return false;
                }
                if (partial)
                {
                    File.Delete(project.LocalSavePath);
                }
                Raise(FileTransDisruptted, project, byOtherSide);
                return true;
            }

            private static void Raise(CbGeneric<TransferingProject> handler, TransferingProject project)
            {
                if (handler != null)
                {
                    handler(project);
                }
            }

            private static void Raise(CbGeneric<TransferingProject, bool> handler, TransferingProject project, bool byOtherSide)
            {
                if (handler != null)
                {
                    handler(project, byOtherSide);
                }
            }
        }
    }
}
