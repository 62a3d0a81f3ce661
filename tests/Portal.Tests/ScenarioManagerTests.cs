using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Docking;
using UFIDA.U8.Portal.Common.Communication;
using UFIDA.U8.Portal.EventBroker;
using UFIDA.U8.Portal.Framework.MainFrames;
using UFIDA.U8.Portal.Scenario.Runtime;
using UFIDA.U8.Portal.Viewers.FlowLayout;
using Xunit;
using Message = UFIDA.U8.Portal.Common.Communication.Message;

namespace Portal.Tests
{
    public class ScenarioManagerTests
    {
        [Fact]
        public void DefaultScenarioIsTheDesktopWithItsShownViews()
        {
            int reminded = 0;
            System.EventHandler remind = (s, e) => reminded++;
            EventInspector.Subscribe("topic://U8/Portal/UFIDA.U8.Portal.Scenario.Runtime/MessageRemind", remind);
            using (new TestPortal())
            {
                Assert.Equal(new[] { "我的桌面" }, TestPortal.Titles);
                Assert.True(TestPortal.Pages[0].ISDeskPage);
                Assert.Same(ScenarioMiner.GetDefaultDesktop(), ScenarioMiner.ActiveScenario);
                Assert.Equal(1, reminded);

                var container = (HomeScenarioContainer)ScenarioMiner.ActiveScenario.ScenarioContainer;
                Assert.True(container.LayoutMgr.IsExpandoExVisible("Todo"));
                Assert.False(container.LayoutMgr.IsExpandoExVisible("Notice"));
                Assert.Equal(new[] { "待办事项" }, container.LayoutMgr.TaskPaneExs.SelectMany(p => p.Expandos.Cast<ExpandoEx>()).Select(e => e.Text));
            }
            EventInspector.Unsubscribe("topic://U8/Portal/UFIDA.U8.Portal.Scenario.Runtime/MessageRemind", remind);
        }

        [Fact]
        public void ScenariosOpenOnceSwitchAndClose()
        {
            // A view that fails to build is left out.
            TestPortal.AddEditorScenario("Sales1", "销售工作台", TestPortal.User, "Orders", "Todo", "Broken");
            using (new TestPortal())
            {
                var switched = new List<string>();
                TestPortal.Manager.AfterScenarioSwitch += e => switched.Add(e.Scenario.Name);

                TestPortal.Manager.ShowScenario("Sales1");
                TestPortal.Manager.ShowScenario("Sales1");
                Assert.Equal(new[] { "我的桌面", "销售工作台" }, TestPortal.Titles);
                IScenario sales = ScenarioMiner.ActiveScenario;
                Assert.Equal("Sales1", sales.ID);
                DockingManager docking = ((EditorScenarioContainer)sales.ScenarioContainer).DockMgr;
                Assert.Equal(new[] { "Orders", "Todo" }, docking.Contents.Cast<Content>().Where(c => c.Visible).Select(c => c.UniqueName));

                Assert.Equal("销售工作台", switched.Last());
                switched.Clear();
                TestPortal.Pages[0].Selected = true;
                Assert.Equal("我的桌面", ScenarioMiner.ActiveScenario.Name);
                Assert.Equal(new[] { "我的桌面" }, switched);

                // The user closes the workbench's tab: its scenario is released.
                Assert.True(TestPortal.Manager.TabbedGroups.ClosePage(TestPortal.Pages[1]));
                Assert.Equal(new[] { "我的桌面" }, TestPortal.Titles);
                Assert.Null(sales.ScenarioContainer);
                Assert.Null(sales.TagPage);

                // Shown again (the navigator's double click), its tab comes back in front.
                TestPortal.Manager.ShowScenario("Sales1");
                Assert.Same(TestPortal.Pages[1], TestPortal.Manager.TabbedGroups.ActiveTabPage);
                TestPortal.Manager.TabbedGroups.ClosePage(TestPortal.Pages[1]);

                // Closing the last tab leaves no active scenario.
                TestPortal.Manager.TabbedGroups.ClosePage(TestPortal.Pages[0]);
                Assert.Empty(TestPortal.Pages);
                Assert.Null(ScenarioMiner.ActiveScenario);
            }
        }

