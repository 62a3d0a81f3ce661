/*
 * Logs the 产品注册 user action, then opens the registration address.
 */
using ServiceDesktop.Infrastructure.Interface;
using ServiceDesktop.Infrastructure.Interface.Services;
using ServiceDesktop.Infrastructure.Plugins;
using System.Diagnostics;

namespace ServiceDesktop.Plugins.RegDog
{
    public class RegDogPlugin : PluginWorkItem
    {
        public override void Run(PluginInitArgs args)
        {
            ActionRecordService.UserActionRecord(UserActionFrom.功能入口,
                UserActionName.产品注册);

            // Unlike the password plugins, this address is read from UrlConfig.DogRegURL rather
            // than written as a literal.
            Process.Start(UrlConfig.DogRegURL);
        }
    }
}
