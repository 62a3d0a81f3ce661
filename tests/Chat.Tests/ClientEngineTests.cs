using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ESPlus.Application.CustomizeInfo;
using UFIDA.U8.ECE.UTU.Common;
using UFIDA.U8.ECE.UTU.Common.Client;
using UFIDA.U8.ECE.UTU.Common.Contracts;
using UFIDA.U8.ECE.UTU.Common.Contracts.ChatManager;
using UFIDA.U8.ECE.UTU.Common.Contracts.GroupManager;
using UFIDA.U8.ECE.UTU.Common.Contracts.UserManager;
using UFIDA.U8.ECE.UTU.Common.Contracts.UTUSystemMessage;
using UTUServer;
using Xunit;

namespace Chat.Tests
{
    /// <summary>The chat server stand-in on a free port of 127.0.0.1, for the tests of one class.</summary>
    public sealed class ServerFixture : IDisposable
    {
        public ServerFixture()
        {
            // Port 0 lets the system pick a free port. Tests read the real one back from
            // Server.Port.
            Server = Start(0);
        }

        public ChatServer Server { get; private set; }

        public static ChatServer Start(int port)
        {
            var server = new ChatServer(ServerData.Load(Utlis.GetFilePath("UTUServerData.xml")));
            server.Start(port);
            return server;
        }

        public void Dispose()
        {
            Server.Stop();
        }
    }

    /// <summary>A client engine as the chat program makes one: it logs on with itself as the message handler.</summary>
    public class ChatClient : ClientEngineBase, ICustomizeHandler
    {
        /// <summary>
        /// HandleInformation runs on the engine's receiving thread. The blocking collection hands
        /// messages over to the test thread, which waits on it.
        /// </summary>
        public readonly BlockingCollection<Tuple<string, int, byte[]>> Received = new BlockingCollection<Tuple<string, int, byte[]>>();

        public void HandleInformation(string sourceUserID, int informationType, byte[] info)
        {
            Received.Add(Tuple.Create(sourceUserID, informationType, info));
        }

        public LoginReturnInfoContract Logon(string userID, string password, int port)
        {
            // UTUInitialize takes only the host, so the fixture's random port has to be set as the
            // default port first.
            DefaultPort = port;
            return UTUInitialize(userID, password, "127.0.0.1", this);
        }

        public Tuple<string, int, byte[]> Next()
        {
            Tuple<string, int, byte[]> message;
            // The 15 s limit makes a lost message fail the test instead of hanging it.
            Assert.True(Received.TryTake(out message, 15000), "no message arrived");
            return message;
        }
    }

    public class ClientEngineTests : IClassFixture<ServerFixture>
    {
        private readonly int _port;

        public ClientEngineTests(ServerFixture fixture)
        {
            _port = fixture.Server.Port;
        }

        [Fact]
        public void EngineLogsOnToTheServerAndGetsItsInformation()
        {
            var client = new ChatClient();
            // The ID is lower-cased and given "@u8", so "ZhangSan" signs in as "zhangsan@u8".
            LoginReturnInfoContract result = client.Logon("ZhangSan", "123", _port);
            Assert.Equal(LoginResultEnum.Succeed, result.LoginResult);
            Assert.Equal(1001, result.ServerID);
            Assert.True(client.Connected);
            Assert.Equal("zhangsan@u8", client.CurrentUserID);
            client.Close();

            // A fresh engine that has not logged on can still ask a server for its information.
            UTUServerInfoContract info = new ChatClient().GetServerInfo("127.0.0.1", _port);
            Assert.Equal(1001, info.ServerID);
        }

        [Fact]
        public void WrongPasswordIsRefusedAndAMissingServerThrows()
        {
            var client = new ChatClient();
            LoginReturnInfoContract result = client.Logon("zhangsan", "wrong", _port);
            Assert.Equal(LoginResultEnum.Failed, result.LoginResult);
            Assert.False(string.IsNullOrEmpty(result.ErrorMsg));
            Assert.False(client.Connected);

            // A listener opened on port 0 and stopped at once gives a port nobody is listening on.
            // Logging on there throws instead of returning a Failed result.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int closedPort = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Assert.Throws<SocketException>(() => client.Logon("zhangsan", "123", closedPort));
        }

        [Fact]
        public void MessageSentByOneEngineArrivesAtTheOther()
        {
            var zhang = new ChatClient();
            var li = new ChatClient();
            zhang.Logon("zhangsan", "123", _port);
            li.Logon("lisi@U8", "123", _port);
            var message = new TextImageContact { Text = "你好", FromUserID = zhang.CurrentUserID, MsgID = 42 };

            // The recipient is written "LiSi@u8" and still arrives, so routing ignores case. Item2
            // carries the numeric message type: 101 here, 105 for the discussion message.
            zhang.Send((int)ChatMessageTypeEnum.OrdinaryMessage, message, "LiSi@u8");
            Tuple<string, int, byte[]> received = li.Next();
            Assert.Equal("zhangsan@u8", received.Item1);
            Assert.Equal(101, received.Item2);
            Assert.Equal("你好", ContractBase.GetInstance<TextImageContact>(received.Item3).Text);

            zhang.SendByServer((int)ChatMessageTypeEnum.DiscussMessage, message, "lisi@u8");
            Assert.Equal(105, li.Next().Item2);

            // Over MaxLengthOfMessage the payload goes as a blob in fragments and arrives whole.
            var big = new PublicGroupVersionContract { DeptData = new byte[UTUCommonConfig.MaxLengthOfMessage + 5000] };
            new Random(1).NextBytes(big.DeptData);
            zhang.Send(301, big, "lisi@u8");
            received = li.Next();
            Assert.Equal(big.DeptData, ContractBase.GetInstance<PublicGroupVersionContract>(received.Item3).DeptData);
            zhang.Close();
            li.Close();
        }

        [Fact]
        public void QueryIsAnsweredByTheServer()
        {
            var client = new ChatClient();
            client.Logon("lisi", "123", _port);
            var time = client.Query<UTUServerTimeContract>((int)UTUSystemMessageTypeEnum.GetServerTime, null);
            // Server and test run on the same machine, so their clocks should agree within a
            // minute.
            Assert.True(Math.Abs((time.ServerTime - DateTime.Now).TotalMinutes) < 1);
            // A query type that the server has no answer for gives null.
            Assert.Null(client.Query<UTUServerTimeContract>(9999, null));
            client.Close();
        }

        [Fact]
        public void LostConnectionIsReportedAndTheEngineLogsOnAgain()
        {
            // This test gets its own server, because stopping the class fixture's server would
            // break the other tests.
            ChatServer server = ServerFixture.Start(0);
            int port = server.Port;
            var client = new ChatClient();
            var interrupted = new ManualResetEventSlim();
            var relogon = new ManualResetEventSlim();
            client.ConnectionInterrupted += interrupted.Set;
            client.RelogonCompleted += response => relogon.Set();
            client.Logon("demo", "demo", port);

            server.Stop();
            Assert.True(interrupted.Wait(15000));
            Assert.False(client.Connected);
            // The server restarts on the same port, because the engine logs on again at the
            // address it used before.
            server = ServerFixture.Start(port);
            Assert.True(relogon.Wait(15000));
            Assert.True(client.Connected);
            client.Close();
            server.Stop();
        }
    }
}
