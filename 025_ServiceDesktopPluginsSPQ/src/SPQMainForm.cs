using System;
using System.Drawing;
using System.Windows.Forms;
using ServiceDesktop.Infrastructure;
using ServiceDesktop.Infrastructure.Plugins;

namespace ServiceDesktop.Plugins.SPQ
{
    /// <summary>
    /// 我的服务记录: the service records by the way the service was given, each opened by its
    /// plug-in (the 400 hotline's work orders, the online service's records, the submitted
    /// questions).
    /// </summary>
    public class SPQMainForm : PluginView
    {
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            AddLink("400热线服务记录", "ServiceDesktop.Plugins.SPQ._400QueryPlugin", new ServiceRecordArgs(ServiceRecordArgs.ServiceType.Tel400));
            AddLink("在线客服服务记录", "ServiceDesktop.Plugins.SPQ.ICCQueryPlugin", new ServiceRecordArgs(ServiceRecordArgs.ServiceType.ICC));
            AddLink("已提交的问题", "ServiceDesktop.Plugins.U8QA.U8QAPlugin", new QAData(new QAQueryArgs { TabItem = QAQueryArgs.TabItemType.Submited }));
        }

        private void AddLink(string text, string pluginKey, object parameter)
        {
            PluginInvokeCommand command = new PluginInvokeCommand(WorkItem, pluginKey);
            LinkLabel link = new LinkLabel { Text = text, AutoSize = true, Location = new Point(30, 30 + Controls.Count * 36), Font = new Font("微软雅黑", 14F, GraphicsUnit.Pixel) };
            link.Click += (s, e) => command.Execute(parameter);
            Controls.Add(link);
        }
    }
}
