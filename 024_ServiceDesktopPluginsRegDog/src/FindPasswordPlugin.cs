/*
 * Logs the 找回服务识别码密码 user action, then passes Process.Start the same literal address that
 * ChangePasswordPlugin opens.
 */
using ServiceDesktop.Infrastructure.Interface;
using ServiceDesktop.Infrastructure.Interface.Services;
using ServiceDesktop.Infrastructure.Plugins;
using System.Diagnostics;

namespace ServiceDesktop.Plugins.RegDog
{
    public class FindPasswordPlugin : PluginWorkItem
    {
        public override void Run(PluginInitArgs args)
        {
            ActionRecordService.UserActionRecord(UserActionFrom.功能入口,
                UserActionName.找回服务识别码密码);

            // The two password plugins differ only in the action name they log.
            Process.Start("http://register.vendor.example/ProduceRegister4.htm");
        }
    }
}
