using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;
using ServiceDesktop;
using UFIDA.SolroVan;
using UFIDA.SolroVan.CommonLib;
using UFIDA.SolroVan.TaskManage;
using UFIDA.SolroVan.UserControls;
using Xunit;

namespace SolroVan.Tests
{
    /// <summary>
    /// The classes in this collection share PatchTool's config files and registry keys, so they
    /// must not run side by side: one test's Reset would overwrite another's files mid-test.
    /// </summary>
    [CollectionDefinition("PatchTool", DisableParallelization = true)]
    public class PatchToolCollection
    {
    }

    /// <summary>
    /// The scheduler over SpusTask.xml that Start's timers drive.
    /// </summary>
    [Collection("PatchTool")]
    public class TaskManagerTests
    {
        public TaskManagerTests()
        {
            // xUnit builds a new instance for every test, so each test starts from the same reset
            // config files.
            PatchTool.Reset();
        }

        private static void SetTasks(string tasks)
        {
            // This replaces every task under csc with the given markup.
            PatchTool.Edit(ConfigFiles.SpusTask, doc => doc.SelectSingleNode("/spustasklist/csc").InnerXml = tasks);
        }

        private static DateTime NextRunTime(string id)
        {
            // If no task has that id, the cast yields null and GetAttribute throws.
            XmlElement task = (XmlElement)PatchTool.Load(ConfigFiles.SpusTask).SelectSingleNode("/spustasklist/csc/task[@id='" + id + "']");
            // ParseExact throws unless the scheduler writes nextruntime in exactly this format.
            return DateTime.ParseExact(task.GetAttribute("nextruntime"), "yyyy-MM-dd HH:mm:ss", null);
        }

        [Fact]
        public void NextRunTimesFollowDayWeekAndMonthTriggers()
        {
            SetTasks(
                "<task id='day' type='0' applicationtorun='a.exe'><trigger type='day' starthour='9' startminute='30' /></task>" +
                "<task id='week' type='0' applicationtorun='a.exe'><trigger type='week' weekday='0' starthour='10' startminute='0' /></task>" +
                "<task id='month' type='0' applicationtorun='a.exe'><trigger type='month' monthday='31' starthour='8' startminute='5' /></task>" +
                "<task id='both' type='0' applicationtorun='a.exe'><trigger type='interval' interval='45' /><trigger type='interval' interval='30' /></task>");
            int minutes;
            // CalculateRunTime writes each task's nextruntime into the file. It hands back the
            // interval timer's period in minutes.
            new TaskManager().CalculateRunTime(out minutes);
            DateTime now = DateTime.Now;

            DateTime day = NextRunTime("day");
            Assert.Equal(new TimeSpan(9, 30, 0), day.TimeOfDay);
            // A time already past today moves to tomorrow, so the next run is never more than a
            // day ahead.
            Assert.InRange(day, now, now.AddDays(1));

            DateTime week = NextRunTime("week");
            Assert.Equal(DayOfWeek.Sunday, week.DayOfWeek);
            Assert.Equal(new TimeSpan(10, 0, 0), week.TimeOfDay);
            Assert.InRange(week, now, now.AddDays(7));

            // The 31st, or the last day of a shorter month.
            DateTime month = NextRunTime("month");
            Assert.Equal(DateTime.DaysInMonth(month.Year, month.Month), month.Day);
            Assert.Equal(new TimeSpan(8, 5, 0), month.TimeOfDay);
            // The extra day is needed at a month's end. At 30 Apr 09:00 the next run is 31 May
            // 08:05, which is past AddMonths(1) = 30 May 09:00.
            Assert.InRange(month, now, now.AddMonths(1).AddDays(1));

            // The interval timer runs at the shortest interval.
            Assert.Equal(30, minutes);
            // Only 'both' has interval triggers, so it alone is scanned for the interval timer.
            Assert.Equal(new[] { "both" }, new TaskManager().ScanTaskLisOnInterval("csc").Cast<Task>().Select(t => t.TaskId));
        }

        [Fact]
        public void ADueTaskRunsAndIsScheduledAgain()
        {
            // Run reads the installed product to pick the default subscription, so without this no
            // 'u8' sub is set.
            PatchTool.InstallU8();
            // 'due' fell due a minute ago; 'later' is an hour ahead and must not be returned.
            SetTasks(
                "<task id='due' type='1' applicationtorun='UFIDA.SolroVan.InfoCollectorLib.dll' parameters='UFIDA.SolroVan.InfoCollectorLib.SetDefaultSub|SetDefaultSubInfoInTask' nextruntime='" +
                DateTime.Now.AddMinutes(-1).ToString("yyyy-MM-dd HH:mm:ss") + "'><trigger type='day' starthour='0' startminute='0' /></task>" +
                "<task id='later' type='0' applicationtorun='a.exe' nextruntime='" + DateTime.Now.AddHours(1).ToString("yyyy-MM-dd HH:mm:ss") + "'><trigger type='day' starthour='0' startminute='0' /></task>");

            ArrayList due = new TaskManager().ScanNextRunTimeList("csc");

            Task task = Assert.Single(due.Cast<Task>());
            Assert.Equal("due", task.TaskId);
            // The scan also reschedules what it returns. The day trigger at 00:00 gives midnight
            // tomorrow.
            Assert.Equal(DateTime.Today.AddDays(1), NextRunTime("due"));
            // The new nextruntime was saved, so a second scan does not return the same task again.
            Assert.Empty(new TaskManager().ScanNextRunTimeList("csc"));

            // The task fills the default subscription from the installed product.
            task.Run();
            XmlElement info = (XmlElement)PatchTool.Load(ConfigFiles.SpusConfig).SelectSingleNode("/configuration/csc/subscribinfo");
            Assert.Equal("y", info.GetAttribute("hassetdefault"));
            Assert.Equal("u8", ((XmlElement)info.SelectSingleNode("sub[@isdefault='y']")).GetAttribute("product"));
        }
    }

