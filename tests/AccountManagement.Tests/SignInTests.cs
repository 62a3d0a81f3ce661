using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using ServiceDesktop.AccountManagement;
using ServiceDesktop.AccountManagement.Interface;
using ServiceDesktop.AccountManagement.Interface.Services;
using ServiceDesktop.AccountManagement.Views;
using ServiceDesktop.Controls;
using Xunit;

namespace AccountManagement.Tests
{
    /// <summary>
    /// The module as the shell loads it, against the account service answered on 127.0.0.1.
    /// </summary>
    public class SignInTests
    {
        /// <summary>
        /// Static, so tokens stay distinct across tests. A fresh sign-in can therefore be told
        /// apart by its token.
        /// </summary>
        private static int _tokens;

        /// <summary>
        /// zhang/secret (or the MD5 of secret, marked hashed) signs in with a new token; a token
        /// check answers tokenStatus.
        /// </summary>
        internal static XElement Answer(string operation, XElement xml, int tokenStatus)
        {
            if (operation != "U8USER_VERIFY_ENDUSER")
                return AccountServer.Reply(500);
            UserInfo request = AccountServer.Read(xml);
            // A request without a password is a token check, answered with the status the test
            // chooses.
            if (request.Password == null)
                return AccountServer.Reply(tokenStatus);
            string password = request.IsHashedPwd ? "5eb65d433a752f20d1da4eb86c784c8a" : "secret";
            if (request.UserName == "zhang" && request.Password == password)
                return AccountServer.Reply(200, new UserInfo { UserName = "zhang", Name = "张三", AppToken = "token-" + ++_tokens });
            // 400101 is the refusal that the UI shows as a wrong user name or password.
            return AccountServer.Reply(400101);
        }

        [Fact]
        public void ModuleLoadsAtStartUpWithItsServicesAndViews()
        {
            AccountShell shell = AccountShell.Launch();

            Assert.Equal("UserSelectService", shell.Root.Services.Get<IUserSelectService>().GetType().Name);
            Assert.NotNull(shell.Root.Services.Get<ILoginService>());
            Assert.NotNull(shell.Root.Services.Get<IAccountService>());
            Assert.NotNull(shell.Root.Services.Get<IValidateContactInformationService>());
            Assert.IsType<UserStatusView>(Assert.Single(shell.Form.UserStatus.SmartParts));
            Assert.IsType<UserInfoView>(Assert.Single(shell.Form.UserInfo.SmartParts));
        }

        [Fact]
        public void SignInSucceedsOrShowsTheRefusalAndStateChangesReachTheTopic()
        {
            AccountShell shell = AccountShell.Launch();
            AccountServer.Answer = (operation, request) => Answer(operation, request, 200);
            IUserSelectService users = shell.Root.Services.Get<IUserSelectService>();

            UserData refused = null;
            var messages = Dialogs.AnswerMessageBoxes(() => refused = users.SelectUser("zhang", "wrong"));
            Assert.Null(refused);
            Assert.Equal(new[] { "用户名或密码错误" }, messages);
            Assert.Equal(UserState.Offline, users.CurrentState);
            // Counts add up within this shell. The refused sign-in brings Changes to two, the
            // successful one to four, and signing out to five.
            Assert.Equal(UserState.Offline, shell.WaitForChange(2).NewState);

            try
            {
                UserData user = users.SelectUser("zhang", "secret");
                Assert.Equal("张三", user.RealName);
                Assert.StartsWith("token-", user.AccessToken);
                Assert.Equal("secret", user.Password);
                Assert.Equal(UserState.Online, users.CurrentState);
                UserStateChangedEventArgs online = shell.WaitForChange(4);
                Assert.Equal(UserState.Online, online.NewState);
                Assert.Same(user, online.NewUser);
            }
            finally
            {
                users.UnSelectUser();
            }
            Assert.Null(users.CurrentUser);
            Assert.Equal(UserState.Offline, shell.WaitForChange(5).NewState);
        }

        [Fact]
        public void HeartbeatKeepsOnlineSignsInAgainOnASessionErrorAndElseDisconnects()
        {
            AccountShell shell = AccountShell.Launch();
            int tokenStatus = 200;
            AccountServer.Answer = (operation, request) => Answer(operation, request, tokenStatus);
            IUserSelectService users = shell.Root.Services.Get<IUserSelectService>();
            // The non-public heartbeat is called directly by reflection, so the test need not wait
            // for it to run on its own.
            MethodInfo heartbeat = users.GetType().GetMethod("Heartbeat", BindingFlags.Instance | BindingFlags.NonPublic);
            try
            {
                string firstToken = users.SelectUser("zhang", "secret").AccessToken;

                heartbeat.Invoke(users, null);
                Assert.Equal(UserState.Online, users.CurrentState);

                // A token check answered 500 leaves the user Disconnected.
                tokenStatus = 500;
                heartbeat.Invoke(users, null);
                Assert.Equal(UserState.Disconnected, users.CurrentState);

                // 400106 makes the heartbeat sign in again, which yields a new token.
                tokenStatus = 400106;
                heartbeat.Invoke(users, null);
                Assert.Equal(UserState.Online, users.CurrentState);
                Assert.NotEqual(firstToken, users.CurrentUser.AccessToken);
            }
            finally
            {
                users.UnSelectUser();
            }
        }

        [Fact]
        public void CheckIsAdminReadsTheServiceAnswerAndThrowsOnAnError()
        {
            AccountShell shell = AccountShell.Launch();
            IAccountService accounts = shell.Root.Services.Get<IAccountService>();
            // The service answers 400107 for every user except admin. Other operations get 500.
            AccountServer.Answer = (operation, xml) => operation == "U8USER_VERIFY_SERVICEUSER"
                ? AccountServer.Reply(AccountServer.Read(xml).UserName == "admin" ? 200 : 400107, new UserInfo { IsAdmin = true })
                : AccountServer.Reply(500);

            Assert.True(accounts.CheckIsAdmin("admin"));
            Assert.Contains("400107", Assert.Throws<Exception>(() => accounts.CheckIsAdmin("nobody")).Message);
            // An empty user name is refused before any call, with ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => accounts.CheckIsAdmin(""));
        }

        [Fact]
        public void RegisterFormRefusesAnEmptyUserNameAndABadEmail()
        {
            AccountShell shell = AccountShell.Launch();
            using (var form = new UURegisterForm(RegisterOrEdit.Register, shell.Root))
            {
                Control Find(string name) => form.Controls.Find(name, true).Single();
                void Call(string method) => typeof(UURegisterForm).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(form, new object[] { Find("btnNext"), EventArgs.Empty });

                // Next with every field empty shows the user-name error in the label beside that
                // box.
                Call("btnNext_Click");
                Assert.Equal("用户名不能为空", Find("txtUserName_lbl").Text);

                // The e-mail box's own check, as its focus leaves it.
                var email = (BasicTextBox)Find("txtEmail");
                email.Texts = "zhang@example";
                typeof(Control).GetMethod("OnLeave", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(email, new object[] { EventArgs.Empty });
                Assert.Equal("请输入正确的邮箱账号", Find("txtEmail_lbl").Text);
            }
        }
    }
}
