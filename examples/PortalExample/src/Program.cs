// The U8 portal's part for its add-ins, over the host stand-in (stubs/U8Portal), and no more: it makes
// the main frame, hands its advisor to 043 (ScenarioMiner.PortalAdvisor), puts a desktop and a
// workbench scenario and four views (one the portal's help view) into the in-memory scenario store,
// shows the default scenario, the workbench and a single view through 043's ScenarioManager, switches
// and closes tabs, then loads 042's ViewModel as the portal loads the add-in: OnLoad starts the
// desktop's modules. Each step is printed; the window stays open until it is closed. The tabs'
// context menus are the portal's page menus (the views to tick, the private layouts), and the tool
// bar holds the add-in's actions, each run by its AppID in the add-in's CAB application.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using ServiceDesktop.Infrastructure.Interface.Services;
using UFIDA.U8.Portal.Framework.Actions;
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

    /// <summary>
    /// The portal's page menu: the private-layout items, the same for the user's own and for public
    /// scenarios, run by 043's ScenarioPrivate; a view item (marked "DV" by 043) shows or hides its view.
    /// </summary>
    internal class PageMenu : IActionDelegate, IActionBarAdvisor
    {
        public PageMenu()
        {
            Actions = new Dictionary<string, UFIDA.U8.Portal.Framework.Actions.Action>();
            foreach (var item in new[] { new[] { "SaveAsPrivateLayout", "保存私有布局" }, new[] { "SaveAllAsPrivateLayouts", "保存所有私有布局" },
                new[] { "DeletePrivateLayout", "删除私有布局" }, new[] { "DeleteAllPrivateLayouts", "删除所有私有布局" }, new[] { "SaveAs", "另存为" } })
                Actions.Add(item[0], new UFIDA.U8.Portal.Framework.Actions.Action(item[0], item[1], this));
        }

        public Dictionary<string, UFIDA.U8.Portal.Framework.Actions.Action> Actions { get; private set; }

        public void Run(IAction action)
        {
            var scenario = ScenarioMiner.ActiveScenario as WorkScenario;
            if (!action.Properties.ContainsKey("DV"))
                ScenarioPrivate.DoAction(action);
            else if (((UFIDA.U8.Portal.Framework.Actions.Action)action).IsChecked)
                scenario.HideView(action.Id);
            else
                scenario.ShowView(action.Id);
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
            var pageMenu = new PageMenu();
            ScenarioManager.Instance.ScenarioMenubarActionDelegate = pageMenu;
            ScenarioManager.Instance.RegisterScenarioMenubarAdvisor(ScenarioHolder.PrivateHolder, pageMenu);
            ScenarioManager.Instance.RegisterScenarioMenubarAdvisor(ScenarioHolder.PublicHolder, pageMenu);

            foreach (var view in new[] { new[] { "Todo", "待办事项" }, new[] { "Orders", "销售订单" }, new[] { "Notice", "公告" } })
            {
                string text = view[1];
                ScenarioHelper.RegisterView(view[0], () => new TextView { Text = text });
            }
            // The portal's help view: hiding it asks whether to hide it for good (043's HelperView).
            ScenarioHelper.RegisterView("Help", () => new TextView { Text = "帮助", InstanceID = "32727090-a22a-405a-8dfc-dcce89435d44" });
            var flow = new FlowLayoutView { Id = "FlowLayout", InstanceID = "FlowLayout", Text = "桌面" };
            flow.Views.Add(ScenarioHelper.CreateViewPartByViewID("Todo"));
            flow.Views.Add(ScenarioHelper.CreateViewPartByViewID("Notice"));
            ScenarioHelper.CreateHomeScenario(new FlowLayoutScenarioEntity("Desktop", "桌面") { Type = ScenarioType.GoHomeScenario, UserId = "demo", Views = new ArrayList { flow } });
            ScenarioHelper.CreateEditoScenario(new ScenarioEntity("Sales", "销售工作台") { Type = ScenarioType.Workbench, Views = new ArrayList { ScenarioHelper.CreateViewPartByViewID("Orders"), ScenarioHelper.CreateViewPartByViewID("Todo"), ScenarioHelper.CreateViewPartByViewID("Help") } });

            // The portal's navigator opens a workbench by a double click.
            form.Navigator.Nodes.Add("Sales", "销售工作台");
            form.Navigator.NodeMouseDoubleClick += (s, e) => ScenarioManager.Instance.ShowScenario(e.Node.Name);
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
            try
            {
                type.GetMethod("OnLoad", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(viewModel, null);
                Console.WriteLine("OnLoad: the desktop's modules are loaded");
            }
            catch (TargetInvocationException ex)
            {
                Console.WriteLine("OnLoad failed: " + ex.InnerException);
                return;
            }
            // Each action opens the desktop app of its AppID in the add-in's application.
            var application = (CabApplication<WorkItem>)type.GetField("_application", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(viewModel);
            var invoke = application.RootWorkItem.Services.Get<IPluginInvokeService>();
            var bar = new ToolStrip { Dock = DockStyle.Top };
            foreach (object action in (IEnumerable)type.GetProperty("Actions").GetValue(viewModel))
            {
                string appId = (string)Get(action, "AppID");
                Console.WriteLine("action: {0} {1}", Get(action, "Title"), appId);
                bar.Items.Add((string)Get(action, "Title"), (System.Drawing.Image)Get(action, "Icon"), (s, e) => invoke.Invoke(appId, null));
            }
            form.Controls.Add(bar);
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
