using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using UFIDA.U8.ECE.UTU.Client.UI.Base;
using UFIDA.U8.ECE.UTU.Client.UI.Base.Engine;
using UFIDA.U8.ECE.UTU.Client.UI.Controls.Resource;
using UFIDA.U8.ECE.UTU.Client.UI.UTUData;
using UFIDA.U8.ECE.UTU.Common.Contracts.UserManager;

namespace UFIDA.U8.ECE.UTU.Client.UI.Controls.Tree
{
    /// <summary>
    /// The user's own contact groups with their people and online states; the right-click menu
    /// makes, renames and deletes groups and moves people, and a group can start a discussion.
    /// </summary>
    public class GroupTree : TreeControl, IUTUGroupTree
    {
        private readonly ContactGroup _data = new ContactGroup();
        private UTUClient _engine;

        public GroupTree()
        {
            treeView1 = new UTUTree { Dock = DockStyle.Fill, IsChat = true, TreeType = TreeTypeEnum.GroupTree };
            Controls.Add(treeView1);
            treeView1.MouseClick += GroupTree_MouseClick;
            treeView1.AfterLabelEdit += TreeView1_AfterLabelEdit;
        }

        /// <summary>A discussion with the people of the selected group is asked for.</summary>
        public event EventHandler<CreateMoreChatArgs> CreatMoreChatClick;

        public UTUTree treeView1;
        public UTUContextMenuScritp contextMenuStrip1;

        public UTUClient Engine
        {
            get { return _engine; }
            set
            {
                _engine = value;
                treeView1.Engine = value;
            }
        }

        public void InitTree()
        {
            Engine = UTUContext.Current.ClientEngine;
            // Rebuilt from the local store each time. Engine is taken from the current context
            // first, so the nodes' states come from it.
            treeView1.ClearNodes();
            foreach (ContactGroupInfo group in _data.GetGroups())
            {
                GroupNode node = new GroupNode(group);
                node.Refresh(Engine);
                treeView1.Nodes.Add(node);
            }
        }

        /// <summary>Shows a group just made.</summary>
        public void AddGroup(string groupName, string groupID)
        {
            // The new group starts empty; its people arrive through RefreshGroup.
            GroupNode node = new GroupNode(new ContactGroupInfo { ID = groupID, Name = groupName, Users = new List<string>() });
            treeView1.Nodes.Add(node);
        }

        /// <summary>Reads the group's people again from the local store.</summary>
        public void RefreshGroup(string groupID)
        {
            ContactGroupInfo group = _data.GetGroups().FirstOrDefault(g => g.ID == groupID);
            GroupNode old = treeView1.GetNodeByKey(groupID) as GroupNode;
            // A group no longer in the store leaves the tree as it is, old node included.
            if (group == null)
            {
                return;
            }
            GroupNode node = new GroupNode(group);
            node.Refresh(Engine);
            if (old != null)
            {
                // The new node takes the old one's place and expanded state. It is inserted before
                // the old one is removed, so old.Index still points at the right spot.
                node.Expanded = old.Expanded;
                treeView1.Nodes.Insert(old.Index, node);
                old.Remove();
            }
            else
            {
                treeView1.Nodes.Add(node);
            }
        }

        private void TreeView1_AfterLabelEdit(object sender, NodeEventArgs e)
        {
            // An empty name is not saved.
            if (e.TreeNode is GroupNode && !string.IsNullOrEmpty(e.TreeNode.Text))
            {
                _data.RenameGroup(e.TreeNode.Key, e.TreeNode.Text);
            }
        }

        private void GroupTree_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right || !treeView1.IsShowContextMenu)
            {
                return;
            }
            // The menu is built on the first right click and reused; its Engine is the one set at
            // that time.
            if (contextMenuStrip1 == null)
            {
                contextMenuStrip1 = new UTUContextMenuScritp { Tree = treeView1, Type = TreeTypeEnum.GroupTree, Engine = Engine };
                contextMenuStrip1.ContactClick += (s, args) => OnContactClick(s, args);
                contextMenuStrip1.AddPersonToGroup += (s, args) =>
                {
                    RefreshGroup(args.GroupID);
                    OnAddPersonToGroup(s, args);
                };
                // The discussion item is added last, and the visibility code below finds it as the
                // menu's last item, so nothing may be added after it.
                ToolStripMenuItem discuss = new ToolStripMenuItem(TextResource.InitiateDiscussion);
                discuss.Click += (s, args) => RaiseCreateMoreChat();
                contextMenuStrip1.Items.Add(discuss);
            }
            PersonNode person = treeView1.SelectedNode as PersonNode;
            bool isGroup = treeView1.SelectedNode is GroupNode;
            // No chat or file to oneself. User IDs are compared with UserIDIsEquals, not ==.
            bool isMe = person != null && UFIDA.U8.ECE.UTU.Common.Utlis.UserIDIsEquals(person.Person.UserId, Engine.CurrentUserID);
            contextMenuStrip1.MenuItemChat.Visible = person != null && !isMe;
            // Files go only to people not shown offline.
            contextMenuStrip1.MenuItemSendFile.Visible = person != null && !isMe && person.PersonState != UFIDA.U8.ECE.UTU.Common.MessageProcess.OnlineStateEnum.Offline;
            contextMenuStrip1.MenuItemFindInfo.Visible = person != null;
            contextMenuStrip1.MenuItemMovePerson.Visible = person != null;
            contextMenuStrip1.MenuItemDelPerson.Visible = person != null;
            contextMenuStrip1.MenuAddGroup.Visible = true;
            contextMenuStrip1.MenuItemChangeName.Visible = isGroup;
            contextMenuStrip1.MenuItemDelGroup.Visible = isGroup;
            // The discussion item shows only for a group, and only when someone handles
            // CreatMoreChatClick.
            contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Visible = isGroup && CreatMoreChatClick != null;
            contextMenuStrip1.Show(treeView1, e.X, e.Y);
        }

        private void RaiseCreateMoreChat()
        {
            GroupNode group = treeView1.SelectedNode as GroupNode;
            if (group == null || CreatMoreChatClick == null)
            {
                return;
            }
            // Only the group's direct person nodes count.
            List<string> users = group.Nodes.OfType<PersonNode>().Select(node => node.Person.UserId).ToList();
            // An empty group asks for the choose form, so people can be picked there.
            CreatMoreChatClick(this, new CreateMoreChatArgs { User = users, IsShowChooseForm = users.Count == 0 });
        }
    }
}
