using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using BrariDor.Tools.DesktopUpdater;
using ServiceDesktop;
using ServiceDesktop.Controls;
using ServiceDesktop.Infrastructure;
using Xunit;

namespace Updater.Tests
{
    /// <summary>
    /// The update server is a folder reached through a file: URL, which the URL document that
    /// UrlConfig reads names as UpdateURL; the desktop's own list is the test folder's UpdateList.xml.
    /// </summary>
    public class UpdaterTests : IDisposable
    {
        private static readonly string Server = Path.Combine(Path.GetTempPath(), "Updater.Tests-server");
        private static readonly string ServerUrl = new Uri(Server + "/").AbsoluteUri;
        private readonly string _savedList;

        private class ServerUrlLoader : IXmlLoader
        {
            public XmlDocument Load()
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml("<iSDURL><UpdateURL>" + ServerUrl + "</UpdateURL></iSDURL>");
                return doc;
            }
        }

        static UpdaterTests()
        {
            // This is set once per class, before any test asks UrlConfig for the URL.
            UrlConfig.XmlLoader = new ServerUrlLoader();
        }

        public UpdaterTests()
        {
            if (Directory.Exists(Server))
                Directory.Delete(Server, true);
            Directory.CreateDirectory(Server);
            if (File.Exists(PathConfig.UpdateList))
                _savedList = File.ReadAllText(PathConfig.UpdateList);
            // Server lists are compared against this local 2.1.0.0.
            WriteList(PathConfig.StartupPath, "2.1.0.0");
        }

        public void Dispose()
        {
            if (_savedList != null)
                File.WriteAllText(PathConfig.UpdateList, _savedList);
            else
                File.Delete(PathConfig.UpdateList);
            Directory.Delete(Server, true);
        }

        private static void WriteList(string folder, string version, params string[] files)
        {
            File.WriteAllText(Path.Combine(folder, "UpdateList.xml"),
                "<AutoUpdater><Updater><SysVersion>" + version + "</SysVersion></Updater><Files>" +
                string.Concat(files.Select(f => "<File Name=\"" + f + "\" />")) + "</Files></AutoUpdater>");
        }

        [Fact]
        public void IsNeedUpdateWhenTheServerListIsNewer()
        {
            WriteList(Server, "2.1.0.1");
            Assert.True(new AutoUpdater().IsNeedUpdate());
            WriteList(Server, "2.1.0.0");
            Assert.False(new AutoUpdater().IsNeedUpdate());
        }

        [Fact]
        public void AMissingServerListIsNoUpdateAndTheWindowReportsTheFailure()
        {
            // A missing server list reads as no update rather than an exception.
            Assert.False(new AutoUpdater().IsNeedUpdate());
            Assert.NotNull(Catch<AutoUpdater>(() => Main("1.默认,NotNeed"), form => form.Controls.OfType<Label>().Any(l => l.Text.StartsWith("检查更新失败："))));
        }

        [Fact]
        public void UpdateReplacesTheFilesAndWritesTheNewVersion()
        {
            string install = Path.Combine(Server, "install");
            Directory.CreateDirectory(Path.Combine(install, "Themes"));
            WriteList(install, "2.1.0.0");
            File.WriteAllText(Path.Combine(install, "Themes", "a.txt"), "old");
            Directory.CreateDirectory(Path.Combine(Server, "Themes"));
            File.WriteAllText(Path.Combine(Server, "Themes", "a.txt"), "new");
            File.WriteAllText(Path.Combine(Server, "b.txt"), "added");
            WriteList(Server, "2.1.0.1", "Themes/a.txt", "b.txt");
            int done = 0;

            CommonClass.Update(ServerUrl, CommonClass.LoadList(ServerUrl + "UpdateList.xml"), install, new SyncProgress(p => done = p));

            Assert.Equal("new", File.ReadAllText(Path.Combine(install, "Themes", "a.txt")));
            Assert.Equal("added", File.ReadAllText(Path.Combine(install, "b.txt")));
            Assert.Equal(new Version(2, 1, 0, 1), CommonClass.GetVersion(CommonClass.LoadList(Path.Combine(install, "UpdateList.xml"))));
            // Progress ends at 100 once every file is in place.
            Assert.Equal(100, done);
        }