    /// <summary>
    /// 已下载补丁 (CtrlDownloadList over SpusSpInfo.xml): ticking a pack ticks the packs it relies
    /// on, and the service-period check before an install refuses without a licence.
    /// </summary>
    [Collection("PatchTool")]
    public class DownloadedPackTests
    {
        /// <summary>
        /// Fix relies on Base, Extra on both Base and Fix, and Ledger on nothing.
        /// </summary>
        private const string Base = "CP-U8V12.0-0001-140201-EIS", Fix = "CP-U8V12.0-0002-140301-EIS", Ledger = "KB-U8V12.0-0003-140301-GL", Extra = "CP-U8V12.0-0004-140401-EIS";

        public DownloadedPackTests()
        {
            PatchTool.Reset();
            XmlDocument list = new XmlDocument();
            list.LoadXml("<SpList />");
            // Each pair is spname and relysp; several packs in relysp are joined by '|'.
            foreach (string[] sp in new[] { new[] { Base, "" }, new[] { Fix, Base }, new[] { Ledger, "" }, new[] { Extra, Base + "|" + Fix } })
            {
                XmlElement info = list.CreateElement("SpInfo");
                info.SetAttribute("spname", sp[0]);
                info.SetAttribute("relysp", sp[1]);
                info.SetAttribute("productline", "U8");
                info.SetAttribute("version", "12.000");
                info.SetAttribute("issuetime", "2014-03-01");
                info.SetAttribute("FileName", sp[0] + ".msi");
                info.SetAttribute("spurl", "http://127.0.0.1/" + sp[0] + ".msi");
                list.DocumentElement.AppendChild(info);
            }
            list.Save(ConfigFiles.SpusSpInfo);
        }

        private static FileGrid Grid(CtrlDownloadList page)
        {
            return PatchTool.Find<FileGrid>(page, "gridPackList");
        }

        private static bool IsChecked(FileGrid grid, string name)
        {
            return grid.Items.Single(i => i.Name == name).IsChecked;
        }

        [Fact]
        public void TickingAPackTicksThePackItReliesOnAndUntickingThatUnticksIt()
        {
            CtrlDownloadList page = new CtrlDownloadList();
            using (PatchTool.Show(page))
            {
                FileGrid grid = Grid(page);
                // Rows follow the order of SpInfo elements in the file.
                Assert.Equal(new[] { Base, Fix, Ledger, Extra }, grid.Items.Select(i => i.Name));

                // Row 1 is Fix; ticking it must also tick Base.
                grid.SetItemChecked(1, true);
                Assert.True(IsChecked(grid, Fix));
                Assert.True(IsChecked(grid, Base));

                // Row 3 is Extra; Base and Fix are already ticked.
                grid.SetItemChecked(3, true);
                Assert.True(IsChecked(grid, Extra));

                // Every pack that lists the unticked one among its dependencies is unticked too.
                grid.SetItemChecked(0, false);
                Assert.False(IsChecked(grid, Base));
                Assert.False(IsChecked(grid, Fix));
                Assert.False(IsChecked(grid, Extra));
            }
        }

        [Fact]
        public void APackOutsideTheCloudModulesIsRefusedWhenNoLicenceIsRead()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Selsaro\WF\V8.700\Version"))
                key.SetValue("", "12.000");
            // UserConfig is static, so the server is saved here and restored in finally.
            string server = UserConfig.U8AppServer;
            // No U8 application server answers there, so no licence can be read.
            UserConfig.U8AppServer = "127.0.0.1:1";
            try
            {
                CtrlDownloadList page = new CtrlDownloadList();
                using (PatchTool.Show(page))
                {
                    FileGrid grid = Grid(page);
                    // The refusal shows a message box; Answer closes it with OK and returns its
                    // text.
                    string refusal = PatchTool.Answer(() => grid.SetItemChecked(2, true), DialogResult.OK);
                    Assert.StartsWith("未能获取U8服务授权信息", refusal);
                    Assert.False(IsChecked(grid, Ledger));

                    // The install's own check (GetSelectFileInfo) gives 11: no licence read.
                    Assert.Equal(11, Start.IsOkValidPeriod(true, grid));
                }
            }
            finally
            {
                UserConfig.U8AppServer = server;
                // This removes the whole Selsaro tree, not only the Version key written above.
                Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Selsaro");
            }
        }
    }
}
