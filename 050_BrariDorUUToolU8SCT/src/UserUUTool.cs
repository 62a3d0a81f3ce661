/*
 * Plug-in entry point for the ServiceDesktop tab host. CreateView asks OnStart for the content
 * control and places it inside a PluginView.
 */
#region using System

using System.Windows.Forms;
using ServiceDesktop.Infrastructure.Interface;
using ServiceDesktop.Infrastructure.Interface.Services;
using ServiceDesktop.Infrastructure.Plugins;
using ServiceDesktop.Controls;
using System.Data.SqlClient;
#endregion

namespace BrariDor.UUTool.U8SCT
{
    /// <summary>
    /// 类名：UserUUTool
    /// 功能描述：工具平台plug-ins入口类
    /// </summary>
    public class UserUUTool : TabPluginWorkItem
    {
        /// <summary>
        /// Each call records a user action through ActionRecordService and returns a new
        /// UUCALoginForm that fills its container.
        /// </summary>
        public Control OnStart()
        {
            UUCALoginForm m_form = 
            new UUCALoginForm();
            m_form.Dock = DockStyle.Fill;
            this.ActionRecordService.UserActionRecord(UserActionFrom.功能入口, UserActionName.U8账套体检);
            return m_form;
        }
        /// <summary>
        /// Create a view for this plug-in
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        protected override PluginView CreateView(PluginInitArgs args)
        {
            PluginView pannel = new PluginView();
            // OnStart runs on every CreateView call, so each view gets a new form and logs another
            // action.
            pannel.Controls.Add(OnStart());
            return pannel;
        }
    } 
}
