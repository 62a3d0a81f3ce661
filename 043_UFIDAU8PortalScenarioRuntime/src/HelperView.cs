using System.Drawing;
using System.Windows.Forms;

namespace UFIDA.U8.Portal.Scenario.Runtime
{
    /// <summary>
    /// 关闭帮助视图时的提示：可选择以后不再显示该视图
    /// </summary>
    public class HelperView : Form
    {
        /// <summary>
        /// Read through IsHideHelperView after the dialog closes; nothing here saves its state.
        /// </summary>
        private CheckBox chkHide = new CheckBox();

        public HelperView(string title)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            ClientSize = new Size(300, 90);
            chkHide.Text = "以后不再显示";
            chkHide.Location = new Point(12, 15);
            chkHide.AutoSize = true;
            Controls.Add(chkHide);
            Button ok = new Button { Text = "确定", DialogResult = DialogResult.OK, Location = new Point(210, 52) };
            Controls.Add(ok);
            // Enter closes with OK; the box's state can be read whatever the dialog result.
            AcceptButton = ok;
        }

        /// <summary>
        /// 是否不再显示帮助视图
        /// </summary>
        public bool IsHideHelperView
        {
            get { return chkHide.Checked; }
        }
    }
}
