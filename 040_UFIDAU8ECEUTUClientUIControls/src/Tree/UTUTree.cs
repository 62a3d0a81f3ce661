using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using UFIDA.U8.ECE.UTU.Client.UI.Base;
using UFIDA.U8.ECE.UTU.Client.UI.Base.Engine;
using UFIDA.U8.ECE.UTU.Common;
using UFIDA.U8.ECE.UTU.Common.MessageProcess;

namespace UFIDA.U8.ECE.UTU.Client.UI.Controls.Tree
{
    /// <summary>
    /// The tree of people and groups: a double click on a person asks for a chat with them, the
    /// people and groups with unread messages flash, and departments show how many are online.
    /// </summary>
    public class UTUTree : UltraTree
    {
        private readonly HashSet<string> _noticePersons = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private readonly HashSet<string> _noticeGroups = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, List<string>> _personCodeEx = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
        private bool _noticeShown;

        public UTUTree()
        {
            IsShowContextMenu = true;
            MouseDoubleClick += UTUTree_MouseDoubleClick;
        }

        /// <summary>A person was double-clicked.</summary>
        public event EventHandler<ContactClickEventArgs> ContactClick;

        public UTUClient Engine { get; set; }
        public TreeTypeEnum TreeType { get; set; }

        /// <summary>Whether a double click on a person asks for a chat.</summary>
        public bool IsChat { get; set; }

        public bool IsOffLine { get; set; }
        public bool IsShowContextMenu { get; set; }

        /// <summary>The node under the mouse pointer.</summary>
        public UTUTreeNode GetNodeByMousePosition()
        {
            return GetNodeFromPoint(PointToClient(MousePosition)) as UTUTreeNode;
        }

        /// <summary>Records the key a repeated person node got (person key, then department and a unique part).</summary>
        public void AddPersonCodeEx(string personKey, string newKey)
        {
            if (!_personCodeEx.ContainsKey(personKey))
            {
                _personCodeEx[personKey] = new List<string>();
            }
            _personCodeEx[personKey].Add(newKey);
        }

        public void ClearNodes()
        {
            Nodes.Clear();
            _personCodeEx.Clear();
        }

        public void AddNoticePerson(string personID)
        {
            _noticePersons.Add(personID);
        }

        public void RemoveNoticePerson(string personID)
        {
            if (personID != null && _noticePersons.Remove(personID))
            {
                foreach (PersonNode node in PersonNodes(personID))
                {
                    node.Override.NodeAppearance.Image = PersonNode.StateImage(node.PersonState);
                }
            }
        }

        public void AddNoticeGroup(string groupID)
        {
            _noticeGroups.Add(groupID);
        }

        public void RemoveNoticeGroup(string groupID)
        {
            if (groupID != null && _noticeGroups.Remove(groupID))
            {
                UltraTreeNode node = GetNodeByKey(groupID);
                if (node != null)
                {
                    node.Override.NodeAppearance.ForeColor = Color.Empty;
                }
            }
        }

        public void ClearNotice()
        {
            foreach (string personID in _noticePersons.ToList())
            {
                RemoveNoticePerson(personID);
            }
            foreach (string groupID in _noticeGroups.ToList())
            {
                RemoveNoticeGroup(groupID);
            }
        }

        /// <summary>One step of the flashing: the noticed people lose or get back their picture, the groups their colour.</summary>
        public void Notice()
        {
            _noticeShown = !_noticeShown;
            foreach (string personID in _noticePersons)
            {
                foreach (PersonNode node in PersonNodes(personID))
                {
                    node.Override.NodeAppearance.Image = _noticeShown ? null : PersonNode.StateImage(node.PersonState);
                }
            }
            foreach (string groupID in _noticeGroups)
            {
                UltraTreeNode node = GetNodeByKey(groupID);
                if (node != null)
                {
                    node.Override.NodeAppearance.ForeColor = _noticeShown ? Color.Red : Color.Empty;
                }
            }
        }

        /// <summary>Shows the person's new online state, and the departments' counts.</summary>
        public void SetPersonState(string personID, OnlineStateEnum state)
        {
            foreach (PersonNode node in PersonNodes(personID))
            {
                node.PersonState = state;
            }
            RefreshOrgTreeOnlineCount();
        }

        /// <summary>Each department shows how many of its people (lower departments included) are online: "Sales (2/5)".</summary>
        public void RefreshOrgTreeOnlineCount()
        {
            foreach (DeptNode dept in AllNodes(Nodes).OfType<DeptNode>())
            {
                List<PersonNode> people = AllNodes(dept.Nodes).OfType<PersonNode>().ToList();
                int online = people.Count(person => person.PersonState != OnlineStateEnum.Offline);
                dept.Text = string.Format("{0} ({1}/{2})", dept.Dept == null ? string.Empty : dept.Dept.Name, online, people.Count);
            }
        }

        private IEnumerable<PersonNode> PersonNodes(string personID)
        {
            List<string> keys = new List<string> { personID };
            List<string> more;
            if (_personCodeEx.TryGetValue(personID, out more))
            {
                keys.AddRange(more);
            }
            return AllNodes(Nodes).OfType<PersonNode>().Where(node => keys.Contains(node.Key, StringComparer.OrdinalIgnoreCase));
        }

        private void UTUTree_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            PersonNode node = GetNodeFromPoint(e.Location) as PersonNode;
            if (node == null || !IsChat || node.Person == null)
            {
                return;
            }
            EventHandler<ContactClickEventArgs> handler = ContactClick;
            if (handler != null)
            {
                handler(this, new ContactClickEventArgs { ContactID = node.Person.UserId });
            }
        }
    }

    /// <summary>Orders the nodes: groups and departments first, then people online before offline, then by name.</summary>
    public class UTUTreeSortComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            PersonNode a = x as PersonNode;
            PersonNode b = y as PersonNode;
            if ((a == null) != (b == null))
            {
                return a == null ? -1 : 1;
            }
            if (a != null && (a.PersonState == OnlineStateEnum.Offline) != (b.PersonState == OnlineStateEnum.Offline))
            {
                return a.PersonState == OnlineStateEnum.Offline ? 1 : -1;
            }
            return string.Compare(((UltraTreeNode)x).Text, ((UltraTreeNode)y).Text, StringComparison.CurrentCulture);
        }
    }
}
