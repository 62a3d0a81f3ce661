// The U8 portal's part for its add-ins, over the host stand-in (stubs/U8Portal), and no more: it makes
// the main frame, hands its advisor to 043 (ScenarioMiner.PortalAdvisor), puts a desktop and a
// workbench scenario and three views into the in-memory scenario store, shows the default scenario,
// the workbench and a single view through 043's ScenarioManager, switches and closes tabs, then loads
// 042's ViewModel as the portal loads the add-in: its actions are listed and OnLoad starts the
// desktop's modules. Each step is printed; the window stays open until it is closed.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using UFIDA.U8.Portal.Framework.Internals;
using UFIDA.U8.Portal.Framework.MainFrames;
using UFIDA.U8.Portal.Scenario.Common.Entities;
using UFIDA.U8.Portal.Scenario.Common.Helpers;
using UFIDA.U8.Portal.Scenario.Runtime;
using UFIDA.U8.Portal.Viewers.FlowLayout;
using SelsaRo.U8.Framework;

namespace PortalExample
{
    /// <summary>A portal view that shows a line of text.</summary>
    internal class TextView : ViewPart
    {
        public override Control CreatePartControl()
        {
            return new TextBox { Multiline = true, ReadOnly = true, Text = Text + "：" + Id };
        }
    }

    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            var form = new MainFrameForm();
            ScenarioMiner.PortalAdvisor = new MainFrameAdvisor(form, new LoginContext.UserData { UserId = "demo", AppServer = "127.0.0.1" });

            foreach (var view in new[] { new[] { "Todo", "待办事项" }, new[] { "Orders", "销售订单" }, new[] { "Notice", "公告" } })
            {
                string text = view[1];
                ScenarioHelper.RegisterView(view[0], () => new TextView { Text = text });
            }
            var flow = new FlowLayoutView { Id = "FlowLayout", InstanceID = "FlowLayout", Text = "桌面" };
            flow.Views.Add(ScenarioHelper.CreateViewPartByViewID("Todo"));
            flow.Views.Add(ScenarioHelper.CreateViewPartByViewID("Notice"));
            ScenarioHelper.CreateHomeScenario(new FlowLayoutScenarioEntity("Desktop", "桌面") { Type = ScenarioType.GoHomeScenario, UserId = "demo", Views = new ArrayList { flow } });
            ScenarioHelper.CreateEditoScenario(new ScenarioEntity("Sales", "销售工作台") { Type = ScenarioType.Workbench, Views = new ArrayList { ScenarioHelper.CreateViewPartByViewID("Orders"), ScenarioHelper.CreateViewPartByViewID("Todo") } });

            form.Shown += (s, e) => Run(form);
            Application.Run(form);
        }

        private static void Run(MainFrameForm form)
        {
            ScenarioManager manager = ScenarioManager.Instance;
            manager.ShowDefaultScenario(ScenarioMiner.GetDefaultDesktop(), ScenarioMiner.PortalAdvisor);
            Print("default scenario");
            manager.ShowScenario("Sales");
            Print("ShowScenario(Sales)");
            manager.ShowSingleViewScenario("Notice", false);
            manager.ShowSingleViewScenario("Notice", false);
            Print("ShowSingleViewScenario(Notice) twice");
            ((UFIDATagPage)manager.TabbedGroups.ActiveLeaf.TabPages[0]).Selected = true;
            Print("first tab selected");
            manager.CloseTabPage("Notice");
            Print("CloseTabPage(Notice)");
            ((UFIDATagPage)manager.TabbedGroups.ActiveLeaf.TabPages[1]).Selected = true;
            Print("second tab selected");

            // The portal loads the add-in's view model (an internal class) by reflection.
            Type type = Assembly.Load("UFIDA.U8.Portal.ISD").GetType("UFIDA.U8.Portal.ISD.ViewModel");
            object viewModel = Activator.CreateInstance(type, true);
            foreach (object action in (IEnumerable)type.GetProperty("Actions").GetValue(viewModel))
                Console.WriteLine("action: {0} {1}", Get(action, "Title"), Get(action, "AppID"));
            try
            {
                type.GetMethod("OnLoad", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(viewModel, null);
                Console.WriteLine("OnLoad: the desktop's modules are loaded");
            }
            catch (TargetInvocationException ex)
            {
                Console.WriteLine("OnLoad failed: " + ex.InnerException);
            }
        }

        private static object Get(object target, string property)
        {
            return target.GetType().GetProperty(property).GetValue(target);
        }

        private static void Print(string step)
        {
            var tabs = ScenarioManager.Instance.TabbedGroups.ActiveLeaf.TabPages.Cast<UFIDATagPage>().Select(p => p.Title);
            Console.WriteLine("{0}: tabs [{1}], active {2}", step, string.Join(", ", tabs), ScenarioMiner.ActiveScenario == null ? "-" : ScenarioMiner.ActiveScenario.Name);
        }
    }
}
