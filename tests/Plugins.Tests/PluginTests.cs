using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Configuration;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.Services;
using Microsoft.Practices.CompositeUI.Utility;
using ServiceDesktop.EnterpriseAuth.Interface;
using ServiceDesktop.EnterpriseAuth.Interface.Services;
using ServiceDesktop.Infrastructure.Interface.Services;
using ServiceDesktop.Infrastructure.Plugins;
using ServiceDesktop.MainWorkbench.Interface.Services;
using Xunit;
using Tests.Common;

namespace Plugins.Tests
{
    /// <summary>
    /// The shell's plug-ins 022-026 as the shell starts them: by the key of their row in
    /// DB/iSD.db3, their DLL loaded from the Plugins/ folder that the row names.
    /// </summary>
    public class PluginTests
    {
        /// <summary>
        /// This is the key of the plug-in's row and also the full name of the work item type its
        /// module adds.
        /// </summary>
        private const string QA = "ServiceDesktop.Plugins.U8QA.U8QAPlugin";

        [Fact]
        public void EachPluginRowLoadsItsModuleWhichAddsTheWorkItemOfItsKey()
        {
            PluginShell shell = PluginShell.Launch();
            // Only rows whose module sits under Plugins/ are taken. Exactly nine are expected, so
            // a row added or removed fails here.
            var rows = shell.Root.Services.Get<IPluginEnumerator>().EnumeratePlugins().Where(p => p.ModuleFile.StartsWith("Plugins/")).ToList();
            Assert.Equal(9, rows.Count);
            foreach (IPluginInfo row in rows)
            {
                shell.Root.Services.Get<IModuleLoaderService>().Load(shell.Root, new ModuleInfo(row.ModuleFile));
                // Each module must add its work item under the row's key, and the item's type name
                // must be that same key.
                Assert.Equal(row.Key, shell.Root.WorkItems[row.Key].GetType().FullName);
            }
            // The 400 hotline's count service (home tab) comes with the SPQ plug-in; the message
            // box puts its button into the main window.
            Assert.NotNull(shell.Root.Services.Get<I400QueryService>());
            // The message box plug-in adds exactly one smart part to the strip.
            Assert.Equal("btnMsgBox", ((Control)shell.Shell.MsgBoxButton.SmartParts.Single()).Name);
            shell.Shell.Close();
        }

        /// <summary>The patch tool, a start-up module of the desktop's list, starts its scheduler when it is loaded, without its tab.</summary>
        [Fact]
        public void ThePatchToolLoadedAtTheDesktopsStartStartsItsScheduler()
        {
            PluginShell shell = PluginShell.Launch();
            // The desktop's list is read two folders above the test output. Single needs exactly
            // one line ending in the patch tool's file name.
            string module = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "045_ServiceDesktop", "StartupModules.txt")).Single(line => line.EndsWith("/UFIDA.SolroVan.dll"));
            // Under Mono the U8 scan's kernel32 call fails, and the scheduler's start shows its error box, closed here.
            UI.CatchBox(() => shell.Root.Services.Get<IModuleLoaderService>().Load(shell.Root, new ModuleInfo(module)));

