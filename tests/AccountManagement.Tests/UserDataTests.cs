using System.IO;
using ServiceDesktop.AccountManagement;
using Xunit;

namespace AccountManagement.Tests
{
    public class UserDataTests
    {
        private static UserData Sample()
        {
            return new UserData { UserName = "zhang", RealName = "张三", Email = "z@example.com", IsAdmin = true, HeadPic = new byte[] { 1, 2, 3 } };
        }

        [Fact]
        public void SerializeCloneIsADeepCopy()
        {
            UserData user = Sample();
            UserData clone = user.SerializeClone();
            Assert.NotSame(user, clone);
            Assert.Equal("张三", clone.RealName);
            Assert.True(clone.IsAdmin);
            Assert.Null(clone.MobilePhone);
            // A deep copy needs a different array with the same bytes. A shared HeadPic would pass
            // the Equal check but fail this one.
            Assert.NotSame(user.HeadPic, clone.HeadPic);
            Assert.Equal(user.HeadPic, clone.HeadPic);
        }

        [Fact]
        public void SerializeFileWritesTheCachedUserRecord()
        {
            string dir = Path.Combine(Path.GetTempPath(), "UULogin", "zhang");
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "UserInfo.dat");
            // The file is filled first with 5000 characters, longer than the record. If
            // SerializeFile wrote over it without truncating, the trailing x's would survive and
            // the EndsWith check would fail.
            File.WriteAllText(file, new string('x', 5000));
            Sample().SerializeFile(file);
            string xml = File.ReadAllText(file);
            Assert.StartsWith("<?xml", xml);
            Assert.Contains("<UserInfo", xml);
            Assert.Contains("UserName=\"zhang\"", xml);
            Assert.EndsWith("</UserInfo>", xml.TrimEnd());
        }
    }
}
