/*
 * A user control that fills a UTUTree with voucher and discussion-group rows read through
 * ChatMsgOperation and turns mouse actions on it into events and group operations. LoadTreeData,
 * reached through InitTree, rebuilds the tree from a table chosen by VoucherType. Rows with a
 * DocType go under a shared VoucherGroupNode for that type, and the rest sit at the top level.
 * Double-click or the chat menu item raises GroupChatClick, a finished label edit renames the
 * group, and a click builds the context menu once and then sets which items are visible. Renaming
 * a Normal group uses _engine, so Engine must be set first; LoadTreeData sets it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using UFIDA.U8.ECE.UTU.Client.UI.Base;
using UFIDA.U8.ECE.UTU.Client.UI.Base.Engine;
using UFIDA.U8.ECE.UTU.Client.UI.UTUData;
using UFIDA.U8.ECE.UTU.Client.UI.Controls.Resource;
using UFIDA.U8.ECE.UTU.Client.UI.Controls.Tree.Nodes;
using UFIDA.U8.ECE.UTU.Common;
using UFIDA.U8.ECE.UTU.Common.Contracts.GroupManager;
using UFIDA.U8.ECE.UTU.Common.MessageProcess;
using UFIDA.U8.ECE.UTU.Common.UIControls.Menu;
using UFIDA.U8.ECE.UTU.Common.UIControls.Tray;
using Infragistics.Win.UltraWinToolTip;


namespace UFIDA.U8.ECE.UTU.Client.UI.Controls.Tree
{
    /// <summary>
    /// 单据讨论树
    /// </summary>
    public partial class VoucherTree : TreeControl,IUTUGroupTree
    {
        /// <summary>
        /// Holds the client given through Engine, or by LoadTreeData. It stays null until then, and
        /// renaming a Normal group reads it.
        /// </summary>
        UTUClient _engine;
        /// <summary>
        /// The single data access object, used for the tree rows, for refreshing a group's users
        /// and for saving local display names.
        /// </summary>
        private readonly ChatMsgOperation _chatMsgOp;
        private Infragistics.Win.UltraWinToolTip.UltraToolTipManager ultraToolTipManager;
        /// <summary>
        /// Stays null until the first mouse click on the tree, when CreateVoucherTreeMenu builds
        /// it.
        /// </summary>
        public UTUContextMenuScritp contextMenuScritp1;
        /// <summary>
        /// Raised only from the Create group menu item, always with null event args.
        /// </summary>
        public event EventHandler<CreateMoreChatArgs> CreatMoreChatClick;
        /// <summary>
        /// Raised from the Exit group menu item. GroupID is filled only when a VoucherInfoNode is
        /// selected.
        /// </summary>
        public event EventHandler<PushOffEventArgs> PushOff;
        /// <summary>
        /// Set only by HideMenuItemGroupExitGroup and never cleared here. Every click applies it
        /// after the other visibility rules.
        /// </summary>
        private bool _isHideMenuItemGroupExitGroup = false;

        /// <summary>
        /// Chooses which query LoadTreeData runs. The DocDiscussion value also hides Create group,
        /// so set this before InitTree.
        /// </summary>
        public VoucherTypeEnum VoucherType = VoucherTypeEnum.All;

        /// <summary>
        /// 初始化VoucherTree对象的新实例。
        /// </summary>
        public VoucherTree()
        {
            // Must run first because it creates treeView1. The lines below then replace its
            // expansion indicator setting with Always and set IsChat to true.
            InitializeComponent();
            ultraToolTipManager = new UltraToolTipManager(this.Container);
            treeView1.TreeType = TreeTypeEnum.ContractTree;
            treeView1.Override.ShowExpansionIndicator = Infragistics.Win.UltraWinTree.ShowExpansionIndicator.Always;
            this.treeView1.MouseClick += new MouseEventHandler(treeView1_MouseClick);
            treeView1.IsChat = true;
            _chatMsgOp = new ChatMsgOperation();
            this.treeView1.MouseDoubleClick += new MouseEventHandler(treeView1_MouseDoubleClick);
            this.treeView1.AfterLabelEdit += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(treeView1_AfterLabelEdit);
            treeView1.AfterExpand += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(treeView1_AfterExpand);
            this.treeView1.MouseEnterElement += new Infragistics.Win.UIElementEventHandler(treeView1_MouseEnterElement);
        }

        /// <summary>
        /// 鼠标进线树节点时，显示具体名称信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeView1_MouseEnterElement(object sender, Infragistics.Win.UIElementEventArgs e)
        {
            // Only a VoucherInfoNode with a non-empty VoucherName gets a tooltip. Any other
            // element under the mouse hides the current one.
            UTUTreeNode node = treeView1.GetNodeByMousePosition();
            if (node != null && node is VoucherInfoNode && !string.IsNullOrEmpty(((VoucherInfoNode)node).VoucherName))
            {
                UltraToolTipInfo ultraToolTipNodeTimeOut = new UltraToolTipInfo(((VoucherInfoNode)node).VoucherName, Infragistics.Win.ToolTipImage.Info, "", Infragistics.Win.DefaultableBoolean.False);
                ultraToolTipManager.SetUltraToolTip(this.treeView1, ultraToolTipNodeTimeOut);
                ultraToolTipManager.ShowToolTip(this.treeView1);
                UltraToolTipInfo toolTipInfo = ultraToolTipManager.GetUltraToolTip(this.treeView1);
                ultraToolTipManager.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.BalloonTip;
            }
            else
            { ultraToolTipManager.HideToolTip(); }
        }

        private void treeView1_AfterExpand(object sender, Infragistics.Win.UltraWinTree.NodeEventArgs e)
        {
            // Sets a group node's text to black each time it expands.
            if (e.TreeNode is VoucherGroupNode)
            { e.TreeNode.Override.NodeAppearance.ForeColor = Color.Black; }
        }

        void treeView1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Acts on the selected node, not the node under the cursor. It ignores sender and e,
            // so MenuItemGroupChat_Click can call it with nulls.
            if (this.treeView1.SelectedNode != null && this.treeView1.SelectedNode is VoucherInfoNode)
            {
                GroupChatEventArgs args = new GroupChatEventArgs()
                {
                    contact = ((VoucherInfoNode)treeView1.SelectedNode).VoucherInfo
                };
                // Replaces the users parsed at load time with a list fetched again by the group's
                // UID, just before the event is raised.
                args.contact.Users = _chatMsgOp.GetUsers(args.contact.GouopID.UID);
                OnGroupChatClick(this.treeView1.SelectedNode, args);
            }
        }


        /// <summary>
        /// 创建树菜单项
        /// </summary>
        private void CreateVoucherTreeMenu()
        {
            // The menu and its four item handlers are built once. Later calls do nothing, so
            // handlers are never attached twice.
            if (this.contextMenuScritp1 == null)
            {
                contextMenuScritp1 = new UTUContextMenuScritp();

                this.contextMenuScritp1.Engine = null;
                this.contextMenuScritp1.Name = "contextMenuStrip1";
                this.contextMenuScritp1.Size = new System.Drawing.Size(143, 158);
                this.contextMenuScritp1.Tree = this.treeView1;
                this.contextMenuScritp1.Type = TreeTypeEnum.OrgTree;
                // treeView1_MouseClick looks items up by their Name strings, such as
                // MenuItemGroupChat. Changing a Name breaks the visibility rules.
                UTUToolStripMenuItem sendMsgToolStripMenuItem = new UTUToolStripMenuItem();
                sendMsgToolStripMenuItem.Image = Theme.SetBackImage("img_Chat.png");
                sendMsgToolStripMenuItem.Name = "MenuItemGroupChat";
                sendMsgToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
                sendMsgToolStripMenuItem.Text = TextResource.InitiateSession;
                sendMsgToolStripMenuItem.Click += new EventHandler(this.MenuItemGroupChat_Click);

                UTUToolStripMenuItem MenuItemGroupExitGroup = new UTUToolStripMenuItem();
                MenuItemGroupExitGroup.Image = Theme.SetBackImage("img_pushOff.png");
                MenuItemGroupExitGroup.Name = "MenuItemGroupExitGroup";
                MenuItemGroupExitGroup.Size = new System.Drawing.Size(142, 22);
                MenuItemGroupExitGroup.Text = TextResource.QuitDiscussionGroup;
                MenuItemGroupExitGroup.Click += new EventHandler(this.MenuItemGroupExitGroup_Click);

                UTUToolStripMenuItem MenuItemCreateGroup = new UTUToolStripMenuItem();
                MenuItemCreateGroup.Image = Theme.SetBackImage("img_addGroup.png");
                MenuItemCreateGroup.Name = "MenuItemCreateGroup";
                MenuItemCreateGroup.Size = new System.Drawing.Size(142, 22);
                MenuItemCreateGroup.Text = TextResource.CreateDiscussionGroup;
                MenuItemCreateGroup.Click += new EventHandler(this.MenuItemCreateGroup_Click);

                UTUToolStripMenuItem MenuModifyGroupName = new UTUToolStripMenuItem();
                MenuModifyGroupName.Image = Theme.SetBackImage("img_rename.png");
                MenuModifyGroupName.Name = "MenuModifyGroupName";
                MenuModifyGroupName.Size = new System.Drawing.Size(142, 22);
                MenuModifyGroupName.Text = TextResource.ChangeDiscussionGroupName;
                MenuModifyGroupName.Click += new EventHandler(this.MenuModifyGroupName_Click);

                // Fixes the order shown in the menu: chat, rename, create, exit.
                this.contextMenuScritp1.Items.Add(sendMsgToolStripMenuItem);
                this.contextMenuScritp1.Items.Add(MenuModifyGroupName);
                this.contextMenuScritp1.Items.Add(MenuItemCreateGroup);
                this.contextMenuScritp1.Items.Add(MenuItemGroupExitGroup);
            }
        }

        void MenuModifyGroupName_Click(object sender, EventArgs e)
        {
            // Only starts the edit. The new text is handled when the edit ends, in
            // treeView1_AfterLabelEdit. The rename item is shown only when a VoucherInfoNode is
            // selected.
            this.treeView1.SelectedNode.BeginEdit();
        }

        void treeView1_AfterLabelEdit(object sender, Infragistics.Win.UltraWinTree.NodeEventArgs e)
        {
            // Label edits on group nodes are ignored.
            VoucherInfoNode voucherInfoNode = e.TreeNode as VoucherInfoNode;
            if (voucherInfoNode == null)
            {
                return;
            }
            // An empty label is not saved. SetNodeText puts back the node's text.
            if (string.IsNullOrEmpty(voucherInfoNode.Text))
            {
                voucherInfoNode.SetNodeText();
                return;
            }
            // A Normal group is renamed through _engine.GroupManager. Any other group type keeps
            // the name locally: it is stored through _chatMsgOp, copied into the contract's
            // DisplayName, and then the node text is reset and OnModifyGroupName is raised.
            if (GroupTypeEnum.Normal == voucherInfoNode.VoucherInfo.GouopID.GroupType)
            {
                this._engine.GroupManager.ChangeGroupName(voucherInfoNode.Text, voucherInfoNode.VoucherInfo.GouopID.UID);
            }
            else
            {
                _chatMsgOp.ModifyLocalDisplayName(voucherInfoNode.VoucherInfo.GouopID.UID, voucherInfoNode.Text);
                voucherInfoNode.VoucherInfo.GouopID.DisplayName = voucherInfoNode.Text;
                voucherInfoNode.SetNodeText();
                // NewName is read from the node's Text after SetNodeText has run.
                UTUContext.Current.ClientEngine.GroupManager.OnModifyGroupName(this, new ModifyGroupNameEventArgs()
                    {
                        UID = voucherInfoNode.Key,
                        NewName = voucherInfoNode.Text
                    });
            }
        }

        void MenuItemCreateGroup_Click(object sender, EventArgs e)
        {
            // Subscribers get null args, so they must not read them.
            OnCreateMoreChatClick(sender, null);
        }

        /// <summary>
        /// With no subscribers, an empty handler is added and stays attached, so every later raise
        /// goes through the first branch. OnPushOff and OnGroupChatClick use the same pattern.
        /// </summary>
        void OnCreateMoreChatClick(object sender, CreateMoreChatArgs e)
        {
            if (CreatMoreChatClick != null)
            {
                CreatMoreChatClick(sender, e);
            }
            else
            {
                CreatMoreChatClick += delegate { return; };
                CreatMoreChatClick(sender, e);
            }
        }

        void OnPushOff(object sender, PushOffEventArgs e)
        {
            if (PushOff != null)
            {
                PushOff(sender, e);
            }
            else
            {
                PushOff += delegate { return; };
                PushOff(sender, e);
            }
        }

        void MenuItemGroupExitGroup_Click(object sender, EventArgs e)
        {
            // The args are created and raised even with nothing suitable selected; GroupID then
            // keeps its default.
            PushOffEventArgs args = new PushOffEventArgs();
            if (this.treeView1.SelectedNode != null && this.treeView1.SelectedNode is VoucherInfoNode)
            {
                args.GroupID = ((VoucherInfoNode)this.treeView1.SelectedNode).VoucherInfo.GouopID;
            }
            OnPushOff(this, args);
        }

        void MenuItemGroupChat_Click(object sender, EventArgs e)
        {
            // Reuses the double-click path, which reads only SelectedNode.
            treeView1_MouseDoubleClick(null, null);
        }

        /// <summary>
        /// 鼠标单击托显示树菜单及菜单项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void treeView1_MouseClick(object sender, MouseEventArgs e)
        {
            // Builds the menu if needed and hands it the current Engine on every click, not only
            // right clicks.
            CreateVoucherTreeMenu();
            this.contextMenuScritp1.Engine = this.Engine;
            // Only a right click opens the menu, but every button still runs the visibility
            // updates below.
            if (e.Button == MouseButtons.Right)
            {
                this.contextMenuScritp1.Show(this.treeView1, e.X, e.Y);
            }
            // With a voucher node selected: chat, exit and rename are shown and create is hidden.
            // With anything else, only create is shown.
            if (this.treeView1.SelectedNode != null && this.treeView1.SelectedNode is VoucherInfoNode)
            {
                this.contextMenuScritp1.Items["MenuItemGroupChat"].Visible = true;
                this.contextMenuScritp1.Items["MenuItemGroupExitGroup"].Visible = true;
                this.contextMenuScritp1.Items["MenuItemCreateGroup"].Visible = false;
                this.contextMenuScritp1.Items["MenuModifyGroupName"].Visible = true;
            }
            else
            {
                this.contextMenuScritp1.Items["MenuItemGroupChat"].Visible = false;
                this.contextMenuScritp1.Items["MenuItemGroupExitGroup"].Visible = false;
                this.contextMenuScritp1.Items["MenuModifyGroupName"].Visible = false;
                this.contextMenuScritp1.Items["MenuItemCreateGroup"].Visible = true;
            }
            // This flag wins over the selection rule above.
            if (_isHideMenuItemGroupExitGroup)
            {
                this.contextMenuScritp1.Items["MenuItemGroupExitGroup"].Visible = false;
            }

            // Create is hidden when there is no client engine, when the user is offline, or for
            // document discussions, even if the rule above showed it.
            if (UTUContext.Current.ClientEngine == null || UTUContext.Current.ClientEngine.CurrentUserOnlineState == OnlineStateEnum.Offline || this.VoucherType == VoucherTypeEnum.DocDiscussion)
            {
                this.contextMenuScritp1.Items["MenuItemCreateGroup"].Visible = false;
            }

            // Hides the items UTUContextMenuScritp has on its own. MenuItemFindInfo is set visible
            // and then hidden, so it ends hidden.
            this.contextMenuScritp1.MenuItemChat.Visible = false;
            this.contextMenuScritp1.MenuItemSendFile.Visible = false;
            this.contextMenuScritp1.MenuItemMovePerson.Visible = false;
            this.contextMenuScritp1.toolStripMenuItem2.Visible = false;
            this.contextMenuScritp1.MenuItemDelPerson.Visible = false;
            this.contextMenuScritp1.MenuItemFindInfo.Visible = true;
            this.contextMenuScritp1.MenuAddGroup.Visible = false;
            this.contextMenuScritp1.MenuItemChangeName.Visible = false;
            this.contextMenuScritp1.MenuItemDelGroup.Visible = false;
            this.contextMenuScritp1.MenuItemFindInfo.Visible = false;

        }

        /// <summary>
        /// The setter also passes the client to treeView1, so the tree and this control share one
        /// engine.
        /// </summary>
        public UTUClient Engine
        {
            get { return this._engine; }
            set
            {
                this._engine = value;
                this.treeView1.Engine = value;
            }
        }

        public void RemoveVoucherNode(string key)
        {
            // Removes whatever node has the key, including a group node with its children. An
            // unknown key does nothing.
            Infragistics.Win.UltraWinTree.UltraTreeNode node = this.treeView1.GetNodeByKey(key);
            if (node != null)
            {
                node.Remove();
            }
        }


        public void InitTree()
        {
            // Invoke blocks until LoadTreeData has run on the UI thread. Both branches load with
            // UTUContext's current client engine.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<UTUClient>(LoadTreeData), UTUContext.Current.ClientEngine);
                return;
            }
            else
            {
                LoadTreeData(UTUContext.Current.ClientEngine);
            }
        }

        void LoadTreeData(UTUClient engine)
        {
            // Each load clears and rebuilds the whole tree, so node state such as expansion is not
            // kept.
            this.treeView1.Nodes.Clear();
            this.Engine = engine;
            DataTable contactTableInfo;
            // All uses GetVoucherInfos, Discussion uses GetDiscussionInfos, and any other value
            // uses GetDocDiscussionInfos.
            if (VoucherType == VoucherTypeEnum.All)
                contactTableInfo = _chatMsgOp.GetVoucherInfos();
            else if (VoucherType == VoucherTypeEnum.Discussion)
                contactTableInfo = _chatMsgOp.GetDiscussionInfos();
            else
                contactTableInfo = _chatMsgOp.GetDocDiscussionInfos();
            // A null or empty table leaves the tree empty.
            if (contactTableInfo != null && contactTableInfo.Rows != null && contactTableInfo.Rows.Count > 0)
            {
                DataView defaultView = contactTableInfo.DefaultView;
                // ToTable copies the rows in sorted order, so nodes are added by Name, then
                // LocalDisplayName, then DisplayName. For example, rows named B then A are added
                // as A then B. A group node appears where its first sorted row falls.
                defaultView.Sort = "Name,LocalDisplayName,DisplayName";
                contactTableInfo = defaultView.ToTable();
                foreach (DataRow row in contactTableInfo.Rows)
                {
                    // A database null comes back as DBNull, not null, and DBNull.ToString gives an
                    // empty string. FieldName is read from the FileName column. A missing column
                    // throws and stops the load.
                    VoucherInfoContract info = new VoucherInfoContract()
                    {
                        GouopID = new GroupIDContract(),
                        Users = GetUserList(row["Users"].ToString()),
                        Code = row["Code"].ToString(),
                        DocType = row["DocType"].ToString(),
                        FieldName = row["FileName"].ToString(),
                        Name = row["Name"].ToString(),
                        ID = row["ID"].ToString(),
                        SummaryInfo = row["SummaryInfo"] == null ? System.String.Empty : row["SummaryInfo"].ToString(),
                        CreateBy = row["CreateBy"] == null ? System.String.Empty : row["CreateBy"].ToString(),
                    };
                    // A DBNull or other non-byte[] Content fails the cast. The exception is
                    // caught, and ContentByte keeps its prior value.
                    try
                    {
                        info.ContentByte = row["Content"] == null ? new byte[] { } : (byte[])row["Content"];
                    }
                    catch (Exception)
                    {
                    }
                    info.GouopID.UID = row["UID"].ToString();
                    // GroupType must be an integer string. Anything else throws FormatException
                    // and stops the load, with earlier rows already in the tree.
                    info.GouopID.GroupType = (GroupTypeEnum)(int.Parse(row["GroupType"].ToString()));
                    // The contract's Name comes from the DisplayName column, and its DisplayName
                    // from LocalDisplayName.
                    info.GouopID.Name = row["DisplayName"] == null ? System.String.Empty : row["DisplayName"].ToString();
                    info.GouopID.DisplayName = row["LocalDisplayName"] == null ? System.String.Empty : row["LocalDisplayName"].ToString();
                    info.CmdLine = row["CmdLine"] == null ? System.String.Empty : row["CmdLine"].ToString();
                    info.SystemIdentifier = row["SystemIdentifier"] == null ? System.String.Empty : row["SystemIdentifier"].ToString();
                    VoucherInfoNode node = new VoucherInfoNode(info);
                    // With no DocType the node sits at the top level. Otherwise it joins the group
                    // node found under the DocType key.
                    if (string.IsNullOrEmpty(node.VoucherInfo.DocType))
                    {
                        this.treeView1.Nodes.Add(node);
                    }
                    else
                    {
                        // The cast expects the node found by the DocType key to be a
                        // VoucherGroupNode.
                        VoucherGroupNode docNode = (VoucherGroupNode)this.treeView1.GetNodeByKey(node.VoucherInfo.DocType);
                        if (docNode == null)
                        {
                            // The first voucher of a type creates its group node. Later rows of
                            // that type find it through GetNodeByKey(DocType).
                            docNode = new VoucherGroupNode(node.VoucherInfo);
                            this.treeView1.Nodes.Add(docNode);
                        }
                        docNode.Nodes.Add(node);
                    }
                }
            }
        }


        /// <summary>
        /// Raised with the selected node as sender and its contract as contact.
        /// </summary>
        public event EventHandler<GroupChatEventArgs> GroupChatClick;
        protected virtual void OnGroupChatClick(object sender, GroupChatEventArgs e)
        {
            if (GroupChatClick != null)
            {
                GroupChatClick(sender, e);
            }
            else
            {
                GroupChatClick += delegate { return; };
                GroupChatClick(sender, e);
            }
        }

        /// <summary>
        /// 获取用户列表
        /// </summary>
        /// <param name="userIDStr"></param>
        /// <returns></returns>
        private List<string> GetUserList(string userIDStr)
        {
            // Null or empty input returns null, not an empty list, so Users can be null. Splitting
            // a non-empty string always gives at least one element. For example, "a,b" gives [a,b]
            // and "a" gives [a].
            if (!string.IsNullOrEmpty(userIDStr))
            {
                List<string> userList = new List<string>();
                // Entries are not trimmed and empty ones are kept. For example, "a, b," gives "a",
                // " b" and "".
                string[] userIDStrArr = userIDStr.Split(new char[] { ',' });
                if (userIDStrArr.Count() > 1)
                {
                    userList = userIDStrArr.ToList<string>();
                }
                else if (userIDStrArr.Count() == 1)
                {
                    userList.Add(userIDStrArr[0]);
                }
                return userList;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Takes effect on the next click, when the visibility rules run again.
        /// </summary>
        public void HideMenuItemGroupExitGroup()
        {
            _isHideMenuItemGroupExitGroup = true;
        }
    }
}
