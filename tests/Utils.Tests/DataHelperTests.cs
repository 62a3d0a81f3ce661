using System;
using System.IO;
using ServiceDesktop.Utils;
using Xunit;

namespace Utils.Tests
{
    public class DataHelperTests
    {
        [Fact]
        public void SettingsRoundTripOnACopyOfTheShippedUserConfig()
        {
            string copy = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            // Writes go to a temporary copy so the config shipped beside the assembly stays
            // unchanged.
            File.Copy(Path.Combine(Path.GetDirectoryName(typeof(DataHelper).Assembly.Location), "iSDUserConfig.xml"), copy);
            try
            {
                Assert.Equal("127.0.0.1", DataHelper.GetAppSetting(copy, "U8AppServer"));
                Assert.Equal("", DataHelper.GetAppSetting(copy, "username"));

                DataHelper.SetAppSetting(copy, "U8AppServer", "127.0.0.2");
                // Non-ASCII text checks that the value survives the save and reload.
                DataHelper.SetAppSetting(copy, "username", "张三");

                Assert.Equal("127.0.0.2", DataHelper.GetAppSetting(copy, "U8AppServer"));
                Assert.Equal("张三", DataHelper.GetAppSetting(copy, "username"));
                // Keys that were never set must keep their values after other keys are rewritten.
                Assert.Equal("0", DataHelper.GetAppSetting(copy, "CloseToQuit"));
            }
            finally
            {
                File.Delete(copy);
            }
        }
    }
}
