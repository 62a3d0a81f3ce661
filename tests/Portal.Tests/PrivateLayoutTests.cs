using System.Collections;
using System.Linq;
using System.Windows.Forms;
using UFIDA.U8.Portal.Common.Communication;
using Crownwood.DotNetMagic.Docking;
using UFIDA.U8.Portal.Framework.MainFrames;
using UFIDA.U8.Portal.Scenario.Common.Helpers;
using UFIDA.U8.Portal.Scenario.Runtime;
using Xunit;
using Action = UFIDA.U8.Portal.Framework.Actions.Action;
using Message = UFIDA.U8.Portal.Common.Communication.Message;

namespace Portal.Tests
{
    /// <summary>The portal's layout menu (ScenarioPrivate.DoAction) on the active scenario.</summary>
    public class PrivateLayoutTests
    {
        /// <summary>
        /// Runs the layout menu item by id and returns the text of the box it shows.
        /// </summary>
        private static string Do(string actionId)
        {
            return TestPortal.CatchBox(() => ScenarioPrivate.DoAction(new Action(actionId, null)));
        }

        private static DockingManager Docking(IScenario scenario)
        {
            // Only editor scenarios have a docking manager; the home desktop uses
            // HomeScenarioContainer.
            return ((EditorScenarioContainer)scenario.ScenarioContainer).DockMgr;
        }

        [Fact]
        public void PrivateLayoutOfAPublicScenarioIsKeptForTheUserUntilDeleted()
        {
            // The scenario is stored before the portal starts, owned by "admin" and not by the
            // test user, which makes it public for that user.
            TestPortal.AddEditorScenario("Public1", "公共工作台", "admin", "Orders", "Todo");
            using (new TestPortal())
            {
                TestPortal.Manager.ShowScenario("Public1");
                DockingManager docking = Docking(ScenarioMiner.ActiveScenario);
                docking.HideContent(docking.Contents.FindUniqueName("Todo"));

                Assert.Equal("已保存私有布局！", Do("SaveAsPrivateLayout"));

                // Opened again, the scenario takes the user's layout; the public one is unchanged.
                TestPortal.Manager.TabbedGroups.ClosePage(TestPortal.Pages[1]);
                TestPortal.Manager.ShowScenario("Public1");
                Assert.False(Docking(ScenarioMiner.ActiveScenario).Contents.FindUniqueName("Todo").Visible);
                Assert.True(Docking(ScenarioMiner.ActiveScenario).Contents.FindUniqueName("Orders").Visible);
                Assert.Equal("admin", ScenarioHelper.GetScenarioRuntime("Public1", "admin").UserId);
                // admin's own runtime row stays empty: the private layout is kept only for the
                // test user.
                Assert.Equal(string.Empty, ScenarioHelper.GetScenarioRuntime("Public1", "admin").Layout);

                Assert.Equal("已删除私有布局！", Do("DeletePrivateLayout"));
                Assert.Equal(string.Empty, ScenarioHelper.GetScenarioRuntime("Public1", TestPortal.User).Layout);
                // A second delete finds nothing to restore and says so.
                Assert.Equal("没有可恢复的默认视图!", Do("DeletePrivateLayout"));
            }
        }

        [Fact]
        public void OwnScenarioIsSavedItself()
        {
            // The test user owns this scenario, so saving writes into the scenario itself rather
            // than a private layout.
            TestPortal.AddEditorScenario("Own1", "我的工作台", TestPortal.User, "Orders", "Todo");
            using (new TestPortal())
            {
                TestPortal.Manager.ShowScenario("Own1");
                DockingManager docking = Docking(ScenarioMiner.ActiveScenario);
                docking.HideContent(docking.Contents.FindUniqueName("Orders"));

                Assert.Equal("保存成功！", Do("SaveAsPrivateLayout"));
                Assert.Contains("Orders", ScenarioHelper.QueryScenarioByID("Own1", false).Layout);
                // Every view is listed with visible 0 or 1, in view order; the string is compared
                // exactly.
                Assert.Equal("<Views><View id = \"Orders\" visible = \"0\"/><View id = \"Todo\" visible = \"1\"/></Views>",
                    ScenarioHelper.QueryScenarioByID("Own1", false).ViewState);
            }
        }

        [Fact]
        public void AllOpenScenariosSavedThenAllPrivateLayoutsDeleted()
        {
            TestPortal.AddEditorScenario("Public2", "公共工作台二", "admin", "Orders");
            TestPortal.AddEditorScenario("Public3", "公共工作台三", "admin", "Todo");
            using (new TestPortal())
            {
                TestPortal.Manager.ShowScenario("Public2");
                TestPortal.Manager.ShowScenario("Public3");

                // Saving covers every open scenario, both public ones here.
                Assert.Equal("已保存所有私有布局！", Do("SaveAllAsPrivateLayouts"));
                Assert.NotEqual(string.Empty, ScenarioHelper.GetScenarioRuntime("Public2", TestPortal.User).Layout);
                Assert.NotEqual(string.Empty, ScenarioHelper.GetScenarioRuntime("Public3", TestPortal.User).Layout);

                Assert.Equal("已删除所有私有布局！", Do("DeleteAllPrivateLayouts"));
                Assert.Equal(string.Empty, ScenarioHelper.GetScenarioRuntime("Public2", TestPortal.User).Layout);
                // Once everything is deleted, a repeated delete-all finds nothing.
                Assert.Equal("没有可恢复的默认视图!", Do("DeleteAllPrivateLayouts"));
            }
        }

        [Fact]
        public void HomeScenarioLayoutIsSavedForTheUserAndRestored()
        {
            using (new TestPortal())
            {
                IScenario desktop = ScenarioMiner.ActiveScenario;
                var para = new ScenarioParameter { ActionType = "IsViewVisible" };
                para.ParamValues.Add("instanceID", "Todo");
                Assert.True((bool)desktop.DoAction(para));

                var selection = new Selection { Context = "x" };
                selection.Add(new Hashtable { { "typeName", "ViewPart" }, { "viewID", "Todo" } });
                desktop.PublishMessage(new Message { Type = "hideview", Selection = selection });
                // The message is handled on the message loop, so it is pumped before the check.
                Application.DoEvents();
                Assert.False((bool)desktop.DoAction(para));

                Assert.Equal("已保存私有布局！", TestPortal.CatchBox(() => desktop.DoAction(new ScenarioParameter { ActionType = "SaveLayout" })));
                Assert.Equal("<FlowLayout><Column /><Column /></FlowLayout>", ScenarioHelper.GetScenarioRuntime("Desktop", TestPortal.User).Layout);

                Assert.Equal("已恢复默认！", TestPortal.CatchBox(() => desktop.DoAction(new ScenarioParameter { ActionType = "RestoreDefault" })));
                // Restoring clears the user's saved layout.
                Assert.Equal(string.Empty, ScenarioHelper.GetScenarioRuntime("Desktop", TestPortal.User).Layout);
            }
        }
    }
}
