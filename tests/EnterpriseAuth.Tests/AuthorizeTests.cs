using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Configuration;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.Services;
using ServiceDesktop;
using ServiceDesktop.EnterpriseAuth.Interface;
using ServiceDesktop.EnterpriseAuth.Interface.Constants;
using ServiceDesktop.EnterpriseAuth.Interface.Services;
using ServiceDesktop.EnterpriseAuth.ServiceProxies.DogInfoService;
using ServiceDesktop.EnterpriseAuth.Services;
using ServiceDesktop.Infrastructure.Interface.Services;
using ServiceDesktop.Infrastructure.Library.Services;
using Xunit;

namespace EnterpriseAuth.Tests
{
    /// <summary>
    /// The licence read as the desktop starts it: the EnterpriseAuth module loaded into a root
    /// WorkItem that holds the shell's services, reading from the U8 application server's dongle
    /// service (030), which has no dongle here.
    /// </summary>
    public class AuthorizeTests
    {
        [Fact]
        public void DongleServiceAnswersEmptyAndTheStartReadGivesReadEmptyLicence()
        {
            using (U8ApplicationServer server = new U8ApplicationServer())
            {
                DogInfoService proxy = new DogInfoService { Url = "http://" + server.Address + "/U8Application/DogInfoService.asmx" };
                // With no dongle, the service answers the empty string rather than failing.
                Assert.Equal("", proxy.GetDogInfo());

                // The server answers at the configured address itself (IIS), not at the Apache port;
                // the shared strategy takes a new value only once it has one.
                IReservedWebServerService webServer = new ReservedWebServerService();
                Assert.NotNull(webServer.Stategy);
                // A fresh ReservedWebServerService already has a strategy. Replacing it with
                // IISStategy makes the service address the server's own address.
                webServer.Stategy = new IISStategy();
                using (AuthShell shell = AuthShell.Start(server.Address))
                {
                    // Authorized is set only when GotServiceProviderInfo is published. A false
                    // result after 60 s means the startup read never published.
                    Assert.True(shell.Authorized.Wait(60000));
                    IEnterpriseAuthService auth = shell.Root.Services.Get<IEnterpriseAuthService>();
                    Assert.Equal(ReadDogError.ReadEmptyLicence, auth.ReadDogError);
                    Assert.Null(auth.ProductData);
                }
            }
        }

        [Fact]
        public void AuthorizeWithNoServerConfiguredGivesAppServerNoConfig()
        {
            using (AuthShell shell = AuthShell.Start(""))
            {
                IEnterpriseAuthService auth = shell.Root.Services.Get<IEnterpriseAuthService>();
                // The configured server is the empty string here, so Authorize has no address to
                // read from.
                auth.Authorize(UserConfig.U8AppServer);

                Assert.True(shell.Authorized.Wait(30000));
                Assert.Equal(ReadDogError.AppServerNoConfig, auth.ReadDogError);
                Assert.Null(auth.ProductData);
                Assert.Null(auth.ServiceProviderInfo);
            }
        }

        [Fact]
        public void DongleReplyWithoutDogIdIsAnEmptyLicence()
        {
            // DOGID is present but empty, which must count as an empty licence, not as a reply
            // that cannot be parsed.
            using (DongleReply reply = new DongleReply("BARCODE=B1;CUSTOMER=测试企业==S1;DOGID=;"))
                Assert.Throws<ReadEmptyLicenceException>(() => new GetDogInfoService().GetDogInfoPrivate(reply.Address));
        }
    }

    public class ServiceValidPeriodTests
    {
        [Fact]
        public void ServicePeriodThatCannotBeReadIsNotValid()
        {
            ServiceValidPeriodService service = new ServiceValidPeriodService { ServerDateService = new ServerDateService() };
            ProductData product = new ProductData { ServiceCode = "S1", USBKey = "D1" };
            // This port was free a moment ago, so nothing listens there. It stands for both
            // addresses given below.
            string nowhere = "127.0.0.1:" + U8ApplicationServer.FreePort();

            // Online: drasaNix (iSDLocalURL.xml) does not answer here; offline: no patch server.
            Assert.NotEqual(ServiceValidPeriodState.Success, service.IsOkServiceValidPeriod(product));
            Assert.NotEqual(ServiceValidPeriodState.Success, service.GetLocalSpsPeriod(product.ServiceCode, nowhere, nowhere));
        }
    }

    /// <summary>
    /// The desktop's start as far as the licence goes: the services that ShellApplication adds,
    /// the EnterpriseAuth module as StartupModules.txt names it, and the given U8 application
    /// server in the user settings (put back afterwards).
    /// </summary>
    internal sealed class AuthShell : CabApplication<WorkItem>, IDisposable
    {
        /// <summary>Set when the authorization thread has published its last result.</summary>
        public readonly ManualResetEventSlim Authorized = new ManualResetEventSlim();
        private string _savedServer;

        public WorkItem Root { get { return RootWorkItem; } }

        public static AuthShell Start(string u8AppServer)
        {
            // The current setting is saved before being overwritten; Dispose puts it back.
            AuthShell shell = new AuthShell { _savedServer = UserConfig.U8AppServer };
            UserConfig.U8AppServer = u8AppServer;
            shell.Run();
            return shell;
        }

