using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BrariDor.UUTool.U8MaxBillCheck;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.WinForms;
using Microsoft.Win32;
using ServiceDesktop.AccountManagement;
using ServiceDesktop.AccountManagement.Interface;
using ServiceDesktop.AccountManagement.Interface.Services;
using ServiceDesktop.Controls;
using ServiceDesktop.EnterpriseAuth.Interface;
using ServiceDesktop.EnterpriseAuth.Interface.Services;
using ServiceDesktop.Infrastructure.Interface.Services;
using ServiceDesktop.Infrastructure.Library.Services;
using ServiceDesktop.Infrastructure.Plugins;
using Xunit;

namespace Tools.Tests
{
    /// <summary>
    /// The UU tools as the shell invokes them: by the key of their row in DB/iSD.db3, their DLL
    /// loaded from the uuTools/ folder the row names, a tab plug-in's view shown in MainTabWorkspace.
    /// </summary>
    public class UUToolPluginTests
    {
        [Fact]
        public void SecurityToolStartsTheProgramThatItsRegistryKeyNames()
        {
            string script = Path.Combine(Path.GetTempPath(), "sec-shield.sh");
            string output = script + ".out";
            File.WriteAllText(script, "#!/bin/sh\necho started > " + output + "\n");
            // The script must be executable before the tool starts it, hence WaitForExit.
            System.Diagnostics.Process.Start("chmod", "+x " + script).WaitForExit();
            // A leftover output from an earlier run would let the poll below pass at once.
            File.Delete(output);
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\U8+Sec_Shield"))
                key.SetValue("MainExePath", script);
            try
            {
                ToolShell.Launch().Invoke("BrariDor.UUTool.U8Braririx.UserUUTool");
                // The program starts asynchronously, so this waits up to 50 × 100 ms = 5 s for its
                // output.
                for (int i = 0; i < 50 && !File.Exists(output); i++)
                    Thread.Sleep(100);
                Assert.Equal("started", File.ReadAllText(output).Trim());
            }
            finally
            {
                // This is in finally so the key goes even when the tool throws.
                Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\U8+Sec_Shield");
            }
        }

        [Fact]
        public void MaxBillCheckOpensItsLoginWhichReportsAFailedConnection()
        {
            ToolShell shell = ToolShell.Launch();
            shell.Invoke("BrariDor.UUTool.U8MaxBillCheck.UserUUTool");

            // The tab workspace holds a single smart part, whose only child is the tool's login
            // form.
            Control login = Assert.Single(((Control)Assert.Single(shell.Tabs.SmartParts)).Controls.Cast<Control>());
            Assert.Equal("BrariDor.UUTool.U8MaxBillCheck.UUCALoginForm", login.GetType().FullName);
            // Each invocation records one action as "from/name".
            Assert.Equal(new[] { "功能入口/最大单据检测" }, shell.Services.Actions);
            // No SQL Server answers here: 连接 shows the connection's error.
            login.Controls.OfType<TextBox>().First().Text = "127.0.0.1,1";
            MessageBoxForm box = Dialogs.Catch<MessageBoxForm>(() => Dialogs.Click(login.Controls.OfType<SimpleButton>().First(b => b.Texts == "连接")), form => { });
            Assert.Equal("提示信息", box.Text);
            // A failed connection leaves the account list empty.
            Assert.Empty(login.Controls.OfType<ComboBox>().Single().Items);
        }

        [Fact]
        public void SqlCheckToolOpensItsLogin()
        {
            ToolShell shell = ToolShell.Launch();
            shell.Invoke("BrariDor.UUTool.U8SCT.UserUUTool");

            Control login = Assert.Single(((Control)Assert.Single(shell.Tabs.SmartParts)).Controls.Cast<Control>());
            Assert.Equal("BrariDor.UUTool.U8SCT.UUCALoginForm", login.GetType().FullName);
            Assert.Equal(new[] { "功能入口/U8账套体检" }, shell.Services.Actions);
        }