        [Fact]
        public void AFailedDownloadLeavesTheProgramAsItWas()
        {
            string install = Path.Combine(Server, "install");
            Directory.CreateDirectory(install);
            WriteList(install, "2.1.0.0");
            File.WriteAllText(Path.Combine(install, "a.txt"), "old");
            File.WriteAllText(Path.Combine(Server, "a.txt"), "new");
            WriteList(Server, "2.1.0.1", "a.txt", "missing.txt");

            // missing.txt does not exist on the server, so the update throws after a.txt has been
            // fetched.
            Assert.ThrowsAny<Exception>(() => CommonClass.Update(ServerUrl, CommonClass.LoadList(ServerUrl + "UpdateList.xml"), install, new SyncProgress(p => { })));

            Assert.Equal("old", File.ReadAllText(Path.Combine(install, "a.txt")));
            Assert.Equal(new Version(2, 1, 0, 0), CommonClass.GetVersion(CommonClass.LoadList(Path.Combine(install, "UpdateList.xml"))));
        }

        [Fact]
        public void MainOpensTheWindowOfEachMode()
        {
            WriteList(Server, "2.1.0.1");
            AutoUpdater asked = Catch<AutoUpdater>(() => Main("1.默认,NotNeed"), HasLabel("发现新版本：2.1.0.1"));
            // NotNeed opens a plain AutoUpdater that stays on top and is not an automatic update.
            Assert.True(asked.TopMost && !asked.isAutoUpdate && asked.GetType() == typeof(AutoUpdater));
            AutoUpdater unknown = Catch<AutoUpdater>(() => Main("1.默认,other"), HasLabel("发现新版本：2.1.0.1"));
            Assert.False(unknown.TopMost);
            Assert.NotNull(Catch<MainUpdater>(() => Main(), HasLabel("发现新版本：2.1.0.1")));

            // The silent start opens no window when the desktop is up to date.
            WriteList(Server, "2.1.0.0");
            // With no newer version, Need mode shows no window at all.
            Assert.Null(Catch<AutoUpdater>(() => Main("1.默认,Need"), form => true));
        }

        [Fact]
        public void ASecondCopyTellsThatAnUpdateIsRunning()
        {
            // Holding the mutex named after the product makes Main see a copy already running.
            using (new Mutex(true, Application.ProductName))
            {
                Assert.NotNull(Catch<MessageBoxForm>(() => Main("1.默认,NotNeed"), HasLabel("正在更新，请稍候……")));
                // A second copy in Need mode says nothing.
                Assert.Null(Catch<MessageBoxForm>(() => Main("1.默认,Need"), form => true));
            }
            ReleaseLeftMutex();
        }

        private static void Main(params string[] args)
        {
            try
            {
                typeof(AutoUpdater).Assembly.GetType("BrariDor.Tools.DesktopUpdater.Program")
                    .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args });
            }
            finally
            {
                ReleaseLeftMutex();
            }
        }

        /// <summary>
        /// Mono keeps a named mutex that is disposed while still owned, as Main leaves its own (its
        /// process ends there): released, so that the next start in this process is a first copy.
        /// </summary>
        private static void ReleaseLeftMutex()
        {
            try
            {
                using (Mutex left = new Mutex(false, Application.ProductName))
                    while (true)
                        left.ReleaseMutex();
            }
            catch (Exception)
            {
            }
        }

        private static Func<Form, bool> HasLabel(string text)
        {
            return form => HasLabel(form, text);
        }

        private static bool HasLabel(Control parent, string text)
        {
            return parent.Controls.Cast<Control>().Any(c => (c is Label && c.Text == text) || HasLabel(c, text));
        }

        /// <summary>
        /// Runs open, and closes the first visible form of type T once done finds what it looks for;
        /// returns that form, or null if none showed while open ran (after 10 s every form is closed).
        /// </summary>
        private static T Catch<T>(Action open, Func<Form, bool> done) where T : Form
        {
            T found = null;
            int ticks = 0;
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                        if (++ticks > 100 || form is T && form.Visible && done(form))
                        {
                            // A timeout overwrites any form found earlier with null.
                            found = ticks > 100 ? null : (T)form;
                            form.Close();
                        }
                };
                timer.Start();
                // open blocks while Main's window or dialog runs, and the timer ticks during that
                // time.
                open();
            }
            return found;
        }

        private class SyncProgress : IProgress<int>
        {
            private readonly Action<int> _report;
            public SyncProgress(Action<int> report) { _report = report; }
            public void Report(int value) { _report(value); }
        }
    }
}
