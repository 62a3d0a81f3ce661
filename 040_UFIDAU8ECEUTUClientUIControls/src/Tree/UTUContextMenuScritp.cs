using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using UFIDA.U8.ECE.UTU.Client.UI.Base;
using UFIDA.U8.ECE.UTU.Client.UI.Base.Engine;
using UFIDA.U8.ECE.UTU.Client.UI.Controls.Resource;
using UFIDA.U8.ECE.UTU.Client.UI.UTUData;
using UFIDA.U8.ECE.UTU.Common.Contracts.UserManager;
using UFIDA.U8.ECE.UTU.Common.UIControls.Menu;

namespace UFIDA.U8.ECE.UTU.Client.UI.Controls.Tree
{
    /// <summary>
    /// The right-click menu of a tree of people: chat, send a file, see the person's details, add
    /// the person to one of the user's contact groups or take them out, and make, rename or delete
    /// a contact group. The tree shows the items that fit the selected node.
    /// </summary>
    public class UTUContextMenuScritp : UTUContextMenuStrip
    {
        private readonly ContactGroup _groups = new ContactGroup();

        public UTUContextMenuScritp()
        {
            MenuItemChat = Item(TextResource.InitiateSession, "img_Chat.png", (sender, e) => RaiseContactClick(false));
            MenuItemSendFile = Item(TextResource.SendingFile.TrimEnd('：', ':'), null, (sender, e) => RaiseContactClick(true));
            MenuItemFindInfo = Item(TextResource.MyProfile, "img_personInfo.png", MenuItemFindInfo_Click);
            toolStripMenuItem2 = new ToolStripSeparator();
            MenuItemMovePerson = Item(TextResource.AddContact, "img_movePerson.png", null);
            MenuItemMovePerson.DropDownOpening += MenuItemMovePerson_DropDownOpening;
            MenuItemMovePerson.DropDownItems.Add(new ToolStripMenuItem());
            MenuItemDelPerson = Item(TextResource.DeleteContacts, "img_Remove.png", MenuItemDelPerson_Click);
            MenuAddGroup = Item(TextResource.CreateDiscussionGroup, "img_addGroup.png", MenuAddGroup_Click);
            MenuItemChangeName = Item(TextResource.ChangeDiscussionGroupName, "img_rename.png", (sender, e) => SelectedNode.BeginEdit());
            MenuItemDelGroup = Item(TextResource.QuitDiscussionGroup, "img_pushOff.png", MenuItemDelGroup_Click);
            Items.AddRange(new ToolStripItem[] { MenuItemChat, MenuItemSendFile, MenuItemFindInfo, toolStripMenuItem2, MenuItemMovePerson, MenuItemDelPerson, MenuAddGroup, MenuItemChangeName, MenuItemDelGroup });
        }

        public event EventHandler<ContactClickEventArgs> ContactClick;

        public event EventHandler<AddPersonToGroupEventArgs> AddPersonToGroup;

        public UTUClient Engine { get; set; }
        public UTUTree Tree { get; set; }
        public TreeTypeEnum Type { get; set; }

        public ToolStripMenuItem MenuItemChat { get; private set; }
        public ToolStripMenuItem MenuItemSendFile { get; private set; }
        public ToolStripMenuItem MenuItemFindInfo { get; private set; }
        public ToolStripMenuItem MenuItemMovePerson { get; private set; }
        public ToolStripMenuItem MenuItemDelPerson { get; private set; }
        public ToolStripMenuItem MenuAddGroup { get; private set; }
        public ToolStripMenuItem MenuItemChangeName { get; private set; }
        public ToolStripMenuItem MenuItemDelGroup { get; private set; }
        public ToolStripSeparator toolStripMenuItem2 { get; private set; }

        private UTUTreeNode SelectedNode
        {
            get { return Tree == null ? null : Tree.SelectedNode as UTUTreeNode; }
        }

        private PersonNode SelectedPerson
        {
            get { return SelectedNode as PersonNode; }
        }

        private static UTUToolStripMenuItem Item(string text, string image, EventHandler click)
        {
            UTUToolStripMenuItem item = new UTUToolStripMenuItem { Text = text, Image = image == null ? null : Theme.SetBackImage(image) };
            if (click != null)
            {
                item.Click += click;
            }
            return item;
        }

        private void RaiseContactClick(bool isSendFile)
        {
            if (SelectedPerson != null && ContactClick != null)
            {
                ContactClick(this, new ContactClickEventArgs { ContactID = SelectedPerson.Person.UserId, IsSendFile = isSendFile });
            }
        }

        private void MenuItemFindInfo_Click(object sender, EventArgs e)
        {
            if (SelectedPerson == null)
            {
                return;
            }
            UserInfo info = new UserInfo { PersonInfo = SelectedPerson.Person, StartPosition = FormStartPosition.CenterScreen };
            info.Show(string.Format(TextResource.Profile, SelectedPerson.Person.UserName));
        }

        /// <summary>The user's contact groups, one item each.</summary>
        private void MenuItemMovePerson_DropDownOpening(object sender, EventArgs e)
        {
            MenuItemMovePerson.DropDownItems.Clear();
            foreach (ContactGroupInfo group in _groups.GetGroups())
            {
                string groupID = group.ID;
                UTUToolStripMenuItem item = new UTUToolStripMenuItem { Text = group.Name };
                item.Click += (s, args) => AddToGroup(groupID);
                MenuItemMovePerson.DropDownItems.Add(item);
            }
        }

        private void AddToGroup(string groupID)
        {
            PersonNode person = SelectedPerson;
            if (person == null || !_groups.IsCanEditGroup())
            {
                return;
            }
            _groups.AddPerson(person.Person);
            _groups.AddPersontoGroup(person.Person.UserId, groupID);
            if (AddPersonToGroup != null)
            {
                AddPersonToGroup(this, new AddPersonToGroupEventArgs { GroupID = groupID });
            }
        }

        private void MenuItemDelPerson_Click(object sender, EventArgs e)
        {
            GroupNode group = SelectedPerson == null ? null : SelectedPerson.Parent as GroupNode;
            if (group == null)
            {
                return;
            }
            _groups.RemovePersonFromGroup(SelectedPerson.Person.UserId, group.Key);
            SelectedPerson.Remove();
        }

        private void MenuAddGroup_Click(object sender, EventArgs e)
        {
            string name = TextResource.CreateDiscussionGroup;
            GroupNode node = new GroupNode(new ContactGroupInfo { ID = _groups.AddGroup(name), Name = name, Users = new List<string>() });
            Tree.Nodes.Add(node);
            Tree.SelectedNode = node;
            node.BeginEdit();
        }

        private void MenuItemDelGroup_Click(object sender, EventArgs e)
        {
            GroupNode group = SelectedNode as GroupNode;
            if (group != null)
            {
                _groups.DeleteGroup(group.Key);
                group.Remove();
            }
        }
    }
}