        [Fact]
        public void SqlCheckToolTakesTheAccountIdFromTheAccountDatabaseName()
        {
            Assembly tool = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "uuTools", "U8SCT", "BrariDor.UUTool.U8SCT.dll"));
            object mf = Activator.CreateInstance(tool.GetType("BrariDor.UUTool.U8SCT.ModFuntion"));
            mf.GetType().GetMethod("getAccountID").Invoke(mf, new object[] { "UFDATA_001_2020" });
            // For UFDATA_001_2020 the id is 001. It is stored in a static field, so it stays set
            // for later code in this process.
            Assert.Equal("001", tool.GetType("BrariDor.UUTool.U8MaxBillCheck.Modmain").GetField("gAccountID").GetValue(null));
        }
    }

    public class MaxBillCheckTests
    {
        /// <summary>Answers each query with the row of the first SQL piece that it contains.</summary>
        private class AccountData : ModFuntion
        {
            public readonly List<Tuple<string, object[]>> Rows = new List<Tuple<string, object[]>>();

            public override DataSet Query(string SQLString)
            {
                // When no piece matches, the table has no columns and no rows.
                DataTable table = new DataTable("ds");
                // The first matching piece wins, so order matters. "..SaleBillVouchs" is added
                // before "..SaleBillVouch" because the shorter piece would also match the detail
                // table's query.
                object[] row = Rows.Where(r => SQLString.Contains(r.Item1)).Select(r => r.Item2).FirstOrDefault();
                if (row != null)
                {
                    foreach (object value in row)
                        table.Columns.Add();
                    table.Rows.Add(row);
                }
                DataSet ds = new DataSet();
                ds.Tables.Add(table);
                return ds;
            }
        }

        [Fact]
        public void CheckFindsTheVouchersWhoseIdentityCountersDifferFromTheirTables()
        {
            AccountData data = new AccountData();
            // Receipts (U8 10.0 and later): the highest of the rdrecords tables, last seven digits.
            data.Rows.Add(Tuple.Create("cVouchType='RD'", new object[] { 5, 123 }));
            // 1000000123 keeps its last seven digits, 123, which equals the counter, and 5 equals
            // 5, so receipts pass.
            data.Rows.Add(Tuple.Create("rdrecords01", new object[] { 1000000123L, 5 }));
            // Sales invoices: the detail table is one ahead of its counter.
            data.Rows.Add(Tuple.Create("cVouchType='BILLVOUCH'", new object[] { 100, 200 }));
            // 201 differs from the counter 200, which makes the invoices fail; the header's 100
            // matches.
            data.Rows.Add(Tuple.Create("..SaleBillVouchs", new object[] { 201 }));
            data.Rows.Add(Tuple.Create("..SaleBillVouch", new object[] { 100 }));
            Modmain.gAccountID = "001";
            Modmain.gNowDBName = "UFDATA_001_2020";
            // 10.1 selects the rdrecords path for receipts.
            Modmain.gU8VerSion = "10.1";
            UUU8MaxBillCheck check = new UUU8MaxBillCheck();
            // mf is private; swapping it routes every query to the rows above.
            typeof(UUU8MaxBillCheck).GetField("mf", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(check, data);
            ListView selected = (ListView)check.Controls.Find("LV_Excu", true).Single();
            // LV_Excu lists the vouchers to check, keyed as Key21 and Key8.
            selected.Items.Add("Key21", "收发记录", 0);
            selected.Items.Add("Key8", "销售发票", 0);

            string shown = null;
            bool offersRepair = false;
            Dialogs.Catch<frmResult>(() => Dialogs.Click(check.Controls.Find("btnCheck", true).Single()), form =>
            {
                shown = form.Controls.OfType<TextBox>().Single().Text;
                offersRepair = form.Controls.Find("btnFix", false).Any();
            });

            // Only the key with a mismatch is listed.
            Assert.Equal(new[] { "Key8" }, check.errList);
            Assert.True(offersRepair);
            Assert.DoesNotContain("(Rd)", shown);
            Assert.Contains("销售发票(BILLVOUCH)：\r\n    UA_Identity表中对应的最大号为：(100,200)；\r\n    分别不等于对应表中的相应值：(100,201)", shown);
        }
    }

    public class ToolShellForm : Form
    {
        /// <summary>
        /// Tab plug-ins show their views in the workspace with this name.
        /// </summary>
        public readonly DeckWorkspace Tabs = new DeckWorkspace { Name = "MainTabWorkspace" };

        public ToolShellForm()
        {
            Controls.Add(Tabs);
        }
    }

    /// <summary>The shell's plug-in services over the plug-in database, with test services for the user, account, licence and action records.</summary>
    internal class ToolShell : FormShellApplication<WorkItem, ToolShellForm>
    {
        public readonly TestServices Services = new TestServices();

        public DeckWorkspace Tabs { get { return Shell.Tabs; } }

        public static ToolShell Launch()
        {
            ToolShell shell = new ToolShell();
            // Start is left empty, so Run builds the shell and its services and returns without
            // entering a message loop.
            shell.Run();
            return shell;
        }

        public void Invoke(string key)
        {
            RootWorkItem.Services.Get<IPluginInvokeService>().Invoke(key, null);
        }

        protected override void AddServices()
        {
            RootWorkItem.Services.AddNew<PluginEnumerator, IPluginEnumerator>();
            RootWorkItem.Services.AddNew<PluginInvokeService, IPluginInvokeService>();
            RootWorkItem.Services.Add<IUserSelectService>(Services);
            RootWorkItem.Services.Add<IAccountService>(Services);
            RootWorkItem.Services.Add<IEnterpriseAuthService>(Services);
            RootWorkItem.Services.Add<IActionRecordService>(Services);
        }

        protected override void Start()
        {
        }
    }

    /// <summary>Records the actions; the tools' rows need no login or licence, so nothing else is asked.</summary>
    internal class TestServices : IUserSelectService, IAccountService, IEnterpriseAuthService, IActionRecordService
    {
        public readonly List<string> Actions = new List<string>();

        public void UserActionRecord(UserActionFrom actionFrom, UserActionName actionName) { Actions.Add(actionFrom + "/" + actionName); }
        public void UserActionRecord(string ActionFrom, string ActionName) { Actions.Add(ActionFrom + "/" + ActionName); }
        public UserState CurrentState { get { throw new NotSupportedException(); } }
        public UserData CurrentUser { get { throw new NotSupportedException(); } }
        public event EventHandler<UserStateChangedEventArgs> UserStateChanged { add { } remove { } }
        public UserData SelectUser() { throw new NotSupportedException(); }
        public UserData SelectUser(string userName, string password) { throw new NotSupportedException(); }
        public UserData SelectUser(Func<UserInfo> loginFunc, bool enableLoggingState) { throw new NotSupportedException(); }
        public void UnSelectUser() { throw new NotSupportedException(); }
        public bool CheckIsAdmin(string userName) { throw new NotSupportedException(); }
        public ReadDogError ReadDogError { get { throw new NotSupportedException(); } }
        public ProductData ProductData { get { throw new NotSupportedException(); } }
        public ServiceProviderInfo ServiceProviderInfo { get { throw new NotSupportedException(); } }
        public event EventHandler<ProductDataEventArgs> GotProductData { add { } remove { } }
        public event EventHandler<ServiceProviderInfoEventArgs> GotServiceProviderInfo { add { } remove { } }
        public void Authorize(string u8AppServer) { throw new NotSupportedException(); }
        public void ShowReadDogErrorMessageBox5300() { throw new NotSupportedException(); }
    }

    internal static class Dialogs
    {
        /// <summary>Clicks a control the way the mouse does (its OnClick).</summary>
        public static void Click(Control control)
        {
            // OnClick is protected. Calling it raises Click without the control being shown.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }

        /// <summary>Runs open, hands the modal dialog of type T that it shows to check, then closes it.</summary>
        public static T Catch<T>(Action open, Action<T> check) where T : Form
        {
            T found = null;
            // A Forms timer ticks only while a message loop runs, which is the case while the
            // modal dialog that open shows is up.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null)
                    return;
                // The timer is stopped before check so a slow check cannot run twice.
                timer.Stop();
                found = form;
                check(form);
                form.Close();
            };
            timer.Start();
            open();
            timer.Dispose();
            // This is null when open showed no dialog of type T.
            return found;
        }
    }
}
