using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;
using UFIDA.SolroVan.CommonLib;
using UFIDA.SolroVan.CommonLib.Stategies;
using UFIDA.SolroVan.SearchAndDownSpLib;
using Xunit;

namespace SolroVan.Tests
{
    /// <summary>
    /// The patch program SolroVanMessager against the patch server stand-in: the toast's search, the
    /// patch list, the download and the records of downloaded patches.
    /// </summary>
    [Collection("PatchTool")]
    public class MessagerTests : IDisposable
    {
        private const string Portal = "KB-U8V12.0-0001-130301-DP";
        private const string Receivables = "CP-U8V12.0-0002-130415-AR";
        private readonly string _downloads = Path.Combine(Path.GetTempPath(), "spus-downloads-" + Guid.NewGuid().ToString("N"));

        public MessagerTests()
        {
            PatchTool.Reset();
            PatchTool.InstallU8();
            File.Delete(Path.Combine(ConfigFiles.FolderPath, "SpusSpInfo_temp.xml"));
            File.Delete(ConfigFiles.SpusDownList);
            // The subscription of a client of General ledger and Receivables, downloading into a folder of its own.
            PatchTool.Edit(ConfigFiles.SpusConfig, doc =>
            {
                XmlElement sub = (XmlElement)doc.SelectSingleNode("/configuration/csc/subscribinfo/sub");
                sub.SetAttribute("version", "12.000");
                sub.SetAttribute("module", "gl|ar");
                ((XmlElement)doc.SelectSingleNode("/configuration/csc/othersetting/localpath")).SetAttribute("value", _downloads);
            });
            // As Main sets them up at start.
            ShowMessage.strU8AppServer = "";
            Directory.CreateDirectory(_downloads);
        }

        public void Dispose()
        {
            if (Directory.Exists(_downloads))
                Directory.Delete(_downloads, true);
        }

