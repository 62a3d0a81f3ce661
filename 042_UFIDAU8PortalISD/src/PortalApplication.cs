using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Services;
using ServiceDesktop.Infrastructure.Interface.Services;
using ServiceDesktop.Infrastructure.Library.Services;
using ServiceDesktop.Infrastructure.Shell.Services;
using ServiceDesktop.MainWorkbench.Interface.Services;

namespace UFIDA.U8.Portal.ISD
{
    /// <summary>
    /// 在门户进程中运行的简道云 CAB 应用：模块由 PortalModuleEnumerator 列出，服务与简道云主程序
    /// （ShellApplication）相同；没有自己的主窗口和消息循环，界面由门户承载。
    /// </summary>
    internal class PortalApplication : CabApplication<WorkItem>
    {
        protected override void AddServices()
        {
            base.AddServices();

            RootWorkItem.Services.AddNew<PortalModuleEnumerator, IModuleEnumerator>();
            RootWorkItem.Services.AddNew<PluginEnumerator, IPluginEnumerator>();
            RootWorkItem.Services.AddNew<PluginInvokeService, IPluginInvokeService>();
            RootWorkItem.Services.AddNew<WorkspaceLocatorService, IWorkspaceLocatorService>();
            RootWorkItem.Services.AddNew<ReservedWebServerService, IReservedWebServerService>();
            RootWorkItem.Services.AddNew<ServerDateService, IServerDateService>();
            RootWorkItem.Services.AddNew<PluginCloseService, IPluginCloseService>();
            RootWorkItem.Services.AddNew<ActionRecordService, IActionRecordService>();
            RootWorkItem.Services.AddNew<GetAdminInfoService, IGetAdminInfoService>();
        }

        protected override void Start()
        {
        }
    }
}
