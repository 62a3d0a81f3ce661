using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using ServiceDesktop.Controls;
using ServiceDesktop.Infrastructure;
using ServiceDesktop.Infrastructure.Interface.Services;
using ServiceDesktop.MainWorkbench;
using ServiceDesktop.MainWorkbench.Views;
using Xunit;
using Tests.Common;

namespace MainWorkbench.Tests
{
    public class MainWorkbenchTests
    {
        /// <summary>
        /// Null when the workspace shows no T; throws when it shows more than one.
        /// </summary>
        private static T Shown<T>(TestShell shell, string workspace)
        {
            return shell.Root.Workspaces[workspace].SmartParts.OfType<T>().SingleOrDefault();
        }

        [Fact]
        public void The_module_shows_the_home_tab_and_the_search_box()
        {
            // Signed out, so that the service records ask nothing.
            TestShell shell = TestShell.Launch(s => s.User.Online = false);

            MainView home = Shown<MainView>(shell, "MainTabWorkspace");
            Assert.NotNull(home);
            Assert.NotNull(Shown<SearchBox>(shell, "SearchWorkspace"));
            Assert.NotNull(shell.Root.Services.Get<ISearchService>());
            // The home tab's presenter fills its three workspaces once the tab has loaded.
            WorkItem main = shell.Root.WorkItems.Select(w => w.Value).OfType<MainWorkItem>().Single();
            // The admin apps are filled later, so this one is waited for; the other two are there
            // once it is.
            Assert.True(UI.WaitFor(() => main.Workspaces["AdminAppsWorkspace"].SmartParts.Count == 1));
            Assert.IsType<GuideView>(main.Workspaces["GuideWorkspace"].SmartParts.Single());
            Assert.IsType<ManualServiceView>(main.Workspaces["ManualServiceWorkspace"].SmartParts.Single());
            shell.Shell.Close();
        }

        /// <summary>
        /// The service addresses' answers: the layering setting (no layering), the submitted
        /// questions' counts by flag (0 all, 1 handled, 2 submitted to me) and the online
        /// service's resolved count.
        /// </summary>
        private static string Answer(string path, string body, int resolved)
        {
            // Matched by suffix, so the service's base address doesn't matter.
            if (path.EndsWith("/GetSubmitLayingConfig"))
                return "<GetSubmitLayingConfigResponseData xmlns=\"http://schemas.datacontract.org/2004/07/UFIDA.U8.ISD.Service\"><Head><Success>true</Success></Head><Body><IsSubmitPeldavik>false</IsSubmitPeldavik></Body></GetSubmitLayingConfigResponseData>";
            if (path.EndsWith("/GetQuestionNotifyAmount"))
            {
                // Flag 0 answers 5, flag 1 answers 3, and anything else, including no flag,
                // answers 120. Only flag 1 reports a new question.
                string flag = Regex.Match(body, "<Flag>(\\d)</Flag>").Groups[1].Value;
                int amount = flag == "0" ? 5 : flag == "1" ? 3 : 120;
                return "<GetQuestionNotifyAmountResponseData><Head><Success>true</Success></Head><Body><Amount>" + amount + "</Amount><AmountOfNew>" + (flag == "1" ? 1 : 0) + "</AmountOfNew></Body></GetQuestionNotifyAmountResponseData>";
            }
            // Answers only for TestLicence's service code and a non-admin user.
            if (path == "/icc/icc_api/services/ServiceApi" && body.Contains("<serviceCode xmlns=\"\">0111125287</serviceCode>") && body.Contains("<isAdmin xmlns=\"\">0</isAdmin>"))
                return "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><ns:getResolvedNumByUserResponse xmlns:ns=\"http://iccws.ufida.com.cn\"><return><serviceUsed><resolved>" + resolved + "</resolved></serviceUsed></return></ns:getResolvedNumByUserResponse></soap:Body></soap:Envelope>";
            return null;
        }

        [Fact]
        public void The_service_records_show_the_counts_the_services_give_and_refresh_on_a_licence_read()
        {
            // Set before Launch because the records ask as soon as the module starts.
            TestServer.Answer = (path, body) => Answer(path, body, 7);
            TestShell shell = TestShell.Launch();
            SPQView records = UI.Find<SPQView>(shell.Shell).Single();

            // Waits for the first count to arrive; the others arrive with it.
            Assert.True(UI.WaitFor(() => UI.Text(records, "lblCustomServiceHandled") != ""));
            Assert.Equal("(7)", UI.Text(records, "lblCustomServiceHandled"));
            Assert.Equal("(3)", UI.Text(records, "lblSubmitQuestionsHandled"));
            Assert.Equal("(5)", UI.Text(records, "lblSubmitQuestionsUnhandled"));
            // 120 is shown as (99+), because counts above 99 are capped.
            Assert.Equal("(99+)", UI.Text(records, "lblQuestionsForMeUnhandled"));
            // The indicator shows because the flag-1 answer reports one new question.
            Assert.True(records.Controls.Find("picSubmitQuestionsIndicator", true).Single().Visible);
            // The 400 hotline's count comes from the SPQ plug-in's service, which is not there:
            // that count stays empty, the others are shown.
            Assert.Equal("", UI.Text(records, "lbl400Handled"));

            // A licence read asks again.
            TestServer.Answer = (path, body) => Answer(path, body, 8);
            shell.Licence.Read();
            Assert.True(UI.WaitFor(() => UI.Text(records, "lblCustomServiceHandled") == "(8)"));
            // The refresh button is enabled again only once the new read's requests have finished.
            Assert.True(UI.WaitFor(() => records.Controls.Find("btnRefreshServiceRecord", true).Single().Enabled));
            shell.Shell.Close();
        }

