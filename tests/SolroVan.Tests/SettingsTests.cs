using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using ServiceDesktop.Controls;
using UFIDA.SolroVan;
using UFIDA.SolroVan.CommonLib;
using UFIDA.SolroVan.UserControls;
using Xunit;

namespace SolroVan.Tests
{
    /// <summary>
    /// The settings window (U8补丁更新) as its plug-in opens it: pages filled from SpusConfig.xml and
    /// SpusTask.xml, 保存 writing them back.
    /// </summary>
    [Collection("PatchTool")]
    public class SettingsTests
    {
        /// <summary>
        /// Runs before every test because xUnit makes a new instance each time. The collection
        /// keeps these tests from running in parallel on the shared files.
        /// </summary>
        public SettingsTests()
        {
            PatchTool.Reset();
        }

        private static SettingForm Open(out Form window)
        {
            SettingForm form = new SettingForm();
            window = PatchTool.Show(form);
            return form;
        }

        private static void OpenPage(SettingForm form, string title)
        {
            PatchTool.Click(form.Controls.Find("panel1", true)[0].Controls.OfType<LeftTabHeader>().Single(h => h.Title == title));
            // The subscription page fills the module tree of its edit window on a worker thread
            // (SubEditForm.LoadProductTree). Under Mono the tree's calls reach the X11 driver from
            // that thread, which can deadlock with messages pumped meanwhile: the tree is awaited
            // (it ends expanded) before any message is pumped.
            CtrlSubSetting subscriptions = form.pnlMain.Controls.OfType<CtrlSubSetting>().SingleOrDefault();
            if (subscriptions != null)
            {
                object edit = Field(subscriptions, "_editForm");
                // Gives up after about 5 s without failing. A tree that is still unbuilt then
                // shows up in the test's own asserts.
                for (int waited = 0; waited < 5000 && !TreeBuilt(edit); waited += 20)
                    Thread.Sleep(20);
                Thread.Sleep(200);
            }
            Application.DoEvents();
        }

        private static object Field(object target, string name)
        {
            return target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        /// <summary>
        /// Tolerates the edit window's fields not being created yet. The tree counts as built once
        /// its first node is expanded.
        /// </summary>
        private static bool TreeBuilt(object edit)
        {
            object tree = Field(edit, "ctrlTriView");
            TreeView view = tree == null ? null : (TreeView)Field(tree, "triView");
            return view != null && view.Nodes.Count > 0 && view.Nodes[0].IsExpanded;
        }

        /// <summary>
        /// Clicks 保存, answers the message box with OK, and returns the box's text.
        /// </summary>
        private static string Save(SettingForm form)
        {
            SimpleButton save = form.Controls.Find("btOK", true).OfType<SimpleButton>().Single();
            return PatchTool.Answer(() => PatchTool.Click(save), DialogResult.OK);
        }

        [Fact]
        public void ServerPageShowsTheSavedPatchServerAndSavesANewOne()
        {
            Form window;
            SettingForm form = Open(out window);
            using (window)
            {
                TextBox css = PatchTool.Find<TextBox>(form.pnlMain, "txtLocalPath");
                Assert.Equal("127.0.0.1", css.Text);

                css.Text = "127.0.0.2";
                Assert.Equal("保存成功！", Save(form));
            }
            // Read after the window is disposed, so only what 保存 wrote is seen.
            XmlElement local = (XmlElement)PatchTool.Load(ConfigFiles.SpusConfig).SelectSingleNode("/configuration/csc/netsetting/localsetting");
            Assert.Equal("127.0.0.2", local.GetAttribute("css"));
        }

        [Fact]
        public void DownloadPathEqualToTheLocalServersStoreIsRefused()
        {
            // The local patch server's own configuration (under Common Files, which Mono leaves
            // empty, so relative to the working folder) names its store.
            string work = Path.Combine(Path.GetTempPath(), "spus-css-" + Guid.NewGuid().ToString("N"));
            string store = Path.Combine(work, "warehouse");
            string downloads = Path.Combine(work, "downloads");
            Directory.CreateDirectory(Path.Combine(work, "ufidaspus", "css"));
            Directory.CreateDirectory(store);
            File.WriteAllText(Path.Combine(work, "ufidaspus", "css", "SpusConfig.xml"),
                "<configuration><css><othersetting><localpath value=\"" + store + "\" /></othersetting></css></configuration>");
            string current = Environment.CurrentDirectory;
            // CurrentDirectory is process-wide, so it is restored in finally even if the test
            // fails.
            Environment.CurrentDirectory = work;
            try
            {
                Form window;
                SettingForm form = Open(out window);
                using (window)
                {
                    OpenPage(form, "下载设置");
                    TextBox path = PatchTool.Find<TextBox>(form.pnlMain, "txtLocalPath");
                    Assert.Equal("/tmp/downloads", path.Text);

                    // The trailing separator must still be refused, so the comparison ignores it.
                    path.Text = store + Path.DirectorySeparatorChar;
                    string refusal = PatchTool.Answer(() => PatchTool.Raise(path, "OnLostFocus"), DialogResult.OK);
                    Assert.StartsWith("下载路径与本地补丁服务端的补丁存储路径不能指向同一文件夹", refusal);
                    // A refused path is reverted to the saved value.
                    Assert.Equal("/tmp/downloads", path.Text);

                    path.Text = downloads;
                    // Null means no message box was shown, so the path was accepted.
                    Assert.Null(PatchTool.Answer(() => PatchTool.Raise(path, "OnLostFocus"), DialogResult.OK));
                    Assert.Equal("保存成功！", Save(form));
                }
            }
            finally
            {
                Environment.CurrentDirectory = current;
                Directory.Delete(work, true);
            }
            XmlElement localPath = (XmlElement)PatchTool.Load(ConfigFiles.SpusConfig).SelectSingleNode("/configuration/csc/othersetting/localpath");
            Assert.Equal(downloads, localPath.GetAttribute("value"));
        }

