using System;
using System.Drawing;
using System.Windows.Forms;
using ServiceDesktop.Controls;

namespace ServiceDesktop.Plugins.U8QA
{
    /// <summary>
    /// Asks for the reason of a question's return: OK with the text in Reason, or Cancel.
    /// </summary>
    public class InputReasonForm : FormBaseEx
    {
        private readonly TextBox txtReason = new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, MaxLength = 4000, Location = new Point(12, 40), Size = new Size(376, 150) };

        public InputReasonForm()
        {
            Text = "退回原因";
            ClientSize = new Size(400, 240);
            StartPosition = FormStartPosition.CenterParent;
            SimpleButton ok = new SimpleButton { Texts = "确定", Location = new Point(228, 200), Size = new Size(75, 28) };
            SimpleButton cancel = new SimpleButton { Texts = "取消", Location = new Point(313, 200), Size = new Size(75, 28) };
            ok.Click += (s, e) =>
            {
                if (string.IsNullOrEmpty(Reason.Trim()))
                {
                    MessageBoxEx.Show("请输入" + Text + "。");
                    return;
                }
                DialogResult = DialogResult.OK;
            };
            cancel.Click += (s, e) => DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { txtReason, ok, cancel });
        }

        public string Reason
        {
            get { return txtReason.Text; }
        }
    }

    /// <summary>
    /// Asks for the supplement to a question (补充描述); the text is in Reason.
    /// </summary>
    public class InputDescriptionForm : InputReasonForm
    {
        public InputDescriptionForm()
        {
            Text = "补充描述";
        }
    }
}
