using System.Drawing;
using System.Windows.Forms;
using ServiceDesktop.Controls;

namespace ServiceDesktop.MainWorkbench.Views
{
    /// <summary>
    /// 人工服务：在线客服（ICC 插件）与提交问题（U8QA 插件）。
    /// </summary>
    public class ManualServiceView : UserControl
    {
        public ManualServiceView()
        {
            Controls.Add(new Label { Text = "人工服务", Location = new Point(12, 10), AutoSize = true, ForeColor = Color.FromArgb(51, 51, 51) });
            // Both links sit on one row at y 40, 100 pixels apart. A first link wider than 100
            // pixels would run into the second.
            Controls.Add(CreateLink("在线客服", CommandSet.ICC, 12));
            Controls.Add(CreateLink("提交问题", CommandSet.QA, 112));
        }

        /// <summary>
        /// Each call returns a new label. The command object comes from CommandSet and is passed
        /// through as is.
        /// </summary>
        private static CommandLabel CreateLink(string text, Infrastructure.Interface.ICommand command, int left)
        {
            return new CommandLabel
            {
                Text = text,
                Command = command,
                Location = new Point(left, 40),
                AutoSize = true,
                Cursor = Cursors.Hand,
                NormalColor = Color.FromArgb(0, 102, 204),
                MouseOverColor = Color.FromArgb(255, 102, 0)
            };
        }
    }
}
