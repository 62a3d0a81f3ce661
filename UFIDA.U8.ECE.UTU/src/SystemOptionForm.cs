using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using UFIDA.U8.ECE.UTU.Client.UI.Base;
using UFIDA.U8.ECE.UTU.Client.UI.Controls;
using UFIDA.U8.ECE.UTU.Client.UI.Controls.SystemOptionMenu;
using UFIDA.U8.ECE.UTU.Client.UI.UTUData;
using ST = UFIDA.U8.ECE.UTU.Client.UI.Controls.Resource.TextResource;

namespace UFIDA.U8.ECE.UTU.Client.UI
{
    /// <summary>
    /// The settings window of the main menu, which creates it by name from this program: the
    /// accounts linked to the user's, and the global hot keys.
    /// </summary>
    public class SystemOptionForm : UTUFormBase
    {
        private readonly AccountConfigUserControl _accounts = new AccountConfigUserControl { Dock = DockStyle.Fill };
        private readonly UTUHotKeyInput _getMessage = new UTUHotKeyInput { Name = "getMessage", Width = 200 };
        private readonly UTUHotKeyInput _capture = new UTUHotKeyInput { Name = "capture", Width = 200 };

        public SystemOptionForm()
        {
            Text = ST.SystemSettings;
            ClientSize = new Size(540, 420);
            TabControl pages = new TabControl { Dock = DockStyle.Fill };
            pages.TabPages.Add(new TabPage("账号"));
            pages.TabPages[0].Controls.Add(_accounts);
            TableLayoutPanel keys = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(10) };
            keys.Controls.Add(new Label { Text = "提取消息热键", AutoSize = true });
            keys.Controls.Add(_getMessage);
            keys.Controls.Add(new Label { Text = "捕捉屏幕热键", AutoSize = true });
            keys.Controls.Add(_capture);
            pages.TabPages.Add(new TabPage("热键"));
            pages.TabPages[1].Controls.Add(keys);
            // Right to left: cancel, added first, sits at the right edge, and OK to its left.
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            Button cancel = new Button { Text = ST.CancelBtn };
            cancel.Click += (sender, e) => Close();
            Button ok = new Button { Name = "ok", Text = "确定" };
            ok.Click += (sender, e) =>
            {
                // A failed save leaves the window open.
                if (Save())
                {
                    Close();
                }
            };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Controls.Add(pages);
            Controls.Add(buttons);
            // The inputs are filled from the current user's settings.
            UTUConfig.UserConfig config = UTUContext.Current.UserConfig;
            _accounts.Init(config);
            _getMessage.HotKey = config.HotKey4GetMessage;
            _capture.HotKey = config.HotKey4Capture;
        }

        /// <summary>The account links on the server, the hot keys in the user's store, registered again.</summary>
        private bool Save()
        {
            // Accounts first: if they fail, the hot keys are neither stored nor registered again.
            if (!_accounts.Save(UTUContext.Current.UserConfig))
            {
                return false;
            }
            // The keys are the names of the settings in the user's store.
            new UserConfigOperation().Save(new Dictionary<string, object> { { "HotKey4GetMessage", _getMessage.HotKey }, { "HotKey4Capture", _capture.HotKey } });
            // The hot keys are registered again so that the new ones work at once.
            MainForm.HotKeys(UTUHotkeyHelper.RegisterAllHotKeys);
            return true;
        }
    }
}
