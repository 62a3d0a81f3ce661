/*
 * Runs a dialog for picking people for a chat or discussion: a left tree holds departments,
 * contact groups and their people with checkboxes, and a right tree lists the people chosen.
 * Checking a left node pushes its state down to the children, recomputes parent states up to the
 * root, and adds or removes people on the right. Removing someone on the right unchecks every copy
 * of that person on the left. People passed in through PersonList (unless CreateGroupRequired) and
 * the current user are locked: checked, disabled and never removed. A search swaps the left tree
 * for one result branch, and going back restores the roots saved at load. Confirming copies the
 * right tree into the person list, raises ConfirmContacts and closes with OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using UFIDA.U8.ECE.UTU.Client.UI.Base;
using UFIDA.U8.ECE.UTU.Client.UI.Base.Controls;
using UFIDA.U8.ECE.UTU.Client.UI.Base.Engine;
using UFIDA.U8.ECE.UTU.Client.UI.Controls.Controls;
using UFIDA.U8.ECE.UTU.Client.UI.Controls.Resource;
using UFIDA.U8.ECE.UTU.Client.UI.Controls.Tree;
using UFIDA.U8.ECE.UTU.Client.UI.UTUData;
using UFIDA.U8.ECE.UTU.Common;
using UFIDA.U8.ECE.UTU.Common.Contracts;
using UFIDA.U8.ECE.UTU.Common.Contracts.UserManager;
using UFIDA.U8.ECE.UTU.Common.UIControls.Tool;

namespace UFIDA.U8.ECE.UTU.Client.UI.Controls
{
    /// <summary>
    /// Engine and CreateBy should be set before PersonList, and HideMsgRecordButton,
    /// IsCreateDocChatForm, IsNormalDiscuss, DocText and DocPersons before the form loads, because
    /// the PersonList setter and ChooseUser_Load read them at that moment.
    /// </summary>
    public class ChooseUser : UTUFormBase
    {
        /// <summary>
        /// The people the dialog opened with. IsInitialNode compares against it to decide who is
        /// locked, and btnSure_Click clears and refills this same list object, so a caller holding
        /// the reference sees the confirmed selection.
        /// </summary>
        private List<PersonInfo> _personList;

        /// <summary>
        /// Top-level left-tree nodes captured at the end of loading; a search clears the tree, and
        /// btnBack_Click re-adds these same node objects to restore it.
        /// </summary>
        private readonly List<UTUTreeNode> _roots = new List<UTUTreeNode>();

        /// <summary>
        /// Read only by CreateBtnMsgRecord: together with a false _isNormalDiscuss it adds the
        /// history button.
        /// </summary>
        private bool _isCreateDocChatForm;

        /// <summary>
        /// When true the name box is shown and must be filled before confirming, and the
        /// document-related people branch is left out of the left tree.
        /// </summary>
        private bool _isNormalDiscuss;

        #region 文件或者讨论组名称
        public string DisscussName;
        #endregion

        /// <summary>
        /// Border colour drawn around panel3, panel4 and the search panel by panel_Paint.
        /// </summary>
        private readonly Color _borderColor = Color.FromArgb(171, 193, 222);

        /// <summary>
        /// True only while the Delete key is removing right-tree nodes, so treeView1_BeforeCheck
        /// does not turn a partly checked department into a fully checked one during that removal.
        /// </summary>
        private bool deleteByKeyBord;

        /// <summary>
        /// Placeholder shown in the search box; when null or empty the focus handlers skip all
        /// placeholder handling.
        /// </summary>
        public string EmptyBoxText;

        /// <summary>
        /// Key of the left node whose check change is being spread to other copies of the same
        /// person; GetPersonNodebyIds skips parent recalculation for that node only.
        /// </summary>
        private string currentKey;

        public UTUClient Engine { get; set; }

        public bool CreateGroupRequired { get; set; }

        public string CreateBy { get; set; }

        /// <summary>
        /// Write-only; the roles go to the left organisation tree only, not to the right contact
        /// tree.
        /// </summary>
        public Dictionary<string, string> UserRoles
        {
            set
            {
                orgTree1.UserRoles = value;
            }
        }

        public bool HideMsgRecordButton { get; set; }

        public List<PersonInfo> PersonList
        {
            get
            {
                return _personList;
            }
            // Filling the right tree happens right here, so Engine and CreateBy must already hold
            // their values when this is assigned.
            set
            {
                _personList = value;
                contactTree1.AddPersons(value, Engine, CreateBy);
            }
        }

        public bool IsCreateDocChatForm
        {
            set { _isCreateDocChatForm = value; }
        }

        public string DocText { get; set; }

        public bool IsNormalDiscuss
        {
            get { return _isNormalDiscuss; }
            set { _isNormalDiscuss = value; }
        }

        public List<PersonInfo> DocPersons { get; set; }

        /// <summary>
        /// Panels, search box and clear button created in code instead of the designer; SetNewStyle
        /// places them and ReserveEvent wires the search box.
        /// </summary>
        private Panel pnlLeftTop = new Panel();
        private Panel pnlSearch = new Panel();
        private Panel pnlSelectPerson = new Panel();
        private Panel pnlLeft = new Panel();
        private PictureBox BtnClear = new PictureBox();
        private TextBox searchText = new TextBox();
        /// <summary>
        /// currentColor starts equal to emptyBoxTextForeColor, which is how the focus handlers know
        /// the box is showing the placeholder rather than typed text.
        /// </summary>
        private Color emptyBoxTextForeColor = Color.FromArgb(183, 183, 183);
        private Color currentColor = Color.FromArgb(183, 183, 183);
        private Color normalColor = Color.Black;


        /// <summary>
        /// Wires both trees for single selection and without context menus, and starts the remove
        /// button disabled until a removable right-tree node is clicked.
        /// </summary>
        public ChooseUser(UTUClient engine)
        {
            Engine = engine;
            InitializeComponent();

            orgTree1.treeView1.Override.SelectionType = SelectType.Single;

            contactTree1.treeView1.Override.SelectionType = SelectType.Single;
            // Clicks on the right tree decide whether the remove button becomes active; a
            // double-click there removes the node under the mouse.
            contactTree1.treeView1.MouseClick += new MouseEventHandler(treeView1_MouseClick);
            toolTip1.SetToolTip(this.btnAdd, TextResource.AddContacts);
            toolTip1.SetToolTip(this.btnRemove, TextResource.DeleteContacts);

            btnRemove.Enabled = false;
            btnRemove.Image = Theme.SetBackImage("BtnSideSelect.png");
            this.contactTree1.treeView1.IsShowContextMenu = false;
            this.orgTree1.treeView1.IsShowContextMenu = false;

            orgTree1.treeView1.ContactClick += new EventHandler<ContactClickEventArgs>(treeView1_ContactClick);
            contactTree1.treeView1.MouseDoubleClick += new MouseEventHandler(treeView1_MouseDoubleClick);
        }

        /// <param name="engine"></param>
        /// <param name="docPersons">文件操作权限列表</param>
        public ChooseUser(UTUClient engine, List<PersonInfo> docPersons)
        {
            Engine = engine;
            InitializeComponent();

            // Same set-up as the one-argument constructor; the only differences are the add
            // button's tooltip text and storing the document-related people for GetPublicGroup.
            orgTree1.treeView1.Override.SelectionType = SelectType.Single;

            contactTree1.treeView1.Override.SelectionType = SelectType.Single;
            contactTree1.treeView1.MouseClick += new MouseEventHandler(treeView1_MouseClick);
            toolTip1.SetToolTip(this.btnAdd, TextResource.AddContact);
            toolTip1.SetToolTip(this.btnRemove, TextResource.DeleteContacts);

            btnRemove.Enabled = false;
            btnRemove.Image = Theme.SetBackImage("BtnSideSelect.png");
            this.contactTree1.treeView1.IsShowContextMenu = false;
            this.orgTree1.treeView1.IsShowContextMenu = false;

            orgTree1.treeView1.ContactClick += new EventHandler<ContactClickEventArgs>(treeView1_ContactClick);
            contactTree1.treeView1.MouseDoubleClick += new MouseEventHandler(treeView1_MouseDoubleClick);

            // Stored for ChooseUser_Load, which passes it into the left tree as a separate first
            // branch.
            this.DocPersons = docPersons;
        }

        /// <summary>
        /// The order matters: the organisation branches and then the contact groups fill the left
        /// tree, the resulting roots are saved, and only then are the initial people checked, which
        /// also locks the initial right-tree nodes.
        /// </summary>
        private void ChooseUser_Load(object sender, EventArgs e)
        {
            if (!HideMsgRecordButton)
            {
                CreateBtnMsgRecord();
            }

            FormCollection openForms = Application.OpenForms;
            // Fills the left tree from the first open form implementing IMainForm; if none is open
            // the tree gets only the contact groups added next.
            GetPublicGroup(openForms);

            LoadGroups();
            contactTree1.Engine = Engine;
            SubclassWindowEx(Handle, 2002, "window");

            btnAdd.Image = Theme.SetBackImage("img_Add.png");
            panel2.BackgroundImage = Theme.SetBackImage("BgDialogBtm.png");
            panel3.Paint += new PaintEventHandler(panel_Paint);
            panel4.Paint += new PaintEventHandler(panel_Paint);
            // Check events are hooked only after the trees are filled, so building them does not
            // run the add/remove logic.
            orgTree1.treeView1.BeforeCheck += new BeforeCheckEventHandler(treeView1_BeforeCheck);
            orgTree1.treeView1.AfterCheck += new AfterNodeChangedEventHandler(treeView1_AfterCheck);
            // 去掉checkBox主题化
            orgTree1.treeView1.Override.NodeStyle = NodeStyle.Standard;
            // Together with the draw filters below, checkboxes are drawn without the visual theme;
            // GlyphStyle is assigned on the type itself rather than on either tree.
            UIElementDrawParams.GlyphStyle = GlyphStyle.UseDrawFilter;
            orgTree1.treeView1.DrawFilter = new NoThemedCheckBoxDrawFilter();
            contactTree1.treeView1.Override.NodeStyle = NodeStyle.Standard;
            contactTree1.treeView1.DrawFilter = new NoThemedCheckBoxDrawFilter();

            contactTree1.treeView1.AfterCheck += new AfterNodeChangedEventHandler(contactTree1_AfterCheck);
            contactTree1.treeView1.KeyUp += new KeyEventHandler(treeView1_KeyUp);

            // Taken after GetPublicGroup and LoadGroups so that both organisation branches and
            // contact groups are restored after a search.
            if (orgTree1.treeView1.Nodes != null && orgTree1.treeView1.Nodes.Count > 0)
            {
                foreach (UTUTreeNode node in orgTree1.treeView1.Nodes)
                {
                    _roots.Add(node);
                }
            }

            orgTree1.treeView1.Scrollable = Scrollbar.Both;
            // With a null or empty list this does nothing, and the locking of right-tree nodes is
            // put off until the first later call to SetSearchNodeCheckState.
            SetInitPersonNodeCheckState(_personList);
            // Only temporarily visible; SetNewStyle then sets the header's visibility from
            // _isNormalDiscuss.
            TopPanel.Visible = true;

            txtDocName.Text = DocText;


            SetNewStyle();
        }

        /// <summary>
        /// 解决通过delete删除节点时的BUG.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeView1_KeyUp(object sender, KeyEventArgs e)
        {
            // Deletes the selected right-tree nodes through RemoveNode, so locked people and the
            // current user stay; the flag brackets the loop so that left-tree check changes made
            // meanwhile are not promoted to Checked.
            if (e.KeyCode == Keys.Delete && e.Modifiers == Keys.None)
            {
                deleteByKeyBord = true;
                foreach (UTUTreeNode node in contactTree1.treeView1.SelectedNodes)
                {
                    RemoveNode(node);
                }
                deleteByKeyBord = false;
            }
        }

        #region 新样式
        /// <summary>
        /// Rebuilds the designer layout: the org tree and a new search bar go into a left panel,
        /// the right panel gets a title strip, the designer's add/remove buttons and toolbar are
        /// taken off the form, and the name header is shown only for a named discussion.
        /// </summary>
        private void SetNewStyle()
        {
            Margin = new Padding(3, 18, 3, 3);
            
            this.TopPanel.Controls.Remove(this.label1);
            this.TopPanel.Controls.Remove(this.label2);
            utuToolStrip1.Visible = false;
            // The designer header is hidden unless a named discussion needs its name box. Its
            // search box is replaced by pnlSearch and searchText.
            this.TopPanel.Visible = _isNormalDiscuss;

            this.panel1.Controls.Remove(panel3);
            this.panel1.Controls.Remove(btnAdd);
            this.panel1.Controls.Remove(btnRemove);
            this.panel1.Controls.Add(pnlLeft);
            panel1.BringToFront();
            panel1.Dock = DockStyle.Bottom;
            panel1.Padding = new Padding(15, 0, 15, 15);
            // Leaves 20 pixels above the bottom button panel; when the header is shown it shrinks
            // by a further header height plus 4.
            this.panel1.Height = this.ClientSize.Height - this.panel2.Height-20;

            pnlLeft.Controls.Add(pnlLeftTop);
            pnlLeft.Controls.Add(panel3);
            pnlLeft.Dock = DockStyle.Left;

            pnlLeftTop.Controls.Add(pnlSearch);
            pnlLeftTop.SendToBack();
            pnlLeftTop.Dock = DockStyle.Top;
            pnlLeftTop.Location = new Point(2, 2);
            pnlLeftTop.Height = 33;

            panel3.Dock = DockStyle.Fill;

            orgTree1.Dock = DockStyle.Fill;

            pnlLeft.Width = 268;
            panel4.Width = 205;
            panel4.Padding = new Padding(1, 1, 1, 8);
            contactTree1.Dock = DockStyle.Fill;

            panel4.Controls.Add(pnlSelectPerson);
            pnlSelectPerson.SendToBack();
            pnlSelectPerson.Dock = DockStyle.Top;
            pnlSelectPerson.Height = 33;
            pnlSelectPerson.BackgroundImage = Theme.SetBackImage("BgTitleDiscuss.png");
            pnlSelectPerson.BackgroundImageLayout = ImageLayout.Stretch;
            pnlSelectPerson.Controls.Add(this.label2);
            label2.Location = new Point(3, 6);
            label2.BackColor = Color.Transparent;

            this.pnlSearch.Controls.Add(this.BtnClear);
            pnlSearch.Controls.Add(this.searchText);

            // 
            // pnlSearch
            // 
            this.pnlSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSearch.Location = new System.Drawing.Point(0, 0);
            this.pnlSearch.Name = "pnlSearch";
            this.pnlSearch.Padding = new System.Windows.Forms.Padding(1);
            this.pnlSearch.Size = new System.Drawing.Size(268, 24);
            // 
            // BtnClear
            // 
            this.BtnClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            // Right-anchored inside the 268-wide search panel so the 16-pixel clear button stays
            // at its right edge.
            this.BtnClear.Location = new System.Drawing.Point(250, 4);
            this.BtnClear.Name = "BtnClear";
            this.BtnClear.Size = new System.Drawing.Size(16, 16);
            this.BtnClear.TabStop = false;
            // 
            // searchText
            // 
            this.searchText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.searchText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.searchText.Location = new System.Drawing.Point(4, 6);
            this.searchText.Name = "searchText";
            this.searchText.Size = new System.Drawing.Size(241, 14);


            if (TopPanel.Visible)
            {

                TopPanel.Dock = DockStyle.None;
                TopPanel.Location = new Point(3,18);
                TopPanel.Size = new Size(panel1.Width, 23);

                this.lblDocName.Visible = true;
                this.lblDocName.Location = new System.Drawing.Point(10, 3);
                this.txtDocName.Visible = true;
                this.txtDocName.Location = new System.Drawing.Point(this.lblDocName.Width + this.lblDocName.Location.X, 0);
                // The name box fills the rest of the left column width after its label.
                this.txtDocName.Width = pnlLeftTop.Width - this.lblDocName.Width;

                panel1.Height = panel1.Height - TopPanel.Height - 4;
            }

            ReserveEvent();
        }

        /// <summary>
        /// 搜索框设置提示文本并挂接事件
        /// </summary>
        private void ReserveEvent()
        {
            //增加文本获得焦点 和 失去焦点的对应化清理
            searchText.Text = "用户名称或用户编码";
            // The text just assigned becomes the placeholder that the focus handlers compare with
            // and restore.
            EmptyBoxText = searchText.Text;
            searchText.ForeColor = emptyBoxTextForeColor;
            searchText.GotFocus += new EventHandler(searchText_GotFocus);
            searchText.LostFocus += new EventHandler(searchText_LostFocus);
            searchText.KeyDown += new KeyEventHandler(searchText_KeyDown);
            searchText.TextChanged += new EventHandler(searchText_TextChanged);
            this.BtnClear.Image = UFIDA.U8.ECE.UTU.Client.UI.Controls.Theme.SetBackImage("BtnClear.png");
            this.BtnClear.Click += new EventHandler(this.BtnClear_Click);
            this.BtnClear.Visible = false;

            this.pnlSearch.Paint += new PaintEventHandler(panel_Paint); 

        }

        /// <summary>
        /// Clearing the box hides the clear button through TextChanged; then the saved roots come
        /// back with the current selection re-checked.
        /// </summary>
        private void BtnClear_Click(object sender, EventArgs e)
        {
            this.searchText.Text = string.Empty;

            this.btnBack_Click(null, null);
        }

        /// <summary>
        ///键盘
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void searchText_KeyDown(object sender, KeyEventArgs e)
        {
            // The hidden designer search item holds the query that btnFind_Click reads, so the
            // visible box's text is copied into it first.
            if (e.KeyCode == Keys.Enter)
            {
                txtSearch.Text = searchText.Text;
                btnFind_Click(null, null);
            }
        }

        /// <summary>
        /// 手动设置按钮 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void searchText_TextChanged(object sender, EventArgs e)
        {
            // The clear button appears only for typed text; while the placeholder is shown
            // currentColor equals the grey colour and it stays hidden.
            if (!string.IsNullOrEmpty(this.searchText.Text) && currentColor != this.emptyBoxTextForeColor)
            {
                this.BtnClear.Visible = true;
            }
            else
            {
                this.BtnClear.Visible = false;
            }
        }


        /// <summary>
        /// 获得焦点置空处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void searchText_GotFocus(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(EmptyBoxText))
            {
                return;
            }
            // Only a box still showing the placeholder is emptied; text the user typed is kept
            // when focus comes back.
            if (currentColor == emptyBoxTextForeColor)
            {
                searchText.Text = string.Empty;
                searchText.ForeColor = normalColor;
                currentColor = normalColor;
            }
        }

        /// <summary>
        /// 失去焦点处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void searchText_LostFocus(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(EmptyBoxText))
            {
                return;
            }

            // An empty box gets the grey placeholder back and is marked as showing it again.
            if (string.IsNullOrEmpty(searchText.Text))
            {
                searchText.Text = EmptyBoxText;
                searchText.ForeColor = emptyBoxTextForeColor;
                currentColor = emptyBoxTextForeColor;

                this.BtnClear.Visible = false;
            }

        }
        #endregion

        private void btnMsgRecord_Click(object sender, EventArgs e)
        {
            OnShowMsgsRecord(this, e);
        }

        /// <summary>
        /// GetNodeByMousePosition can give null when the double-click is not on a node; RemoveNode
        /// then does nothing.
        /// </summary>
        private void treeView1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            RemoveNode(contactTree1.treeView1.GetNodeByMousePosition());
        }

        private void treeView1_ContactClick(object sender, ContactClickEventArgs e)
        {
        }

        /// <summary>
        /// 如果不是创建会话页面而是讨论组，那当前选中的用户可移除，鼠标单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeView1_MouseClick(object sender, MouseEventArgs e)
        {
            // The remove button stays disabled when nothing is selected, since IsAllInitialNode is
            // true for an empty selection, or when every selected node is an initial person and
            // CreateGroupRequired is false.
            if (!CreateGroupRequired && IsAllInitialNode())
            {
                btnRemove.Enabled = false;
                btnRemove.Image = Theme.SetBackImage("BtnSideSelect.png"); ;
            }
            else
            {
                btnRemove.Enabled = true;
                btnRemove.Image = Theme.SetBackImage("img_Remove.png"); ;
            }
        }

        /// <summary>
        /// 取消右侧选中项事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void contactTree1_AfterCheck(object sender, NodeEventArgs e)
        {
            // Unchecking a right-tree box removes that person (unless locked); any other state
            // only refreshes whether OK can be pressed, which needs more than one node on the
            // right.
            if (e.TreeNode.CheckedState == CheckState.Unchecked)
            {
                RemoveNode((e.TreeNode as UTUTreeNode));
            }
            else
            {
                btnSure.Enabled = contactTree1.treeView1.Nodes.Count > 1;
            }
        }

        /// <summary>
        /// 改变父节点的选中状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeView1_BeforeCheck(object sender, BeforeCheckEventArgs e)
        {
            // Acts only on the node that is both selected and under the mouse, meaning a user
            // click, not a programmatic change; a partly checked department or group then becomes
            // fully checked instead of moving on to another state.
            if (((UTUTree)sender).SelectedNode == e.TreeNode)
            {
                if ((e.TreeNode is DeptNode) || (e.TreeNode is GroupNode))
                {
                    if (!deleteByKeyBord && orgTree1.treeView1.GetNodeByMousePosition() == e.TreeNode)
                    {
                        if (e.TreeNode.CheckedState == CheckState.Indeterminate)
                        {
                            e.NewValue = CheckState.Checked;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Re-entry guard: setting CheckedState inside the handler raises AfterCheck again, and
        /// while this is false those nested events do nothing.
        /// </summary>
        private bool _isTriggerCheckedEvent = true;

        /// <summary>
        /// 树节点选中状态改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void treeView1_AfterCheck(object sender, NodeEventArgs e)
        {
            // Pushes the new state down to the children, recalculates the ancestors, adds the
            // checked people to the right, then puts back the partial state of branches that still
            // hold locked people.
            if (_isTriggerCheckedEvent)
            {
                _isTriggerCheckedEvent = false;
                SetAllChildNodeCheckState((UTUTreeNode)e.TreeNode);
                ChangeParentCheckState((UTUTreeNode)e.TreeNode);

                if (e.TreeNode.CheckedState == CheckState.Checked)
                {
                    // Adds every checked person in the left tree, not just this node, and then
                    // clears the left selection.
                    btnAdd_Click(sender, e);
                }
                SetEnableListParentState((UTUTreeNode)e.TreeNode);
                _isTriggerCheckedEvent = true;
            }
        }

        /// <summary>
        /// 将不能选中的父节点状态置状态为未选中
        /// </summary>
        /// <param name="rootNode"></param>
        private void SetEnableListParentState(UTUTreeNode rootNode)
        {
            // Only an unchecked node is re-examined. Example: a department holds A (an initial
            // person) and B; unchecking it unchecks B but leaves A checked, and SetParentState
            // then recomputes the department as Indeterminate instead of Unchecked.
            _isTriggerCheckedEvent = false;
            if (rootNode.CheckedState != CheckState.Unchecked)
            {
                return;
            }
            SetParentState(rootNode);
            _isTriggerCheckedEvent = true;
        }

        /// <summary>
        /// Walks every department and group below the node and, for each person who is in the
        /// initial list, recomputes the parents from that person upward; it expects PersonList to
        /// have been assigned.
        /// </summary>
        private void SetParentState(UTUTreeNode rootNode)
        {
            foreach (UTUTreeNode node in rootNode.Nodes)
            {
                if (node is PersonNode)
                {
                    if (_personList.Any<PersonInfo>(personInfo => personInfo.UserId == (node as PersonNode).Person.UserId))
                    {
                        ChangeParentCheckState(node as UTUTreeNode);
                    }
                }

                if ((node is DeptNode) || (node is GroupNode))
                {
                    SetParentState(node as UTUTreeNode);
                }
            }
        }

        #region 绘制

        private void panel_Paint(object sender, PaintEventArgs e)
        {

            // Draws a one-pixel solid border on all four sides of whichever panel raised the
            // event.
            ControlPaint.DrawBorder(e.Graphics, ((Panel)sender).ClientRectangle,
                                _borderColor, 1, ButtonBorderStyle.Solid,
                                _borderColor, 1, ButtonBorderStyle.Solid,
                                _borderColor, 1, ButtonBorderStyle.Solid,
                                _borderColor, 1, ButtonBorderStyle.Solid);
        }
        #endregion

        private void btnSure_Click(object sender, EventArgs e)
        {
            // A named discussion cannot be confirmed without a name; the dialog stays open.
            if (this._isNormalDiscuss && string.IsNullOrEmpty(this.txtDocName.Text))
            {
                MessageBox.Show(TextResource.EnterNameForDiscussion, TextResource.Tips, MessageBoxButtons.OK);
                return;
            }
            AddContactPersonEventArgs args = new AddContactPersonEventArgs();

            // With an empty right tree the list is left alone and ConfirmContacts is not raised,
            // yet the dialog still closes with OK.
            if (contactTree1.treeView1.Nodes != null && contactTree1.treeView1.Nodes.Count > 0)
            {
                _personList.Clear();
                // Every right-tree node is cast to PersonNode, and its Tag is taken as the
                // person's info.
                foreach (PersonNode node in contactTree1.treeView1.Nodes)
                {
                    args.Contacts.Add((PersonInfo)node.Tag);
                    _personList.Add((PersonInfo)node.Tag);
                }

                args.DocText = this.txtDocName.Text;
                this.DocText = this.txtDocName.Text;
                OnConfirmContacts(contactTree1.treeView1, args);
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Collects every checked person in the left tree, adds them to the right and marks their
        /// right-tree nodes checked; the node is looked up by the key that Utlis.ConvertUserID
        /// gives for the user id.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            List<PersonInfo> persons = new List<PersonInfo>();
            GetSelectedNodes(persons);
            if (persons.Count > 0)
            {
                contactTree1.AddPersons(persons, Engine);
                foreach (PersonInfo person in persons)
                {
                    UltraTreeNode node = contactTree1.treeView1.GetNodeByKey(Utlis.ConvertUserID(person.UserId));
                    node.CheckedState = CheckState.Checked;
                }
            }
            this.orgTree1.treeView1.SelectedNodes.Clear();
        }


        /// <summary>
        /// 同时删除主树的对应节点，同时更新主树的对应节点CHECK
        /// </summary>
        /// <param name="node">要删除的右侧树节点</param>
        private void RemoveNode(UTUTreeNode node)
        {
            // Locked nodes (initial people without CreateGroupRequired) and the current user,
            // matched case-insensitively, stay; otherwise the node is removed and every copy of
            // the person in the left tree is unchecked. The OK button state is refreshed either
            // way for a non-null node.
            List<string> userCode = new List<string>();

            if (node != null)
            {
                if (this.CreateGroupRequired || !IsInitialNode(node))
                {
                    if (!node.Key.Equals(Engine.CurrentUserID, System.StringComparison.OrdinalIgnoreCase))
                    {
                        var personNode = (PersonNode)node;
                        userCode.Add(personNode.Person.UserId);
                        node.Remove();
                        SetSearchNodeCheckState(userCode, CheckState.Unchecked);
                    }
                }
               btnSure.Enabled = contactTree1.treeView1.Nodes.Count > 1;
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            // Removable nodes are gathered first and removed after the loop, so nodes are not
            // taken out of the tree while its selection is still being enumerated.
            List<UTUTreeNode> nodes = new List<UTUTreeNode>();
            List<string> userCode = new List<string>();

            if (contactTree1.treeView1.Nodes != null)
            {
                foreach (UTUTreeNode node in contactTree1.treeView1.SelectedNodes)
                {
                    if (CreateGroupRequired || !IsInitialNode(node))
                    {
                        if (node.Key.Equals(Engine.CurrentUserID, System.StringComparison.OrdinalIgnoreCase))
                        {
                            continue;
                        }
                        nodes.Add(node);
                    }
                }

                foreach (UTUTreeNode node in nodes)
                {
                    PersonNode personNode = (PersonNode)node;
                    userCode.Add(personNode.Person.UserId);
                    node.Remove();
                }
            }

            SetSearchNodeCheckState(userCode, CheckState.Unchecked);
        }

        /// <summary>
        /// An empty query does nothing. Otherwise the left tree is cleared (its roots stay in
        /// _roots) and the hits are shown under one made-up department whose code is a new GUID, so
        /// it cannot collide with a real department; then the people already on the right are
        /// re-checked.
        /// </summary>
        private void btnFind_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtSearch.Text))
            {
                return;
            }

            orgTree1.treeView1.Nodes.Clear();
            List<PersonInfo> searchResult = Engine.UserManager.GetSearchPeopleResult(txtSearch.Text);
            if (searchResult != null && searchResult.Count > 0)
            {
                List<DeptInfo> infos = new List<DeptInfo>();
                DeptInfo searchDept = new DeptInfo();
                searchDept.Persons = searchResult;
                searchDept.Dept = new DepartmentInfo();
                searchDept.Dept.Code = Guid.NewGuid().ToString();
                searchDept.Dept.Name = "查询结果";
                infos.Add(searchDept);
                orgTree1.InitNodes(Engine, infos);
                if (orgTree1.treeView1.Nodes != null && orgTree1.treeView1.Nodes.Count > 0)
                {
                    orgTree1.treeView1.Nodes[0].Expanded = true;
                }
            }
            SetInitPersonNodeCheckState(GetHasSelectedPersonInfos());
        }

        /// <summary>
        /// 右侧树选中节点维度记忆状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBack_Click(object sender, EventArgs e)
        {
            // The right-tree people are read before the left tree changes, so the restored roots
            // can be re-checked from them; each root is collapsed and set to unchecked first.
            List<PersonInfo> personInfos = GetHasSelectedPersonInfos();
            orgTree1.treeView1.Nodes.Clear();
            foreach (UTUTreeNode node in _roots)
            {
                node.Expanded = false;
                orgTree1.treeView1.Nodes.Add(node);
                node.CheckedState = CheckState.Unchecked;
            }
            SetInitPersonNodeCheckState(personInfos);
        }
        /// <summary>
        /// Clearing the query, including when an empty box is copied in before a search, brings the
        /// full tree back.
        /// </summary>
        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtSearch.Text))
            {
                btnBack_Click(null, null);
            }
        }

        /// <summary>
        /// The close button of the designer search item restores nodes through the org tree itself
        /// instead of the saved roots.
        /// </summary>
        private void searchItem1_CloseButtonClick(object sender, EventArgs e)
        {
            orgTree1.RecoverNodes();
        }

        private void searchItem1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                btnFind_Click(null, null);
            }
        }

        #region 委托、事件
        /// <summary>
        /// Raised by btnSure_Click with the right tree as sender and the chosen people plus the
        /// name in the arguments.
        /// </summary>
        public event EventHandler<AddContactPersonEventArgs> ConfirmContacts;

        private void OnConfirmContacts(object sender, AddContactPersonEventArgs e)
        {
            {
                if (ConfirmContacts != null)
                {
                    ConfirmContacts(sender, e);
                }
                else
                {
                    // When nobody has subscribed, an empty handler is attached and then invoked;
                    // it stays attached for later confirmations.
                    ConfirmContacts += delegate { };
                    ConfirmContacts(sender, e);
                }
            }
        }

        /// <summary>
        ///  查看历史记录窗口
        /// </summary>
        public event EventHandler<EventArgs> ShowMsgsRecord;

        public void OnShowMsgsRecord(object sender, EventArgs e)
        {
            if (ShowMsgsRecord != null)
            {
                ShowMsgsRecord(sender, e);
            }
        }
        #endregion
        /// <summary>
        /// Enter is taken over anywhere in the dialog: it runs a search with the visible search
        /// box's text and is reported as handled, so it does not go on to the base dialog handling.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Enter)
            {
                txtSearch.Text = searchText.Text;
                btnFind_Click(null, null);
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        private void CreateBtnMsgRecord()
        {
            // The history button exists only for a document chat that is not a named discussion,
            // placed at the left edge level with the Cancel button.
            if (!_isNormalDiscuss && _isCreateDocChatForm)
            {
                System.Windows.Forms.Button btnMsgRecord = new System.Windows.Forms.Button();
                btnMsgRecord.Width = 100;
                btnMsgRecord.Text = "查看历史记录";
                btnMsgRecord.Click += new EventHandler(btnMsgRecord_Click);
                btnMsgRecord.Location = new Point(10, btnCancel.Location.Y);
                panel2.Controls.Add(btnMsgRecord);
                this.SetControlStyle(panel2);
            }
        }

        #region
        /// <summary>
        /// Adds one node per contact group. A person already present in the left tree gets a new
        /// key of the form key@guid, and the tree is told about the pairing, so no two nodes share
        /// a key; GetPersonNodebyIds still matches such keys by their user id prefix.
        /// </summary>
        private void LoadGroups()
        {
            ContactGroup group = new ContactGroup();
            List<ContactGroupInfo> infos = group.GetGroups();
            foreach (ContactGroupInfo info in infos)
            {
                GroupNode node = new GroupNode(info);
                node.Refresh(Engine);
                node.Expanded = false;
                if (node.Nodes != null && node.Nodes.Count > 0)
                {
                    foreach (UltraTreeNode tempNode in node.Nodes)
                    {
                        if (tempNode is PersonNode)
                        {
                            if (orgTree1.treeView1.GetNodeByKey(tempNode.Key) != null)
                            {
                                string newGuid = System.Guid.NewGuid().ToString();
                                orgTree1.treeView1.AddPersonCodeEx(tempNode.Key, (tempNode.Key + "@" + newGuid));
                                tempNode.Key = tempNode.Key + "@" + newGuid;
                            }
                        }
                    }
                }
                orgTree1.treeView1.Nodes.Add(node);
            }
        }

        /// <summary>
        /// 是否全部是初始节点
        /// </summary>
        /// <returns>是否全是初始节点</returns>
        private bool IsAllInitialNode()
        {
            // Returns true for an empty selection as well.
            if (contactTree1.treeView1.SelectedNodes != null)
            {
                foreach (UTUTreeNode node in contactTree1.treeView1.SelectedNodes)
                {
                    if (!this.IsInitialNode(node))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 是否是初始节点
        /// </summary>
        /// <param name="node"></param>
        /// <returns>是否是初始节点</returns>
        private bool IsInitialNode(UTUTreeNode node)
        {
            // A null node or a null initial list counts as not initial; matching is by UserId of
            // the PersonInfo held in the node's Tag.
            if (node != null && _personList != null)
            {
                PersonInfo info = (PersonInfo)node.Tag;
                foreach (var person in _personList)
                {
                    if (person.UserId == info.UserId)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// GP6AB 公共讨论组权限判断
        /// </summary>
        /// <param name="list"></param>
        private void GetPublicGroup(FormCollection list)
        {
            // Only the first open form implementing IMainForm is used. For a user whose Additional
            // data contains the ExternalUsers role the loop stops at once, so the organisation
            // branches are not loaded.
            foreach (Form form in list)
            {
                #region GP7ADD外部用户需求 外部用户无权查看公共讨论组
                if (UTUContext.Current.User.Additional != null && UTUContext.Current.User.Additional.Contains("UTURole=ExternalUsers"))
                {
                    break;
                }
                #endregion

                if (form is IMainForm)
                {
                    List<DeptInfo> infos = new List<DeptInfo>();
                    object orgNodes = ((IMainForm)form).OrgNodes;
                    if (null != orgNodes)
                    {
                        infos.AddRange((List<DeptInfo>)orgNodes);
                    }

                    //加入单据相关人员
                    if (!this._isNormalDiscuss && this.DocPersons != null && this.DocPersons.Count > 0)
                    {
                        var docDeptInfo = new DeptInfo();
                        docDeptInfo.Persons = new List<PersonInfo>();
                        docDeptInfo.Dept = new DepartmentInfo();
                        docDeptInfo.Dept.Code = Guid.NewGuid().ToString();
                        docDeptInfo.Dept.Name = "单据相关人员";
                        docDeptInfo.Persons = this.DocPersons;
                        infos.Insert(0, docDeptInfo);
                    }

                    orgTree1.InitNodes(Engine, infos);
                    break;
                }
            }
        }


        /// <summary>
        /// 初始化传递进来的人员节点的选中状态
        /// </summary>
        /// <param name="personInfos"></param>
        private void SetInitPersonNodeCheckState(ICollection<PersonInfo> personInfos)
        {
            // Converts the people to their user ids and checks those people everywhere in the left
            // tree; null or empty input does nothing.
            if (personInfos != null && personInfos.Count > 0)
            {
                List<string> initCodes = new List<string>();
                foreach (PersonInfo info in personInfos)
                {
                    initCodes.Add(info.UserId);
                }
                SetSearchNodeCheckState(initCodes, CheckState.Checked);
            }
        }

        /// <summary>
        /// isInit is true until the first SetSearchNodeCheckState call; enableList then holds the
        /// locked people from the right tree and is never cleared afterwards.
        /// </summary>
        bool isInit = true;
        List<PersonInfo> enableList = new List<PersonInfo>();

        /// <summary>
        /// 设置左侧树中指定人员节点的选中状态
        /// </summary>
        /// <param name="codes"></param>
        /// <param name="state"></param>
        private void SetSearchNodeCheckState(List<string> codes, CheckState state)
        {
            // The first call also locks the right tree: initial people (when CreateGroupRequired
            // is false) and the current user are checked, disabled and added to enableList. After
            // that, every call walks each left root for the given codes.
            if (isInit) // 防止搜索时右侧变化
            {
                isInit = false;
                foreach (UTUTreeNode node in contactTree1.treeView1.Nodes)
                {
                    if ((!this.CreateGroupRequired && this.IsInitialNode(node)) ||
                        node.Key.Equals(Engine.CurrentUserID, StringComparison.OrdinalIgnoreCase))
                    {
                        enableList.Add(node.Tag as PersonInfo);
                        node.CheckedState = CheckState.Checked;
                        node.Enabled = false;
                    }
                }
            }
            foreach (UTUTreeNode node in orgTree1.treeView1.Nodes)
            {
                GetPersonNodebyIds(node, codes, state);
            }
        }

        /// <summary>
        /// Recurses through departments and groups; a person matches a code when the code equals
        /// their UserId or begins with UserId followed by "@". Locked people are forced back to
        /// checked and disabled, so they cannot be unchecked from the left.
        /// </summary>
        private void GetPersonNodebyIds(UTUTreeNode node, ICollection<string> initPersonCodes, CheckState state)
        {
            if (node.Nodes != null && node.Nodes.Count > 0)
            {
                foreach (UltraTreeNode ultraNode in node.Nodes)
                {
                    if (ultraNode is PersonNode)
                    {
                        foreach (string s in initPersonCodes)
                        {
                            // An exact match, or a code such as "id@guid" (the key LoadGroups
                            // gives a duplicate person) still matches the plain UserId. The same
                            // person is updated under every department and group where they
                            // appear.
                            if (s == (ultraNode as PersonNode).Person.UserId || s.StartsWith((ultraNode as PersonNode).Person.UserId + "@"))
                            {
                                ultraNode.CheckedState = state;
                                // Parents of the other copies of the person are recalculated here;
                                // the copy that started the change is skipped because
                                // treeView1_AfterCheck recalculates its parents itself.
                                if (!string.IsNullOrEmpty(currentKey) && currentKey != ultraNode.Key)
                                {
                                    ChangeParentCheckState(ultraNode as UTUTreeNode);
                                }
                                if (enableList.Count > 0)// 默认不选中则无法选中右侧节点
                                {
                                    foreach (PersonInfo info in enableList)
                                    {
                                        if (info.UserId.Equals((ultraNode as PersonNode).Person.UserId))
                                        {
                                            ultraNode.CheckedState = CheckState.Checked;
                                            ultraNode.Enabled = false;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        GetPersonNodebyIds((UTUTreeNode)ultraNode, initPersonCodes, state);
                    }
                }
            }
        }

        /// <summary>
        /// Derives the parent's state from its direct children and repeats up to the root. Example:
        /// children Checked and Unchecked give Indeterminate; all Checked gives Checked; any
        /// Indeterminate child stops the scan and gives Indeterminate.
        /// </summary>
        private void ChangeParentCheckState(UTUTreeNode node)
        {
            CheckState state = CheckState.Indeterminate;
            bool isTotalyCheck = true;
            bool isUnCheck = true;
            if (node.Parent == null)
            {
                return;
            }
            foreach (UTUTreeNode childNode in node.Parent.Nodes)
            {
                if (childNode.CheckedState == CheckState.Indeterminate)
                {
                    state = CheckState.Indeterminate;
                    isTotalyCheck = false;
                    isUnCheck = false;
                    break;
                }
                if (childNode.CheckedState == CheckState.Checked)
                {
                    isUnCheck = false;
                }
                if (childNode.CheckedState == CheckState.Unchecked)
                {
                    isTotalyCheck = false;
                }
            }
            if (isTotalyCheck)
            {
                state = CheckState.Checked;
            }
            else if (isUnCheck)
            {
                state = CheckState.Unchecked;
            }
            else
            {
                state = CheckState.Indeterminate;
            }
            node.Parent.CheckedState = state;
            ChangeParentCheckState(node.Parent as UTUTreeNode);
        }

        /// <summary>
        /// For a person: locked people are left alone; checked or partly checked becomes Checked
        /// and is added on the right, unchecked removes matching right-tree nodes; then every copy
        /// of the person in the left tree gets the same state. For a branch, a definite state is
        /// copied to each child except locked people and the walk recurses; a partial state stops
        /// it.
        /// </summary>
        private void SetAllChildNodeCheckState(UTUTreeNode rootNode)
        {

            if (rootNode is PersonNode)
            {
                if (enableList.Count > 0)
                {
                    if (enableList.Any<PersonInfo>(person => person.UserId.Equals((rootNode as PersonNode).Person.UserId)))
                    {
                        return;
                    }
                }

                if (rootNode.CheckedState != CheckState.Unchecked)
                {
                    rootNode.CheckedState = CheckState.Checked;
                    contactTree1.AddPersons(new List<PersonInfo>() { (rootNode as PersonNode).Person }, Engine);
                }
                else
                {
                    foreach (UTUTreeNode node in contactTree1.treeView1.Nodes)
                    {
                        if (node is PersonNode && (node as PersonNode).Person.UserId == (rootNode as PersonNode).Person.UserId)
                        {
                            RemoveNode(node);
                        }
                    }
                }
                // currentKey is set only for the duration of the spread, so the copy that started
                // it is not recalculated twice.
                currentKey = rootNode.Key;
                SetSearchNodeCheckState(new List<string>() { rootNode.Key }, rootNode.CheckedState);
                currentKey = string.Empty;
            }
            if (rootNode.Nodes == null || rootNode.Nodes.Count == 0)
            {
                return;
            }
            if (rootNode.CheckedState == CheckState.Indeterminate)
            {
                return;
            }
            foreach (UTUTreeNode node in rootNode.Nodes)
            {
                if (node is PersonNode)
                {
                    if (enableList.Count > 0)
                    {
                        if (enableList.Any<PersonInfo>(person => person.UserId.Equals((node as PersonNode).Person.UserId)))
                        {
                            continue;
                        }
                    }
                }

                node.CheckedState = rootNode.CheckedState;
                SetAllChildNodeCheckState(node);
            }
        }

        /// <summary>
        /// Follows Parent links until a node without a parent and returns that node; a root returns
        /// itself.
        /// </summary>
        private UTUTreeNode GetRootNode(UTUTreeNode node)
        {
            if (node.Parent != null)
            {
                return GetRootNode(node.Parent as UTUTreeNode);
            }
            return node;
        }

        /// <summary>
        /// 对人员属性添加多选
        /// </summary>
        /// <param name="rootNode"></param>
        private void SetCheckStyleToPersonNode(UTUTreeNode rootNode)
        {
            foreach (UTUTreeNode node in rootNode.Nodes)
            {
                if (node.Nodes != null && node.Nodes.Count > 0)
                {
                    SetCheckStyleToPersonNode(node);
                }

                if (node is PersonNode)
                {
                    node.Override.NodeStyle = NodeStyle.Standard;
                }
            }

        }
        #endregion
        /// <summary>
        /// The list from GetCheckedNodes holds only checked people, so persons gets one entry per
        /// checked PersonNode; a person checked under two branches is added twice.
        /// </summary>
        private void GetSelectedNodes(ICollection<PersonInfo> persons)
        {
            List<UTUTreeNode> treeNodes = GetCheckedNodes();
            if (treeNodes != null && treeNodes.Count > 0)
            {
                foreach (UTUTreeNode node in treeNodes)
                {
                    if (node is PersonNode)
                    {
                        persons.Add((PersonInfo)node.Tag);
                    }
                    if ((node is GroupNode) || (node is DeptNode))
                    {
                        foreach (UltraTreeNode tempNode in node.Nodes)
                        {
                            if (tempNode is PersonNode)
                            {
                                persons.Add((PersonInfo)tempNode.Tag);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 获取已经被选择的人员信息
        /// </summary>
        /// <returns></returns>
        private List<PersonInfo> GetHasSelectedPersonInfos()
        {
            // Reads the right tree's people from their Tag values, in tree order.
            List<PersonInfo> infos = new List<PersonInfo>();
            foreach (UltraTreeNode node in contactTree1.treeView1.Nodes)
            {
                if (node is PersonNode)
                {
                    infos.Add((PersonInfo)node.Tag);
                }
            }

            return infos;
        }

        /// <summary>
        /// Only descendants of the roots are examined; a PersonNode at the top level would not be
        /// collected.
        /// </summary>
        private List<UTUTreeNode> GetCheckedNodes()
        {
            List<UTUTreeNode> nodes = new List<UTUTreeNode>();
            foreach (UTUTreeNode node in orgTree1.treeView1.Nodes)
            {
                nodes.AddRange(GetChildCheckNodes(node));
            }
            return nodes;
        }

        /// <summary>
        /// Recursion goes into every child, person or not, and collects each checked PersonNode at
        /// any depth.
        /// </summary>
        private IEnumerable<UTUTreeNode> GetChildCheckNodes(UTUTreeNode node)
        {
            List<UTUTreeNode> nodes = new List<UTUTreeNode>();
            foreach (UTUTreeNode childNode in node.Nodes)
            {
                if (childNode is PersonNode)
                {
                    if (childNode.CheckedState == CheckState.Checked)
                    {
                        nodes.Add(childNode);
                    }
                }
                nodes.AddRange(GetChildCheckNodes(childNode));
            }

            return nodes;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container, which owns the tooltip and the toolbar,
            // before the base form is disposed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChooseUser));
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnAdd = new System.Windows.Forms.PictureBox();
            this.btnRemove = new System.Windows.Forms.PictureBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.contactTree1 = new UFIDA.U8.ECE.UTU.Client.UI.Controls.Tree.ContactTree();
            this.panel3 = new System.Windows.Forms.Panel();
            this.orgTree1 = new UFIDA.U8.ECE.UTU.Client.UI.Controls.Tree.OrgTree();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSure = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.TopPanel = new System.Windows.Forms.Panel();
            this.utuToolStrip1 = new UFIDA.U8.ECE.UTU.Common.UIControls.Tool.UTUToolStrip(this.components);
            this.txtSearch = new UFIDA.U8.ECE.UTU.Client.UI.Controls.Controls.SearchItem();
            this.lblDocName = new System.Windows.Forms.Label();
            this.txtDocName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRemove)).BeginInit();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.TopPanel.SuspendLayout();
            this.utuToolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnAdd);
            this.panel1.Controls.Add(this.btnRemove);
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Controls.Add(this.panel3);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.TabStop = false;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnRemove
            // 
            resources.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.TabStop = false;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.contactTree1);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.panel4.Name = "panel4";
            // 
            // contactTree1
            // 
            resources.ApplyResources(this.contactTree1, "contactTree1");
            this.contactTree1.Engine = null;
            this.contactTree1.Name = "contactTree1";
            this.contactTree1.UserRoles = ((System.Collections.Generic.Dictionary<string, string>)(resources.GetObject("contactTree1.UserRoles")));
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.orgTree1);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // orgTree1
            // 
            resources.ApplyResources(this.orgTree1, "orgTree1");
            this.orgTree1.Name = "orgTree1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Controls.Add(this.btnSure);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSure
            // 
            resources.ApplyResources(this.btnSure, "btnSure");
            this.btnSure.Name = "btnSure";
            this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
            // 
            // TopPanel
            // 
            this.TopPanel.Controls.Add(this.utuToolStrip1);
            this.TopPanel.Controls.Add(this.lblDocName);
            this.TopPanel.Controls.Add(this.label2);
            this.TopPanel.Controls.Add(this.label1);
            this.TopPanel.Controls.Add(this.txtDocName);
            this.TopPanel.Controls.Add(this.label3);
            resources.ApplyResources(this.TopPanel, "TopPanel");
            this.TopPanel.Name = "TopPanel";
            // 
            // utuToolStrip1
            // 
            resources.ApplyResources(this.utuToolStrip1, "utuToolStrip1");
            this.utuToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.txtSearch});
            this.utuToolStrip1.Name = "utuToolStrip1";
            // 
            // txtSearch
            // 
            this.txtSearch.BackColor = System.Drawing.Color.Transparent;
            this.txtSearch.EmptyText = null;
            this.txtSearch.Margin = new System.Windows.Forms.Padding(0);
            this.txtSearch.Name = "txtSearch";
            resources.ApplyResources(this.txtSearch, "txtSearch");
            this.txtSearch.SearchButtonClick += new System.EventHandler<System.EventArgs>(this.btnFind_Click);
            this.txtSearch.CloseButtonClick += new System.EventHandler<System.EventArgs>(this.searchItem1_CloseButtonClick);
            this.txtSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchItem1_KeyDown);
            this.txtSearch.TextChanged += new System.EventHandler(this.txtSearch_TextChanged);
            // 
            // lblDocName
            // 
            resources.ApplyResources(this.lblDocName, "lblDocName");
            this.lblDocName.Name = "lblDocName";
            // 
            // txtDocName
            // 
            resources.ApplyResources(this.txtDocName, "txtDocName");
            this.txtDocName.Name = "txtDocName";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // ChooseUser
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.TopPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChooseUser";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.ChooseUser_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRemove)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            this.TopPanel.PerformLayout();
            this.utuToolStrip1.ResumeLayout(false);
            this.utuToolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The right-hand list of chosen people; its nodes are the source for btnSure_Click and
        /// GetHasSelectedPersonInfos.
        /// </summary>
        private UFIDA.U8.ECE.UTU.Client.UI.Controls.Tree.ContactTree contactTree1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnSure;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel3;
        /// <summary>
        /// The left-hand tree of departments, groups and people whose checkboxes drive additions to
        /// contactTree1.
        /// </summary>
        private UFIDA.U8.ECE.UTU.Client.UI.Controls.Tree.OrgTree orgTree1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox btnAdd;
        private System.Windows.Forms.PictureBox btnRemove;
        private System.Windows.Forms.ToolTip toolTip1;
        /// <summary>
        /// Holds the hidden toolbar and the discussion name box; SetNewStyle shows it only when
        /// _isNormalDiscuss is true.
        /// </summary>
        private System.Windows.Forms.Panel TopPanel;
        private System.Windows.Forms.TextBox txtDocName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblDocName;
        private UFIDA.U8.ECE.UTU.Common.UIControls.Tool.UTUToolStrip utuToolStrip1;
        /// <summary>
        /// Lives in the hidden toolbar; the visible search box copies its text here before a
        /// search, and btnFind_Click reads the query from it.
        /// </summary>
        private UFIDA.U8.ECE.UTU.Client.UI.Controls.Controls.SearchItem txtSearch;

        #endregion
    }
}