        [Fact]
        public void SubscriptionsAreAddedEditedAndDeletedWhileTheDefaultOneIsKept()
        {
            PatchTool.InstallU8();
            Form window;
            SettingForm form = Open(out window);
            using (window)
            {
                OpenPage(form, "补丁订阅");
                CtrlSubSetting page = form.pnlMain.Controls.OfType<CtrlSubSetting>().Single();
                SubGrid grid = PatchTool.Find<SubGrid>(page, "gridSubNodeList");
                // At start only the default subscription exists.
                Assert.Equal(new[] { "默认订阅" }, grid.Items.Select(i => i.Key));

                SimpleButton add = PatchTool.Find<SimpleButton>(page, "btToAdd");
                PatchTool.Catch<SubEditForm>(() => PatchTool.Click(add), edit =>
                {
                    PatchTool.Find<TextBox>(edit, "txtSubObject").Text = "财务补丁";
                    PatchTool.Click(PatchTool.Find<SimpleButton>(edit, "btEdit"));
                });
                Assert.Equal(new[] { "默认订阅", "财务补丁" }, grid.Items.Select(i => i.Key));

                grid.SelectedIndex = 1;
                PatchTool.Catch<SubEditForm>(() => PatchTool.Click(PatchTool.Find<SimpleButton>(page, "btToModify")), edit =>
                {
                    PatchTool.Find<TextBox>(edit, "txtSubObject").Text = "财务补丁二";
                    PatchTool.Click(PatchTool.Find<SimpleButton>(edit, "btEdit"));
                });
                Assert.Equal(new[] { "默认订阅", "财务补丁二" }, grid.Items.Select(i => i.Key));

                // The default subscription's button restores it instead of deleting it.
                SimpleButton delete = PatchTool.Find<SimpleButton>(page, "btToDelete");
                grid.SelectedIndex = 0;
                Assert.Equal("恢复", delete.Texts);
                // Cancel leaves the default subscription as it was.
                Assert.Equal("您确认要恢复默认订阅么？", PatchTool.Answer(() => PatchTool.Click(delete), DialogResult.Cancel));

                grid.SelectedIndex = 1;
                Assert.Equal("删除", delete.Texts);
                Assert.Equal("您确认要删除该订阅么？", PatchTool.Answer(() => PatchTool.Click(delete), DialogResult.OK));
                Assert.Equal(new[] { "默认订阅" }, grid.Items.Select(i => i.Key));

                // A second subscription is added and saved.
                PatchTool.Catch<SubEditForm>(() => PatchTool.Click(add), edit =>
                {
                    PatchTool.Find<TextBox>(edit, "txtSubObject").Text = "供应链补丁";
                    PatchTool.Click(PatchTool.Find<SimpleButton>(edit, "btEdit"));
                });
                Assert.Equal("保存成功！", Save(form));
            }
            XmlNodeList subs = PatchTool.Load(ConfigFiles.SpusConfig).SelectNodes("/configuration/csc/subscribinfo/sub");
            Assert.Equal(new[] { "默认订阅", "供应链补丁" }, subs.Cast<XmlElement>().Select(s => s.GetAttribute("subobject")));
            // The default one was filled from the installed product when the window opened.
            XmlElement first = (XmlElement)subs[0];
            Assert.Equal("y", first.GetAttribute("isdefault"));
            Assert.Equal("u8", first.GetAttribute("product"));
            Assert.Equal("gl|ar", first.GetAttribute("module"));
            Assert.Equal("zh-cn", ((XmlElement)subs[1]).GetAttribute("language"));
        }

        [Fact]
        public void UpdatePageSchedulesTheWeeklyPatchCheck()
        {
            Form window;
            SettingForm form = Open(out window);
            using (window)
            {
                OpenPage(form, "更新设置");
                CtrlUpdateSetting page = form.pnlMain.Controls.OfType<CtrlUpdateSetting>().Single();
                RadioButton weekly = page.Controls.OfType<RadioButton>().Single(r => r.Text == "每周");
                Assert.True(page.Controls.OfType<RadioButton>().Single(r => r.Text == "每天").Checked);

                weekly.Checked = true;
                // Pumps messages so the weekly controls appear before they are looked up.
                Application.DoEvents();
                CtrlByWeek week = page.Controls.OfType<CtrlByWeek>().Single();
                // Weekday 3 at 8:15 gives a next run on a Wednesday at 08:15, as asserted below.
                week.SetValue("3", "8", "15");
                Assert.Equal("保存成功！", Save(form));
            }
            XmlElement task = (XmlElement)PatchTool.Load(ConfigFiles.SpusTask).SelectSingleNode("/spustasklist/csc/task[@applicationtorun='SolroVanMessager.exe']");
            XmlElement trigger = (XmlElement)task.SelectSingleNode("trigger");
            Assert.Equal("week", trigger.GetAttribute("type"));
            Assert.Equal("3", trigger.GetAttribute("weekday"));
            // 保存 also set the task's next run time from its new trigger.
            DateTime next = DateTime.ParseExact(task.GetAttribute("nextruntime"), "yyyy-MM-dd HH:mm:ss", null);
            Assert.Equal(DayOfWeek.Wednesday, next.DayOfWeek);
            Assert.Equal(new TimeSpan(8, 15, 0), next.TimeOfDay);
            // The next run must fall within the coming seven days.
            Assert.InRange(next, DateTime.Now, DateTime.Now.AddDays(7));
        }
    }
}
