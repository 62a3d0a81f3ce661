/*
 * Logs the 修改服务识别码密码 user action, then passes a fixed web address to Process.Start.
 */
using ServiceDesktop.Infrastructure.Interface;
using ServiceDesktop.Infrastructure.Interface.Services;
using ServiceDesktop.Infrastructure.Plugins;
using System.Diagnostics;

namespace ServiceDesktop.Plugins.RegDog
{
    /// <summary>
    /// 修改密码插件
    /// </summary>
    public class ChangePasswordPlugin : PluginWorkItem
    {
        public override void Run(PluginInitArgs args)
        {
            // Logging happens first, so the action is recorded even if Process.Start throws.
            ActionRecordService.UserActionRecord(UserActionFrom.功能入口,
                UserActionName.修改服务识别码密码);


            Process.Start("http://register.vendor.example/ProduceRegister4.htm");
        }
    }
}
