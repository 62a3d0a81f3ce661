using System.Xml.Linq;
using ServiceDesktop.AccountManagement;
using ServiceDesktop.AccountManagement.Interface;
using ServiceDesktop.AccountManagement.Interface.Services;
using ServiceDesktop.EnterpriseAuth.Interface;
using Xunit;

namespace AccountManagement.Tests
{
    public class EnterpriseTests
    {
        private static readonly ProductData Licence = new ProductData { ServiceCode = "ABCD1234EFGH", EnterpriseName = "示例企业", ProductVersion = "12.0" };

        [Fact]
        public void SigningInPushesTheLicencesEnterpriseToTheUserRecord()
        {
            AccountShell shell = AccountShell.Launch();
            shell.Licence.ProductData = Licence;
            UserInfo pushed = null;
            AccountServer.Answer = (operation, xml) =>
            {
                // Every other operation goes to the sign-in answer, with token checks passing.
                if (operation != "U8USER_UPDATECOMNAME")
                    return SignInTests.Answer(operation, xml, 200);
                pushed = AccountServer.Read(xml);
                // The reply's user is marked admin, so the assertion on user.IsAdmin shows the
                // reply is read back into the signed-in user.
                pushed.IsAdmin = true;
                return AccountServer.Reply(200, pushed);
            };
            IUserSelectService users = shell.Root.Services.Get<IUserSelectService>();
            try
            {
                UserData user = users.SelectUser("zhang", "secret");
                // The enterprise push may complete after SelectUser returns. The wait gives it up
                // to five seconds.
                AccountShell.WaitFor(() => user.ServiceCodeOfUser != null);

                Assert.Equal("zhang", pushed.UserName);
                Assert.Equal(user.AccessToken, pushed.AppToken);
                Assert.Equal("示例企业", pushed.Comname);
                Assert.Equal("ABCD1234EFGH", user.ServiceCodeOfUser);
                Assert.Equal("12.0", user.ProductVersionOfUser);
                Assert.True(user.IsAdmin);
            }
            finally
            {
                users.UnSelectUser();
            }
        }

        [Fact]
        public void BoundU8UserSignsInWithTheBoundAccount()
        {
            AccountShell shell = AccountShell.Launch();
            shell.Licence.ProductData = Licence;
            XNamespace ns = BoundAccountData.NS;
            AccountServer.Answer = (operation, xml) =>
            {
                if (operation != "ValidateU8Binding")
                    return SignInTests.Answer(operation, xml, 200);
                XElement body = xml.Element(ns + "Body");
                var bound = new BoundAccountData
                {
                    ServiceSing = (string)body.Element(ns + "ServiceSing"),
                    U8UserID = (string)body.Element(ns + "U8UserID"),
                    ISDUserName = "zhang",
                    ISDPassword = "5eb65d433a752f20d1da4eb86c784c8a",
                    Sucess = (string)body.Element(ns + "U8UserID") == "demo"
                };
                return XElement.Parse(bound.ToXml());
            };
            IUserSelectService users = shell.Root.Services.Get<IUserSelectService>();
            try
            {
                U8Connection connection = shell.Root.Services.Get<IU8ConnectService>().ConnectU8(Licence, "demo", "127.0.0.1");

                Assert.Equal("zhang", connection.ISDUserName);
                Assert.Equal("ABCD1234EFGH", connection.ServiceSign);
                Assert.Equal(UserState.Online, users.CurrentState);
                Assert.True(users.CurrentUser.IsHashedPwd);
                // A second connect with the same arguments returns the same connection object.
                Assert.Same(connection, shell.Root.Services.Get<IU8ConnectService>().ConnectU8(Licence, "demo", "127.0.0.1"));
            }
            finally
            {
                users.UnSelectUser();
            }
        }
    }
}
