using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using UFIDA.U8.ECE.UTU.Client.UI.Base;
using UFIDA.U8.ECE.UTU.Client.UI.Controls;
using UFIDA.U8.ECE.UTU.Client.UI.Controls.Chat;
using UFIDA.U8.ECE.UTU.Client.UI.UTUData;
using ST = UFIDA.U8.ECE.UTU.Client.UI.Controls.Resource.TextResource;

namespace UFIDA.U8.ECE.UTU.Client.UI
{
    /// <summary>
    /// The message centre: the chats of the local store (the people recently chatted with and the
    /// discussion groups) on the left, the history of the one picked on the right.
    /// </summary>
    public class MessageCenterForm : UTUFormBase
    {
        private readonly ListBox _chats = new ListBox { Dock = DockStyle.Left, Width = 170, IntegralHeight = false };
        private readonly HistoryTabControl _history = new HistoryTabControl { Dock = DockStyle.Fill, IsHideMsgManager = true };

        public MessageCenterForm()
        {
            Text = ST.LookupMessages;
            ClientSize = new Size(760, 520);
            StartPosition = FormStartPosition.CenterScreen;
            // The filling history is added before the left-docked list, so the list is docked
            // first.
            Controls.Add(_history);
            Controls.Add(_chats);
            _chats.SelectedValueChanged += Chats_SelectedValueChanged;
        }

        /// <summary>Lists the chats again and shows this one's history (null: the one shown).</summary>
        public void ShowChat(string chatID)
        {
            // A null keeps the chat that is selected now.
            chatID = chatID ?? _chats.SelectedValue as string;
            // Unhooked while the list is rebound, so setting DataSource and SelectedValue do not
            // load the history several times. The single load is the call at the end.
            _chats.SelectedValueChanged -= Chats_SelectedValueChanged;
            DataTable chats = new DataTable();
            chats.Columns.Add("ID");
            chats.Columns.Add("Name");
            foreach (DataRow person in new ContactGroup().GetRecentlyPerson().Rows)
            {
                chats.Rows.Add(person["ID"], person["NAME"]);
            }
            foreach (DataRow group in new ChatMsgOperation().GetVoucherInfos().Rows)
            {
                // A null or DBNull local name falls back to DisplayName.
                chats.Rows.Add(group["UID"], group["LocalDisplayName"] as string ?? group["DisplayName"]);
            }
            // A chat that is not in the store is still listed, under its ID, so that it can be
            // selected.
            if (chatID != null && !chats.Rows.Cast<DataRow>().Any(row => (string)row["ID"] == chatID))
            {
                chats.Rows.Add(chatID, chatID);
            }
            _chats.DataSource = chats;
            _chats.DisplayMember = "Name";
            _chats.ValueMember = "ID";
            if (chatID != null)
            {
                _chats.SelectedValue = chatID;
            }
            _chats.SelectedValueChanged += Chats_SelectedValueChanged;
            Chats_SelectedValueChanged(_chats, EventArgs.Empty);
        }

        private void Chats_SelectedValueChanged(object sender, EventArgs e)
        {
            // With nothing selected, the history shown stays as it is.
            DataRowView chat = _chats.SelectedItem as DataRowView;
            if (chat == null)
            {
                return;
            }
            _history.CurrentID = UTUContext.Current.UserID;
            _history.ToUserName = chat["Name"].ToString();
            _history.ChatID = chat["ID"].ToString();
            _history.Initialization();
        }
    }
}
