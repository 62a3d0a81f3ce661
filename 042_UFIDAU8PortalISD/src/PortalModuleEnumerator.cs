/*
 * Returns a fixed list of module files for the composite UI to load, each turned into a full path
 * under the startup directory.
 */
using System.Linq;
using Microsoft.Practices.CompositeUI.Services;
using Microsoft.Practices.CompositeUI.Configuration;
namespace UFIDA.U8.Portal.ISD
{
    class PortalModuleEnumerator : IModuleEnumerator
    {
        public IModuleInfo[] EnumerateModules()
        {
            // The Plugins/MsgBox entry is built with Path.Combine so it uses the platform's path
            // separator.
            string[] mm =new string[] 
	        {
                 "ServiceDesktop.Utils.dll",
                 "ServiceDesktop.Log.dll",
                 "ServiceDesktop.Controls.dll", 
                 "ServiceDesktop.Infrastructure.Plugins.dll",
                 "BrariDor.exe",
                 "ServiceDesktop.EnterpriseAuth.dll",
                 System.IO.Path.Combine("Plugins","MsgBox","ServiceDesktop.Plugins.MsgBox.dll"),
		         "ServiceDesktop.AccountManagement.Module.dll" 
	        };
            // Select keeps the array order in the returned modules.
            return mm.Select(s => new ModuleInfo(System.IO.Path.Combine(ServiceDesktop.PathConfig.StartupPath, s))).ToArray();
        }
    }
}