        protected override void AddServices()
        {
            RootWorkItem.Services.AddNew<ReservedWebServerService, IReservedWebServerService>();
            RootWorkItem.Services.AddNew<ServerDateService, IServerDateService>();
            RootWorkItem.Services.Add<IModuleEnumerator>(new StartupModules());
            // ThreadOption.Publisher runs the handler on the publishing thread, so no message loop
            // is needed for Authorized to be set.
            RootWorkItem.EventTopics[EventTopicNames.GotServiceProviderInfo].AddSubscription(this, "OnGotServiceProviderInfo", RootWorkItem, ThreadOption.Publisher);
        }

        public void OnGotServiceProviderInfo(object sender, ServiceProviderInfoEventArgs e)
        {
            Authorized.Set();
        }

        /// <summary>
        /// Left empty so that Run opens no shell form and returns after services and modules are
        /// loaded.
        /// </summary>
        protected override void Start()
        {
        }

        public void Dispose()
        {
            UserConfig.U8AppServer = _savedServer;
        }

        private class StartupModules : IModuleEnumerator
        {
            public IModuleInfo[] EnumerateModules()
            {
                // Only the EnterpriseAuth module is loaded, so nothing else publishes on the root
                // WorkItem.
                return new IModuleInfo[] { new ModuleInfo("ServiceDesktop.EnterpriseAuth.dll") };
            }
        }
    }

    /// <summary>
    /// The U8 application's web folder (out/U8Application) served by its host on a free port of
    /// 127.0.0.1 while the test runs.
    /// </summary>
    internal sealed class U8ApplicationServer : IDisposable
    {
        private readonly Process _process;

        public U8ApplicationServer()
        {
            int port = FreePort();
            string host = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "U8Application", "bin", "U8ApplicationHost.exe");
            // The port is passed as an argument. Input is redirected so that Dispose can ask the
            // host to stop; output is redirected so that readiness can be awaited.
            _process = Process.Start(new ProcessStartInfo("mono", "\"" + host + "\" " + port)
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            });
            // The host writes its first line once it listens.
            if (_process.StandardOutput.ReadLine() == null)
                throw new InvalidOperationException("The U8 application host did not start.");
            // The address is set only after the host has reported that it listens.
            Address = "127.0.0.1:" + port;
        }

        public string Address { get; private set; }

        /// <summary>
        /// The port is released before it is returned, so it is free at that moment but not
        /// reserved.
        /// </summary>
        internal static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            // A line on the host's input asks it to stop. It is killed if it has not exited after
            // 10 s.
            _process.StandardInput.WriteLine();
            if (!_process.WaitForExit(10000))
                _process.Kill();
        }
    }

    /// <summary>
    /// A dongle service that gives one fixed reply, as a dongle service with that dongle would:
    /// one HTTP exchange on a free port of 127.0.0.1.
    /// </summary>
    internal sealed class DongleReply : IDisposable
    {
        private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);

        public DongleReply(string dogInfo)
        {
            _listener.Start();
            Address = "127.0.0.1:" + ((IPEndPoint)_listener.LocalEndpoint).Port;
            // dogInfo is inserted without escaping, so it must already be valid element text.
            byte[] body = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
                + "<GetDogInfoResponse xmlns=\"http://tempuri.org/\"><GetDogInfoResult>" + dogInfo + "</GetDogInfoResult></GetDogInfoResponse></soap:Body></soap:Envelope>");
            new Thread(() =>
            {
                // Only one connection is accepted, so the address serves a single exchange.
                using (TcpClient client = _listener.AcceptTcpClient())
                using (NetworkStream stream = client.GetStream())
                {
                    int length = 0;
                    string line;
                    // Headers are read up to the empty line. A client that sent "Expect:
                    // 100-continue" sends its body only after the 100 reply.
                    while ((line = ReadLine(stream)).Length > 0)
                    {
                        if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
                            length = int.Parse(line.Substring(15).Trim());
                        else if (line.Equals("Expect: 100-continue", StringComparison.OrdinalIgnoreCase))
                            Write(stream, Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n"));
                    }
                    // The request body is read and discarded so that the client finishes sending
                    // before the reply.
                    for (int read = 0; read < length; read++)
                        stream.ReadByte();
                    // Content-Length counts UTF-8 bytes, not characters: "测试企业" is 4 characters
                    // but 12 bytes.
                    Write(stream, Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: text/xml; charset=utf-8\r\nContent-Length: "
                        + body.Length + "\r\nConnection: close\r\n\r\n"));
                    Write(stream, body);
                }
            }) { IsBackground = true }.Start();
        }

        public string Address { get; private set; }

        private static string ReadLine(NetworkStream stream)
        {
            StringBuilder line = new StringBuilder();
            int c;
            // Each byte becomes one char and CR is dropped. End of stream also ends the line, so a
            // closed connection yields "" and ends the header loop.
            while ((c = stream.ReadByte()) >= 0 && c != '\n')
                if (c != '\r') line.Append((char)c);
            return line.ToString();
        }

        private static void Write(NetworkStream stream, byte[] bytes)
        {
            stream.Write(bytes, 0, bytes.Length);
        }

        public void Dispose()
        {
            _listener.Stop();
        }
    }
}
