using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using UFIDA.U8.ECE.UTU.Client.UI.Base.Engine;
using UFIDA.U8.ECE.UTU.Client.UI.Controls.Resource;
using UFIDA.U8.ECE.UTU.Common.Contracts.UserManager;

namespace UFIDA.U8.ECE.UTU.Client.UI.Controls.AccountUserControl
{
    /// <summary>The people a search found, under the search box: "name (user ID)" rows, or "not found".</summary>
    public class PersonList : Panel
    {
        private readonly List<PersonInfo> _persons = new List<PersonInfo>();
        private bool _isHasResult = true;

        public PersonList()
        {
            listBox1 = new ListBox { Dock = DockStyle.Fill, BorderStyle = BorderStyle.None, IntegralHeight = false, DisplayMember = "Text" };
            Controls.Add(listBox1);
            listBox1.Paint += (sender, e) =>
            {
                if (!_isHasResult)
                {
                    TextRenderer.DrawText(e.Graphics, TextResource.NotFound, Font, listBox1.ClientRectangle, SystemColors.GrayText, TextFormatFlags.VerticalCenter);
                }
            };
        }

        public ListBox listBox1;

        public UTUClient Engine { get; set; }

        /// <summary>Whether the search found anyone; without, the list says so.</summary>
        public bool IsHasResult
        {
            get { return _isHasResult; }
            set
            {
                _isHasResult = value;
                listBox1.Invalidate();
            }
        }

        /// <summary>Shows the people as rows with the columns ID, Name and Text.</summary>
        public void AddPersonInfo(List<PersonInfo> persons)
        {
            _persons.AddRange(persons);
            DataTable table = new DataTable();
            table.Columns.Add("ID");
            table.Columns.Add("Name");
            table.Columns.Add("Text");
            foreach (PersonInfo person in _persons)
            {
                table.Rows.Add(person.UserId, person.UserName, string.Format("{0}({1})", person.UserName, person.UserId));
            }
            // Clearing the data source clears the display member too.
            listBox1.DisplayMember = "Text";
            listBox1.DataSource = table.DefaultView;
        }

        public void clearPersonInfos()
        {
            _persons.Clear();
            listBox1.DataSource = null;
        }

        public PersonInfo getPersonInfo(string userID)
        {
            return _persons.FirstOrDefault(person => person.UserId == userID);
        }

        /// <summary>The selected rows (DataRowView).</summary>
        public IList getSelectItems()
        {
            return listBox1.SelectedItems.Cast<object>().ToList();
        }
    }
}
