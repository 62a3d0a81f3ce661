using System.IO;
using System.Linq;
using ServiceDesktop;
using UFIDA.U8.Portal.ISD;
using Xunit;

namespace Portal.Tests
{
    /// <summary>042, the desktop inside the portal: its quick actions and the modules it starts.</summary>
    public class PortalISDTests
    {
        [Fact]
        public void ViewModelListsTheDesktopActionsAndRunsOutsideTheDesktop()
        {
            // The static flag is cleared first, so that the last assertion shows the ViewModel's
            // constructor set it. It stays set for later tests.
            ClientConfig.RunOutofISD = false;
            var viewModel = new ViewModel();

            // Both the order and the titles are fixed; AppID pairs with the title at the same
            // position.
            Assert.Equal(new[] { "搜索", "在线客服", "提交问题", "消息盒子" }, viewModel.Actions.Select(a => a.Title));
            Assert.Equal(new[]
            {
                "ServiceDesktop.Infrastructure.Interface.Services.ISearchService",
                "ServiceDesktop.Plugins.ICC.ICCPlugin",
                "ServiceDesktop.Plugins.U8QA.U8QAPlugin",
                "ServiceDesktop.Plugins.MsgBox.MsgBoxPlugin",
            }, viewModel.Actions.Select(a => a.AppID));
            Assert.All(viewModel.Actions, a => Assert.NotNull(a.Icon));
            // No dongle read in the portal: the licence module skips it.
            Assert.True(ClientConfig.RunOutofISD);
        }

        [Fact]
        public void ModulesAreTheDesktopsFilesInTheProgramFolder()
        {
            string[] modules = new PortalModuleEnumerator().EnumerateModules().Select(m => m.AssemblyFile).ToArray();

            Assert.Equal(new[]
            {
                "ServiceDesktop.Utils.dll", "ServiceDesktop.Log.dll", "ServiceDesktop.Controls.dll",
                "ServiceDesktop.Infrastructure.Plugins.dll", "BrariDor.exe", "ServiceDesktop.EnterpriseAuth.dll",
                Path.Combine("Plugins", "MsgBox", "ServiceDesktop.Plugins.MsgBox.dll"), "ServiceDesktop.AccountManagement.Module.dll",
            }, modules.Select(m => m.Substring(PathConfig.StartupPath.Length + 1)));
            // The tests run in out/tests; the program folder out/ holds every module.
            string programFolder = Path.GetDirectoryName(PathConfig.StartupPath);
            // Each file is looked up in the parent folder of StartupPath, where the modules are
            // kept.
            Assert.All(modules, m => Assert.True(File.Exists(Path.Combine(programFolder, m.Substring(PathConfig.StartupPath.Length + 1))), m));
        }
    }
}