        [Fact]
        public void SingleViewsOpenOnceUnlessMoreAreAllowedAndCloseByViewId()
        {
            using (new TestPortal())
            {
                TestPortal.Manager.ShowSingleViewScenario("Orders", false, (object)"first");
                TestPortal.Manager.ShowSingleViewScenario("Orders", false, (object)"second");
                Assert.Equal(new[] { "我的桌面", "销售订单" }, TestPortal.Titles);
                Assert.Equal("second", TestPortal.Pages[1].Scenario.Tag);
                Assert.Equal("Orders", TestPortal.Pages[1].MenuID);

                TestPortal.Manager.ShowSingleViewScenario("Orders", true);
                TestPortal.Manager.ShowSingleViewScenario("Notice", false, null, "@L1");
                Assert.Equal(new[] { "我的桌面", "销售订单", "销售订单", "公告" }, TestPortal.Titles);
                Assert.Equal("Notice@L1", TestPortal.Pages[3].MenuID);

                TestPortal.Manager.CloseTabPage("Orders");
                Assert.Equal(new[] { "我的桌面", "销售订单", "公告" }, TestPortal.Titles);
                // A view opened with an extend is not found by its id alone.
                TestPortal.Manager.CloseTabPage("Notice");
                Assert.Equal(3, TestPortal.Pages.Count);
            }
        }

        [Fact]
        public void UnknownScenarioOrViewOpensNothing()
        {
            using (new TestPortal())
            {
                TestPortal.Manager.ShowScenario("NoSuchScenario");
                TestPortal.Manager.ShowSingleViewScenario("NoSuchView", false);
                Assert.Equal(new[] { "我的桌面" }, TestPortal.Titles);
            }
        }

        [Fact]
        public void ViewMessagesShowAndHideTheScenarioViews()
        {
            TestPortal.AddEditorScenario("Sales2", "销售工作台", TestPortal.User, "Orders", "Todo");
            using (new TestPortal())
            {
                TestPortal.Manager.ShowScenario("Sales2");
                IScenario sales = ScenarioMiner.ActiveScenario;
                DockingManager docking = ((EditorScenarioContainer)sales.ScenarioContainer).DockMgr;
                Content orders = docking.Contents.FindUniqueName("Orders");

                sales.PublishMessage(ViewMessage("hideview", "Orders"));
                Application.DoEvents();
                Assert.False(orders.Visible);
                Assert.False(IsViewVisible(sales, "Orders"));

                sales.PublishMessage(ViewMessage("ShowView", "Orders"));
                Application.DoEvents();
                Assert.True(orders.Visible);
                Assert.True(IsViewVisible(sales, "Orders"));
            }
        }

        [Fact]
        public void WindowMenuAndTabMenuListTheScenarioViewsCheckedWhenShown()
        {
            TestPortal.AddEditorScenario("Sales3", "销售工作台", TestPortal.User, "Orders", "Todo");
            using (new TestPortal())
            {
                TestPortal.Manager.ShowScenario("Sales3");
                DockingManager docking = ((EditorScenarioContainer)ScenarioMiner.ActiveScenario.ScenarioContainer).DockMgr;
                docking.HideContent(docking.Contents.FindUniqueName("Todo"));

                var window = new UFIDA.U8.Portal.Framework.Actions.Action("Window", "窗口");
                window.Add(new UFIDA.U8.Portal.Framework.Actions.Action("Close", "关闭"));
                TestPortal.Manager.ChangeScenarioViewMenubarState(window);
                TestPortal.Manager.ChangeScenarioViewMenubarState(window);
                var views = window.Actions.Cast<UFIDA.U8.Portal.Framework.Actions.Action>().ToList();
                Assert.Equal(new[] { "关闭", "销售订单", "待办事项" }, views.Select(a => a.Text).OrderBy(t => t == "关闭" ? 0 : t == "销售订单" ? 1 : 2));
                Assert.Equal(new[] { true, false }, views.Where(a => a.Properties.ContainsKey("DV")).OrderBy(a => a.Id).Select(a => a.IsChecked));

                var menu = TestPortal.Manager.TabbedGroups.CreateContextMenu(TestPortal.Pages[1]);
                var commands = menu.MenuCommands.Cast<Crownwood.DotNetMagic.Menus.MenuCommand>().ToList();
                Assert.Equal("-", commands[1].Text);
                Assert.Equal(new[] { "销售订单:True", "待办事项:False" }, commands.Skip(2).OrderBy(c => c.Text == "销售订单" ? 0 : 1).Select(c => c.Text + ":" + c.Checked));
            }
        }

        private static Message ViewMessage(string type, string viewId)
        {
            var selection = new Selection { Context = "x" };
            selection.Add(new System.Collections.Hashtable { { "typeName", "ViewPart" }, { "viewID", viewId } });
            return new Message { Type = type, Selection = selection };
        }

        private static bool IsViewVisible(IScenario scenario, string instanceId)
        {
            var para = new ScenarioParameter { ActionType = "IsViewVisible" };
            para.ParamValues.Add("instanceID", instanceId);
            return (bool)scenario.DoAction(para);
        }
    }
}
