using System.Drawing;
using System.Windows.Forms;

namespace BrariDor.UUTool.U8MaxBillCheck
{
    /// <summary>
    /// 检测/修复结果: shows Modmain.gCheckMessage. When the check found errors (errCount > 0) it
    /// offers 修复, which closes it with OK so that the repair follows.
    /// </summary>
    public class frmResult : Form
    {
        public frmResult(int errCount)
        {
            Text = "提示信息";
            ClientSize = new Size(480, 360);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Text = Modmain.gCheckMessage, Location = new Point(10, 10), Size = new Size(460, 300) });
            Button btnClose = new Button { Text = "关闭", DialogResult = DialogResult.Cancel, Location = new Point(395, 322) };
            Controls.Add(btnClose);
            CancelButton = btnClose;
            if (errCount > 0)
                Controls.Add(new Button { Name = "btnFix", Text = "修复", DialogResult = DialogResult.OK, Location = new Point(310, 322) });
        }
    }
}
