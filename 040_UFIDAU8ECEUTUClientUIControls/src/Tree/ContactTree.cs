/*
 * A WinForms control that shows a flat list of contact person nodes in a UTUTree and builds a
 * context menu for them. InitTree moves to the UI thread, and LoadTreeData reads up to 21 recent
 * people from a ContactGroup data source. LoadContact clears the tree and hands the list to
 * AddPersons, which fetches online states in one call and adds a PersonNode for each user not
 * already in the tree. The Engine property stores the client and also passes it to treeView1, and
 * AddPersons needs it to be set first. The context menu is created on the first mouse click and
 * set up again for the selected person on each click.
 */
namespace UFIDA.U8.ECE.UTU.Client.UI.Controls.Tree
{
    using Infragistics.Win.UltraWinEditors;
    using Infragistics.Win.UltraWinTree;
    using UFIDA.U8.ECE.UTU.Client.UI.Base;
    using UFIDA.U8.ECE.UTU.Client.UI.Base.Engine;
    using UFIDA.U8.ECE.UTU.Client.UI.Controls.Resource;
    using UFIDA.U8.ECE.UTU.Client.UI.UTUData;
    using UFIDA.U8.ECE.UTU.Common;
    using UFIDA.U8.ECE.UTU.Common.Contracts;
    using UFIDA.U8.ECE.UTU.Common.Contracts.UserManager;
    using UFIDA.U8.ECE.UTU.Common.MessageProcess;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public class ContactTree : TreeControl, IUTUGroupTree
    {
        private UFIDA.U8.ECE.UTU.Client.UI.Base.Engine.UTUClient _engine;
        /// <summary>
        /// Data source for the recent-people table that LoadTreeData turns into nodes.
        /// </summary>
        private UFIDA.U8.ECE.UTU.Client.UI.UTUData.ContactGroup _data = new UFIDA.U8.ECE.UTU.Client.UI.UTUData.ContactGroup();
        /// <summary>
        /// Keys are compared without regard to case, but a dictionary assigned through UserRoles
        /// replaces this one and brings its own comparer.
        /// </summary>
        private Dictionary<string, string> _userRoles = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Static, so AddPersons calls on every ContactTree instance in the process wait for each
        /// other, not only calls on the same control.
        /// </summary>
        private static readonly object LockObj = new object();
        public UTUContextMenuScritp contextMenuScritp1;
        private IContainer components;
        private Panel panel1;
        public UTUTree treeView1;

        public ContactTree()
        {
            this.InitializeComponent();
            this.treeView1.TreeType = TreeTypeEnum.ContractTree;
            // This runs after InitializeComponent, which set CheckOnExpand on the same Override,
            // so Never is the value that stays in effect.
            ShowExpansionIndicator showExpansionIndicator = ShowExpansionIndicator.Never;
            this.treeView1.Override.ShowExpansionIndicator = showExpansionIndicator;
            this.treeView1.MouseClick += new MouseEventHandler(this.ContactTree_MouseClick);
        }

        /// <summary>
        /// Any mouse button builds the menu on first use and sets up its items, but only a right
        /// click shows it. Clicks that do not land on a PersonNode leave the items as they were.
        /// </summary>
        private void ContactTree_MouseClick(object sender, MouseEventArgs e)
        {
            if (this.contextMenuScritp1 == null)
            {
                this.contextMenuScritp1 = new UTUContextMenuScritp();
                this.contextMenuScritp1.Engine = null;
                this.contextMenuScritp1.Name = "contextMenuStrip1";
                this.contextMenuScritp1.Size = new Size(0x8f, 158);
                this.contextMenuScritp1.Tree = this.treeView1;
                this.contextMenuScritp1.Type = TreeTypeEnum.OrgTree;
                this.contextMenuScritp1.Engine = Engine;
                this.contextMenuScritp1.AddPersonToGroup += new EventHandler<AddPersonToGroupEventArgs>(this.contextMenuStrip1_AddPersonToGroup);
                this.contextMenuScritp1.ContactClick += new EventHandler<ContactClickEventArgs>(this.contextMenuStrip1_ContactClick);
            }
            if ((this.treeView1.SelectedNode != null) && (this.treeView1.SelectedNode is PersonNode))
            {
                // When the tree does not allow a context menu, every item is hidden, so the menu
                // shows no person actions.
                if (this.treeView1.IsShowContextMenu)
                {
                    // Chat is hidden when the selected person is the signed-in user, so users
                    // cannot chat with themselves.
                    this.contextMenuScritp1.MenuItemChat.Visible = !Utlis.UserIDIsEquals(((PersonNode)this.treeView1.SelectedNode).Person.UserId, this.Engine.UserManager.CurrentUserID);
                    this.contextMenuScritp1.MenuItemSendFile.Visible = true;
                    this.contextMenuScritp1.MenuItemMovePerson.Visible = true;
                    // The move item is reused here and given the AddContact text.
                    this.contextMenuScritp1.MenuItemMovePerson.Text = TextResource.AddContact;
                    this.contextMenuScritp1.toolStripMenuItem2.Visible = true;
                    this.contextMenuScritp1.MenuItemDelPerson.Visible = false;
                    this.contextMenuScritp1.MenuItemFindInfo.Visible = true;
                    this.contextMenuScritp1.MenuAddGroup.Visible = false;
                    this.contextMenuScritp1.MenuItemChangeName.Visible = false;
                    this.contextMenuScritp1.MenuItemDelGroup.Visible = false;
                }
                else
                {
                    this.contextMenuScritp1.MenuItemChat.Visible = false;
                    this.contextMenuScritp1.MenuItemSendFile.Visible = false;
                    this.contextMenuScritp1.MenuItemMovePerson.Visible = false;
                    this.contextMenuScritp1.toolStripMenuItem2.Visible = false;
                    this.contextMenuScritp1.MenuItemDelPerson.Visible = false;
                    this.contextMenuScritp1.MenuItemFindInfo.Visible = false;
                    this.contextMenuScritp1.MenuAddGroup.Visible = false;
                    this.contextMenuScritp1.MenuItemChangeName.Visible = false;
                    this.contextMenuScritp1.MenuItemDelGroup.Visible = false;
                }
                // Send File is hidden for the signed-in user and for anyone shown as Offline. This
                // check runs after either branch above, so it overrides the true set at the
                // earlier step.
                if (((Engine != null) && Utlis.UserIDIsEquals(((PersonNode)this.treeView1.SelectedNode).Person.UserId, this.Engine.UserManager.CurrentUserID)) || (((PersonNode)this.treeView1.SelectedNode).PersonState == OnlineStateEnum.Offline))
                {
                    this.contextMenuScritp1.MenuItemSendFile.Visible = false;
                }
                if (e.Button == MouseButtons.Right)
                {
                    this.contextMenuScritp1.Show(this.treeView1, e.X, e.Y);
                }
            }
            this.contextMenuScritp1.toolStripMenuItem2.Visible = true;
        }

        /// <summary>
        /// Passes the menu's contact click on to OnContactClick and keeps the menu as the sender.
        /// </summary>
        private void contextMenuStrip1_ContactClick(object sender, ContactClickEventArgs e)
        {
            this.OnContactClick(sender, e);
        }

        /// <summary>
        /// Passes the menu's add-to-group request on to OnAddPersonToGroup and keeps the menu as
        /// the sender.
        /// </summary>
        private void contextMenuStrip1_AddPersonToGroup(object sender, AddPersonToGroupEventArgs e)
        {
            this.OnAddPersonToGroup(sender, e);
        }

        /// <summary>
        /// The setter also assigns the client to treeView1, so the control and its tree always hold
        /// the same engine.
        /// </summary>
        public UTUClient Engine
        {
            get
            {
                return this._engine;
            }
            set
            {
                this._engine = value;
                this.treeView1.Engine = value;
            }
        }

        /// <summary>
        /// Collects the Key of each top-level PersonNode in tree order. Child nodes are not
        /// visited, and an empty tree gives an empty list.
        /// </summary>
        public List<string> GetPersonIDs()
        {
            List<string> list = new List<string>();
            TreeNodesCollection nodes = this.treeView1.Nodes;
            if (nodes != null)
            {
                foreach (UTUTreeNode node2 in nodes)
                {
                    if (node2 is PersonNode)
                    {
                        list.Add(((PersonNode)node2).Key);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Invoke is synchronous, so a caller on a worker thread waits until the tree has been
        /// loaded on the UI thread.
        /// </summary>
        public void InitTree()
        {
            if (base.InvokeRequired)
            {
                base.Invoke(new Action<UTUClient>(this.LoadTreeData), new object[] { UTUContext.Current.ClientEngine });
            }
            else
            {
                this.LoadTreeData(UTUContext.Current.ClientEngine);
            }
        }

        /// <summary>
        /// Sets Engine first because AddPersons reads the stored engine field and not the argument
        /// passed down.
        /// </summary>
        private void LoadTreeData(UTUClient engine)
        {
            this.Engine = engine;
            DataTable recentlyPerson = this._data.GetRecentlyPerson();
            List<PersonInfo> people = new List<PersonInfo>();
            // When the table is null or has no rows, LoadContact is not called, so the nodes
            // already in the tree stay unchanged.
            if ((recentlyPerson != null) && ((recentlyPerson.Rows != null) && (recentlyPerson.Rows.Count > 0)))
            {
                int num = 0;
                foreach (DataRow row in recentlyPerson.Rows)
                {
                    // The check runs before the add, so rows 0 through 20 are taken. At the 22nd
                    // row num is 21 and the loop stops, which gives at most 21 people.
                    if (num > 20)
                    {
                        break;
                    }
                    PersonInfo item = new PersonInfo {
                        UserId = row["ID"].ToString(),
                        UserName = row["NAME"].ToString(),
                        UserCode = Convert.ToString(row["Code"])
                    };
                    people.Add(item);
                    num++;
                }
                this.LoadContact(people, this.Engine);
            }
        }

        /// <summary>
        /// 更新联系人分组树信息
        /// </summary>
        /// <param name="people">用户信息列表</param>
        /// <param name="Engine">UTU客户端</param>
        private void LoadContact(List<PersonInfo> people, UTUClient Engine)
        {
            // When called off the UI thread, this re-runs itself through Invoke with the same
            // arguments and blocks until it is done.
            if (InvokeRequired)
            {
                Action action = null;
                if (action == null)
                {
                    action = () =>
                    {
                        this.LoadContact(people, Engine);
                    };
                }
                Invoke(action);
            }
            else
            {
                // Clearing first means the recent list replaces the tree's contents instead of
                // being merged with them.
                this.treeView1.Nodes.Clear();
                this.AddPersons(people, Engine);
            }
        }

        /// <summary>
        /// 添加人员到联系人分组树
        /// </summary>
        /// <param name="people">用户信息</param>
        /// <param name="Engine">UTU客户端</param>
        public void AddPersons(List<PersonInfo> people, UTUClient Engine)
        {
            // Passes the _engine field set through the Engine property, with no creator. With no
            // creator, AddPersons marks the signed-in user's node as organizer.
            this.AddPersons(people, this._engine, null);
        }

        public Dictionary<string, string> UserRoles
        {
            get
            {
                return this._userRoles;
            }
            set
            {
                this._userRoles = value;
            }
        }
        /// <summary>
        /// 添加人员到联系人分组树
        /// </summary>
        /// <param name="people">用户信息</param>
        /// <param name="engine">UTU客户端</param>
        /// <param name="createBy">创建者</param>
        public void AddPersons(List<PersonInfo> people, UTUClient engine, string createBy)
        {
            // Holding the static lock stops two calls from both passing the existence check for
            // the same user and adding it twice.
            lock (LockObj)
            {
                // 用户ID列表
                List<string> userIDs = new List<string>();
                foreach (PersonInfo person in people)
                {
                    userIDs.Add(person.UserId);
                }
                // 在线状态key:value   key->userid  value->会话状态
                Dictionary<string, OnlineStateEnum> onlineState = engine.UserManager.GetOnlineState(userIDs);
                foreach (PersonInfo info2 in people)
                {
                    // Users who already have a node with this key are skipped, so repeated calls
                    // with overlapping lists do not add duplicates.
                    if (this.treeView1.GetNodeByKey(info2.UserId) == null)
                    {
                        PersonNode personNode = new PersonNode(info2);
                        // The signed-in user is not looked up in the dictionary. That node gets
                        // the engine's own state further down.
                        if (!Utlis.UserIDIsEquals(info2.UserId, engine.CurrentUserID))
                        {
                            // A user missing from the state dictionary is shown as Offline.
                            if (onlineState.ContainsKey(personNode.Key))
                            {
                                personNode.PersonState = onlineState[personNode.Key];
                            }
                            else
                            {
                                personNode.PersonState = OnlineStateEnum.Offline;
                            }
                        }
                        // With a creator, only the node whose key matches it, ignoring case, gets
                        // the organizer suffix. For example, createBy "u1" marks only u1. Without
                        // a creator, the signed-in user is marked instead.
                        if (!string.IsNullOrEmpty(createBy))
                        {
                            if (personNode.Key.Equals(createBy, StringComparison.OrdinalIgnoreCase))
                            {
                                personNode.Text = personNode.Text + TextResource.Organizer;
                            }
                        }
                        else if (personNode.Key.Equals(engine.CurrentUserID, StringComparison.OrdinalIgnoreCase))
                        {
                            personNode.Text = personNode.Text + TextResource.Organizer;
                        }
                        // This runs after the dictionary lookup, so for the signed-in user the
                        // engine's CurrentUserOnlineState is the value that stays.
                        if (personNode.Key.Equals(engine.CurrentUserID, StringComparison.OrdinalIgnoreCase))
                        { // 联系人树中的人员是当前用户，将节点在线状态设置为当前用户在线状态
                            personNode.PersonState = engine.CurrentUserOnlineState;
                        }
                        if (this.treeView1.GetNodeByKey(personNode.Key) != null)
                        {
                            string str = Guid.NewGuid().ToString();
                            this.treeView1.AddPersonCodeEx(personNode.Key, personNode.Key + str);
                            personNode.Key += str;
                            return;
                        }
                        this.treeView1.Nodes.Add(personNode);
                    }
                }
            }
        }
        /// <summary>
        /// 添加人员到联系人分组树
        /// </summary>
        /// <param name="userIDs">用户ID</param>
        /// <param name="engine">客户端engine</param>
        public void AddPersons(List<string> userIDs, UTUClient engine)
        {
            // Null or empty input does nothing. Each ID is resolved to a PersonInfo through
            // UserManager, and IDs that return null are dropped.
            if ((userIDs != null) && (userIDs.Count > 0))
            {
                List<PersonInfo> people = new List<PersonInfo>();
                foreach (string str in userIDs)
                {
                    PersonInfo userinfo = engine.UserManager.GetUserinfo(str);
                    if (userinfo != null)
                    {
                        people.Add(userinfo);
                    }
                    // This runs inside the loop on the growing list, and the existence check in
                    // AddPersons keeps people already added from being added again.
                    this.AddPersons(people, engine);
                }
            }
        }

        /// <summary>
        /// The match uses List.Contains, so it is exact and case-sensitive, unlike the
        /// case-insensitive comparisons used when adding.
        /// </summary>
        public void DelPersons(List<string> userIDs)
        {
            if ((userIDs != null) && (userIDs.Count > 0))
            {
                TreeNodesCollection nodes = this.treeView1.Nodes;
                if (nodes != null)
                {
                    // Walking from the end means that removing a node does not shift the indexes
                    // still to be visited.
                    for (int i = nodes.Count - 1; i >= 0; i--)
                    {
                        // Each top-level node is cast to UTUTreeNode, but only PersonNode entries
                        // are tested for removal.
                        UTUTreeNode node2 = (UTUTreeNode)nodes[i];
                        if ((node2 is PersonNode) && userIDs.Contains(((PersonNode)node2).Key))
                        {
                            node2.Remove();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Wraps a single person in a list and uses the same add path as a batch.
        /// </summary>
        private void AddPersons(PersonInfo people, UTUClient Engine)
        {
            List<PersonInfo> people2 = new List<PersonInfo>();
            people2.Add(people);
            this.AddPersons(people2, Engine);
        }

        protected override void Dispose(bool disposing)
        {
            // Container components are released only on an explicit dispose, not when called from
            // a finalizer.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a 7-pixel transparent spacer panel docked to the top and the tree docked to
        /// fill. The panel is added last, so it is docked first and the tree fills the space left
        /// below it.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ContactTree));
            Infragistics.Win.UltraWinTree.Override override1 = new Infragistics.Win.UltraWinTree.Override();
            this.panel1 = new Panel();
            this.treeView1 = new UTUTree();
            ((ISupportInitialize)this.treeView1).BeginInit();
            base.SuspendLayout();
            this.panel1.BackColor = Color.Transparent;
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Margin = new Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(150, 7);
            this.panel1.TabIndex = 2;
            appearance.BackColor = Color.Transparent;
            this.treeView1.Appearance = appearance;
            this.treeView1.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.treeView1.DisplayStyle = UltraTreeDisplayStyle.WindowsVista;
            this.treeView1.Dock = DockStyle.Fill;
            this.treeView1.Engine = null;
            this.treeView1.ExpansionIndicatorImageCollapsed = (Image)resources.GetObject("treeView1.ExpansionIndicatorImageCollapsed");
            this.treeView1.HideExpansionIndicators = HideExpansionIndicators.Never;
            this.treeView1.IsChat = true;
            this.treeView1.IsOffLine = false;
            this.treeView1.Location = new Point(0, 7);
            this.treeView1.Margin = new Padding(0);
            this.treeView1.Name = "treeView1";
            override1.MaxLabelWidth = 190;
            override1.ShowExpansionIndicator = ShowExpansionIndicator.CheckOnExpand;
            this.treeView1.Override = override1;
            this.treeView1.Size = new Size(150, 0x8f);
            this.treeView1.TabIndex = 3;
            base.Controls.Add(this.treeView1);
            base.Controls.Add(this.panel1);
            this.Font = new Font("宋体", 12f, FontStyle.Regular, GraphicsUnit.Pixel);
            base.Margin = new Padding(0);
            base.Name = "ContactTree";
            ((ISupportInitialize)this.treeView1).EndInit();
            base.ResumeLayout(false);
        }
    }
}
