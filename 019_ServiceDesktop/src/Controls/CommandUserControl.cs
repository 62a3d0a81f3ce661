using System;
using System.Windows.Forms;
using ServiceDesktop.Infrastructure.Interface;

namespace ServiceDesktop.Controls
{
    /// <summary>
    /// Command UserControl
    /// </summary>
    public class CommandUserControl : UserControl
    {
        /// <summary>
        /// 获取或设置 命令
        /// </summary>
        public ICommand Command { get; set; }

        /// <summary>
        /// 获取或设置 命令参数
        /// </summary>
        public object CommandParameter { get; set; }


        /// <summary>
        /// On Click
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            // The command runs with CommandParameter as its argument.
            if (Command != null)
                Command.Execute(CommandParameter);

            // Click subscribers run only after the command has executed.
            base.OnClick(e);
        }
    }
}
