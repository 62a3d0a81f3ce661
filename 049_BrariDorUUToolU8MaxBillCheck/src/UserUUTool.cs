using System.Windows.Forms;
using ServiceDesktop.Infrastructure.Plugins;
using ServiceDesktop.Infrastructure.Interface;
using ServiceDesktop.Infrastructure.Interface.Services;
namespace BrariDor.UUTool.U8MaxBillCheck
{
    /// <summary>
    ///  U8单据审核
    /// </summary>
    public class UserUUTool : TabPluginWorkItem
    {
        public UserControl OnStart()
        {
            UserControl UC = new UUCALoginForm() ;
            UC.Dock = DockStyle.Fill;
            this.ActionRecordService.UserActionRecord(UserActionFrom.功能入口, UserActionName.最大单据检测);
            return UC;
        }

        protected override PluginView CreateView(PluginInitArgs args)
        {
            PluginView pv = new PluginView();
            pv.Controls.Add(OnStart());
            return pv;
        }
    }
}