        /// <summary>
        /// Points the patch tool at the server: its address and, as the U8 application server's Apache
        /// there, its port.
        /// </summary>
        private static void UseServer(int port)
        {
            PatchTool.Edit(ConfigFiles.SpusConfig, doc =>
            {
                ((XmlElement)doc.SelectSingleNode("/configuration/csc/netsetting/localsetting")).SetAttribute("css", "127.0.0.1:" + port);
                ((XmlElement)doc.SelectSingleNode("/configuration/ApacheSettings")).SetAttribute("port", port.ToString());
            });
            // The way to the server that worked last is kept for the process: it is found again.
            typeof(WebServerContext).GetField("_stategy", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        /// <summary>
        /// The toast's work in the state that Main gives it without arguments.
        /// </summary>
        private static ShowMessage Toast()
        {
            ShowMessage toast = new ShowMessage();
            typeof(ShowMessage).GetMethod("ExecuteOnState", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(toast, new object[] { 1, "", "", false });
            return toast;
        }

        private static string Message(ShowMessage toast)
        {
            return toast.Controls.Find("lblMessage", true)[0].Text;
        }

        private static string[] Names(string spList)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(spList);
            return doc.SelectNodes("/splist/spinfo/@spname").Cast<XmlNode>().Select(n => n.Value).ToArray();
        }

        [Fact]
        public void TheToastFindsTheNewPatchesOfTheSubscribedModulesOnly()
        {
            using (PatchServer server = new PatchServer())
            {
                UseServer(server.Port);
                ShowMessage toast = Toast();
                Assert.Equal("检测到您有新的补丁需要安装！", Message(toast));
                // The Sales patch is outside the subscription.
                Assert.Equal(new[] { Portal, Receivables }, Names(toast.SpInfoXml));

                // An installed patch (SPINFO) and a downloaded one (SpusSpInfo.xml) are not new.
                File.WriteAllText(ConfigFiles.SpusSpInfo, "<SpList><SpInfo spname=\"" + Receivables + "\" /></SpList>");
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Selsaro\WF\V8.700\SPINFO\" + Portal))
                    key.SetValue("", Portal);
                try
                {
                    Assert.Equal("搜索完毕，补丁服务器上没有找到您需要的补丁！", Message(Toast()));
                }
                finally
                {
                    Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Selsaro");
                }
            }
        }

        [Fact]
        public void TheToastTellsThatThePatchServerCannotBeReached()
        {
            UseServer(FreePort());
            ShowMessage toast = null;
            string failure = PatchTool.Answer(() => toast = Toast(), DialogResult.OK);
            Assert.StartsWith("访问服务端异常", failure);
            Assert.Equal("网络连接错误，无法进行补丁更新！", Message(toast));
        }

        [Fact]
        public void ACloudPatchOfTheListDownloadsAndIsRecordedWhileTheOthersNeedTheServicePeriod()
        {
            using (PatchServer server = new PatchServer())
            {
                UseServer(server.Port);
                ShowUpdateForm list = new ShowUpdateForm { SpInfoXml = Toast().SpInfoXml };
                list.ShowUpdateForm_Load(null, null);
                CheckedListBox patches = (CheckedListBox)list.Controls.Find("lstSpFileList", true)[0];
                Assert.Equal(new[] { Portal, Receivables }, patches.Items.Cast<object>().Select(i => i.ToString()));

                // No licence is read here: the portal patch can't be ticked; Receivables is a cloud module's.
                patches.SetItemChecked(0, true);
                patches.SetItemChecked(1, true);
                Assert.Equal(new[] { Receivables }, patches.CheckedItems.Cast<object>().Select(i => i.ToString()));

                // A filter by name sorts the list again and keeps the tick.
                list.Controls.Find("TextBoxkeyproblem", true)[0].Text = "U8V12.0";
                PatchTool.Click(list.Controls.Find("btnFilterBySpName", true)[0]);
                Assert.Equal(new[] { Receivables }, patches.CheckedItems.Cast<object>().Select(i => i.ToString()));

                string done = null;
                PatchTool.Catch<DownProgress>(() => PatchTool.Click(list.Controls.Find("btDownLoad", true)[0]), progress =>
                {
                    Control install = progress.Controls.Find("btFinishNotify", true)[0];
                    done = PatchTool.Answer(() =>
                    {
                        while (install.Text != "立即安装")
                            Application.DoEvents();
                    }, DialogResult.OK);
                });
                Assert.Equal("下载完成！", done);
                string file = Path.Combine(_downloads, Receivables + ".msi");
                Assert.Equal("Patch " + Receivables + ": a patch file of the patch server stand-in.\n", File.ReadAllText(file));
                XmlElement record = (XmlElement)PatchTool.Load(ConfigFiles.SpusSpInfo).SelectSingleNode("/SpList/SpInfo[@spname='" + Receivables + "']");
                Assert.Equal(file, record.GetAttribute("FileName"));
                // The list drops what was downloaded.
                Assert.Equal(new[] { Portal }, patches.Items.Cast<object>().Select(i => i.ToString()));
            }
        }

        [Fact]
        public void DownloadsAreRecordedWhenTheirFileIsThereAndReplaceOlderVersionsOfAPatch()
        {
            File.WriteAllText(ConfigFiles.SpusSpInfo, "<SpList><SpInfo spname=\"CP-U8V12.0-0005-130101-GL\" /><SpInfo spname=\"CP-U8V12.0-0009-130401-GL\" /><SpInfo spname=\"CP-U8V12.0-0001-130101-AR\" /><SpInfo spname=\"CP-U8V12.0-0006-130201-AA\" /></SpList>");
            PackDownloadInfo records = new PackDownloadInfo();
            records.SaveUnDownList("<splist><spinfo spname=\"CP-U8V12.0-0007-130301-GL\" /><spinfo spname=\"CP-U8V12.0-0008-130301-AA\" /></splist>");

            foreach (string name in new[] { "CP-U8V12.0-0007-130301-GL", "CP-U8V12.0-0008-130301-AA" })
            {
                Assert.True(records.AddSpinfo("<spinfo spname=\"" + name + "\" />", Path.Combine(_downloads, name + ".msi")));
                records.RemoveSpInfoFromDownList(name);
            }
            File.WriteAllText(Path.Combine(_downloads, "CP-U8V12.0-0007-130301-GL.msi"), "");
            // Pending downloads count as downloaded before they are saved.
            Assert.Contains("CP-U8V12.0-0008-130301-AA", records.GetDownloadSpList().Cast<string>());
            Assert.Empty(PatchTool.Load(ConfigFiles.SpusDownList).SelectNodes("/DownList/SpInfo"));

            Assert.True(records.SaveSpInfo());
            // The 0007 ledger patch replaces 0005 (lower sequence, older), not 0009 (higher, newer);
            // a patch without its file is not kept and leaves its older version (0006) in place.
            Assert.Equal(new[] { "CP-U8V12.0-0009-130401-GL", "CP-U8V12.0-0001-130101-AR", "CP-U8V12.0-0006-130201-AA", "CP-U8V12.0-0007-130301-GL" },
                records.GetDownloadSpList().Cast<string>());
            Assert.False(records.SaveSpInfo());
        }

        internal static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }

    /// <summary>
    /// The patch server stand-in (out/UfidaSpusInfo under its host) on a free port of 127.0.0.1
    /// while a test runs.
    /// </summary>
    internal sealed class PatchServer : IDisposable
    {
        private readonly Process _process;

        public PatchServer()
        {
            Port = MessagerTests.FreePort();
            string host = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "UfidaSpusInfo", "bin", "U8ApplicationHost.exe");
            _process = Process.Start(new ProcessStartInfo("mono", "\"" + host + "\" " + Port)
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            });
            if (_process.StandardOutput.ReadLine() == null)
                throw new InvalidOperationException("The patch server did not start.");
        }

        public int Port { get; private set; }

        public void Dispose()
        {
            _process.StandardInput.WriteLine();
            if (!_process.WaitForExit(10000))
                _process.Kill();
        }
    }
}
