using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.SmartParts;
using ServiceDesktop.Controls;
using ServiceDesktop.Infrastructure;
using ServiceDesktop.Infrastructure.Interface;
using ServiceDesktop.Infrastructure.Interface.Constants;
using ServiceDesktop.Infrastructure.Plugins;
using ServiceDesktop.Plugins.MsgBox.MsgForm;

namespace ServiceDesktop.Plugins.MsgBox
{
    /// <summary>
    /// The module's entry. Its plug-in opens the message box; where the main window has a
    /// MsgBoxButtonWorkspace, a button there invokes it.
    /// </summary>
    public class PluginInit : PluginModuleInit
    {
        protected override IEnumerable<PluginWorkItem> EnumeratePlugins()
        {
            yield return new MsgBoxPlugin();
        }

        public override void Load()
        {
            base.Load();
            IWorkspace workspace = ParentWorkItem.RootWorkItem.Workspaces[WorkspaceNames.MsgBoxButtonWorkspace];
            if (workspace == null)
                return;
            PluginInvokeCommand command = new PluginInvokeCommand(ParentWorkItem.RootWorkItem, PluginWorkItem.GetID(typeof(MsgBoxPlugin)));
            MetroButton button = new MetroButton { Name = "btnMsgBox", Icon = Properties.Resources.icon_info_32, BackColor = Color.Transparent, Dock = DockStyle.Fill };
            button.Click += (s, e) => command.Execute(null);
            workspace.Show(button);
        }
    }

    /// <summary>
    /// 消息盒子: one window with the vendor's broadcast messages, brought forward when it is open.
    /// </summary>
    public class MsgBoxPlugin : PluginWorkItem
    {
        private MsgBoxForm _form;

        public override void Run(PluginInitArgs args)
        {
            if (_form == null || _form.IsDisposed)
            {
                _form = new MsgBoxForm();
                _form.Text = args.PluginInfo.Name;
                _form.Show(FormBaseEx.MainForm);
            }
            _form.Activate();
        }
    }
}