            // Single also proves that the assembly was loaded into the domain only once.
            Type start = AppDomain.CurrentDomain.GetAssemblies().Single(a => a.GetName().Name == "UFIDA.SolroVan").GetType("UFIDA.SolroVan.Start");
            // This reads a private static flag by name, so renaming it breaks the test.
            Assert.True((bool)start.GetField("_initialized", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null));
            Assert.Empty(shell.Shell.Tabs.SmartParts);
            shell.Shell.Close();
        }

        [Fact]
        public void TheSubmittedQuestionsOpenInATab()
        {
            PluginShell shell = PluginShell.Launch();
            shell.Invoke(QA, new QAData(new QAQueryArgs { TabItem = QAQueryArgs.TabItemType.Submited }));

            Control view = (Control)shell.Shell.Tabs.SmartParts.Single();
            Assert.Equal("ServiceDesktop.Plugins.U8QA.U8QAView", view.GetType().FullName);
            // This is the submitted-questions button, not the submit button.
            Assert.True(Selected(view, "ucButtonSubmitted"));
            // Only an administrator of a layered enterprise sees the questions submitted to him.
            Assert.False(view.Controls.Find("ucButtonSubmittome", true).Single().Visible);
            shell.Shell.Close();
        }

        [Fact]
        public void InALayeredEnterpriseAnAdministratorAlsoSeesTheQuestionsSubmittedToHim()
        {
            // Only the layered-config call for the test product's service code "0111125287" is
            // answered. Every other request gets null. Answer is set before Launch, because the
            // view reads the config while it opens.
            TestServer.Answer = (path, body) => path.EndsWith("/GetSubmitLayingConfig") && body.Contains("<ServiceSign>0111125287</ServiceSign>")
                ? "<GetSubmitLayingConfigResponseData xmlns=\"http://schemas.datacontract.org/2004/07/UFIDA.U8.ISD.Service\"><Head><Success>true</Success></Head><Body><IsSubmitPeldavik>false</IsSubmitPeldavik></Body></GetSubmitLayingConfigResponseData>" : null;
            PluginShell shell = PluginShell.Launch(s => s.User.IsAdmin = true);
            shell.Invoke(QA, new QAData(new QAQueryArgs { TabItem = QAQueryArgs.TabItemType.Submited }));

            // Answer is static and shared between tests. It is cleared once the view has been
            // built.
            TestServer.Answer = (path, body) => null;
            Control view = (Control)shell.Shell.Tabs.SmartParts.Single();
            Assert.True(view.Controls.Find("ucButtonSubmittome", true).Single().Visible);
            shell.Shell.Close();
        }

        /// <summary>The submit page's scripting class of a layered enterprise checks the question before it posts it.</summary>
        [Fact]
        public void ALayeredQuestionWithoutATitleOrWithAWrongPhoneIsNotSent()
        {
            TestServer.Start();
            // The encoder is reached through its assembly-qualified name. Its own static key is
            // passed back to it, so the page can read the values the way the shell writes them.
            Type des = Type.GetType("DrasaNix.DESService, DrasaNix");
            Func<string, object> encode = text => des.GetMethod("DESEnCode").Invoke(null, new object[] { text, des.GetField("DES_Key").GetValue(null) });
            // These are the keys the page reads. Only the service code and operator are encoded.
            var ht = new System.Collections.Hashtable { { "isadmin", false }, { "servercode", encode("0111125287") }, { "operatorid", encode("zhang@example.com") }, { "source", "002" } };
            // The type is loaded from the plug-in's file and built with the hashtable and two
            // nulls as constructor arguments.
            object page = Activator.CreateInstance(System.Reflection.Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Plugins", "U8QA", "ServiceDesktop.Plugins.U8QA.dll"))
                .GetType("ServiceDesktop.Plugins.U8QA.drasaNix.FormQASubmitLayering"), ht, null, null);
            // Submit has twelve positional arguments; only the title (2nd) and phone (7th) vary.
            // Refused input must return "" and show a box, whose text is returned.
            Func<string, string, string> submit = (title, phone) => UI.CatchBox(() => Assert.Equal("", UI.Call(page, "Submit", "1101", title, "001", "001001", "009020", "张三", phone, "zhang@example.com", "样例客户", "凭证无法保存", "", "")));

            // A blank title counts as missing.
            Assert.Contains("请输入[问题标题]！", submit(" ", "13800000000"));
            Assert.Contains("[联系电话]格式不正确！", submit("凭证无法保存", "123"));
            // Both refusals happen before any request is posted.
            Assert.Empty(TestServer.Requests);
        }

        [Fact]
        public void WithNoLicenceReadAQuestionCannotBeSubmitted()
        {
            // No product and an empty licence: the plug-in shows a box and opens no tab.
            PluginShell shell = PluginShell.Launch(s => { s.Product = null; s.Error = ReadDogError.ReadEmptyLicence; });

            string box = UI.CatchBox(() => shell.Invoke(QA));

            Assert.Contains("未能获取U8服务授权信息", box);
            Assert.Empty(shell.Shell.Tabs.SmartParts);
            shell.Shell.Close();
        }

        [Fact]
        public void WithoutAServicePeriodTheSubmitPageIsRefused()
        {
            // The product was read, but the service period was not. The tab still opens, on the
            // submitted page instead of the submit page.
            PluginShell shell = PluginShell.Launch(s => s.Error = ReadDogError.PeldavikServerReturnError);

            string box = UI.CatchBox(() => shell.Invoke(QA));

            Assert.Contains("未能获取服务有效期，不能使用本服务", box);
            Control view = (Control)shell.Shell.Tabs.SmartParts.Single();
            Assert.False(Selected(view, "ucButtonSubmit"));
            Assert.True(Selected(view, "ucButtonSubmitted"));
            shell.Shell.Close();
        }

        [Fact]
        public void AGuidedQuestionWithNoLicenceReadIsRefused()
        {
            PluginShell shell = PluginShell.Launch(s => { s.Product = null; s.Error = ReadDogError.ReadEmptyLicence; });
            // As the home tab's guide box does: the ICC row's module into the root, then the question.
            shell.Root.Services.Get<IModuleLoaderService>().Load(shell.Root, new ModuleInfo("Plugins/ICC/ServiceDesktop.Plugins.ICC.dll"));

            // The question text is the event's payload. The refusal box is modal, so it is fired
            // inside CatchBox.
            string box = UI.CatchBox(() => shell.Root.EventTopics["Guide"].Fire(this, new DataEventArgs<string>("凭证无法保存"), shell.Root, PublicationScope.Global));

            Assert.Contains("未能获取U8服务授权信息", box);
            Assert.Empty(shell.Shell.Tabs.SmartParts);
            shell.Shell.Close();
        }

        [Fact]
        public void MyServiceRecordsOpenThe400HotlineRecordsOfThisMonth()
        {
            PluginShell shell = PluginShell.Launch();
            shell.Invoke("ServiceDesktop.Plugins.SPQ.SPQPlugin");
            Control records = (Control)shell.Shell.Tabs.SmartParts.Single();
            // The view's record links appear after it opens; the wait pumps messages until all
            // three are there.
            Assert.True(UI.WaitFor(() => records.Controls.Count == 3));

            UI.Click(records.Controls.Cast<Control>().Single(c => c.Text == "400热线服务记录"));

            Control hotline = (Control)shell.Shell.Tabs.SmartParts.Last();
            Assert.Equal("ServiceDesktop.Plugins.SPQ.SPQClientForm", hotline.GetType().FullName);
            string url = (string)hotline.GetType().GetProperty("AppUrl").GetValue(hotline);
            // The page is a local file with a query. DateFrom is the 1st of the current month and
            // DateTo is today, both as yyyy-MM-dd, and Status=0.
            Assert.Equal(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Plugins", "SPQ", "html", "HLList.htm") + "?DateFrom=" + DateTime.Now.ToString("yyyy-MM-01") + "&DateTo=" + DateTime.Now.ToString("yyyy-MM-dd") + "&Status=0", url);
            // Opening the hotline records writes exactly one action record.
            Assert.Equal(new[] { "001/0001" }, shell.Services.Actions);
            shell.Shell.Close();
        }

        [Fact]
        public void ProductRegistrationIsRecordedAndOpensInTheBrowser()
        {
            PluginShell shell = PluginShell.Launch();
            // There is no browser here to open the registration page: the shell's error box for a
            // failed plug-in says so.
            string box = UI.CatchBox(() => shell.Invoke("ServiceDesktop.Plugins.RegDog.RegDogPlugin"));

            // The action is recorded before the browser fails to open.
            Assert.Equal(new[] { "功能入口/产品注册" }, shell.Services.Actions);
            Assert.StartsWith("服务桌面|", box);
            shell.Shell.Close();
        }

        private static bool Selected(Control view, string button)
        {
            // Find searches all nested controls. IsSelected is read by reflection because the
            // button type is not referenced.
            Control b = view.Controls.Find(button, true).Single();
            return (bool)b.GetType().GetProperty("IsSelected").GetValue(b);
        }
    }

    /// <summary>The message box: its button in the main window, the list from BroadcastMessageURL.</summary>
    public class MsgBoxTests
    {
        /// <summary>
        /// Placeholders: {0} is the success flag, {1} the head message, {2} the concatenated
        /// message elements.
        /// </summary>
        private const string List = "<BMessageQueryResponseData xmlns=\"http://schemas.datacontract.org/2004/07/Peldavik.U8ISD.MessageBackgroundService\"><Head><Sucess>{0}</Sucess><Message>{1}</Message></Head><Body><BroadcastMessages>{2}</BroadcastMessages></Body></BMessageQueryResponseData>";
        /// <summary>
        /// Placeholders: {0} is the id, {1} the state, {2} the title.
        /// </summary>
        private const string Message = "<BMessageQuery><BMessage><MessageId>{0}</MessageId><State>{1}</State><ThurmbnailImage></ThurmbnailImage><Title>{2}</Title><PublishTime>2013-05-02T10:00:00</PublishTime><Description>说明</Description></BMessage></BMessageQuery>";

        [Fact]
        public void TheButtonOpensTheMessagesThatTheServiceLists()
        {
            // Only the message list call is answered: two messages, in this order.
            TestServer.Answer = (path, body) => path.EndsWith("/GetBMessages") ? string.Format(List, "true", "", string.Format(Message, "M1", "001001", "新版本发布") + string.Format(Message, "M2", "001003", "服务通知")) : null;
            PluginShell shell = PluginShell.Launch();
            shell.Root.Services.Get<IModuleLoaderService>().Load(shell.Root, new ModuleInfo("Plugins/MsgBox/ServiceDesktop.Plugins.MsgBox.dll"));

            // The box opens modeless. If it were modal, this click would block, and the form is
            // looked up only afterwards.
            UI.Click((Control)shell.Shell.MsgBoxButton.SmartParts.Single());

            Form box = Application.OpenForms.Cast<Form>().Single(f => f.GetType().Name == "MsgBoxForm");
            // List items are added after the answer arrives, so the wait pumps messages until both
            // are there.
            Assert.True(UI.WaitFor(() => UI.All(box).Count(c => c.GetType().Name == "MelvoTorMsgList") == 2));
            Assert.Equal(new[] { "新版本发布", "服务通知" }, UI.All(box).Where(c => c.Name == "lblMsgTitle").Select(c => c.Text));
            Assert.Equal("消息盒子", box.Text);
            box.Close();
            shell.Shell.Close();
        }

        [Fact]
        public void AFailedListShowsNoMessages()
        {
            // Every request gets a failed list with no messages.
            TestServer.Answer = (path, body) => string.Format(List, "false", "服务暂停", "");
            PluginShell shell = PluginShell.Launch();
            shell.Invoke("ServiceDesktop.Plugins.MsgBox.MsgBoxPlugin");

            Form box = Application.OpenForms.Cast<Form>().Single(f => f.GetType().Name == "MsgBoxForm");
            // The wait makes sure the list has been asked for before the empty state is checked.
            UI.WaitFor(() => TestServer.Requests.Count > 0);
            Assert.Empty(UI.All(box).Where(c => c.GetType().Name == "MelvoTorMsgList"));
            Assert.Contains(UI.All(box), c => c.Text == "没有消息记录！" && c.Visible);
            box.Close();
            shell.Shell.Close();
        }
    }
}
