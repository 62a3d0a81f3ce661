/*
 * Hosts the people and discussion trees, a search box with a drop-down result list, an
 * online-state selector and a tool strip of launch buttons, and turns their events into this
 * control's own events. Setting Engine subscribes to connection and presence events, the
 * constructor routes the trees' events to shared handlers, and the Load handler applies images,
 * sorting and voucher types. LoadGroupData fills each tree from a worker thread that calls back
 * onto the UI thread through Invoke, and many handlers check InvokeRequired so that controls are
 * only touched on the UI thread. Contact and group clicks are re-raised to subscribers and then
 * clear the matching notice marks in the trees.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using UFIDA.U8.ECE.UTU.Client.UI.Base;
using UFIDA.U8.ECE.UTU.Client.UI.Base.Controls;
using UFIDA.U8.ECE.UTU.Client.UI.Base.Engine;
using UFIDA.U8.ECE.UTU.Client.UI.Controls.AccountUserControl;
using UFIDA.U8.ECE.UTU.Client.UI.Controls.SystemOptionMenu;
using UFIDA.U8.ECE.UTU.Client.UI.Controls.Tree;
using UFIDA.U8.ECE.UTU.Client.UI.Controls.U8Portal;
using UFIDA.U8.ECE.UTU.Client.UI.UTUData;
using UFIDA.U8.ECE.UTU.Common;
using UFIDA.U8.ECE.UTU.Common.Contracts.UserManager;
using UFIDA.U8.ECE.UTU.Common.MessageProcess;
using UFIDA.U8.ECE.UTU.Common.UIControls.Menu;
using UFIDA.U8.ECE.UTU.Common.UIControls.Tool;
using ST = UFIDA.U8.ECE.UTU.Client.UI.Controls.Resource.TextResource;

namespace UFIDA.U8.ECE.UTU.Client.UI.Controls
{
    public partial class MainFormContainer : UserControl, IUTUResource
    {
        #region 属性
        /// <summary>
        /// Browsable(false) keeps this property out of the designer's property grid, so only code
        /// assigns the engine. A null value is stored but nothing is subscribed or forwarded.
        /// </summary>
        [Browsable(false)]
        public UTUClient Engine
        {
            // The getter is private, so only this class reads the engine back; outside code can
            // only assign it.
            private get { return _engine; }
           
            set
            {
                _engine = value;
                if (value != null)
                {
                    // personList needs the engine as well, because the search result list works
                    // with engine data.
                    personList.Engine = value;
                    // Each handler is removed from the incoming engine before it is added, so
                    // assigning the same engine twice still leaves one subscription per event and
                    // each handler runs once per event.
                    Engine.Connected -= Engine_Connected;
                    Engine.Disconnected -= Engine_Disconnected;
                    Engine.UserManager.FriendOnlineStateChanaged -= UserManager_FriendOnlineStateChanaged;
                    Engine.Connected += Engine_Connected;
                    Engine.Disconnected += Engine_Disconnected;
                    Engine.UserManager.FriendOnlineStateChanaged += UserManager_FriendOnlineStateChanaged;
                }
            }
        }
        #endregion

        #region 字段

        /// <summary>
        /// Local contact-group data: MenuItemAddPerson_MouseEnter lists its groups and btn_Click
        /// adds the selected search result to one of them.
        /// </summary>
        private readonly ContactGroup _data = new ContactGroup();
        private UTUClient _engine;
        /// <summary>
        /// Hover popup with person details. floatForm_Closed and ApplyResource set it to null, and
        /// the tree hover handlers create a new one on demand, so any code that uses it must check
        /// for null first.
        /// </summary>
        FloatForm _floatForm = new FloatForm();
        /// <summary>
        /// Colour of the one-pixel frame that personList_Paint draws around the search result list.
        /// </summary>
        private readonly Color BorderColor = Color.FromArgb(75, 133, 186);

        /// <summary>
        /// One comparer instance is shared by orgTree1 and groupTree1; the Load handler assigns it
        /// before switching both trees to ascending sort.
        /// </summary>
        private readonly UTUTreeSortComparer _treeSortComparer = new UTUTreeSortComparer();

        #endregion

        /// <summary>
        /// Raised through OnGroupChatClick when a discussion or document-discussion group is opened
        /// from either voucher tree.
        /// </summary>
        public event EventHandler<GroupChatEventArgs> GroupChatClick;

        /// <summary>
        /// Raised through OnCreateMoreChatClick for requests coming from orgTree1, groupTree1 or
        /// discussionTree.
        /// </summary>
        public event EventHandler<CreateMoreChatArgs> CreatMoreChatClick;

        #region  构造函数
        public MainFormContainer()
        {
            // Must run first, because every control field used below is created inside
            // InitializeComponent.
            InitializeComponent();
            this.txtSearch.Size = new Size(5, 5);
            // In WinForms, setting AutomaticDelay also resets the other delays (to 50000 ms
            // auto-pop, 5000 ms initial and 1000 ms reshow for a value of 5000), so the two lines
            // after it must follow it to end with 1000 ms initial and 500 ms reshow.
            toolTip1.AutomaticDelay = 5000;
            toolTip1.InitialDelay = 1000;
            toolTip1.ReshowDelay = 500;
            toolTip1.ShowAlways = true;
            toolTip1.SetToolTip(pictureChat, ST.InitiateSession);
            toolTip1.SetToolTip(pictureFind, ST.SearchContacts);
            // personList的设置
            personList.listBox1.Click += listBox1_Click;
            // Only one result row can be selected, and moving the mouse over the list selects the
            // row under the pointer, so a click always acts on that row.
            personList.listBox1.SelectionMode = SelectionMode.One;
            personList.listBox1.MouseMove += listBox1_MouseMove;

            // orgTree的设置
            orgTree1.AddPersonToGroup += contextMenu_AddPersonToGroup;
            // orgTree1 asks for the private group tree to be rebuilt through this event.
            orgTree1.InitGroupTree += orgTree1_InitGroupTree;
            orgTree1.ContactClick += contextMenu_ContactClick;
            // The three people trees share the same enter and leave handlers, which drive the one
            // hover popup.
            orgTree1.treeView1.MouseLeaveElement += treeView1_MouseLeaveElement;
            orgTree1.treeView1.MouseEnterElement += treeView1_MouseEnterElement;

            // orgTree1 and groupTree1 both forward multi-person chat requests to the same
            // CreatMoreChatClick event.
            orgTree1.CreatMoreChatClick += groupTree1_CreatMoreChatClick;

            // contactTree的设置
            contactTree1.AddPersonToGroup += contextMenu_AddPersonToGroup;
            contactTree1.ContactClick += contextMenu_ContactClick;

            contactTree1.treeView1.MouseEnterElement += treeView1_MouseEnterElement;
            contactTree1.treeView1.MouseLeaveElement += treeView1_MouseLeaveElement;

            // groupTree的设置
            groupTree1.ContactClick += contextMenu_ContactClick;
            groupTree1.AddPersonToGroup += contextMenu_AddPersonToGroup;

            groupTree1.CreatMoreChatClick += groupTree1_CreatMoreChatClick;
            groupTree1.treeView1.MouseLeaveElement += treeView1_MouseLeaveElement;

            groupTree1.treeView1.MouseEnterElement += treeView1_MouseEnterElement;

            // Right-clicking a search result opens the menu whose item adds that person to a local
            // group.
            personList.ContextMenuStrip = contextMenuStrip1;
            txtSearch.KeyUp += txtSearch_KeyUp;

            // Options menu created in code and inserted at index 0 so it comes before the
            // designer's buttons; its message-manager request goes through the same path as
            // btnShowMsgManager.
            var optionMenu = new UTUSystemOptionMenu();
            optionMenu.ShowMsgManager += optionMenu_ShowMsgManager;
            toolStrip1.Items.Insert(0, optionMenu);

            // Keeps the result list two pixels narrower than this control whenever the control is
            // resized.
            SizeChanged += MainFormContainer_SizeChanged;
            personList.Paint += personList_Paint;

            txtSearch.GotFocus += txtSearch_GotFocus;
            txtSearch.LostFocus += txtSearch_LostFocus;
            // Starts the search box with its grey placeholder text.
            SetTxtSearchEmptyValue();
            _floatForm.Visible = false;
            // Manual start position lets treeView1_MouseEnterElement place the popup next to the
            // main form.
            _floatForm.StartPosition = FormStartPosition.Manual;
            // When the popup closes, the field is cleared, so the hover handlers build a new popup
            // next time.
            _floatForm.Closed += floatForm_Closed;
        }
        #endregion

        /// <summary>
        /// Rebuilds groupTree1 when orgTree1 asks for it. LoadTreeData only starts a thread, so the
        /// flag below is cleared right away, not after the tree has been rebuilt.
        /// </summary>
        void orgTree1_InitGroupTree(object sender, EventArgs e)
        {
            LoadTreeData(groupTree1);
            UTUContext.Current.IsUpdateMyContact = false;
        }

        /// <summary>
        /// Puts the placeholder back only when the user leaves the box empty; typed text stays.
        /// </summary>
        void txtSearch_LostFocus(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtSearch.Text))
            {
                SetTxtSearchEmptyValue();
            }
        }

        /// <summary>
        /// Used to reset the view: empties all five trees and restores the placeholder in the
        /// search box.
        /// </summary>
        public void ClearData()
        {
            ClearAllTreeNode();
            SetTxtSearchEmptyValue();
        }


        /// <summary>
        /// The placeholder is real text, ST.SearchContacts, shown in grey. txtSearch_GotFocus
        /// recognises it by an exact match, so a user who types exactly that text will see it
        /// erased on the next focus.
        /// </summary>
        private void SetTxtSearchEmptyValue()
        {
            txtSearch.Text = ST.SearchContacts;
            txtSearch.ForeColor = Color.FromArgb(122, 120, 121);
        }

        /// <summary>
        /// Clears the box and switches to black text only when it still holds the placeholder, so
        /// text the user typed earlier is kept.
        /// </summary>
        void txtSearch_GotFocus(object sender, EventArgs e)
        {
            if (txtSearch.Text.Equals(ST.SearchContacts))
            {
                txtSearch.Text = string.Empty;

                txtSearch.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Draws a solid frame, one pixel wide, on all four sides of the result list.
        /// </summary>
        void personList_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, personList.ClientRectangle, BorderColor, 1,
                         ButtonBorderStyle.Solid, BorderColor, 1,
                         ButtonBorderStyle.Solid, BorderColor, 1,
                         ButtonBorderStyle.Solid, BorderColor, 1,
                         ButtonBorderStyle.Solid);
        }

        /// <summary>
        /// Example: a control 250 pixels wide gives a result list 248 pixels wide.
        /// </summary>
        void MainFormContainer_SizeChanged(object sender, EventArgs e)
        {
            personList.Width = Width - 2;
        }

        /// <summary>
        /// Forwards the options menu request to OnShowMsgManager, the same method btnShowMsgManager
        /// calls.
        /// </summary>
        private void optionMenu_ShowMsgManager(object sender, EventArgs e)
        {
            OnShowMsgManager(sender, e);
        }

        /// <summary>
        /// Runs once the control is loaded. The comparer is assigned before Sort is set to
        /// Ascending so that the first sort already uses it. Both voucher trees share handlers and
        /// differ only by VoucherType, and only discussionTree forwards multi-chat requests.
        /// SetTabControlsStyle must run before the SetTabImage calls, because it replaces each
        /// tab's Appearance and would drop images set earlier.
        /// </summary>
        private void MainFormContainer_Load(object sender, EventArgs e)
        {
            SetOtherSystemIcoVisible();
            this.OnlineStateComboEditor.InitOnlineState(true);
            OnlineStateComboEditor.AfterCloseUp += OnlineStateComboEditor_AfterCloseUp;
            this.orgTree1.treeView1.Override.SortComparer = this._treeSortComparer;
            this.groupTree1.treeView1.Override.SortComparer = this._treeSortComparer;
            this.orgTree1.treeView1.Override.Sort = SortType.Ascending;
            this.groupTree1.treeView1.Override.Sort = SortType.Ascending;

            discussionTree.VoucherType = VoucherTypeEnum.Discussion;
            discussionTree.GroupChatClick += voucherTree1_GroupChatClick;
            discussionTree.PushOff += voucherTree1_PushOff;

            this.voucherTree.VoucherType = VoucherTypeEnum.DocDiscussion;
            this.voucherTree.GroupChatClick += voucherTree1_GroupChatClick;
            this.voucherTree.PushOff += voucherTree1_PushOff;

            discussionTree.CreatMoreChatClick += voucherTree1_CreatMoreChatClick;
            this.btnAddPerson.Image = (Image)Theme.SetBackImage("BtnGroupDefault.png");
            this.btnMsgManager.Image = (Image)Theme.SetBackImage("BtnMegCen1.png");
            btnU8.Image = (Image)Theme.SetBackImage("UTU-U8Logo.png");
            btnPDM.Image = (Image)Theme.SetBackImage("PDM.png");
            btnCRM.Image = (Image)Theme.SetBackImage("CRM.png");
            btniSD.Image = (Image)Theme.SetBackImage("iSD.png");
            SetTabControlsStyle();
            this.pictureChat.Image = (Image)Theme.SetBackImage("BtnTalk.png");
            this.pictureClear.Image = (Image)Theme.SetBackImage("BtnClear.png");
            this.btnShowMsgManager.Image = (Image)Theme.SetBackImage("BtnMegCen.png");

            this.pictureFind.Image = (Image)Theme.SetBackImage("zoom.png");
            MenuItemAddPerson.Image = (Image)Theme.SetBackImage("img_movePerson.png");
            // Chat and clear buttons stay hidden until the search box has text; txtSearch_KeyUp
            // shows them.
            this.pictureChat.Visible = false;
            this.pictureClear.Visible = false;
            pictureChat.VisibleChanged += pictureChat_VisibleChanged;

            SetTabImage(ultraTabPageControl1, "tab_PrivateGroup.png");

            SetTabImage(ultraTabPageControl2, "tab_PublicGroup.png");

            SetTabImage(ultraTabPageControl4, "tab_Discussion.png");

            SetTabImage(ultraTabPageControl5, "tab_DocDiscussion.png");

            SetTabImage(ultraTabPageControl3, "tab_ContactUser.png");
        }

        /// <summary>
        /// Loads the chat and clear images again each time the chat button becomes visible.
        /// </summary>
        private void pictureChat_VisibleChanged(object sender, EventArgs e)
        {
            if (this.pictureChat.Visible)
            {
                this.pictureChat.Image = (Image)Theme.SetBackImage("BtnTalk.png");
                this.pictureClear.Image = (Image)Theme.SetBackImage("BtnClear.png");
            }
        }

        /// <summary>
        /// After the state drop-down closes on any state other than Offline, the unread count is
        /// reloaded from the message centre. Focus then moves to lbName, away from the combo.
        /// </summary>
        private void OnlineStateComboEditor_AfterCloseUp(object sender, EventArgs e)
        {
            if (OnlineStateComboEditor.SelectedOnlineState != OnlineStateEnum.Offline)
            {
                SetMessageCount(Engine.MessageCenter.LoadNewMessageCount());
            }

            this.lbName.Focus();
        }

        /// <summary>
        /// Both multi-chat sources go through OnCreateMoreChatClick, so subscribers see one event
        /// no matter which tree raised it.
        /// </summary>
        private void voucherTree1_CreatMoreChatClick(object sender, CreateMoreChatArgs e)
        {
            this.OnCreateMoreChatClick(sender, e);
        }
        private void groupTree1_CreatMoreChatClick(object sender, CreateMoreChatArgs e)
        {
            this.OnCreateMoreChatClick(sender, e);
        }


        /// <summary>
        /// Asks the user to confirm with Yes/No. No returns without any change; Yes leaves the
        /// group through the group manager of UTUContext.Current.ClientEngine.
        /// </summary>
        private void voucherTree1_PushOff(object sender, PushOffEventArgs e)
        {
            var dialogResult =MessageBox.Show("是否要退出此讨论组？", "提醒",MessageBoxButtons.YesNo);
            if (dialogResult==DialogResult.No)
                 return;
            UTUContext.Current.ClientEngine.GroupManager.PushOff(e.GroupID);
        }

        void voucherTree1_GroupChatClick(object sender, GroupChatEventArgs e)
        {
            this.OnGroupChatClick(sender, e);
        }

        /// <summary>
        /// If nobody has subscribed, an empty delegate is attached so the call does not throw;
        /// after that the event stays non-null. The group's notice mark is removed from both
        /// voucher trees after the event is raised.
        /// </summary>
        protected virtual void OnGroupChatClick(object sender, GroupChatEventArgs e)
        {
            if (GroupChatClick != null)
            {
                GroupChatClick(sender, e);
            }
            else
            {
                this.GroupChatClick += delegate { };
                GroupChatClick(sender, e);
            }

            RemoveNoticeGroupID(e.contact.GouopID.UID);
        }

        /// <summary>
        /// Same empty-delegate pattern as OnGroupChatClick, but nothing else is done afterwards.
        /// </summary>
        private void OnCreateMoreChatClick(object sender, CreateMoreChatArgs e)
        {

            if (CreatMoreChatClick == null)
            {
                this.CreatMoreChatClick += delegate { };
            }
            this.CreatMoreChatClick(sender, e);
        }

        /// <summary>
        /// Gives each tab two new Appearance objects, grey text over a normal background and
        /// near-black text over a selected background, both centred. An empty Tabs collection is
        /// skipped.
        /// </summary>
        private void SetTabControlsStyle()
        {
            if (ultraTabControl1.Tabs != null && ultraTabControl1.Tabs.Count > 0)
            {
                foreach (var tab in ultraTabControl1.Tabs)
                {
                    var normalAppearance = new Infragistics.Win.Appearance();
                    normalAppearance.ForeColor = Color.FromArgb(131, 138, 144);
                    normalAppearance.ImageBackground = (Image)Theme.SetBackImage("TabMainDefault.png");
                    normalAppearance.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
                    normalAppearance.BorderAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
                    tab.Appearance = normalAppearance;

                    var SelectedAppearance = new Infragistics.Win.Appearance();
                    SelectedAppearance.ForeColor = Color.FromArgb(0, 0, 6);
                    SelectedAppearance.ImageBackground = (Image)Theme.SetBackImage("TabMainSelectM.png");
                    SelectedAppearance.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
                    SelectedAppearance.BorderAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
                    tab.SelectedAppearance = SelectedAppearance;
                }
            }
        }

        
        /// <summary>
        /// 设置皮肤
        /// </summary>
        public void SetBgImage()
        {
            // Theme images are not loaded at design time, so the designer keeps the default look.
            if (this.DesignMode)
                return;

            ultraPanel1.BackgroundImage = (Image)Theme.SetBackImage("bgloginAfter.PNG");
            ultraPanel1.BackgroundImageLayout = ImageLayout.Stretch;

            panel3.BackgroundImage = (Image)Theme.SetBackImage("BgMain.png");
            panel3.BackgroundImageLayout = ImageLayout.Stretch;

            panel4.BackgroundImage = (Image)Theme.SetBackImage("BgMain.png");
            panel4.BackgroundImageLayout = ImageLayout.Stretch;

            panel5.BackgroundImage = (Image)Theme.SetBackImage("BgMain.png");
            panel5.BackgroundImageLayout = ImageLayout.Stretch;

            panel7.BackgroundImage = (Image)Theme.SetBackImage("BgMain.png");
            panel7.BackgroundImageLayout = ImageLayout.Stretch;
            // Only panel7 is also docked to fill here, so the document-discussion tree page is
            // filled by its background panel.
            panel7.Dock = DockStyle.Fill;

            panel1.BackgroundImage = (Image)Theme.SetBackImage("BgMain.png");
            panel1.BackgroundImageLayout = ImageLayout.Stretch;
        }

        /// <summary>
        /// Can be called from any thread; calls from other threads are marshalled onto the UI
        /// thread with a blocking Invoke.
        /// </summary>
        public void SetOtherSystemIcoVisible()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(SetOtherSystemIcoVisibleInvoke));
            }
            else
            {
                SetOtherSystemIcoVisibleInvoke();
            }
        }

        /// <summary>
        /// Without an engine, or while offline, btnPDM, btnU8 and btnCRM are hidden. Online, each
        /// is shown only if the user has an ID for that system, and btnCRM follows btnU8. btniSD is
        /// not touched here.
        /// </summary>
        private void SetOtherSystemIcoVisibleInvoke()
        {
            if (Engine == null || Engine.CurrentUserOnlineState == OnlineStateEnum.Offline)
            {
                this.btnPDM.Visible = false;
                this.btnU8.Visible = false;
                this.btnCRM.Visible = false;
            }
            else
            {
                this.btnPDM.Visible = CheckUserSystemId("PDM");
                this.btnU8.Visible = CheckUserSystemId("U8");
                this.btnCRM.Visible = btnU8.Visible;
            }
        }

        /// <summary>
        /// True when GetCurrentUserIDBySystemId finds a non-empty ID for the given system.
        /// </summary>
        private bool CheckUserSystemId(string systemID)
        {
            return string.IsNullOrEmpty(GetCurrentUserIDBySystemId(systemID)) == false;
        }

        /// <summary>
        /// Utlis.GetUserIDInfo splits a user ID into a pair: Item1 is returned and Item2 is
        /// compared with systemID, ignoring case. The current ID is checked first, then each ID
        /// mapped to it. Because case is ignored, SetOtherSystemIcoVisibleInvoke's "PDM" and
        /// btnPDM_Click's "pdm" match the same entry. Returns an empty string when nothing matches.
        /// </summary>
        private string GetCurrentUserIDBySystemId(string systemID)
        {
            var info = Utlis.GetUserIDInfo(Engine.CurrentUserID);
            if (Utlis.CompareStringIgnoreCase(info.Item2, systemID) == 0)
                return info.Item1;

            var queryIDs = Engine.UserManager.GetUserIDByMappingID(Engine.CurrentUserID);
            foreach (var id in queryIDs)
            {
                info = Utlis.GetUserIDInfo(id);
                if (Utlis.CompareStringIgnoreCase(info.Item2, systemID) == 0)
                    return info.Item1;
            }
            return string.Empty;
        }

        /// <summary>
        /// Both branches refresh the buttons and, if the combo is not Offline yet, switch it to
        /// Offline. _isAcctiveOffline is set false first, so a SelectionChanged raised by that
        /// change treats it as a passive disconnect and does not close the engine. The guard flag
        /// stops a second notice from opening while one is shown. Off the UI thread, a remind
        /// window is used; on it, a plain MessageBox.
        /// </summary>
        private void Engine_Disconnected(object sender, DisconnectedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                MethodInvoker methodInvoker = () =>
                       {
                           SetOtherSystemIcoVisible();
                           if (OnlineStateComboEditor.SelectedOnlineState != OnlineStateEnum.Offline)
                           {
                               _isAcctiveOffline = false;
                               OnlineStateComboEditor.SelectedOnlineState = OnlineStateEnum.Offline;
                               if (!_isShowDisconnectedMessagebox)
                               {
                                   _isShowDisconnectedMessagebox = true;
                                   // AutoCloseDelay is 10000 for most disconnects and 0 when the
                                   // user was kicked or the server went offline.
                                   int autoCloseDelay = 10000;
                                   if (e.DisconnectType == DisconnectedEventArgs.DisconnectTypeEnum.Kick || e.DisconnectType == DisconnectedEventArgs.DisconnectTypeEnum.ServerOffline)
                                   {
                                       autoCloseDelay = 0;
                                   }
                                   this.Engine.MainForm.RemindModel(RemindTypeEnum.FormTool, new FloatWindowInfo
                                        {
                                            caption = ST.OfflineNotification,
                                            Text = e.Message,
                                            Height = 75,
                                            Width = 300,
                                            AutoCloseDelay = autoCloseDelay,
                                            ImageName = "warning.png"
                                        });
                                   _isShowDisconnectedMessagebox = false;
                               }
                           }
                       };
                this.Invoke(methodInvoker);
            }
            else
            {
                SetOtherSystemIcoVisible();
                if (OnlineStateComboEditor.SelectedOnlineState != OnlineStateEnum.Offline)
                {
                    _isAcctiveOffline = false;
                    OnlineStateComboEditor.SelectedOnlineState = OnlineStateEnum.Offline;
                    if (!_isShowDisconnectedMessagebox)
                    {
                        _isShowDisconnectedMessagebox = true;                       
                        MessageBox.Show(e.Message);
                        _isShowDisconnectedMessagebox = false;
                    }
                }
            }
        }

        /// <summary>Another user's new online state, shown in the trees of people.</summary>
        private void UserManager_FriendOnlineStateChanaged(object sender, UserOnlineStateEventArgs e)
        {
            // BeginInvoke queues the update on the UI thread without waiting, so the thread that
            // raised the event is not blocked. Only the three people trees show presence; the
            // voucher trees are left alone.
            this.BeginInvoke(new MethodInvoker(() =>
            {
                orgTree1.treeView1.SetPersonState(e.UserID, e.OnlineState);
                groupTree1.treeView1.SetPersonState(e.UserID, e.OnlineState);
                contactTree1.treeView1.SetPersonState(e.UserID, e.OnlineState);
            }));
        }

        /// <summary>
        /// When called on the UI thread, orgTree1 also compares its private group version; the
        /// marshalled branch runs only OnEngineConnected.
        /// </summary>
        private void Engine_Connected(object sender, ConnectedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(OnEngineConnected));
            }
            else
            {
                OnEngineConnected();
                orgTree1.ComparePrivateGroupVersion();
            }
        }

        private void OnEngineConnected()
        {
            SetOtherSystemIcoVisible();
            // The combo takes the engine's state only while it shows Offline, so a state the user
            // picked while connected is not overwritten.
            if (OnlineStateComboEditor.SelectedOnlineState == OnlineStateEnum.Offline)
            {
                OnlineStateComboEditor.SelectedOnlineState = Engine.CurrentUserOnlineState;
               
            }
        }

        private void listBox1_MouseMove(object sender, MouseEventArgs e)
        {
            // IndexFromPoint returns ListBox.NoMatches (-1) when the pointer is below the last
            // row, which clears the selection.
            personList.listBox1.SelectedIndex = personList.listBox1.IndexFromPoint(e.X, e.Y);
        }

        /// <summary>
        /// Any tree that adds a person to a group ends by refreshing that group in groupTree1.
        /// </summary>
        private void contextMenu_AddPersonToGroup(object sender, AddPersonToGroupEventArgs e)
        {
            RefreshGroup(e.GroupID);
        }


        /// <summary>
        /// 根据groupUID刷新节点
        /// </summary>
        /// <param name="groupID"></param>

        public void RefreshGroup(string groupID)
        {
            this.groupTree1.RefreshGroup(groupID);
        }

        /// <summary>
        /// Rebuilds both voucher trees right away on the calling thread, not through LoadTreeData.
        /// </summary>
        public void RefreshVoucherTree()
        {
            discussionTree.InitTree();
            voucherTree.InitTree();
        }

        public event EventHandler<ContactClickEventArgs> ContactClick;

        public event EventHandler<EventArgs> ShowMsgManager;

        /// <summary>
        /// Each tree gets its own thread from LoadTreeData, so this method returns before the trees
        /// are filled. The count handler is removed before it is added, so calling this again still
        /// gives one subscription. The two local threads are started only after that subscription
        /// is in place. The combo state is set at the end, on the calling thread.
        /// </summary>
        public void LoadGroupData()
        {
            Thread thread = Utlis.GetThread(() =>
            {
                this.Invoke(new Action(() =>
                {
                    // Shows the user's name when there is one, otherwise the current user ID from
                    // the user manager.
                    lbName.Text = (UTUContext.Current.User != null && !string.IsNullOrEmpty(UTUContext.Current.User.UserName)) ? UTUContext.Current.User.UserName : Engine.UserManager.CurrentUserID;
                }));
            });

            LoadTreeData(groupTree1);

            LoadTreeData(contactTree1);
            LoadTreeData(discussionTree);
            LoadTreeData(voucherTree);
            LoadTreeData(orgTree1);

            Thread thread2 = Utlis.GetThread(() =>
            {
                SetMessageCount(Engine.MessageCenter.LoadNewMessageCount());
            });

            Engine.MessageCenter.NewMessageCountChanged -= Engine_MessageCenter_NewMessageCountChanged;
            Engine.MessageCenter.NewMessageCountChanged += Engine_MessageCenter_NewMessageCountChanged;
            thread2.Start();
            thread.Start();

            OnlineStateComboEditor.SelectedOnlineState = Engine.CurrentUserOnlineState;
        }

        /// <summary>
        /// Reads the NewMessageCount property here instead of reloading it as LoadGroupData does,
        /// and marshals onto the UI thread when needed.
        /// </summary>
        private void Engine_MessageCenter_NewMessageCountChanged(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                Action action = () =>
                    {
                        SetMessageCount(Engine.MessageCenter.NewMessageCount);
                    };
                this.Invoke(action);
            }
            else
            {
                SetMessageCount(Engine.MessageCenter.NewMessageCount);
            }
        }

        /// <summary>
        /// Zero or a negative count clears the button text; 3 shows "3".
        /// </summary>
        private void SetMessageCount(int count)
        {
            this.btnMsgManager.Text = count <= 0 ? "" : count.ToString();
        }

        /// <summary>
        /// The worker thread at once calls InitTree back on the UI thread through Invoke, so the
        /// tree is built on the UI thread and the worker waits until it finishes. The caller only
        /// gains not having to wait.
        /// </summary>
        private void LoadTreeData(IUTUGroupTree tree)
        {
            Thread thread = Utlis.GetThread(() =>
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action(tree.InitTree));
                }
                else
                {
                    tree.InitTree();
                }
            });
            thread.Start();
        }

        private void contextMenu_ContactClick(object sender, ContactClickEventArgs e)
        {
            this.OnContactClick(sender, e);
        }

        /// <summary>
        /// Opens a chat with the ID kept in txtSearch.Tag, not with the typed text; the Tag is set
        /// by listBox1_Click and cleared by any other key in txtSearch_KeyDown. The result list is
        /// hidden and emptied in every case. The Enter key calls this with null arguments, which
        /// this method does not use.
        /// </summary>
        private void pictureChat_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.txtSearch.Text) && this.txtSearch.Tag != null)
            {
                var query = this.txtSearch.Tag.ToString();
                if (!string.IsNullOrEmpty(query))
                {
                    OnContactClick(this, new ContactClickEventArgs { ContactID = query });
                }
            }
            // 清空搜索出来的分页数据
            personList.Visible = false;
            personList.listBox1.DataSource = null;

        }

        /// <summary>
        /// A click on the user's own ID does nothing. Otherwise the event is raised, with an empty
        /// delegate attached if needed, and the person's notice marks are cleared.
        /// </summary>
        protected virtual void OnContactClick(object sender, ContactClickEventArgs e)
        {
            if (Utlis.UserIDIsEquals(e.ContactID, Engine.CurrentUserID))
                return;

            if (ContactClick != null)
            {
                ContactClick(sender, e);
            }
            else
            {
                this.ContactClick += delegate { };
                ContactClick(sender, e);
            }

            RemoveNoticePerson(e.ContactID);
        }

        /// <summary>
        /// Same empty-delegate pattern; raised by btnShowMsgManager and by the options menu.
        /// </summary>
        protected virtual void OnShowMsgManager(object sender, EventArgs e)
        {
            if (ShowMsgManager != null)
            {
                ShowMsgManager(sender, e);
            }
            else
            {
                this.ShowMsgManager += delegate { };
                ShowMsgManager(sender, e);
            }
        }


        /// <summary>
        /// Asks all five trees to show their notice state.
        /// </summary>
        public void FlashNodeIcon()
        {
            this.groupTree1.treeView1.Notice();
            this.orgTree1.treeView1.Notice();
            this.contactTree1.treeView1.Notice();
            this.discussionTree.treeView1.Notice();
            this.voucherTree.treeView1.Notice();
        }

        /// <summary>
        /// The ID is normalised with Utlis.ConvertUserID, then marked in the three people trees,
        /// and so is each ID that GetUserIDByMappingID returns for it, so the person is marked
        /// under every ID. The voucher trees take group notices instead.
        /// </summary>
        public void AddNoticePerson(string personID)
        {
            personID = Utlis.ConvertUserID(personID);

            this.orgTree1.treeView1.AddNoticePerson(personID);
            this.groupTree1.treeView1.AddNoticePerson(personID);
            this.contactTree1.treeView1.AddNoticePerson(personID);

            //找到此人别的ID
            var otherIDs = UTUContext.Current.ClientEngine.UserManager.GetUserIDByMappingID(personID);
            if (otherIDs != null && otherIDs.Count > 0)
            {
                foreach (var id in otherIDs)
                {
                    this.orgTree1.treeView1.AddNoticePerson(id);
                    this.groupTree1.treeView1.AddNoticePerson(id);
                    this.contactTree1.treeView1.AddNoticePerson(id);
                }
            }
        }

        /// <summary>
        /// Clears notice marks in all five trees.
        /// </summary>
        public void ClearNotices()
        {
            this.orgTree1.treeView1.ClearNotice();
            this.groupTree1.treeView1.ClearNotice();
            this.contactTree1.treeView1.ClearNotice();
            this.discussionTree.treeView1.ClearNotice();
            this.voucherTree.treeView1.ClearNotice();
        }

        /// <summary>
        /// Group notices only go to the two voucher trees.
        /// </summary>
        public void AddNoticeGroup(string groupID)
        {
            this.discussionTree.treeView1.AddNoticeGroup(groupID);
            this.voucherTree.treeView1.AddNoticeGroup(groupID);
        }


        /// <summary>
        /// Unlike AddNoticePerson, this first looks up the mapping ID and then removes marks for
        /// the normalised ID, the mapping ID and every ID mapped to it. A mark added under any
        /// linked ID is therefore cleared.
        /// </summary>
        public void RemoveNoticePerson(string personID)
        {
            personID = Utlis.ConvertUserID(personID);

            orgTree1.treeView1.RemoveNoticePerson(personID);
            this.groupTree1.treeView1.RemoveNoticePerson(personID);
            this.contactTree1.treeView1.RemoveNoticePerson(personID);

            //找到此人的别的ID
            var mappingID = UTUContext.Current.ClientEngine.UserManager.GetMappingID(personID);
            List<string> otherIDs = new List<string> { mappingID };
            var queryIDs = UTUContext.Current.ClientEngine.UserManager.GetUserIDByMappingID(mappingID);
            if (queryIDs != null && queryIDs.Count > 0)
            {
                otherIDs.AddRange(queryIDs);
            }

            foreach (var id in otherIDs)
            {
                orgTree1.treeView1.RemoveNoticePerson(id);
                this.groupTree1.treeView1.RemoveNoticePerson(id);
                this.contactTree1.treeView1.RemoveNoticePerson(id);
            }

            orgTree1.treeView1.RemoveNoticePerson(mappingID);
            this.groupTree1.treeView1.RemoveNoticePerson(mappingID);
            this.contactTree1.treeView1.RemoveNoticePerson(mappingID);
        }

        /// <summary>
        /// Removes the group's notice from both voucher trees.
        /// </summary>
        public void RemoveNoticeGroupID(string groupID)
        {

            this.discussionTree.treeView1.RemoveNoticeGroup(groupID);
            this.voucherTree.treeView1.RemoveNoticeGroup(groupID);
        }

        /// <summary>
        /// The key is removed from both voucher trees, since a node may sit in either one.
        /// </summary>
        public void RemoveVoucherNode(string key)
        {
            this.discussionTree.RemoveVoucherNode(key);
            this.voucherTree.RemoveVoucherNode(key);
        }

        /// <summary>
        /// Hides the list and puts the first selected row into the box as "Name(ID)" while keeping
        /// the bare ID in Tag. For example, Name "A" and ID "001" give the text "A(001)" and the
        /// Tag "001". SelectAll makes the next keystroke replace the text.
        /// </summary>
        private void listBox1_Click(object sender, EventArgs e)
        {
            this.personList.Visible = false;
            var items = personList.getSelectItems();
            if (items != null && items.Count > 0)
            {
                this.txtSearch.Text = string.Format("{0}({1})", ((DataRowView)items[0])["Name"], ((DataRowView)items[0])["ID"]);
                this.txtSearch.Tag = ((DataRowView)items[0])["ID"].ToString();
                this.txtSearch.SelectAll();
            }
        }

        private void txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            // Key values 37 to 40 are the arrow keys: left, up, right and down.
            if ((e.KeyValue >= 37 && e.KeyValue <= 40))
            {
                if (personList.listBox1 != null && personList.listBox1.Items.Count > 0)
                {
                    // At the last row, the index is first set to -1. Down then wraps to row 0, and
                    // Up also lands on 0: with 3 rows and index 2, either key gives -1, then 0.
                    if (personList.listBox1.SelectedIndex + 1 == personList.listBox1.Items.Count)//滚动到最下面时 将索引赋值为-1   
                    {
                        personList.listBox1.SelectedIndex = -1;
                    }
                    if (e.KeyValue == 39 || e.KeyValue == 40)////（按右方向键或 向下方向键）  
                    {
                        personList.listBox1.SelectedIndex = personList.listBox1.SelectedIndex + 1;
                    }
                    else //（向上方向键或 按左方向键）  
                    {
                        if (personList.listBox1.SelectedIndex - 1 < 0)  // 此为ListBox的选择项索引器属性  
                        {
                            personList.listBox1.SelectedIndex = 0;
                        }
                        else
                        {
                            personList.listBox1.SelectedIndex = personList.listBox1.SelectedIndex -1;
                        }
                    }
                }
            }
            else
            {
                // Enter takes the highlighted row, then opens the chat at once. pictureChat_Click
                // then clears and hides the list.
                if (e.KeyCode == Keys.Return)
                {
                    listBox1_Click(sender, e);
                    this.pictureChat_Click(null, null);
                    e.Handled = false;
                    return;
                }
                else if (e.KeyCode == Keys.Escape)
                {
                    this.txtSearch.Text = string.Empty;
                    personList.listBox1.DataSource = null;
                    this.personList.Visible = false;
                    this.txtSearch.Tag = null;
                    this.pictureChat.Visible = false;
                    this.pictureClear.Visible = false;
                    this.pictureFind.Visible = true;
                    return;
                }
                // Any other key clears Tag, so edited text no longer carries the ID chosen
                // earlier.
                this.txtSearch.Tag = null;
            }
        }
        /// <summary>
        /// Boxed int that txtSearch_KeyUp increments on each search key and uses as its lock
        /// target.
        /// </summary>
        private object _count = 0;
        /// <summary>
        /// Starts true, so a state change is taken as the user's choice unless Engine_Disconnected
        /// sets it false first; OnlineStateComboEditor_SelectionChanged resets it to true at the
        /// end.
        /// </summary>
        private bool _isAcctiveOffline = true;
        /// <summary>
        /// True while a disconnect notice is open, so a second disconnect in that time shows
        /// nothing more.
        /// </summary>
        private bool _isShowDisconnectedMessagebox;
        /// <summary>
        /// Results of the last search, kept for the result list.
        /// </summary>
        private List<PersonInfo> _plist;

        /// <summary>
        /// Searches on letters, digits from either row, Backspace, Enter and Space; other keys such
        /// as the arrows do not search. Blank or all-space text hides the list and brings back the
        /// find icon.
        /// </summary>
        private void txtSearch_KeyUp(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode >= Keys.A && e.KeyCode <= Keys.Z) ||
                (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9) ||
                (e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9) || e.KeyCode == Keys.Back ||
                e.KeyCode == Keys.Return || e.KeyCode == Keys.Space)
            {
                lock (this._count)
                {
                    _count = (int)_count + 1;
                    if (!string.IsNullOrEmpty(this.txtSearch.Text.TrimEnd().TrimStart()))
                    {
                        //查询逻辑
                        _plist = Engine.UserManager.GetSearchPeopleResult(this.txtSearch.Text);
                        personList.listBox1.DataSource = null;
                        personList.Visible = true;
                        if (_plist != null && _plist.Count > 0)
                        {
                            //查询
                            personList.IsHasResult = true;
                            personList.clearPersonInfos();
                            // The list grows to fit every result plus 5 pixels: 4 results with
                            // 20-pixel rows give 85 pixels. The first row is selected so Enter can
                            // choose it.
                            personList.Height = personList.listBox1.ItemHeight * _plist.Count + 5;
                            personList.AddPersonInfo(_plist);
                            personList.listBox1.SelectedIndex = 0;
                        }
                        else
                        {
                            // With no match, the list stays visible at 25 pixels with IsHasResult
                            // false.
                            personList.IsHasResult = false;
                            personList.Height = 25;
                        }
                        this.pictureChat.Visible = true;
                        this.pictureClear.Visible = true;
                        this.pictureFind.Visible = false;
                    }
                    else
                    {
                        personList.Visible = false;
                        this.pictureChat.Visible = false;
                        this.pictureClear.Visible = false;
                        this.pictureFind.Visible = true;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the group submenu on each hover from _data, so groups added since then appear.
        /// Each item's Name holds the group ID that btn_Click reads.
        /// </summary>
        private void MenuItemAddPerson_MouseEnter(object sender, EventArgs e)
        {
            MenuItemAddPerson.DropDownItems.Clear();
            List<ContactGroupInfo> groups = this._data.GetGroups();
            foreach (ContactGroupInfo group in groups)
            {
                UTUToolStripMenuItem btn = new UTUToolStripMenuItem();
                btn.Text = group.Name;
                btn.Name = group.ID;
                btn.Size = new Size(100, btn.Size.Height);
                btn.Click += btn_Click;
                MenuItemAddPerson.DropDownItems.Add(btn);
            }
        }

        /// <summary>
        /// Needs a selected result row with an ID that personList can resolve, and _data must allow
        /// group edits. The person is added to _data before being linked to the group named by the
        /// menu item, then that group is refreshed in groupTree1.
        /// </summary>
        private void btn_Click(object sender, EventArgs e)
        {
            var mi = (UTUToolStripMenuItem)sender;
            if (personList.listBox1.SelectedItem == null)
                return;
            var personID = ((DataRowView)personList.listBox1.SelectedItem)["ID"].ToString();
            if (!string.IsNullOrEmpty(personID))
            {
                var pi = personList.getPersonInfo(personID);
                if (pi != null && this._data.IsCanEditGroup())
                {
                    this._data.AddPerson(pi);
                    this._data.AddPersontoGroup(pi.UserId, mi.Name);
                    RefreshGroup(mi.Name);
                }
            }
        }

        /// <summary>
        /// Acts only while the control is visible and has an engine. The engine is asked for the
        /// new state; if it does not adopt it, the combo is set back to the engine's state.
        /// Choosing Offline yourself closes the engine, while an Offline set by a disconnect does
        /// not. The flag is reset to true on every call.
        /// </summary>
        private void OnlineStateComboEditor_SelectionChanged(object sender, EventArgs e)
        {
            if (Visible && Engine != null)
            {
                Engine.ChangeOnlineState(OnlineStateComboEditor.SelectedOnlineState);
                if (OnlineStateComboEditor.SelectedOnlineState != Engine.CurrentUserOnlineState)
                {
                    OnlineStateComboEditor.SelectedOnlineState = Engine.CurrentUserOnlineState;
                }

                OnCurrentOnlineStateChange(null, new EventArgs());
                if (_isAcctiveOffline && OnlineStateComboEditor.SelectedOnlineState == OnlineStateEnum.Offline) //主动离线时 关闭进程
                {
                    Engine.Close();
                }
            }
            _isAcctiveOffline = true;
        }

        public event EventHandler<EventArgs> CurrentOnlineStateChange;

        /// <summary>
        /// Same empty-delegate pattern; the sender is always null here.
        /// </summary>
        private void OnCurrentOnlineStateChange(object sender, EventArgs e)
        {
            if (CurrentOnlineStateChange == null)
            {
                this.CurrentOnlineStateChange += delegate { };
            }
            this.CurrentOnlineStateChange(sender, e);
        }

        /// <summary>
        /// Returns orgTree1's own department list as it is.
        /// </summary>
        public List<DeptInfo> GetOrgNodes()
        {
            return orgTree1.DeptInfos;
        }

        /// <summary>
        /// Opens a new search-and-add form each time, without waiting for it; the groups and people
        /// it adds are reflected in groupTree1 through the two handlers below.
        /// </summary>
        private void btnAddPerson_Click(object sender, EventArgs e)
        {
            var searchPerson = new SearchPersonForm();
            searchPerson.AddPersonToGroup += form_AddPersonToGroup;
            searchPerson.AddGroup += form_AddGroup;
            searchPerson.Engine = this.Engine;

            searchPerson.StartPosition = FormStartPosition.CenterScreen;
            searchPerson.Show(ST.AddContact);
        }

        /// <summary>
        /// Adds the new group to groupTree1 directly.
        /// </summary>
        void form_AddGroup(object sender, AddGroupEventArgs e)
        {
            this.groupTree1.AddGroup(e.GroupName, e.GroupID);
        }

        void form_AddPersonToGroup(object sender, AddPersonToGroupEventArgs e)
        {
            RefreshGroup(e.GroupID);
        }

        /// <summary>
        /// Empties all five trees, then resets the search area through pictureClear_Click, which
        /// also moves focus to the search box.
        /// </summary>
        public void ClearAllTreeNode()
        {
            this.orgTree1.treeView1.ClearNodes();

            this.contactTree1.treeView1.ClearNodes();
            this.groupTree1.treeView1.ClearNodes();
            this.discussionTree.treeView1.ClearNodes();
            this.voucherTree.treeView1.ClearNodes();
            this.pictureClear_Click(null, null); 
        }

        /// <summary>
        /// Tabs were added in the order ultraTab1, ultraTab2, ultraTab4, ultraTab5, ultraTab3, so
        /// index 1 is ultraTab2, whose page holds orgTree1.
        /// </summary>
        public void SetOrgTreeVisble(bool isVisible)
        {
            ultraTabControl1.Tabs[1].Visible = isVisible;
        }

        /// <summary>
        /// Looks in discussionTree first and then in voucherTree. Besides the node text, both name
        /// fields on the node's voucher info are updated. An unknown uid changes nothing.
        /// </summary>
        public void ModifyGroupName(string newName, string uid)
        {
            var node = (discussionTree.treeView1.GetNodeByKey(uid) as VoucherInfoNode) ??
                       (voucherTree.treeView1.GetNodeByKey(uid) as VoucherInfoNode);
            if (node != null)
            {
                node.Text = newName;
                node.VoucherInfo.Name = newName;
                node.VoucherInfo.GouopID.Name = newName;
            }
        }

        #region IMessageMan成员

        /// <summary>
        /// A public delegate field, not an event, so outside code can also assign or clear it; it
        /// is raised only when not null, with no empty-delegate fallback.
        /// </summary>
        public EventHandler<EventArgs> UTUTaskMessageCenterClick;

        private void OnUTUTaskMessageCenterClick(object sender, EventArgs e)
        {
            if (UTUTaskMessageCenterClick != null)
            {
                UTUTaskMessageCenterClick(sender, e);
            }
        }
        private void btnMsgManager_Click(object sender, EventArgs e)
        {
            OnUTUTaskMessageCenterClick(sender, e);
        }
        #region v8.71
        /// <summary>
        /// Empties the box and the result list, clears the chosen ID, shows the find icon again and
        /// returns focus to the box.
        /// </summary>
        private void pictureClear_Click(object sender, EventArgs e)
        {
            this.txtSearch.Text = string.Empty;
            personList.listBox1.DataSource = null;
            this.personList.Visible = false;
            this.txtSearch.Tag = null;
            this.pictureChat.Visible = false;
            this.pictureClear.Visible = false;
            this.pictureFind.Visible = true;
            txtSearch.Focus();
        }
        #endregion

        #endregion

        #region IUtuResource 成员
        /// <summary>
        /// 实现UTURescource 里的内容 这里主要处理控件初始化之后的 属性等的设置 因为部分设置设了没效果
        /// </summary>
        public void ApplyResource(System.ComponentModel.ComponentResourceManager rm)
        {
            // Puts back the placeholder and tooltips after resources are applied, detaches the
            // trees' context menus, and drops the popup so the hover handlers build a new one.
            SetTxtSearchEmptyValue();
            toolTip1.SetToolTip(pictureChat, Resource.TextResource.InitiateSession);
            toolTip1.SetToolTip(pictureFind, Resource.TextResource.SearchContacts);
            this.groupTree1.contextMenuStrip1 = null;
            this.discussionTree.contextMenuScritp1 = null;
            this.voucherTree.contextMenuScritp1 = null;
            this.contactTree1.contextMenuScritp1 = null;
            this.orgTree1.contextMenuStrip1 = null;
            _floatForm = null;
        }

        #endregion

        /// <summary>
        /// Looks for the main form on first use. The popup is placed to the left of it when there
        /// is room, else to the right, level with the mouse: with Left 400 and a popup width of
        /// 300, x is 99; with Left 200, x is Right + 1. Org tree nodes supply their own person; on
        /// other trees the details are looked up in orgTree1 first, then from the user manager.
        /// </summary>
        void treeView1_MouseEnterElement(object sender, Infragistics.Win.UIElementEventArgs e)
        {
            UTUTree tree = (sender as UTUTree);
            if (_mainForm == null)
            {
                GetMainForm();
            }

            if (_floatForm == null)
            {
                _floatForm = new FloatForm();
                _floatForm.Closed += floatForm_Closed;
            }

            UTUTreeNode node = tree.GetNodeByMousePosition();
            if (node is PersonNode)
            {

                if (_mainForm != null)
                {
                    _floatForm.Location = _mainForm.Left >= _floatForm.Width
                                      ? new Point(_mainForm.Left - _floatForm.Width - 1, Control.MousePosition.Y)
                                      : new Point(_mainForm.Right + 1, Control.MousePosition.Y);
                }
                if (tree.TreeType== TreeTypeEnum.OrgTree)
                {
                    _floatForm.PersonInfo = (node as PersonNode).Person;
               
                }else
                {
                    var person=(node as PersonNode).Person;
                    _floatForm.PersonInfo = this.orgTree1.FindPersonInfo(person)?? UTUContext.Current.ClientEngine.UserManager.GetUserinfo(person.UserId);
                }
            }
        }

        /// <summary>
        /// Cached after the first GetMainForm search; it stays null if no open form is an
        /// IMainForm, and then the popup position is not set.
        /// </summary>
        Form _mainForm;

        /// <summary>
        /// Scans every open form without stopping, so when several implement IMainForm the last one
        /// found wins.
        /// </summary>
        private void GetMainForm()
        {
            for (int i = 0; i < Application.OpenForms.Count; i++)
            {
                Form form = Application.OpenForms[i];
                if (form is UFIDA.U8.ECE.UTU.Client.UI.Base.Controls.IMainForm)
                {
                    _mainForm = form;
                }
            }
        }

        /// <summary>
        /// Leaving an element hands the popup to FloatForm.Start, creating a new popup first if it
        /// was closed.
        /// </summary>
        void treeView1_MouseLeaveElement(object sender, Infragistics.Win.UIElementEventArgs e)
        {
            if (_floatForm == null)
            {
                _floatForm = new FloatForm();
                _floatForm.Closed += floatForm_Closed;
            }

            _floatForm.Start();
        }

        void floatForm_Closed(object sender, EventArgs e)
        {
            _floatForm = null;
        }

        /// <summary>
        /// A temporary portal control is added to this control so it can start the U8 login with
        /// the user's mapped ID and password, then removed. If StartU8 throws, Remove is skipped
        /// but the using block still disposes it, and the error is only logged.
        /// </summary>
        private void btnU8_Click(object sender, EventArgs e)
        {
            try
            {
                using (var container = new U8PortalCommunicationControl())
                {
                    this.Controls.Add(container);
                    container.StartU8(GetCurrentUserIDBySystemId("U8"), UTUContext.Current.Password);
                    this.Controls.Remove(container);
                }
            }
            catch (Exception ex)
            {
                Utlis.WriteLog("启动U8时发生了异常", ex);
            }
        }

        private void btnPDM_Click(object sender, EventArgs e)
        {
          
            // The server value comes from the "pdm" plugin parameters. When it is missing, the
            // user sees a message read from this type's resources and nothing is launched.
            var server = Engine.MessageCenter.GetPluginParam("pdm", "Server");
            if (string.IsNullOrEmpty(server))
            {
                Utlis.WriteLog("没有配置PDM服务器，因此退出连接",LogLevelEnum.Info);
                var resources = new System.ComponentModel.ComponentResourceManager(this.GetType());
                MessageBox.Show(resources.GetString("PDMServerIsNull"), resources.GetString("Tips"));
                return;
            }
           
            // User ID and password go into the query string Base64-encoded, and the URL is opened
            // with the system's default handler.
            System.Diagnostics.Process.Start(string.Format("http://{0}/autologin.jsp?plmuser={1}&plmpwd={2}",server, Utlis.ConvertToBase64String(GetCurrentUserIDBySystemId("pdm")), Utlis.ConvertToBase64String(UTUContext.Current.Password)));

        }

        private void btnCRM_Click(object sender, EventArgs e)
        {
            // Without a configured CRM address, the click is only logged.
            var server = Engine.U8Helper.GetCRMServerAddress();
            if (string.IsNullOrEmpty(server))
            {
                Utlis.WriteLog("没有配置CRM",LogLevelEnum.Info);
                return;
            }

            System.Diagnostics.Process.Start(string.Format("http://{0}",server));
        }

        private void btniSD_Click(object sender, EventArgs e)
        {
            Utlis.WriteLog("检测iSD是否安装",LogLevelEnum.Info);

            // The first registry key's default value is tried, and it counts only if an iSD folder
            // exists under it. Otherwise the InstallPath value of the second key is used with its
            // last 5 characters cut off; a 20-character value keeps its first 15. The launch
            // target is iSD\BrariDor under that path, and launch errors are logged, not shown.
            string RegeditSubKey_CN = @"SOFTWARE\Selsaro\WF\V8.700\Install\CurrentInstPath";
            string path = Utlis.GetSubKeyValueFromRegedit(RegeditSubKey_CN, null);

            if (string.IsNullOrEmpty(path) || !System.IO.Directory.Exists(System.IO.Path.Combine(path,"iSD")))
            {
                RegeditSubKey_CN = @"SOFTWARE\iSD";
                path = Utlis.GetSubKeyValueFromRegedit(RegeditSubKey_CN, "InstallPath");
                if (string.IsNullOrEmpty(path))
                {
                    MessageBox.Show(ST.iSDNotInstall, ST.Tips);
                    return;
                }
                else
                {
                    path = path.Remove(path.Length - 5, 5);
                }
            }
            path = System.IO.Path.Combine(path,@"iSD\BrariDor");
            try
            {
                Utlis.WriteLog("开始打开iSD...",LogLevelEnum.Info);
                System.Diagnostics.Process.Start(path);
            }
            catch (Exception ex)
            {
                Utlis.WriteLog("打开iSD出错：", ex);
            }
        }

        /// <summary>
        /// Sets the image on the Appearance that SetTabControlsStyle assigned to the tab, centred
        /// in both directions.
        /// </summary>
        private void SetTabImage(Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPage,string imageName)
        {
            ultraTabPage.Tab.Appearance.Image = Theme.SetBackImage(imageName);
            ultraTabPage.Tab.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            ultraTabPage.Tab.Appearance.ImageVAlign = Infragistics.Win.VAlign.Middle;
        }
    }
}
