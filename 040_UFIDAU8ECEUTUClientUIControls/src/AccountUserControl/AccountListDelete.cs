using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace UFIDA.U8.ECE.UTU.Client.UI.Controls.AccountUserControl
{
    public class DeleteAccountEventArgs : EventArgs
    {
        public string Account { get; set; }
    }

    /// <summary>
    /// The list of the accounts kept for the server: a click on an account picks it (the control's
    /// Click), a click on its ✕ asks to forget it (DeleteAccount).
    /// </summary>
    public class AccountListDelete : Panel
    {
        /// <summary>
        /// Width of the ✕ column at each row's right end. Drawing and hit-testing both use it, so
        /// they must agree.
        /// </summary>
        private const int DeleteWidth = 18;
        private readonly ListBox _list = new ListBox { Dock = DockStyle.Fill, BorderStyle = BorderStyle.FixedSingle, DrawMode = DrawMode.OwnerDrawFixed, IntegralHeight = false };
        private List<string> _accountList;

        public AccountListDelete()
        {
            Controls.Add(_list);
            _list.DrawItem += List_DrawItem;
            _list.MouseClick += List_MouseClick;
        }

        public event EventHandler<DeleteAccountEventArgs> DeleteAccount;

        /// <summary>The account clicked last; null until one is.</summary>
        public string AccountSelected { get; set; }

        /// <summary>The account in the account box, shown selected.</summary>
        public string CurrentValue
        {
            get { return _list.SelectedItem as string; }
            set { _list.SelectedItem = value; }
        }

        public List<string> AccountList
        {
            get { return _accountList; }
            set
            {
                _accountList = value;
                _list.Items.Clear();
                // A new list drops the previous pick.
                AccountSelected = null;
                if (value == null || value.Count == 0)
                {
                    return;
                }
                _list.Items.AddRange(value.ToArray());
                Height = _list.ItemHeight * value.Count + 4;
                Visible = true;
                BringToFront();
            }
        }

        private void List_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            // The index is -1 when the list has no items, and then only the background is drawn.
            if (e.Index < 0)
            {
                return;
            }
            // The text stops DeleteWidth short of the right edge, so it stays clear of the ✕.
            Rectangle text = new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width - DeleteWidth, e.Bounds.Height);
            TextRenderer.DrawText(e.Graphics, (string)_list.Items[e.Index], Font, text, e.ForeColor, TextFormatFlags.VerticalCenter);
            TextRenderer.DrawText(e.Graphics, "✕", Font, new Rectangle(text.Right, e.Bounds.Y, DeleteWidth, e.Bounds.Height), e.ForeColor, TextFormatFlags.VerticalCenter);
        }

        private void List_MouseClick(object sender, MouseEventArgs e)
        {
            int index = _list.IndexFromPoint(e.Location);
            if (index < 0)
            {
                return;
            }
            string account = (string)_list.Items[index];
            // This is the same DeleteWidth strip that List_DrawItem draws the ✕ in.
            if (e.X >= _list.ClientSize.Width - DeleteWidth)
            {
                // The caller's list (kept by reference) and the shown items are both trimmed
                // before the event is raised. A deleted account is not picked, and Click is not
                // raised.
                _accountList.Remove(account);
                _list.Items.RemoveAt(index);
                if (DeleteAccount != null)
                {
                    DeleteAccount(this, new DeleteAccountEventArgs { Account = account });
                }
                return;
            }
            // Set before OnClick so Click handlers read the account just picked.
            AccountSelected = account;
            OnClick(e);
        }
    }
}
