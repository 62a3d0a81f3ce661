using System.Collections.Generic;
using ServiceDesktop.Infrastructure.Plugins;
using ServiceDesktop.Infrastructure.Interface;
using Microsoft.Win32;
using System.Diagnostics;

namespace BrariDor.UUTool.U8Braririx
{
    public class PluginInit : PluginModuleInit
    {

        protected override IEnumerable<PluginWorkItem> EnumeratePlugins()
        {
            yield return new UserUUTool();
        }
    }


    public class UserUUTool : PluginWorkItem
    {
        public void OnStart()
        {
            RegistryKey reg = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\U8+Sec_Shield");
            if (reg == null)
            {
                Process.Start("http://update.shield-vendor.example/U8+Sec_Shield/U8+Sec_Shield.exe");
            }
            else
            {
                string mainExePath = reg.GetValue("MainExePath").ToString();
                Process.Start(mainExePath);
            }
        }
        public override void Run(PluginInitArgs args)
        {
            OnStart();
        }
    }
}
