using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using UFIDA.U8.ECE.UTU.Client.UI.Base.Engine;
using UFIDA.U8.ECE.UTU.Client.UI.Controls.Resource;
using UFIDA.U8.ECE.UTU.Client.UI.UTUData;
using UFIDA.U8.ECE.UTU.Common.Contracts.UserManager;

namespace UFIDA.U8.ECE.UTU.Client.UI.Controls
{
    /// <summary>
    /// Finds people on the server and adds the chosen one to one of the user's contact groups,
    /// or to a new group named in the group box.
    /// </summary>
    public class SearchPersonForm : UTUFormBase
    {
        private readonly TextBox _keyword = new TextBox { Dock = DockStyle.Top };
        private readonly ListBox _result = new ListBox { Dock = DockStyle.Fill, DisplayMember = "UserName" };
        private readonly ComboBox _group = new ComboBox { Dock = DockStyle.Bottom, DisplayMember = "Name" };
        private readonly ContactGroup _data = new ContactGroup();

        public SearchPersonForm()
        {
            Size = new Size(320, 400);
            Button search = new Button { Text = TextResource.SearchContacts, Dock = DockStyle.Top };
            Button add = new Button { Text = TextResource.AddContact, Dock = DockStyle.Bottom };
            // Docking lays out the last added control first. The add button and then the group box
            // go to the bottom, the keyword box to the very top with the search button under it,
            // and the result list, added first, fills the middle.
            Controls.Add(_result);
            Controls.Add(search);
            Controls.Add(_keyword);
            Controls.Add(_group);
            Controls.Add(add);
            search.Click += (sender, e) => Search();
            _keyword.KeyDown += (sender, e) =>
            {
                if (e.KeyCode == Keys.Enter)
                {
                    Search();
                }
            };
            add.Click += (sender, e) => AddPerson();
            // The groups are read once, so a group made elsewhere while the form is open is not
            // listed.
            foreach (ContactGroupInfo group in _data.GetGroups())
            {
                _group.Items.Add(group);
            }
        }

        public event EventHandler<AddGroupEventArgs> AddGroup;

        public event EventHandler<AddPersonToGroupEventArgs> AddPersonToGroup;

        /// <summary>
        /// Must be set before a search, since Search calls through it without a null check.
        /// </summary>
        public UTUClient Engine { get; set; }

        private void Search()
        {
            _result.Items.Clear();
            // The trimmed text only decides whether to search; the keyword is sent as typed.
            if (string.IsNullOrEmpty(_keyword.Text.Trim()))
            {
                return;
            }
            foreach (PersonInfo person in Engine.UserManager.GetSearchPeopleResult(_keyword.Text))
            {
                _result.Items.Add(person);
            }
        }

        private void AddPerson()
        {
            PersonInfo person = _result.SelectedItem as PersonInfo;
            // Without a selected person, or when the store refuses group edits, the click does
            // nothing and shows no message.
            if (person == null || !_data.IsCanEditGroup())
            {
                return;
            }
            ContactGroupInfo group = _group.SelectedItem as ContactGroupInfo;
            // With no existing group picked, the typed text, trimmed, names a new group.
            if (group == null)
            {
                if (string.IsNullOrEmpty(_group.Text.Trim()))
                {
                    MessageBox.Show(TextResource.EnterNameForDiscussion, TextResource.Tips);
                    return;
                }
                group = new ContactGroupInfo { ID = _data.AddGroup(_group.Text.Trim()), Name = _group.Text.Trim(), Users = new List<string>() };
                // Added to the box so it can be picked for later people.
                _group.Items.Add(group);
                // AddGroup is raised before the person is linked, so listeners show the group
                // before AddPersonToGroup arrives.
                if (AddGroup != null)
                {
                    AddGroup(this, new AddGroupEventArgs { GroupID = group.ID, GroupName = group.Name });
                }
            }
            // The person is stored as a contact before being linked to the group by user ID.
            _data.AddPerson(person);
            _data.AddPersontoGroup(person.UserId, group.ID);
            if (AddPersonToGroup != null)
            {
                AddPersonToGroup(this, new AddPersonToGroupEventArgs { GroupID = group.ID });
            }
        }
    }
}
