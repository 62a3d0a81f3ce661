/*
 * Shows a set of discussion groups in a list on the right, the chat history of the selected group
 * on the left, and that group's members in a tree below the list. The form keeps a per-group
 * member dictionary that is built once on Load from the supplied group list. It is then kept in
 * step by the local join and leave actions and by member-change and leave events from the shared
 * group manager. Every handler reads the list box's SelectedValue, which is the UID of the
 * selected group, to decide which group to act on and whether the tree must be rebuilt.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using UFIDA.U8.ECE.UTU.Client.UI.Controls;
using UFIDA.U8.ECE.UTU.Client.UI.Controls.Chat;
using UFIDA.U8.ECE.UTU.Client.UI.Controls.Tree;
using UFIDA.U8.ECE.UTU.Common.Contracts.GroupManager;
using UFIDA.U8.ECE.UTU.Client.UI.Base;

namespace UFIDA.U8.ECE.UTU.Client.UI {
    [System.Runtime.InteropServices.ComVisible(true)]
    public class DocRecordForm : UTUFormBase {
        /// <summary>
        /// Group list given to the constructor; SetlisVoucherDataSource binds its GroupInfos and
        /// uses entry 0 as the initial history chat, so it needs at least one group by Load.
        /// </summary>
        private UFIDA.U8.ECE.UTU.Common.Contracts.GroupManager.GroupInfoListContract _voucherInfoList;

        /// <summary>
        /// Member IDs per group UID, keyed by the same UID the list box uses as its value. Created
        /// in SetlisVoucherDataSource, then changed in place by the join, leave and group-manager
        /// handlers; a value may be null when a group info carried no users.
        /// </summary>
        private Dictionary<string, List<string>> _userOfVoucher;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel leftPanel;
        private System.Windows.Forms.Splitter splitter1;
        private HistoryTabControl historyTabControl1;
        private System.Windows.Forms.Panel rightPanel;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl tabControl;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private DocTabSplitterControl docTabSplitterControl1;
        private System.Windows.Forms.ListBox lisVoucherInfo;
        private ContactTree personList;
        private System.Windows.Forms.Panel panel1;

        /// <summary>
        /// 获取当前显示的单据信息
        /// </summary>
        public VoucherInfoContract VoucherInfo { get; private set; }

        /// <summary>
        /// Two nulls match and one null does not; otherwise only CmdLine is compared, so two
        /// vouchers differing in other fields but sharing a CmdLine still count as the same.
        /// </summary>
        public bool IsSameVoucher(VoucherInfoContract voucherInfo) {
            if(VoucherInfo == null && voucherInfo == null) {
                return true;
            }
            
            if(voucherInfo == null && VoucherInfo != null) {
                return false;
            }

            if(voucherInfo != null && VoucherInfo == null) {
                return false;
            }

            if (VoucherInfo.CmdLine == voucherInfo.CmdLine) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// InitializeComponent must run first so the child controls exist before their buttons,
        /// flags, engine and handlers are set. The list box handlers are attached later, at the end
        /// of SetlisVoucherDataSource.
        /// </summary>
        public DocRecordForm(UFIDA.U8.ECE.UTU.Common.Contracts.GroupManager.GroupInfoListContract voucherInfoList,VoucherInfoContract voucherInfo) {
            this.InitializeComponent();
            VoucherInfo = voucherInfo;

            this.Load += new EventHandler(DocRecordForm_Load);

            _voucherInfoList = voucherInfoList;            
            
            // On this form the splitter bar shows the join-chat button and hides the add-user
            // button.
            this.docTabSplitterControl1.SetButtonVisible("btnShowChatForm", true);
            this.docTabSplitterControl1.SetButtonVisible("btnAddUser", false);

            this.historyTabControl1.IsHideMsgManager = true;
            
            this.personList.treeView1.IsShowContextMenu = true;
            
            this.personList.Engine = UTUContext.Current.ClientEngine;

            this.docTabSplitterControl1.PushoffClick += new EventHandler<EventArgs>(docTabSplitterControl1_PushoffClick);
            this.docTabSplitterControl1.ShowChatForm += new EventHandler<EventArgs>(docTabSplitterControl1_ShowChatForm);
            this.docTabSplitterControl1.SpliteClick += new EventHandler<EventArgs>(docTabSplitterControl1_SpliteClick);

            // These two subscriptions are on the shared client engine rather than on child
            // controls; Dispose removes them again.
            UTUContext.Current.ClientEngine.GroupManager.GroupMemberChanaged += new EventHandler<UFIDA.U8.ECE.UTU.Client.UI.Base.Engine.GroupMemberChanagedEventArgs>(GroupManager_GroupMemberChanaged);
            this.personList.ContactClick += new EventHandler<ContactClickEventArgs>(personList_ContactClick);
            this.personList.AddPersonToGroup += new EventHandler<AddPersonToGroupEventArgs>(personList_AddPersonToGroup);
            UTUContext.Current.ClientEngine.GroupManager.PushoffClick += new EventHandler<PushOffEventArgs>(GroupManager_PushoffClick);
        }

        void personList_AddPersonToGroup(object sender, AddPersonToGroupEventArgs e) {
            UTUContext.Current.ClientEngine.GroupManager.IncreaseGroupMembers(e.GroupID);
        }

        void personList_ContactClick(object sender, ContactClickEventArgs e) {
            UTUContext.Current.ClientEngine.UserManager.CreateChatForm(e.ContactID, e.IsSendFile);
        }

        /// <summary>
        /// Only groups this form lists are touched. Added IDs are merged without duplicates and
        /// removed IDs are dropped, e.g. adding [a, b] to [a] gives [a, b]. The tree is rebuilt
        /// only when the changed group is the selected one.
        /// </summary>
        void GroupManager_GroupMemberChanaged(object sender, Base.Engine.GroupMemberChanagedEventArgs e) {
            if(_userOfVoucher.ContainsKey(e.GroupID.UID)) {
                if(e.AddUsers != null) {
                    foreach(string id in e.AddUsers) {
                        if(!_userOfVoucher[e.GroupID.UID].Contains(id)) {
                            _userOfVoucher[e.GroupID.UID].Add(id);
                        }
                    }
                }
                if(e.RemoveUsers != null) {
                    foreach(string id in e.RemoveUsers) {
                        _userOfVoucher[e.GroupID.UID].Remove(id);
                    }
                }
                if(this.lisVoucherInfo.SelectedValue.ToString().Equals(e.GroupID.UID)) {
                    RefreshPersonList();
                }
            }
        }

        
        /// <summary>
        /// Subclasses the window, styles the tabs, then binds the group list, which is also where
        /// _userOfVoucher is created.
        /// </summary>
        void DocRecordForm_Load(object sender, EventArgs e) {
            base.SubclassWindowEx(Handle, 0x7d2, "window");
            this.SetTabControlsStyle();
            this.SetlisVoucherDataSource();
        }

        /// <summary>
        /// Toggles the member tree; the list and splitter bar stay.
        /// </summary>
        void docTabSplitterControl1_SpliteClick(object sender, EventArgs e) {
            this.personList.Visible = !this.personList.Visible;
        }

        /// <summary>
        /// Joins the current user to the selected group when not already a member, on the group
        /// manager and in the local list, and then rebuilds the tree. It then fetches the group's
        /// chat info and enables the leave button. When a main form exists, it saves that info and
        /// opens and refreshes the group's chat room there. A double-click in the list runs this
        /// same path.
        /// </summary>
        void docTabSplitterControl1_ShowChatForm(object sender, EventArgs e) {
            //添加成员到讨论组
            UFIDA.U8.ECE.UTU.Client.UI.Base.Engine.UTUClient client = UTUContext.Current.ClientEngine;
            string voucherID = this.lisVoucherInfo.SelectedValue.ToString();
            // A group stored with a null member list gets an empty one before the user is added.
            if(_userOfVoucher[voucherID] == null) {
                _userOfVoucher[voucherID] = new List<string>();
            }
            bool isContain = _userOfVoucher[voucherID].Contains(UTUContext.Current.UserID);
            if(!isContain) {
                client.GroupManager.AddMember(new GroupIDContract {
                    UID = voucherID
                }, new string[] { UTUContext.Current.UserID});
                _userOfVoucher[voucherID].Add(UTUContext.Current.UserID);
                this.personList.treeView1.ClearNodes();
                this.personList.AddPersons(_userOfVoucher[voucherID], UTUContext.Current.ClientEngine);
            }
            VoucherInfoContract voucherInfo = client.GroupManager.QueryVoucherGroupChatID(new GroupIDContract { UID = voucherID });
            //enable push off button
            this.docTabSplitterControl1.SetButtonEnable("btnPushoff", true);
            if(UTUContext.Current.ClientEngine.MainForm != null) {
                UFIDA.U8.ECE.UTU.Client.UI.UTUData.ChatMsgOperation chatMsgOp = new UFIDA.U8.ECE.UTU.Client.UI.UTUData.ChatMsgOperation();
                chatMsgOp.SaveDocInfo(voucherInfo);
                UTUContext.Current.ClientEngine.MainForm.ShowVoucherChatRoom(voucherInfo);
                UTUContext.Current.ClientEngine.MainForm.RefreshVoucherTree();
            }
        }

        /// <summary>
        /// _isUpdatePersonList is false for the whole leave flow, so a group-manager PushoffClick
        /// arriving meanwhile is ignored and this method alone updates the list and tree. It is set
        /// back to true on both the No answer and the completed path.
        /// </summary>
        void docTabSplitterControl1_PushoffClick(object sender, EventArgs e) {
            _isUpdatePersonList = false;
            DialogResult result = MessageBox.Show("是否要退出此讨论组？", "提醒", MessageBoxButtons.YesNo);
            if(result == DialogResult.No) {
                _isUpdatePersonList = true;
                return;
            }
            // The local member list and tree are updated before PushOff is sent; the user's node
            // is then deleted and the leave button disabled.
            string selectedVoucher = this.lisVoucherInfo.SelectedValue.ToString();
            GroupIDContract group = new GroupIDContract { UID = selectedVoucher };
            if(_userOfVoucher[selectedVoucher] != null) {
                _userOfVoucher[selectedVoucher].Remove(UTUContext.Current.UserID);
                this.personList.treeView1.ClearNodes();
                this.personList.AddPersons(_userOfVoucher[selectedVoucher], UTUContext.Current.ClientEngine);
            }
            UTUContext.Current.ClientEngine.GroupManager.PushOff(group);
            this.personList.DelPersons(new List<string> { UTUContext.Current.UserID });

            this.docTabSplitterControl1.SetButtonEnable("btnPushoff", false);

            _isUpdatePersonList = true;
        }

        /// <summary>
        /// Ignores null or non-string values and re-selection of the group already shown in
        /// history; otherwise points history at the new group, reloads it and rebuilds the member
        /// tree.
        /// </summary>
        void lisVoucherInfo_SelectedValueChanged(object sender, EventArgs e) {
            if(lisVoucherInfo.SelectedValue != null && lisVoucherInfo.SelectedValue is string) {
                if(this.historyTabControl1.ChatID.Equals(lisVoucherInfo.SelectedValue.ToString())) {
                    return;
                }
                this.historyTabControl1.ChatID = lisVoucherInfo.SelectedValue.ToString();
                this.historyTabControl1.Initialization();
                RefreshPersonList();
            }
        }

        /// <summary>
        /// Builds a DataTable with the columns DisplayName and UID from the group list and binds it
        /// to the list box, so SelectedValue is the group UID string. Each group adds a row, but
        /// for a duplicate ID the later group's users replace the earlier ones in the dictionary.
        /// </summary>
        private void SetlisVoucherDataSource() {
            this._userOfVoucher = new Dictionary<string, List<string>>();
            this.historyTabControl1.IsVoucherForm = true;
            // History is loaded for the first group directly because the selection handler is not
            // attached yet when index 0 is selected below.
            this.historyTabControl1.ChatID = this._voucherInfoList.GroupInfos[0].ID;
            this.historyTabControl1.Initialization();

            DataTable dt = new DataTable();
            dt.Columns.Add("DisplayName");
            dt.Columns.Add("UID");
            DataRow dr;

            foreach (var voucher in this._voucherInfoList.GroupInfos) {
                dr = dt.NewRow();
                dr["UID"] = voucher.ID;
                dr["DisplayName"] = voucher.Name;
                dt.Rows.Add(dr);
                if (_userOfVoucher.ContainsKey(voucher.ID)) {
                    _userOfVoucher[voucher.ID] = voucher.Users;
                } else {
                    _userOfVoucher.Add(voucher.ID, voucher.Users);
                }
            }
            this.lisVoucherInfo.DataSource = dt;
            this.lisVoucherInfo.DisplayMember = "DisplayName";
            this.lisVoucherInfo.ValueMember = "UID";
            this.lisVoucherInfo.SelectedIndex = 0;

            // With SelectedIndex 0 this is the first group's UID, the same ID given to the history
            // control above.
            string selectedVoucher = this.lisVoucherInfo.SelectedValue.ToString();

            // The leave button is enabled only if the current user is already a member; with a
            // null member list the tree stays empty and the button keeps its state.
            if(_userOfVoucher[selectedVoucher] != null) {
                this.personList.AddPersons(_userOfVoucher[selectedVoucher], UTUContext.Current.ClientEngine);
                bool isEnable = _userOfVoucher[selectedVoucher].Contains(UTUContext.Current.UserID);
                this.docTabSplitterControl1.SetButtonEnable("btnPushoff", isEnable);
            }
            // Attached only after binding and the initial selection, so neither of them triggers a
            // history reload or a tree refresh.
            this.lisVoucherInfo.SelectedValueChanged += new EventHandler(lisVoucherInfo_SelectedValueChanged);
            this.lisVoucherInfo.DoubleClick += new EventHandler(lisVoucherInfo_DoubleClick);
        }

        void lisVoucherInfo_DoubleClick(object sender, EventArgs e) {
            this.docTabSplitterControl1_ShowChatForm(sender, e);
        }

        /// <summary>
        /// Each tab gets a stretched themed image with grey text when unselected, and another image
        /// with near-black text when selected. Padding of 5 by 5 is set even when there are no
        /// tabs.
        /// </summary>
        private void SetTabControlsStyle() {
            if(this.tabControl.Tabs != null && this.tabControl.Tabs.Count > 0) {
                foreach(Infragistics.Win.UltraWinTabControl.UltraTab one in this.tabControl.Tabs) {
                    Infragistics.Win.Appearance ap = new Infragistics.Win.Appearance();
                    ap.ForeColor = Color.FromArgb(131, 138, 144);
                    ap.ImageBackground = Theme.SetBackImage("TabMainDefault.png"); ;
                    ap.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
                    ap.BorderAlpha = Infragistics.Win.Alpha.Opaque;
                    one.Appearance = ap;

                    Infragistics.Win.Appearance apSelected = new Infragistics.Win.Appearance();
                    apSelected.ForeColor = Color.FromArgb(0, 0, 6);
                    apSelected.ImageBackground = Theme.SetBackImage("TabMainSelectM.png");
                    apSelected.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
                    apSelected.BorderAlpha = Infragistics.Win.Alpha.Opaque;
                    one.SelectedAppearance = apSelected;
                }
            }
            this.tabControl.TabPadding = new Size(5, 5);
        }
        /// <summary>
        /// Clears the tree and refills it from the selected group's stored members, and enables the
        /// leave button only when the current user is among them. A null member list leaves the
        /// tree empty and the button unchanged.
        /// </summary>
        private void RefreshPersonList() {
            this.personList.treeView1.ClearNodes();
            string selectedVoucher = this.lisVoucherInfo.SelectedValue.ToString();
            if(_userOfVoucher[selectedVoucher] != null) {
                this.personList.AddPersons(_userOfVoucher[selectedVoucher], UTUContext.Current.ClientEngine);
                bool isEnable = _userOfVoucher[selectedVoucher].Contains(UTUContext.Current.UserID);
                this.docTabSplitterControl1.SetButtonEnable("btnPushoff", isEnable);
            }
        }
        /// <summary>
        /// False only while this form's own leave flow is running.
        /// </summary>
        private bool _isUpdatePersonList = true;
        /// <summary>
        /// Applies a leave event from the group manager unless this form's own leave flow is
        /// running.
        /// </summary>
        void GroupManager_PushoffClick(object sender, PushOffEventArgs e) {
            if(this._isUpdatePersonList) {
                this.UpdatePushOffGroup(e.GroupID.UID);
            }
        }

        /// <summary>
        /// Removes the current user from the given group's stored members and refreshes the tree
        /// only when that group is selected; UIDs this form does not list are ignored.
        /// </summary>
        public void UpdatePushOffGroup(string uid) {
            if(_userOfVoucher.ContainsKey(uid)) {
                _userOfVoucher[uid].Remove(UTUContext.Current.UserID);
                if(this.lisVoucherInfo.SelectedValue.ToString().Equals(uid)) {
                    RefreshPersonList();
                }
            }
        }

        /// <summary>
        /// Unsubscribing with new delegate instances works because delegates compare equal by
        /// target and method, so the handlers added in the constructor are the ones removed.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if(disposing) {
                UTUContext.Current.ClientEngine.GroupManager.GroupMemberChanaged -= new EventHandler<UFIDA.U8.ECE.UTU.Client.UI.Base.Engine.GroupMemberChanagedEventArgs>(GroupManager_GroupMemberChanaged);
                UTUContext.Current.ClientEngine.GroupManager.PushoffClick -= new EventHandler<PushOffEventArgs>(GroupManager_PushoffClick);
            }
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The history control fills the left panel. In the 298-wide right panel, the 208-high
        /// member tree and then the 25-high splitter bar dock to the bottom. The tab control fills
        /// the rest, and its single tab holds the group list below a 5-pixel white strip.
        /// </summary>
        private void InitializeComponent() {
            Infragistics.Win.Appearance headerAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab voucherTab = new Infragistics.Win.UltraWinTabControl.UltraTab();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocRecordForm));
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.lisVoucherInfo = new System.Windows.Forms.ListBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.leftPanel = new System.Windows.Forms.Panel();
            this.historyTabControl1 = new HistoryTabControl();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.rightPanel = new System.Windows.Forms.Panel();
            this.tabControl = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.docTabSplitterControl1 = new DocTabSplitterControl();
            this.personList = new ContactTree();
            this.ultraTabPageControl1.SuspendLayout();
            this.leftPanel.SuspendLayout();
            this.rightPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.lisVoucherInfo);
            this.ultraTabPageControl1.Controls.Add(this.panel1);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(1, 22);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(296, 212);
            // 
            // lisVoucherInfo
            // 
            this.lisVoucherInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lisVoucherInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lisVoucherInfo.FormattingEnabled = true;
            this.lisVoucherInfo.ItemHeight = 12;
            this.lisVoucherInfo.Location = new System.Drawing.Point(0, 5);
            this.lisVoucherInfo.Margin = new System.Windows.Forms.Padding(0);
            this.lisVoucherInfo.Name = "lisVoucherInfo";
            this.lisVoucherInfo.Size = new System.Drawing.Size(296, 207);
            this.lisVoucherInfo.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(296, 5);
            this.panel1.TabIndex = 1;
            // 
            // leftPanel
            // 
            this.leftPanel.Controls.Add(this.historyTabControl1);
            this.leftPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.leftPanel.Location = new System.Drawing.Point(0, 0);
            this.leftPanel.Name = "leftPanel";
            this.leftPanel.Size = new System.Drawing.Size(435, 468);
            this.leftPanel.TabIndex = 0;
            // 
            // historyTabControl1
            // 
            this.historyTabControl1.BackColor = System.Drawing.Color.White;
            this.historyTabControl1.ChatID = null;
            this.historyTabControl1.CurrentID = null;
            this.historyTabControl1.DateCondition = null;
            this.historyTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.historyTabControl1.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.historyTabControl1.IsHideMsgManager = false;
            this.historyTabControl1.IsVoucherForm = false;
            this.historyTabControl1.Location = new System.Drawing.Point(0, 0);
            this.historyTabControl1.Margin = new System.Windows.Forms.Padding(0);
            this.historyTabControl1.Name = "historyTabControl1";
            this.historyTabControl1.Size = new System.Drawing.Size(435, 468);
            this.historyTabControl1.TabIndex = 0;
            this.historyTabControl1.ToUserID = null;
            this.historyTabControl1.ToUserName = null;
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.Color.FromArgb(194, 217, 247);
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitter1.Location = new System.Drawing.Point(435, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(5, 468);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            // 
            // rightPanel
            // 
            this.rightPanel.Controls.Add(this.tabControl);
            this.rightPanel.Controls.Add(this.docTabSplitterControl1);
            this.rightPanel.Controls.Add(this.personList);
            this.rightPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.rightPanel.Location = new System.Drawing.Point(440, 0);
            this.rightPanel.Name = "rightPanel";
            this.rightPanel.Size = new System.Drawing.Size(298, 468);
            this.rightPanel.TabIndex = 2;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.ultraTabSharedControlsPage1);
            this.tabControl.Controls.Add(this.ultraTabPageControl1);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.tabControl.Size = new System.Drawing.Size(298, 235);
            headerAppearance.BackColor = System.Drawing.Color.FromArgb(200, 223, 241);
            this.tabControl.TabHeaderAreaAppearance = headerAppearance;
            this.tabControl.TabIndex = 0;
            this.tabControl.TabLayoutStyle = Infragistics.Win.UltraWinTabs.TabLayoutStyle.SingleRowAutoSize;
            voucherTab.TabPage = this.ultraTabPageControl1;
            voucherTab.Text = "单据讨论组";
            this.tabControl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] { voucherTab });
            this.tabControl.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.Office2007;
            this.tabControl.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Office2007Ribbon;
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(296, 212);
            // 
            // docTabSplitterControl1
            // 
            this.docTabSplitterControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.docTabSplitterControl1.Location = new System.Drawing.Point(0, 235);
            this.docTabSplitterControl1.Name = "docTabSplitterControl1";
            this.docTabSplitterControl1.Size = new System.Drawing.Size(298, 25);
            this.docTabSplitterControl1.TabIndex = 1;
            // 
            // personList
            // 
            this.personList.BackColor = System.Drawing.Color.White;
            this.personList.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.personList.Engine = null;
            this.personList.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.personList.Location = new System.Drawing.Point(0, 260);
            this.personList.Margin = new System.Windows.Forms.Padding(0);
            this.personList.Name = "personList";
            this.personList.Size = new System.Drawing.Size(298, 208);
            this.personList.TabIndex = 2;
            this.personList.UserRoles = ((Dictionary<string, string>)(resources.GetObject("personList.UserRoles")));
            // 
            // DocRecordForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(738, 468);
            this.Controls.Add(this.leftPanel);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.rightPanel);
            this.Name = "DocRecordForm";
            this.ShowIcon = false;
            this.Text = "单据讨论记录";
            this.ultraTabPageControl1.ResumeLayout(false);
            this.leftPanel.ResumeLayout(false);
            this.rightPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
