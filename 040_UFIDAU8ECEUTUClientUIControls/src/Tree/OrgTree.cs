/*
 * Builds an organisation tree of departments and people and handles searching, the right-click
 * menu and syncing of private discussion groups. Loading runs InitNodes, or InitTree through
 * LoadTreeData, into CreateTree, which recurses through SetDeptInfo to make DeptNode and
 * PersonNode items; each person gets an online state from the PersonStates snapshot and an
 * optional role suffix from UserRoles. Engine must be set by InitNodes or LoadTreeData before the
 * tree, the menu or DeptInfos is used. SearchNodes hides every node and then reveals matching
 * people and their ancestors, and RecoverNodes undoes this. CompareVersion pulls newer group data
 * from the server, fills in person details from the cached department data, and then raises
 * InitGroupTree.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using UFIDA.U8.ECE.UTU.Client.UI.Base;
using UFIDA.U8.ECE.UTU.Client.UI.Base.Engine;
using UFIDA.U8.ECE.UTU.Client.UI.UTUData;
using UFIDA.U8.ECE.UTU.Common;
using UFIDA.U8.ECE.UTU.Common.Contracts.UserManager;
using UFIDA.U8.ECE.UTU.Common.MessageProcess;
using UFIDA.U8.ECE.UTU.Common.UIControls.Menu;
using UFIDA.U8.ECE.UTU.Client.UI.Controls.Resource;

namespace UFIDA.U8.ECE.UTU.Client.UI.Controls.Tree
{
    /// <summary>
    /// 组织树控件（组织架构）
    /// </summary>
    public partial class OrgTree : TreeControl, IUTUGroupTree
    {
        /// <summary>
        /// 初始化线程锁
        /// </summary>
        private static readonly object lockObj = new object();

        /// <summary>
        /// Set by InitNodes and LoadTreeData; SetDeptInfo, the context menu and the DeptInfos
        /// getter all read it, so it must be assigned before any of them run.
        /// </summary>
        UTUClient Engine; //客户端引擎对象
        public TreeHelper helper;       //树辅助对象

        public UTUContextMenuScritp contextMenuStrip1; //插件里的右键菜单

        private ContactGroup _Data = new ContactGroup();

        /// <summary>
        /// 展开节点集合
        /// </summary>
        private List<string> expandNodelist = new List<string>();


        /// <summary>
        /// Holds the keys of person nodes already added under the top-level department being built;
        /// SetDeptInfo checks it together with GetNodeByKey to find keys that are already taken.
        /// </summary>
        private List<string> userList = new List<string>();

        /// <summary>
        /// 用户角色集合
        /// </summary>
        public Dictionary<string, string> UserRoles;
        /// <summary>
        /// 判断是否可以创建讨论组
        /// </summary>
        public bool IsCanCreateMoreChat;
        /// <summary>
        /// Created only once, by CreateTreeMenu, and shown only for non-person nodes when
        /// IsCanCreateMoreChat is true.
        /// </summary>
        private UTUToolStripMenuItem _menuCreateMoreChat;
        /// <summary>
        /// 点击创建讨论组事件
        /// </summary>
        public event EventHandler<CreateMoreChatArgs> CreatMoreChatClick;

        /// <summary>
        /// 用户聊天状态
        /// </summary>
        Dictionary<string, OnlineStateEnum> PersonStates;

        /// <summary>
        /// 组织架构数据信息
        /// </summary>
        private List<DeptInfo> _deptInfos;
        /// <summary>
        /// 构造
        /// </summary>
        public OrgTree()
        {
            InitializeComponent();
            // Overrides the false value that InitializeComponent assigns, so it has to come after
            // that call.
            treeView1.IsChat = true;
            treeView1.TreeType = TreeTypeEnum.OrgTree;
            this.treeView1.MouseClick += OrgTree_MouseClick;
            this.treeView1.AfterExpand += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.treeView1_AfterExpand);
        }

        private void treeView1_AfterExpand(object sender, Infragistics.Win.UltraWinTree.NodeEventArgs e)
        {
        }
        /// <summary>
        /// 初始化树
        /// </summary>
        /// <param name="engine">引擎</param>
        /// <param name="deptInfos">组织架构数据</param>
        public void InitNodes(UTUClient engine, List<DeptInfo> deptInfos)
        {
            // Builds from the list passed in and leaves the _deptInfos cache alone, so
            // FindPersonInfo and DeptInfos do not see this data.
            Engine = engine;
            treeView1.Engine = engine;
            // The states are read once before the build; any person missing from this snapshot is
            // later shown as Offline.
            PersonStates = Engine.UserManager.GetOnlineState();
            CreateTree(deptInfos);
        }

        /// <summary>
        /// 查找节点
        /// </summary>
        /// <param name="serarchText">关键字</param>
        public void SearchNodes(string serarchText)
        {
            // Works in two passes: the first hides every node and collects matches, and the second
            // makes the matches and their ancestors visible again.
            List<UTUTreeNode> list = new List<UTUTreeNode>();
            foreach (UTUTreeNode node in this.treeView1.Nodes)
            {
                this.SearchNodes(node, serarchText, list);
            }
            foreach (UTUTreeNode node in list)
            {
                node.Visible = true;
                // Without this step a match would stay hidden, because the first pass also hid all
                // of its parent departments.
                this.RecoverParentNodes((UTUTreeNode)node.Parent);
            }
        }

        /// <summary>
        /// 递归显示并展开父节点
        /// </summary>
        /// <param name="node"></param>
        private void RecoverParentNodes(UTUTreeNode node)
        {
            // Walks up to the root, making each ancestor visible and expanded so the match can be
            // seen.
            if (node != null)
            {
                node.Visible = true;
                node.Expanded = true;
            }
            if (node.Parent != null)
            {
                RecoverParentNodes((UTUTreeNode)node.Parent);
            }
        }

        /// <summary>
        /// 查找匹配名称的用户
        /// </summary>
        /// <param name="node">节点</param>
        /// <param name="searchText">关键字</param>
        /// <param name="Result">查找成功集合</param>
        private void SearchNodes(UTUTreeNode node, string searchText, List<UTUTreeNode> Result)
        {
            // Each visited node is hidden, departments included. Only PersonNode text is compared,
            // ignoring case, and that text includes any role suffix; for example "li" matches "Li
            // Lei[Admin]".
            node.Visible = false;
            if ((node is PersonNode) && node.Text.ToLower().Contains(searchText.ToLower()))
            {
                Result.Add(node);
            }
            // The search goes into every descendant, whether or not the parent matched.
            if (node.Nodes != null && node.Nodes.Count > 0)
            {
                foreach (UTUTreeNode cnode in node.Nodes)
                {
                    this.SearchNodes(cnode, searchText, Result);
                }
            }
        }
        /// <summary>
        /// 恢复树
        /// </summary>
        public void RecoverNodes()
        {
            //遍历所有的节点
            foreach (UTUTreeNode node in this.treeView1.Nodes)
            {
                // Makes every node visible and collapses it again, which undoes the hiding and
                // expanding done by SearchNodes.
                this.RecoverNodes(node);
                node.Expanded = false;
            }
        }
        /// <summary>
        /// 恢复树节点
        /// </summary>
        /// <param name="node">节点</param>
        private void RecoverNodes(UTUTreeNode node)
        {
            node.Visible = true;
            node.Expanded = false;
            if (node.Nodes != null && node.Nodes.Count > 0)
            {
                foreach (UTUTreeNode cnode in node.Nodes)
                {
                    RecoverNodes(cnode);
                }
            }
        }
        /// <summary>
        /// 实现MouseClick事件
        /// </summary>
        private void OrgTree_MouseClick(object sender, MouseEventArgs e)
        {
            // While the current user is offline, clicks do not build or show any menu.
            if (UTUContext.Current.ClientEngine.CurrentUserOnlineState == OnlineStateEnum.Offline)
                return;
            
            // The menu is built on the first click that gets this far. CreateTreeMenu has to run
            // after contextMenuStrip1 is assigned, because it does nothing while the menu is null.
            if (contextMenuStrip1 == null)
            {
                contextMenuStrip1=new UTUContextMenuScritp();
                contextMenuStrip1.Engine = null;
                contextMenuStrip1.Name = "contextMenuStrip1";
                contextMenuStrip1.Size = new System.Drawing.Size(143, 158);
                contextMenuStrip1.Tree = this.treeView1;
                contextMenuStrip1.Type = TreeTypeEnum.OrgTree;
                contextMenuStrip1.Engine = Engine;
                contextMenuStrip1.AddPersonToGroup += new System.EventHandler<AddPersonToGroupEventArgs>(this.contextMenuStrip1_AddPersonToGroup);
                contextMenuStrip1.ContactClick += new System.EventHandler<ContactClickEventArgs>(contextMenuStrip1_ContactClick);
                CreateTreeMenu();
            }
            // Person branch: left clicks also update which items are visible, but the menu only
            // appears on a right click.
            if (treeView1.SelectedNode != null && (treeView1.SelectedNode is PersonNode))
            {
                _menuCreateMoreChat.Visible = false;
                if (treeView1.IsShowContextMenu)
                {
                    // The chat item is hidden when the selected person is the current user.
                    contextMenuStrip1.MenuItemChat.Visible = !Utlis.UserIDIsEquals(((PersonNode)treeView1.SelectedNode).Person.UserId, Engine.UserManager.CurrentUserID);
                    contextMenuStrip1.MenuItemSendFile.Visible = true;
                    contextMenuStrip1.MenuItemMovePerson.Visible = true;
                    // For this tree the move-person item is relabelled as adding the person to
                    // contacts.
                    contextMenuStrip1.MenuItemMovePerson.Text = TextResource.AddContact;
                    contextMenuStrip1.toolStripMenuItem2.Visible = true;
                    contextMenuStrip1.MenuItemDelPerson.Visible = false;
                    contextMenuStrip1.MenuItemFindInfo.Visible = true;
                    contextMenuStrip1.MenuAddGroup.Visible = false;
                    contextMenuStrip1.MenuItemChangeName.Visible = false;
                    contextMenuStrip1.MenuItemDelGroup.Visible = false;
                }
                else
                {
                    contextMenuStrip1.MenuItemChat.Visible = false;
                    contextMenuStrip1.MenuItemSendFile.Visible = false;
                    contextMenuStrip1.MenuItemMovePerson.Visible = false;
                    contextMenuStrip1.toolStripMenuItem2.Visible = false;
                    contextMenuStrip1.MenuItemDelPerson.Visible = false;
                    contextMenuStrip1.MenuItemFindInfo.Visible = false;
                    contextMenuStrip1.MenuAddGroup.Visible = false;
                    contextMenuStrip1.MenuItemChangeName.Visible = false;
                    contextMenuStrip1.MenuItemDelGroup.Visible = false;
                }
                // This runs after the visibility set above, so send-file ends up hidden for the
                // current user or for anyone whose state is Offline.
                if ((Engine != null && Utlis.UserIDIsEquals(((PersonNode)treeView1.SelectedNode).Person.UserId, Engine.UserManager.CurrentUserID))
                || ((PersonNode)treeView1.SelectedNode).PersonState == OnlineStateEnum.Offline)
                {
                    contextMenuStrip1.MenuItemSendFile.Visible = false;
                }
                if (e.Button == MouseButtons.Right)
                {
                    contextMenuStrip1.Show(treeView1, e.X, e.Y);
                }
            }
            // Resets this item to visible after either branch; the department branch below hides
            // it again.
            contextMenuStrip1.toolStripMenuItem2.Visible = true;
            // For a non-person node, the menu shows only the start-discussion item, and only when
            // IsCanCreateMoreChat is set; otherwise no menu is shown.
            if (treeView1.SelectedNode != null && !(treeView1.SelectedNode is PersonNode) && IsCanCreateMoreChat)
            {
                _menuCreateMoreChat.Visible = true;
                contextMenuStrip1.MenuItemChat.Visible = false;
                contextMenuStrip1.MenuItemSendFile.Visible = false;
                contextMenuStrip1.MenuItemMovePerson.Visible = false;
                contextMenuStrip1.toolStripMenuItem2.Visible = false;
                contextMenuStrip1.MenuItemDelPerson.Visible = false;
                contextMenuStrip1.MenuAddGroup.Visible = false;
                contextMenuStrip1.MenuItemChangeName.Visible = false;
                contextMenuStrip1.MenuItemDelGroup.Visible = false;
                contextMenuStrip1.MenuItemFindInfo.Visible = false;
                if (e.Button == MouseButtons.Right)
                {
                    contextMenuStrip1.Show(treeView1, e.X, e.Y);
                }
            }
        }

        public void CreateTreeMenu()
        {
            // Does nothing until the menu exists, and nothing once the item exists, so repeated
            // calls never add a second item.
            if (contextMenuStrip1 != null && _menuCreateMoreChat == null)
            {
                _menuCreateMoreChat = new UTUToolStripMenuItem()
                {
                    Name = "MenuCreateMoreChat",
                    Size = new System.Drawing.Size(142, 22),
                    Text = TextResource.InitiateDiscussion,
                    Image = (System.Drawing.Image)Theme.SetBackImage("img_AddPerson.png"),
                };
                _menuCreateMoreChat.Click += _menuCreateMoreChat_Click;
                contextMenuStrip1.Items.Add(_menuCreateMoreChat);
            }
        }

        private void _menuCreateMoreChat_Click(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode != null)
            {
                // Only department and group nodes can start a discussion from the menu.
                if (treeView1.SelectedNode is DeptNode || treeView1.SelectedNode is GroupNode)
                {
                    var node = treeView1.SelectedNode as UTUTreeNode;
                    var personList = new List<string>();

                    if (node.Nodes != null)
                    {
                        // Only direct children are read. A department with two people and a
                        // sub-department of three yields two user IDs.
                        foreach (UTUTreeNode item in node.Nodes)
                        {
                            if (item is PersonNode && ((PersonNode)item).Person != null)
                            {
                                personList.Add(((PersonNode)item).Person.UserId);
                            }
                        }
                        if (personList.Count > 0)
                        {
                            // When IDs were found they are sent with IsShowChooseForm set to
                            // false, and the method returns here.
                            OnCreateMoreChatClick(this, new CreateMoreChatArgs
                            {
                                User = personList,
                                IsShowChooseForm = false
                            });
                            return;
                        }
                    }
                    // With no direct person children, subscribers get a null argument in place of
                    // a user list.
                    OnCreateMoreChatClick(this, null);

                }
            }
        }
        private void OnCreateMoreChatClick(object sender, CreateMoreChatArgs e)
        {
            if (CreatMoreChatClick == null)
            {
                // An empty handler is put in place when nothing is subscribed, so the call below
                // never runs on a null delegate.
                this.CreatMoreChatClick = (a, b) => { };
            }
            this.CreatMoreChatClick(sender, e);
        }

        #region  ContextMenu
        private void contextMenuStrip1_ContactClick(object sender, ContactClickEventArgs e)
        {
            // Menu events are passed on through this control's own OnContactClick and
            // OnAddPersonToGroup.
            OnContactClick(sender, e);
        }

        private void contextMenuStrip1_AddPersonToGroup(object sender, AddPersonToGroupEventArgs e)
        {
            OnAddPersonToGroup(sender, e);
        }
        #endregion

        /// <summary>
        ///  组织架构数据信息
        /// </summary>
        public List<DeptInfo> DeptInfos
        {
            get
            {
                // The lock object is static, so every OrgTree instance shares it. The first read
                // after the cache has been cleared fetches all departments and users through
                // Engine.UserManager.
                lock (lockObj)
                {
                    if (_deptInfos == null)
                        _deptInfos = Engine.UserManager.GetAllDeptAndUsers();
                    return _deptInfos;
                }
            }
        }

        /// <summary>
        /// 初始化组织架构
        /// </summary>
        public void InitTree()
        {
            // When called off the UI thread, only LoadTreeData is marshalled; the group-version
            // check and the leave-message request run only in the else branch.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<UTUClient>(LoadTreeData), UTUContext.Current.ClientEngine);
            }
            else
            {
                LoadTreeData(UTUContext.Current.ClientEngine);

                // This runs after LoadTreeData, so _deptInfos is filled by the time CompareVersion
                // calls FindPersonInfo.
                ComparePrivateGroupVersion();

                // The flag is set before GetLeaveMessage is called.
                UTUContext.Current.ClientEngine.IsGetLeaveMessage = true;
                UTUContext.Current.ClientEngine.GetLeaveMessage();
            }
        }

        /// <summary>
        /// 加载树数据
        /// </summary>
        /// <param name="engine">客户端引擎</param>
        private void LoadTreeData(UTUClient engine)
        {
            Engine = engine;
            treeView1.Engine = engine;
            // Clearing the cache makes the DeptInfos getter fetch fresh data from the server.
            _deptInfos = null;  //清空原来的缓存
            PersonStates = Engine.UserManager.GetOnlineState();
            CreateTree(DeptInfos);
        }

        /// <summary>
        /// 构造树
        /// </summary>
        /// <param name="deptInfos">节点数据信息</param>
        private void CreateTree(List<DeptInfo> deptInfos)
        {
            // Null data leaves the current tree untouched; otherwise the tree is cleared and
            // rebuilt from the start.
            if (deptInfos != null)
            {
                treeView1.Nodes.Clear();
                foreach (var deptInfo in deptInfos)
                {
                    // The list is reset for each top-level department. Duplicates from departments
                    // added earlier are still found by GetNodeByKey, because those nodes are
                    // already in the tree, while the current department is only added after
                    // SetDeptInfo returns.
                    userList = new List<string>();
                    var deptNode = SetDeptInfo(deptInfo);
                    if (deptNode != null)
                    {
                        treeView1.Nodes.Add(deptNode);
                    }
                }
                //显示在线人数
                treeView1.RefreshOrgTreeOnlineCount();
            }
        }

        /// <summary>
        /// 比较个人讨论组版本
        /// </summary>
        public void ComparePrivateGroupVersion()
        {
            // The thread's only work is to marshal CompareVersion onto the UI thread with Invoke.
            var thread = Utlis.GetThread(() =>
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action(CompareVersion));
                }
                else
                {
                    CompareVersion();
                    return;
                }
            });
            thread.Start();
        }
        /// <summary>
        /// 比较版本
        /// </summary>
        private void CompareVersion()
        {
            ContactGroup group = new ContactGroup();
            // The local version is read from ContactGroup and sent to the server, which replies
            // with a tuple.
            int localVersion = group.GetVersion();
            var result = UTUContext.Current.ClientEngine.UserManager.CompareGroupVersionQuery(localVersion);
            // An update applies only when the server returns a positive version (Item1) and group
            // data (Item2).
            if (result != null && result.Item1 > 0 && result.Item2 != null)
            {
                UTUContext.Current.IsUpdateMyContact = true;
                if (result.Item2.PersonInfos != null)
                {
                    foreach (var item in result.Item2.PersonInfos)
                    {
                        // Missing details are filled first from the cached org data, matched on
                        // both UserId and DeptCode, and otherwise by user ID from the user
                        // manager.
                        var local = FindPersonInfo(item) ?? UTUContext.Current.ClientEngine.UserManager.GetUserinfo(item.UserId);
                        if (local != null)
                        {
                            item.UserName = local.UserName;
                            item.SystemCode = local.SystemCode;
                            item.UserCode = local.UserCode;
                            item.Phone = local.Phone;
                            item.UserEmail = local.UserEmail;
                            item.Dept = local.Dept;
                        }
                    }
                }
                // The group data is stored before the version, and the tree is notified only after
                // both steps are done.
                group.UpdateGroupFromServer(result.Item2);

                group.UpdateVersion(result.Item1);

                OnInitGroupTree(null, new EventArgs());
            }
        }

        public event EventHandler<EventArgs> InitGroupTree;
        /// <summary>
        /// Uses the same empty-handler pattern as OnCreateMoreChatClick, so raising the event never
        /// fails when nothing is subscribed.
        /// </summary>
        protected virtual void OnInitGroupTree(object sender, EventArgs e)
        {
            if (InitGroupTree != null)
            {
                InitGroupTree(sender, e);
            }
            else
            {
                this.InitGroupTree = (a, b) => { };
                this.InitGroupTree(sender, e);
            }
        }
        /// <summary>
        /// 部门节点添加数据
        /// </summary>
        /// <param name="deptInfo">节点数据</param>
        /// <returns>部门节点</returns>
        private DeptNode SetDeptInfo(DeptInfo deptInfo)
        {
            if (deptInfo != null)
            {
                // Builds depth-first: a department's people are added first, then its
                // sub-departments.
                DeptNode deptNode = new DeptNode(deptInfo.Dept);
                if (deptInfo.Persons != null && deptInfo.Persons.Count > 0)
                {
                    foreach (PersonInfo person in deptInfo.Persons)
                    {
                        PersonNode personNode = new PersonNode(person);
                        //设置在线状态
                        if (!Utlis.UserIDIsEquals(person.UserId, Engine.CurrentUserID))
                        {
                            if (PersonStates.ContainsKey(personNode.Person.UserId))
                            {
                                personNode.PersonState = PersonStates[personNode.Person.UserId];
                            }
                            else
                            {
                                personNode.PersonState = OnlineStateEnum.Offline;
                            }
                        }
                        else
                        {
                            personNode.PersonState = Engine.CurrentUserOnlineState;
                        }
                        if (UserRoles != null)
                        {
                            if (UserRoles.ContainsKey(personNode.Key))
                            {
                                if (!string.IsNullOrEmpty(UserRoles[personNode.Key]))
                                {
                                    // A role is appended in brackets after trimming; "Zhang San"
                                    // with role " Admin " becomes "Zhang San[Admin]".
                                    personNode.Text = string.Format("{0}[{1}]", personNode.Text, UserRoles[personNode.Key].Trim());
                                }

                            }
                        }
                        // A person listed in more than one department would repeat a key. The new
                        // key is key@deptCode@guid, for example "u01@D02@" plus a new GUID, and
                        // AddPersonCodeEx records the original key together with the new one.
                        if (treeView1.GetNodeByKey(personNode.Key) != null || userList.Contains(personNode.Key))
                        {
                            string guidts = Guid.NewGuid().ToString();
                            treeView1.AddPersonCodeEx(personNode.Key, personNode.Key + "@" + deptInfo.Dept.Code + "@" + guidts);
                            personNode.Key = personNode.Key + "@" + deptInfo.Dept.Code + "@" + guidts;
                        }
                        deptNode.Nodes.Add(personNode);
                        // The final key is recorded here, so a later duplicate is still caught.
                        userList.Add(personNode.Key);
                    }

                }
                // Sub-departments that return null are skipped; the others are nested under this
                // node.
                if (deptInfo.LowerDeptInfos != null && deptInfo.LowerDeptInfos.Count > 0)
                {
                    foreach (DeptInfo deptInfo2 in deptInfo.LowerDeptInfos)
                    {
                        DeptNode node = SetDeptInfo(deptInfo2);
                        if (node != null)
                        {
                            deptNode.Nodes.Add(node);
                        }
                    }
                }

                return deptNode;
            }
            return null;
        }
        /// <summary>
        /// 查询人员信息
        /// </summary>
        /// <param name="person">人员对象</param>
        /// <returns>人员信息</returns>
        public PersonInfo FindPersonInfo(PersonInfo person)
        {
            PersonInfo per = null;
            // Searches only the cached _deptInfos and returns null when that cache is not loaded,
            // for example after InitNodes or before DeptInfos has been read.
            if (_deptInfos != null)
            {
                foreach (var item in _deptInfos)
                {
                    per = GetPersonInfoFromDept(item, person);
                    if (per != null)
                    {
                        return per;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// 查询人员信息
        /// </summary>
        /// <param name="dept">部门数据信息</param>
        /// <param name="personInfo">人员对象</param>
        /// <returns>人员对象</returns>
        private PersonInfo GetPersonInfoFromDept(DeptInfo dept, PersonInfo personInfo)
        {
            PersonInfo per = null;
            if (dept.Persons != null && dept.Persons.Count > 0)
            {

                foreach (PersonInfo item in dept.Persons)
                {
                    // A match needs both UserId and DeptCode, so the same user listed under
                    // another department is not a match.
                    if (item.UserId == personInfo.UserId && item.DeptCode == personInfo.DeptCode)
                    {
                        return item;
                    }
                }

            }
            if (dept.LowerDeptInfos != null && dept.LowerDeptInfos != null)
            {
                // Searches sub-departments depth-first and returns the first match found.
                foreach (DeptInfo item in dept.LowerDeptInfos)
                {
                    per = GetPersonInfoFromDept(item, personInfo);
                    if (per != null)
                    {
                        return per;
                    }
                }
            }
            return per;
        }

    }
}
