using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using UFIDA.U8.ECE.UTU.Client.UI.Base;
using UFIDA.U8.ECE.UTU.Client.UI.Base.Engine;
using UFIDA.U8.ECE.UTU.Client.UI.Controls;
using UFIDA.U8.ECE.UTU.Common.Contracts.UTUMessageCenter;

namespace UFIDA.U8.ECE.UTU.Client.UI
{
    /// <summary>
    /// The user's message centre, opened by the main panel's 消息中心 button: the messages that the
    /// server keeps for the user (title, send time, read or not); the one picked shows its body
    /// and attachment names and is marked read, and 删除 deletes it.
    /// </summary>
    public class UTUTaskMessageCenterForm : UTUFormBase
    {
        private readonly MessageCenter _center = UTUContext.Current.ClientEngine.MessageCenter;
        private readonly ListView _messages = new ListView { Name = "messages", Dock = DockStyle.Top, Height = 220, View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };
        private readonly TextBox _body = new TextBox { Name = "body", Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };

        public UTUTaskMessageCenterForm()
        {
            Text = "消息中心";
            ClientSize = new Size(520, 420);
            StartPosition = FormStartPosition.CenterScreen;
            _messages.Columns.Add("标题", 260);
            _messages.Columns.Add("发送时间", 140);
            _messages.Columns.Add("状态", 80);
            _messages.SelectedIndexChanged += (sender, e) => OpenSelected();
            Button delete = new Button { Name = "delete", Text = "删除", Dock = DockStyle.Bottom };
            delete.Click += (sender, e) => DeleteSelected();
            // The filling body is added before the top list and the bottom button, so both of
            // those dock first.
            Controls.Add(_body);
            Controls.Add(_messages);
            Controls.Add(delete);
        }

        /// <summary>Lists the messages again.</summary>
        public void ShowMessages()
        {
            // The body is cleared as well, since the selection goes with the old items.
            _messages.Items.Clear();
            _body.Clear();
            foreach (UTUMessageContract message in _center.GetMessageList())
            {
                // Tag holds the message ID, which OpenSelected and DeleteSelected unbox as long,
                // so ID has to be a long.
                _messages.Items.Add(new ListViewItem(new[] { message.Title, message.SendTime.ToString("yyyy-MM-dd HH:mm"), ReadText(message.State) }) { Tag = message.ID });
            }
        }

        private static string ReadText(int state)
        {
            // State 0 is unread; any other value is read.
            return state == 0 ? "未读" : "已读";
        }

        private void OpenSelected()
        {
            ListViewItem item = _messages.SelectedItems.Cast<ListViewItem>().FirstOrDefault();
            // The message is fetched again on each pick. A null one clears the body.
            UTUMessageContract message = item == null ? null : _center.GetMessage((long)item.Tag);
            if (message == null)
            {
                _body.Clear();
                return;
            }
            // Attachment names follow the body after a blank line; with none, the body stands
            // alone.
            _body.Text = message.Body + (message.AttachmentNames.Count == 0 ? string.Empty : "\r\n\r\n附件：" + string.Join("，", message.AttachmentNames));
            // Only an unread message is marked on the server, and its row changes in place without
            // a reload.
            if (message.State == 0)
            {
                _center.SetMessageToRead(message.ID);
                item.SubItems[2].Text = ReadText(1);
            }
        }

        private void DeleteSelected()
        {
            ListViewItem item = _messages.SelectedItems.Cast<ListViewItem>().FirstOrDefault();
            if (item != null)
            {
                _center.DeleteMessage((long)item.Tag);
                // The whole list is fetched again, which clears the selection and the body.
                ShowMessages();
            }
        }
    }
}
