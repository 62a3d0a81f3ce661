using System.Drawing;
using System.Windows.Forms;
using UFIDA.U8.Portal.Framework.MainFrames;

namespace UFIDA.U8.Portal.Scenario.Runtime
{
    /// <summary>
    /// 场景另存为时输入新场景名称的对话框
    /// </summary>
    public class SetScenarioName : Form
    {
        private TextBox txtName = new TextBox();

        public SetScenarioName(IScenario scenario)
        {
            Text = SR.GetString("s.scenarioCustomizationCaption");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            ClientSize = new Size(300, 90);
            Controls.Add(new Label { Text = "场景名称：", Location = new Point(12, 15), AutoSize = true });
            txtName.Location = new Point(85, 12);
            txtName.Width = 200;
            // Starts from the current name, so OK without typing gives the same name back.
            txtName.Text = scenario.Name;
            Controls.Add(txtName);
            Button ok = new Button { Text = "确定", DialogResult = DialogResult.OK, Location = new Point(129, 52) };
            Button cancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Location = new Point(210, 52) };
            Controls.Add(ok);
            Controls.Add(cancel);
            // Enter confirms and Esc cancels; read ScenarioName only when the result is OK.
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>
        /// 输入的场景名称
        /// </summary>
        public string ScenarioName
        {
            // Trimmed, so a name of spaces only comes back as an empty string.
            get { return txtName.Text.Trim(); }
        }
    }
}
