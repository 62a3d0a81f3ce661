using System.Drawing;
using System.Windows.Forms;

namespace BrariDor.UUTool.U8MaxBillCheck
{
    /// <summary>
    /// 修复前的备份提醒: the repair rewrites UFSYSTEM..UA_IDENTITY, so the user confirms that the
    /// system database is backed up; Modmain.IsBackUP tells the repair whether to go on.
    /// </summary>
    public class frmDialog : Form
    {
        public frmDialog()
        {
            Modmain.IsBackUP = false;
            Text = "提示信息";
            ClientSize = new Size(400, 130);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(new Label { Text = "修复将改写系统数据库（UFSYSTEM）中的UA_Identity表，请先备份该数据库！\r\n已备份并继续修复吗？", Location = new Point(15, 15), Size = new Size(370, 60) });
            Button btnOK = new Button { Text = "已备份，修复", DialogResult = DialogResult.OK, Location = new Point(200, 90), Width = 100 };
            btnOK.Click += delegate { Modmain.IsBackUP = true; };
            Button btnCancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Location = new Point(310, 90) };
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }
    }
}
