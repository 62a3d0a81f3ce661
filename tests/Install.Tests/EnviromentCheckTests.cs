using System.IO;
using Microsoft.Win32;
using iSDInstallShell;
using Xunit;

namespace Install.Tests
{
    public class EnviromentCheckTests
    {
        [Theory]
        [InlineData("2.1.0", "2.1", 0)]
        [InlineData("1.2", "1.10", 1)]
        [InlineData("2.1.0.5", "2.1.0.3", -1)]
        [InlineData("", "2.1", -2)]
        [InlineData("2.1.a", "2.1.0", -2)]
        public void CompareVersionComparesPartsAsNumbers(string installed, string current, int expected)
        {
            Assert.Equal(expected, EnviromentCheck.CompareVersion(installed, current));
        }

        [Fact]
        public void RemovingTheOldInstallKeepsUserData()
        {
            string dir = Path.Combine(Path.GetTempPath(), "isd-keep-" + Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(dir, "Plugins"));
            string[] removed = { "BrariDor.exe", Path.Combine("Plugins", "ServiceDesktop.Plugins.ICC.dll") };
            string[] kept = { "userinfo.dat", "iSDUserConfig.xml", "FavoriteApps.xml", "Interop.U8AllInOne.dll", Path.Combine("Plugins", "setup.log") };
            foreach (string file in removed) File.WriteAllText(Path.Combine(dir, file), "x");
            foreach (string file in kept) File.WriteAllText(Path.Combine(dir, file), "x");

            new EnviromentCheck().DeleteAllFileISDorU8InstallISD(dir);

            foreach (string file in removed) Assert.False(File.Exists(Path.Combine(dir, file)), file);
            foreach (string file in kept) Assert.True(File.Exists(Path.Combine(dir, file)), file);
            Directory.Delete(dir, true);
        }

        [Fact]
        public void UninstallRemovesTheInstallRecordWhateverTheCaseOfItsName()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\iSD"))
                key.SetValue("InstallPath", @"C:\iSD\");

            new EnviromentCheck().DeleteISDRegister();

            Assert.Null(Registry.LocalMachine.OpenSubKey(@"SOFTWARE\iSD"));
        }
    }
}
