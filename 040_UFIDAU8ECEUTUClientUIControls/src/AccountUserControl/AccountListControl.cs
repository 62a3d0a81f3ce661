using System.Collections.Generic;
using System.Windows.Forms;

namespace UFIDA.U8.ECE.UTU.Client.UI.Controls.AccountUserControl
{
    /// <summary>The drop-down under the log-in panel's account box that suggests accounts; it shows while it has some.</summary>
    public class AccountListControl : Panel
    {
        private List<string> _accountList;

        public AccountListControl()
        {
            listBox1 = new ListBox { Dock = DockStyle.Fill, BorderStyle = BorderStyle.FixedSingle, IntegralHeight = false };
            Controls.Add(listBox1);
            Visible = false;
        }

        public ListBox listBox1;

        public List<string> AccountList
        {
            get { return _accountList; }
            set
            {
                _accountList = value;
                listBox1.Items.Clear();
                // A null or empty list only clears the items; size and visibility stay as they
                // were.
                if (value == null || value.Count == 0)
                {
                    return;
                }
                listBox1.Items.AddRange(value.ToArray());
                // IntegralHeight is off, so the height is exact. For example, 5 accounts at an
                // ItemHeight of 15 give 79 pixels, the 4 extra leaving room for the border.
                Height = listBox1.ItemHeight * value.Count + 4;
                Visible = true;
                // Brought to front so the drop-down is drawn over its sibling controls.
                BringToFront();
            }
        }
    }
}
