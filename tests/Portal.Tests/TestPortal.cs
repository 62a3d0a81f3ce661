using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SelsaRo.U8.Framework;
using UFIDA.U8.Portal.Framework.Internals;
using UFIDA.U8.Portal.Framework.MainFrames;
using UFIDA.U8.Portal.Scenario.Common.Entities;
using UFIDA.U8.Portal.Scenario.Common.Helpers;
using UFIDA.U8.Portal.Scenario.Runtime;
using UFIDA.U8.Portal.Viewers.FlowLayout;

namespace Portal.Tests
{
    internal class TextView : ViewPart
    {
        public override Control CreatePartControl()
        {
            return new Label { Text = Text };
        }
    }

    /// <summary>A view whose control cannot be made.</summary>
    internal class BrokenView : ViewPart
    {
        public override Control CreatePartControl()
        {
            throw new InvalidOperationException("no control");
        }
    }

    /// <summary>
    /// The host's part, as the portal does it: a shown main frame whose advisor 043 gets, the views
    /// Todo, Orders, Notice and Broken (which fails to build), the desktop (Todo shown, Notice
    /// hidden) and editor scenarios made by each test under its own id.
    /// </summary>
    internal sealed class TestPortal : IDisposable
    {
        public const string User = "demo";
        public readonly MainFrameForm Form = new MainFrameForm();

        static TestPortal()
        {
            foreach (var view in new[] { new[] { "Todo", "待办事项" }, new[] { "Orders", "销售订单" }, new[] { "Notice", "公告" } })
            {
                string text = view[1];
                ScenarioHelper.RegisterView(view[0], () => new TextView { Text = text });
            }
            ScenarioHelper.RegisterView("Broken", () => new BrokenView { Text = "坏视图" });
            var flow = new FlowLayoutView { Id = "FlowLayout", InstanceID = "FlowLayout", Text = "桌面" };
            flow.Views.Add(ScenarioHelper.CreateViewPartByViewID("Todo"));
            ViewPart notice = ScenarioHelper.CreateViewPartByViewID("Notice");
            notice.Visible = 0;
            flow.Views.Add(notice);
            ScenarioHelper.CreateHomeScenario(new FlowLayoutScenarioEntity("Desktop", "桌面") { Type = ScenarioType.GoHomeScenario, UserId = User, Views = new ArrayList { flow } });
        }

        public TestPortal()
        {
            ScenarioManager.ResetInstance();
            ScenarioMiner.ResetStaticValue();
            ScenarioMiner.ActiveScenario = null;
            ScenarioMiner.PortalAdvisor = new MainFrameAdvisor(Form, new LoginContext.UserData { UserId = User, AppServer = "127.0.0.1" });
            Form.Show();
            ScenarioManager.Instance.ShowDefaultScenario(ScenarioMiner.GetDefaultDesktop(), ScenarioMiner.PortalAdvisor);
        }

        public static ScenarioManager Manager { get { return ScenarioManager.Instance; } }

        public static List<UFIDATagPage> Pages
        {
            get { return Manager.TabbedGroups.ActiveLeaf.TabPages.Cast<UFIDATagPage>().ToList(); }
        }

        public static string[] Titles
        {
            get { return Pages.Select(p => p.Title).ToArray(); }
        }

        /// <summary>A workbench (an editor scenario) with the given views, stored as the given user's.</summary>
        public static void AddEditorScenario(string id, string name, string owner, params string[] views)
        {
            var entity = new ScenarioEntity(id, name) { UserId = owner, Type = ScenarioType.Workbench };
            foreach (string view in views)
                entity.Views.Add(ScenarioHelper.CreateViewPartByViewID(view));
            ScenarioHelper.CreateEditoScenario(entity);
        }

        /// <summary>Runs open and returns the text of the modal box it shows, which is then closed.</summary>
        public static string CatchBox(Action open)
        {
            string text = null;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Modal);
                if (box == null) return;
                timer.Stop();
                // Mono's message box draws its text: it is in a field of the form.
                var field = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                text = field != null ? (string)field.GetValue(box) : box.Text;
                box.Close();
            };
            timer.Start();
            open();
            timer.Dispose();
            return text;
        }

        public void Dispose()
        {
            Form.Dispose();
        }
    }
}
