using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ServiceDesktop.Controls;

namespace ServiceDesktop.Plugins.U8QA
{
    /// <summary>
    /// The rating of a solved question: whether it was solved, the service attitude and the overall
    /// satisfaction, each handed on as its code (isSolveID, serviceAtitudeID, overallSatisfactionID).
    /// </summary>
    public class SubmitSatisfactionForm : FormBaseEx
    {
        private static readonly KeyValuePair<string, string>[] Solved = { Pair("1", "已解决"), Pair("0", "未解决") };
        private static readonly KeyValuePair<string, string>[] Levels = { Pair("1", "满意"), Pair("2", "一般"), Pair("3", "不满意") };

        private readonly ComboBox cboResolve, cboAttitude, cboSatisfaction;

        public SubmitSatisfactionForm()
        {
            Text = "满意度评价";
            ClientSize = new Size(300, 200);
            StartPosition = FormStartPosition.CenterParent;
            cboResolve = AddChoice("是否解决：", 45, Solved);
            cboAttitude = AddChoice("服务态度：", 80, Levels);
            cboSatisfaction = AddChoice("总体满意度：", 115, Levels);
            SimpleButton ok = new SimpleButton { Texts = "提交", Location = new Point(128, 160), Size = new Size(75, 28) };
            SimpleButton cancel = new SimpleButton { Texts = "取消", Location = new Point(213, 160), Size = new Size(75, 28) };
            ok.Click += (s, e) => DialogResult = DialogResult.OK;
            cancel.Click += (s, e) => DialogResult = DialogResult.Cancel;
            Controls.Add(ok);
            Controls.Add(cancel);
        }

        public string ResolveState { get { return Code(cboResolve); } }

        public string ServiceAttitude { get { return Code(cboAttitude); } }

        public string Satisfaction { get { return Code(cboSatisfaction); } }

        private ComboBox AddChoice(string caption, int top, KeyValuePair<string, string>[] items)
        {
            Controls.Add(new Label { Text = caption, Location = new Point(12, top + 3), AutoSize = true });
            ComboBox box = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(100, top), Width = 188 };
            box.Items.AddRange(items.Select(i => (object)i.Value).ToArray());
            box.Tag = items;
            box.SelectedIndex = 0;
            Controls.Add(box);
            return box;
        }

        private static string Code(ComboBox box)
        {
            return ((KeyValuePair<string, string>[])box.Tag)[box.SelectedIndex].Key;
        }

        private static KeyValuePair<string, string> Pair(string code, string text)
        {
            return new KeyValuePair<string, string>(code, text);
        }
    }
}