        private static string[] Favourites(TestShell shell)
        {
            // Only labels that invoke plug-ins count, so 更多 is left out.
            return UI.Find<CommandLabel>(UI.Find<FavoriteAppsView>(shell.Shell).Single())
                .Where(l => l.Command is PluginInvokeCommand).Select(l => l.Text).ToArray();
        }

        [Fact]
        public void Favourite_apps_are_added_up_to_MaxCount_and_removed()
        {
            TestShell shell = TestShell.Launch(s => s.User.Online = false);
            MainWorkItem main = shell.Root.WorkItems.Select(w => w.Value).OfType<MainWorkItem>().Single();

            // 更多 slides to all the self-help apps.
            UI.Click(UI.Find<CommandLabel>(UI.Find<FavoriteAppsView>(shell.Shell).Single()).Single(l => l.Text == "更多"));
            Assert.True(UI.WaitFor(() => main.Items.FindByType<SelfHelpAppsView>().Count == 1));
            SelfHelpAppsView apps = main.Items.FindByType<SelfHelpAppsView>().Single();
            Assert.True(UI.WaitFor(() => apps.Visible));
            SelfHelpAppAddButton[] addButtons = UI.Find<SelfHelpAppAddButton>(apps).ToArray();
            // Ordering by length, then text, gives 应用1 to 应用10; plain string order would put 应用10
            // straight after 应用1.
            Assert.Equal(new[] { "应用1", "应用2", "应用3", "应用4", "应用5", "应用6", "应用7", "应用8", "应用9", "应用10" }, addButtons.Select(b => b.Title).OrderBy(t => t.Length).ThenBy(t => t));

            // Clicked in that order, so 应用1 to 应用9 fill the list and 应用10 is the one refused.
            foreach (SelfHelpAppAddButton add in addButtons.OrderBy(b => b.Title.Length).ThenBy(b => b.Title))
                UI.Click(UI.Find<Button>(add).Single());
            Assert.True(UI.WaitFor(() => Favourites(shell).Length == FavoriteAppsView.MaxCount));
            Assert.Equal(Enumerable.Range(1, 9).Select(i => "应用" + i), Favourites(shell));
            Assert.True(apps.Controls.Find("pnlFullMsg", true).Single().Visible);

            // Removing the first makes room for the tenth.
            SelfHelpAppRemoveButton first = UI.Find<SelfHelpAppRemoveButton>(apps).First(r => r.Command != null && r.Command.Plugin.Name == "应用1");
            UI.Click(first.Controls.Find("picRemove", true).Single());
            Assert.True(UI.WaitFor(() => Favourites(shell).Length == 8));
            Assert.DoesNotContain("应用1", Favourites(shell));
            UI.Click(UI.Find<Button>(addButtons.Single(b => b.Title == "应用10")).Single());
            Assert.True(UI.WaitFor(() => Favourites(shell).Contains("应用10")));
            // The module keeps the list under this key in the WorkItem state; after one removal
            // and one addition it holds 9 again.
            Assert.Equal(9, ((System.Collections.IList)main.State["FavariteApps"]).Count);
            shell.Shell.Close();
        }

        [Fact]
        public void A_search_asks_to_sign_in_first_and_then_opens_the_results_tab()
        {
            TestShell shell = TestShell.Launch(s => s.User.Online = false);
            SearchBox box = Shown<SearchBox>(shell, "SearchWorkspace");
            // The padding spaces are part of the input.
            UI.Find<AskTextBox>(box).Single().Text = " 总账对账 ";
            Button search = UI.Find<Button>(box).Single();

            // The user does not sign in: no search.
            UI.Click(search);
            Assert.Equal(1, shell.User.SignInAsked);
            Assert.Empty(shell.Root.Workspaces["MainTabWorkspace"].SmartParts.OfType<SearchView>());

            shell.User.SignsIn = true;
            UI.Click(search);
            // Still signed out, so the second click asks again. This time SignsIn lets the user in
            // and the search runs.
            Assert.Equal(2, shell.User.SignInAsked);
            Assert.Single(shell.Root.Workspaces["MainTabWorkspace"].SmartParts.OfType<SearchView>());
            shell.Shell.Close();
        }
    }
}
