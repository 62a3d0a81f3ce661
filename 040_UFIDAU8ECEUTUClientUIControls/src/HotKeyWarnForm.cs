using System.Drawing;
using System.Windows.Forms;
using UFIDA.U8.ECE.UTU.Client.UI.Base;
using UFIDA.U8.ECE.UTU.Client.UI.Controls.Resource;
using UFIDA.U8.ECE.UTU.Client.UI.UTUData;

namespace UFIDA.U8.ECE.UTU.Client.UI.Controls
{
    /// <summary>The warning that hot keys are taken by other programs; it can be turned off for the future.</summary>
    public class HotKeyWarnForm : Form
    {
        private readonly Label _info = new Label { Dock = DockStyle.Fill, Padding = new Padding(10) };

        public HotKeyWarnForm()
        {
            Text = TextResource.Tips;
            Size = new Size(360, 160);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            CheckBox noMore = new CheckBox { Text = "不再提示", Dock = DockStyle.Bottom };
            Button ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            ok.Click += (sender, e) =>
            {
                if (noMore.Checked)
                {
                    // Both the running config and the saved settings are changed, so they agree.
                    UTUContext.Current.UserConfig.IsNoticeHotKeyConflict = false;
                    new UserConfigOperation().Save(new System.Collections.Generic.Dictionary<string, object> { { "IsNoticeHotKeyConflict", false } });
                }
                Close();
            };
            // Docking lays out the last added control first. OK goes to the very bottom, the check
            // box above it, and the Fill label, added first, takes what is left.
            Controls.Add(_info);
            Controls.Add(noMore);
            Controls.Add(ok);
        }

        public string Info
        {
            get { return _info.Text; }
            set { _info.Text = value; }
        }
    }
}
