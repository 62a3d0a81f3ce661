/*
 * A two-pane picker control: the left tree, built by a LeftTreeStrategy, lists candidates, and the
 * right tree, built by a RightTreeStrategy, holds the chosen items whose Tags make up Result.
 * Checking a left leaf copies it into the right tree, and unchecking on either side takes it back
 * out. Keys grouped in SameKeyDictionary are kept checked or unchecked together. The trees exist
 * only after Load or RefreshControl has run InitTrees. The flags isInitial, leftNodeChange and
 * rightNodeChanged stop each tree handler from reacting to check changes the control makes itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using UFIDA.U8.ECE.UTU.Common.Contracts.UserManager;
using UFIDA.U8.ECE.UTU.Common.UIControls.Tree;
using UFIDA.U8.ECE.UTU.Common.UIControls.Tree.Strategy;
using UFIDA.U8.ECE.UTU.Client.UI.Controls;

namespace UFIDA.U8.ECE.UTU.Common.UIControls.Choose
{
    public class ChooseControl : UserControl
    {
        #region Fields

        /// <summary>
        /// Replaced by every InitTrees call, so a reference held by a caller can go stale after
        /// RefreshControl.
        /// </summary>
        public UTUCommonTree leftTree;
        UTUCommonTree rightTree;
        LeftTreeStrategy leftTreeStrategy;
        RightTreeStrategy rightTreeStrategy;
        /// <summary>
        /// Collects the Tags of right-tree nodes that InitNodes locks because old results may not
        /// be edited.
        /// </summary>
        List<object> oldResult = new List<object>();

        /// <summary>
        /// True while InitNodes or Search set checks from code; the left handler then returns
        /// early, and the right handler copies Enabled onto matching left nodes.
        /// </summary>
        bool isInitial;
        /// <summary>
        /// Set while the left handler runs, so checks it pushes onto related left nodes do not run
        /// the handler again.
        /// </summary>
        bool leftNodeChange;
        /// <summary>
        /// Same guard for the right handler.
        /// </summary>
        bool rightNodeChanged;

        #endregion
        #region Events

        public event EventHandler<SearchKeywordEventArgs> SearchBegin;

        protected virtual void OnSearchBegin(object sender, SearchKeywordEventArgs e)
        {
            if (SearchBegin != null)
                SearchBegin(sender, e);
        }

        /// <summary>
        /// Raised at the end of rightTree_LeafNodeStateChanged for every check or uncheck it
        /// handles, with the right-tree node in the arguments.
        /// </summary>
        public event EventHandler<NodeEventArgs> NodesCountChanged;

        protected virtual void OnNodesCountChanged(object sender, NodeEventArgs e)
        {
            if (NodesCountChanged != null)
                NodesCountChanged(sender, e);
        }
        #endregion

        #region Constructor
        /// <summary>
        /// rightTreeStrategy must be assigned before EnableEditOldResult, because that property
        /// writes through to the strategy. The trees are built later, in Load.
        /// </summary>
        public ChooseControl(LeftTreeStrategy leftTreeStrategy, RightTreeStrategy rightTreeStrategy, bool enableEditOldResult)
        {
            this.InitializeComponent();
            this.ReserveEvent();
            this.leftTreeStrategy = leftTreeStrategy;
            this.rightTreeStrategy = rightTreeStrategy;
            this.EnableEditOldResult = enableEditOldResult;
            this.Load += new System.EventHandler(this.ChooseControl_Load);
        }
        /// <summary>
        /// Read only by InitTrees, so the four-argument constructor can set it after the chained
        /// constructor has run, as long as that happens before Load.
        /// </summary>
        bool isCheckBoxLeftTree = true;
        public ChooseControl(LeftTreeStrategy leftTreeStrategy, RightTreeStrategy rightTreeStrategy, bool enableEditOldResult, bool isCheckBoxLeftTree)
            : this(leftTreeStrategy, rightTreeStrategy, enableEditOldResult)
        {
            this.isCheckBoxLeftTree = isCheckBoxLeftTree;
        }

        /// <summary>
        /// Swaps in new strategies and rebuilds both trees. If Load has already placed trees in the
        /// panels, the old ones are removed and disposed, the new ones are added, and the
        /// right-tree handlers are wired again, as Load does. Before Load, only the tree fields are
        /// replaced, and Load builds them again.
        /// </summary>
        public void RefreshControl(LeftTreeStrategy leftTreeStrategy, RightTreeStrategy rightTreeStrategy)
        {
            this.leftTreeStrategy = leftTreeStrategy;
            this.rightTreeStrategy = rightTreeStrategy;
            var oldLeftTree = this.leftTree;
            var oldRightTree = this.rightTree;
            this.InitTrees();
            if (oldLeftTree != null)
            {
                this.pnlLeftBottom.Controls.Remove(oldLeftTree);
                this.pnlRightBottom.Controls.Remove(oldRightTree);
                oldLeftTree.Dispose();
                oldRightTree.Dispose();
                this.pnlLeftBottom.Controls.Add(this.leftTree);
                this.pnlRightBottom.Controls.Add(this.rightTree);
                this.rightTree.Override.SelectionType = SelectType.Single;
                this.rightTree.KeyUp += new System.Windows.Forms.KeyEventHandler(this.rightTree_KeyUp);
                this.rightTree.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.rightTree_MouseDoubleClick);
            }
            this.InitData();
        }
        #endregion
        #region Public properties
        /// <summary>
        /// Tags of the right tree's root nodes, skipping null Tags. With three result nodes, one of
        /// them with a null Tag, the list has two entries.
        /// </summary>
        public List<object> Result
        {
            get
            {
                return (from node in this.rightTree.Nodes.Cast<UTUCommonNode>()
                        where (node.Tag != null)
                        select node.Tag).ToList();
            }
        }

        /// <summary>
        /// Stored on the right strategy. InitNodes reads it, so a change takes effect on the next
        /// InitData.
        /// </summary>
        public bool EnableEditOldResult
        {
            get
            {
                return this.rightTreeStrategy.EnableEditOldResult;
            }
            set
            {
                this.rightTreeStrategy.EnableEditOldResult = value;
            }
        }

        /// <summary>
        /// Text is mapped to the header label above the result tree.
        /// </summary>
        public override string Text
        {
            get
            {
                return this.lblResult.Text;
            }
            set
            {
                this.lblResult.Text = value;
            }
        }

        /// <summary>
        /// Indexes outside the left tree's root range are skipped. With 3 roots, indexes -1 and 3
        /// do nothing.
        /// </summary>
        public void ExpandRootNodes(IEnumerable<int> nodeIndexes)
        {
            foreach (var nodeIndex in nodeIndexes)
            {
                if (this.leftTree.Nodes.Count > nodeIndex && nodeIndex >= 0)
                {
                    this.leftTree.Nodes[nodeIndex].Expanded = true;
                }
            }
        }

        public void ExpandAll()
        {
            this.leftTree.ExpandAll();
        }

        /// <summary>
        /// Applies the state from each root of the left tree through SetAllChildNodeCheckState.
        /// Roots that are not UTUCommonNode are skipped.
        /// </summary>
        public void SetAllCheckState(UTUCommonTree.EnumNodeCheckState checkState)
        {
            foreach (var node in this.leftTree.Nodes)
            {
                var utuNode = node as UTUCommonNode;
                if (utuNode != null)
                {
                    this.leftTree.SetAllChildNodeCheckState(utuNode, checkState);
                }
            }
        }

        /// <summary>
        /// Returns the Tag of the left tree's selected node, or null when nothing is selected.
        /// </summary>
        public object SelectedNode()
        {
            if (this.leftTree.SelectedNode != null)
                return this.leftTree.SelectedNode.Tag;
            else return null;
        }
        #endregion
        #region Private methods
        /// <summary>
        /// The trees are built and placed in their panels first. The look and the right-tree
        /// handlers are set up next, and InitData runs last, once both trees exist.
        /// </summary>
        private void ChooseControl_Load(object sender, EventArgs e)
        {
            this.InitTrees();
            this.pnlLeftBottom.Controls.Add(this.leftTree);
            this.pnlRightBottom.Controls.Add(this.rightTree);
            // One paint handler draws the border for all three panels. It uses the sender to pick
            // the rectangle.
            this.pnlLeftBottom.Paint += new PaintEventHandler(this.pnlLeftBottom_Paint);
            this.splitContainer.Panel2.Paint += new PaintEventHandler(this.pnlLeftBottom_Paint);
            this.pnlSearch.Paint += new PaintEventHandler(this.pnlLeftBottom_Paint);
            this.splitContainer.Panel1.Padding = new Padding(1);
            this.splitContainer.Panel2.Padding = new Padding(1);
            this.pnlLeftBottom.Padding = new Padding(2, 8, 1, 8);
            this.pnlLeftBottom.Margin = new Padding(3, 3, 4, 3);
            this.pnlRightBottom.Padding = new Padding(1, 7, 0, 7);
            this.pnlSearch.Padding = new Padding(1);
            this.splitContainer.IsSplitterFixed = true;
            this.pnlRightTop.BackgroundImage = Theme.SetBackImage("BgTitleDiscuss.png");
            this.pnlRightTop.BackgroundImageLayout = ImageLayout.Stretch;
            this.lblResult.BackColor = System.Drawing.Color.Transparent;
            this.rightTree.Override.SelectionType = SelectType.Single;
            this.rightTree.KeyUp += new System.Windows.Forms.KeyEventHandler(this.rightTree_KeyUp);
            this.rightTree.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.rightTree_MouseDoubleClick);
            this.InitData();
        }

        /// <summary>
        /// The right tree always shows check boxes, since unchecking is how an item leaves the
        /// result. The left tree follows isCheckBoxLeftTree.
        /// </summary>
        private void InitTrees()
        {
            this.leftTree = new UTUCommonTree(leftTreeStrategy) { IsCheckBoxNodeStyle = this.isCheckBoxLeftTree, LeafNodeStateChanged = leftTree_LeafNodeStateChanged, Dock = DockStyle.Fill };
            this.rightTree = new UTUCommonTree(rightTreeStrategy) { IsCheckBoxNodeStyle = true, LeafNodeStateChanged = rightTree_LeafNodeStateChanged, Dock = DockStyle.Fill };
        }

        /// <summary>
        /// Marks the right tree's initial nodes as chosen first. The strategy's default keys are
        /// then checked in the left tree.
        /// </summary>
        public void InitData()
        {
            this.InitNodes();
            this.CheckDefaultNodeInLeftTree();
        }

        private void CheckDefaultNodeInLeftTree()
        {
            // Default keys that have no node in the left tree are skipped.
            if (leftTreeStrategy.DefaultCheckedNodes != null && leftTreeStrategy.DefaultCheckedNodes.Count > 0)
            {
                foreach (var key in leftTreeStrategy.DefaultCheckedNodes)
                {
                    var node = this.leftTree.GetNodeByKey(key);
                    if (node != null)
                    {
                        node.CheckedState = CheckState.Checked;
                    }
                }
            }
        }

        /// <summary>
        /// A left double-click unchecks the result node under the pointer. Disabled nodes, which
        /// InitNodes locks when old results may not be edited, are left as they are.
        /// </summary>
        void rightTree_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                var node = rightTree.GetNodeFromPoint(e.X, e.Y);
                if (node != null && node.Enabled)
                {
                    node.CheckedState = CheckState.Unchecked;
                }
            }
        }

        /// <summary>
        /// Delete without modifiers unchecks every selected result node. deleteByKeyBord is set on
        /// the tree only while this runs.
        /// </summary>
        void rightTree_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete && e.Modifiers == Keys.None)
            {
                rightTree.deleteByKeyBord = true;
                SelectedNodesCollection nodes = rightTree.SelectedNodes;
                List<string> delKeys = new List<string>();
                if (nodes.Count > 0)
                {
                    // Keys are copied out first, so the loop does not walk SelectedNodes while
                    // unchecked nodes may be removed from the tree.
                    delKeys.AddRange(from node in nodes.Cast<UltraTreeNode>() select node.Key);
                    foreach (string key in delKeys)
                    {
                        rightTree.GetNodeByKey(key).CheckedState = CheckState.Unchecked;
                    }
                }
                rightTree.deleteByKeyBord = false;
            }
        }

        /// <summary>
        /// Hides the result pane and leaves only the left tree and search box.
        /// </summary>
        public void SetControlProperty() {
            this.splitContainer.Panel2.Visible = false;
        }

        /// <summary>
        /// From the nodes returned by leftTree.GetNodes, keeps those whose Tag is a PersonInfo.
        /// </summary>
        public List<UTUCommonNode> GetLeftTreePersonNodes()
        {
            var personNodes = new List<UTUCommonNode>();
            var nodes = this.leftTree.GetNodes();
            foreach (var node in nodes)
            {
                var person = node.Tag as PersonInfo;
                if (person != null)
                {
                    personNodes.Add(node);
                }
            }
            return personNodes;
        }

        private Color borderColor = Color.FromArgb(171, 193, 222);
        public Color BorderColor
        {
            get { return this.borderColor; }
            set { this.borderColor = value; }
        }
        /// <summary>
        /// Draws a 1-pixel solid border in BorderColor around the sender's client rectangle on all
        /// four sides.
        /// </summary>
        private void pnlLeftBottom_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(
                e.Graphics, ((Control)sender).ClientRectangle,
                BorderColor, 1, ButtonBorderStyle.Solid,
                BorderColor, 1, ButtonBorderStyle.Solid,
                BorderColor, 1, ButtonBorderStyle.Solid,
                BorderColor, 1, ButtonBorderStyle.Solid);
        }

        /// <summary>
        /// Returns early during initialisation, during its own changes, and for disabled nodes.
        /// </summary>
        void leftTree_LeafNodeStateChanged(object sender, NodeEventArgs e)
        {
            if (this.isInitial || this.leftNodeChange || !e.TreeNode.Enabled)
                return;
            this.leftNodeChange = true;
            string key = e.TreeNode.Key;
            //得到项目编码节点的key
            foreach (var item in this.leftTreeStrategy.SameKeyDictionary)
            {
                if (item.Value.Contains(key))
                {
                    key = item.Key;
                    break;
                }
            }
            var node = this.rightTree.GetNodeByKey(key);
            // A checked node with no result yet gets a copy added under the primary key. The rest
            // of its group in the left tree is then checked as well.
            if (node == null && e.TreeNode.CheckedState == CheckState.Checked)
            {
                // The copy is made from the primary-key node when it is shown, else from the node
                // that was clicked; the result node always carries the primary key.
                var newNode = this.CopyNode((this.leftTree.GetNodeByKey(key) ?? e.TreeNode) as UTUCommonNode); //新建右边树的节点，样式等与左边树相同
                if (newNode != null)
                {
                    newNode.Key = key;
                    rightTree.Nodes.Add(newNode);
                    newNode.CheckedState = CheckState.Checked;
                }

                //选中其他的相同编码的节点
                var utuKeyNodes = this.GetAllNodesByKey(e.TreeNode.Key);
                foreach (var utuKeyNode in utuKeyNodes)
                {
                    utuKeyNode.CheckedState = CheckState.Checked;
                }
            }
            else if (node != null && node.Enabled && e.TreeNode.CheckedState == CheckState.Unchecked)
            {
                node.CheckedState = CheckState.Unchecked;
            }
            this.leftNodeChange = false;
        }

        /// <summary>
        /// The right tree drives the left: removing or adding a result is mirrored onto every left
        /// node in the same key group.
        /// </summary>
        void rightTree_LeafNodeStateChanged(object sender, NodeEventArgs e)
        {
            if (this.rightNodeChanged)
                return;

            this.rightNodeChanged = true;
            //右侧的选中状态和右侧树节点的选中状态要同一, 不可编辑旧结果时，显示为灰色
            if (e.TreeNode.CheckedState == CheckState.Unchecked)
            {
                // An unchecked result node is removed from the right tree. That is how it leaves
                // Result.
                this.rightTree.Nodes.Remove(e.TreeNode);
                var utuKeyNodes = this.GetAllNodesByKey(e.TreeNode.Key);  //取消选中其他的相同编码的节点
                foreach (var utuKeyNode in utuKeyNodes)
                {
                    utuKeyNode.CheckedState = CheckState.Unchecked;
                }
            }

            else
            {
                var utuKeyNodes = this.GetAllNodesByKey(e.TreeNode.Key);
                foreach (var utuKeyNode in utuKeyNodes)
                {
                    utuKeyNode.CheckedState = CheckState.Checked;
                    //Facade里传进来的结果控制编辑性
                    if (this.isInitial)
                    {
                        utuKeyNode.Enabled = e.TreeNode.Enabled;
                    }
                }
            }
            this.OnNodesCountChanged(sender, e);
            this.rightNodeChanged = false;
        }

        /// <summary>
        /// Builds the result-tree node. It keeps Key, Tag, IsLeaf and Override, and takes the
        /// appended code off the text.
        /// </summary>
        private UTUCommonNode CopyNode(UTUCommonNode node)
        {
            string classCode = string.Empty;
            string text = node.Text;
            if (this.leftTreeStrategy.SameKeyDictionary != null && this.leftTreeStrategy.AdditionalInfoForNode.Count > 0
                && this.leftTreeStrategy.AdditionalInfoForNode.ContainsKey(node.Key))
            {
                classCode = this.leftTreeStrategy.AdditionalInfoForNode[node.Key];
            }
            //移除左侧树的项目编码拼接
            if (!string.IsNullOrEmpty(classCode))
            {
                // Cuts the code and two more characters from the end. For text "Name[C01]" and
                // code "C01", Remove(9-3-2=4) keeps "Name". The text must be at least code length
                // plus 2 long, or Remove throws.
                text = text.Remove(text.Length - classCode.Length - 2);
            }

            var newNode = new UTUCommonNode { Key = node.Key, Text = text, Tag = node.Tag, IsLeaf = node.IsLeaf, Override = node.Override };
            return newNode;
        }

        /// <summary>
        /// Sets Enabled before CheckedState, so that the Enabled value copied to the left tree
        /// during isInitial is already false for locked nodes.
        /// </summary>
        private void InitNodes()
        {
            this.isInitial = true;
            foreach (var node in this.rightTree.Nodes)
            {
                var utuNode = (UTUCommonNode)node;
                //不可编辑旧结果，存储旧结果
                if (!EnableEditOldResult)
                {
                    utuNode.Enabled = false;
                    if (utuNode.Tag != null)
                    {
                        oldResult.Add(utuNode.Tag);
                    }
                }
                utuNode.CheckedState = CheckState.Checked;
            }
            this.isInitial = false;
        }

        /// <summary>
        /// Returns the left-tree nodes of the group that the key belongs to. A primary key adds its
        /// alternates. An alternate key is replaced by its primary key plus all alternates. A key
        /// with no group returns only its own node. SameKeyDictionary must not be null.
        /// </summary>
        private List<UTUCommonNode> GetAllNodesByKey(string nodekey)
        {
            List<string> nodeKeys = new List<string>() { nodekey };
            if (this.leftTreeStrategy.SameKeyDictionary.ContainsKey(nodekey))
            {
                nodeKeys.AddRange(this.leftTreeStrategy.SameKeyDictionary[nodekey]);
            }
            else
            {
                foreach (var item in this.leftTreeStrategy.SameKeyDictionary)
                {
                    if (item.Value.Contains(nodekey))
                    {
                        nodeKeys.Clear();
                        nodeKeys.Add(item.Key);
                        nodeKeys.AddRange(item.Value);
                        break;
                    }
                }
            }

            // Empty keys and keys with no node in the left tree are dropped, so the list can be
            // empty.
            var utuNodes = new List<UTUCommonNode>();
            foreach (var mkey in nodeKeys)
            {
                if (!string.IsNullOrEmpty(mkey))
                {
                    var utuNode = this.leftTree.GetNodeByKey(mkey) as UTUCommonNode;
                    if (utuNode != null)
                    {
                        utuNodes.Add(utuNode);
                    }
                }
            }
            return utuNodes;
        }

        /// <summary>
        /// Sets the image on every left node in the key's group and lets the strategy refresh each
        /// one. In the right tree, only the node with exactly this key is updated.
        /// </summary>
        public void ChangeNodeImage(string key, Bitmap image)
        {
            if (string.IsNullOrEmpty(key) || image == null)
                return;
            var nodes = GetAllNodesByKey(key);
            var selectedNode = this.rightTree.GetNodeByKey(key) as UTUCommonNode;

            if (nodes != null && nodes.Count > 0)
            {
                foreach (var node in nodes)
                {
                    node.Override.NodeAppearance.Image = image;
                    leftTreeStrategy.RefreshNodeState(node);
                }
            }
            if (selectedNode != null)
            {
                selectedNode.Override.NodeAppearance.Image = image;
            }
        }

        #endregion
        #region Search Text
        string emptyText;
        /// <summary>
        /// Placeholder text for the search box. Setting it also writes it into the box. When it is
        /// empty, the focus handlers do nothing.
        /// </summary>
        public string EmptyBoxText
        {
            get { return this.emptyText; }
            set
            {
                this.searchText.Text = value;
                this.emptyText = value;
            }
        }
        private Color emptyBoxTextForeColor = Color.FromArgb(183, 183, 183);
        /// <summary>
        /// Holds the gray color while the placeholder is showing and normalColor once the user
        /// types. The handlers compare it to tell the placeholder from real text.
        /// </summary>
        private Color currentColor = Color.FromArgb(183, 183, 183);
        private Color normalColor = Color.Black;
        /// <summary>
        /// Runs from the constructor and wires only the search box and clear button, since the
        /// trees do not exist yet.
        /// </summary>
        private void ReserveEvent()
        {
            this.searchText.ForeColor = this.emptyBoxTextForeColor;
            this.searchText.GotFocus += new EventHandler(this.searchText_GotFocus);
            this.searchText.LostFocus += new EventHandler(this.searchText_LostFocus);
            this.searchText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchText_KeyDown);
            this.searchText.TextChanged += new EventHandler(this.searchText_TextChanged);
            this.BtnClear.Image = Theme.SetBackImage("BtnClear.png");
            this.BtnClear.Click += new EventHandler(this.BtnClear_Click);
            this.BtnClear.Visible = false;
        }

        /// <summary>
        /// Clears the box and runs a search with an empty keyword.
        /// </summary>
        private void BtnClear_Click(object sender, EventArgs e)
        {
            this.searchText.Text = string.Empty;
            this.Search(string.Empty);
        }

        private void searchText_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.Search(this.searchText.Text);
            }
        }

        /// <summary>
        /// Shows the clear button only for real text, not while the placeholder is showing.
        /// </summary>
        private void searchText_TextChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.searchText.Text) && this.currentColor != this.emptyBoxTextForeColor)
            {
                this.BtnClear.Visible = true;
            }
            else
            {
                this.BtnClear.Visible = false;
            }
        }

        /// <summary>
        /// On focus, the placeholder is replaced with an empty box in normal color.
        /// </summary>
        private void searchText_GotFocus(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.EmptyBoxText))
            {
                return;
            }
            if (this.currentColor == this.emptyBoxTextForeColor)
            {
                this.searchText.Text = string.Empty;
                this.searchText.ForeColor = this.normalColor;
                this.currentColor = this.normalColor;
            }
        }

        /// <summary>
        /// On leaving an empty box, the gray placeholder is put back and the clear button is
        /// hidden.
        /// </summary>
        private void searchText_LostFocus(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.EmptyBoxText))
            {
                return;
            }
            if (string.IsNullOrEmpty(this.searchText.Text))
            {
                this.searchText.Text = this.EmptyBoxText;
                this.searchText.ForeColor = this.emptyBoxTextForeColor;
                this.currentColor = this.emptyBoxTextForeColor;
                this.BtnClear.Visible = false;
            }
        }

        /// <summary>
        /// SearchBegin is raised before BuildTree, so whatever a handler changes is in place when
        /// the left tree is rebuilt. The rebuilt left nodes start without the current choices.
        /// Checks and locks from the right tree are applied again under isInitial, so the left
        /// handler does not add results back.
        /// </summary>
        private void Search(string keyword)
        {
            this.OnSearchBegin(this.searchText, new SearchKeywordEventArgs(keyword));

            this.leftTree.BuildTree();
            if (this.leftTree.Nodes.Count > 0)
            {
                this.leftTree.ExpandAll();
            }
            this.isInitial = true;
            foreach (var node in this.rightTree.Nodes)
            {
                var utuKeyNodes = this.GetAllNodesByKey(node.Key);
                foreach (var utuKeyNode in utuKeyNodes)
                {
                    if (utuKeyNode != null)
                    {
                        utuKeyNode.CheckedState = CheckState.Checked;
                        utuKeyNode.Enabled = node.Enabled;
                    }
                }
            }
            this.isInitial = false;
        }
        #endregion
        #region Designer
        private IContainer components = null;
        private SplitContainer splitContainer;
        private Panel pnlLeftBottom;
        private Panel pnlLeftTop;
        private Panel pnlRightBottom;
        private Panel pnlRightTop;
        private Label lblResult;
        private Panel pnlSearch;
        private PictureBox BtnClear;
        private TextBox searchText;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a split view. The left pane has the search box above the panel that takes the
        /// left tree. The right pane has the header label above the panel that takes the result
        /// tree. The trees themselves are added in Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer = new SplitContainer();
            this.pnlLeftBottom = new Panel();
            this.pnlLeftTop = new Panel();
            this.pnlSearch = new Panel();
            this.BtnClear = new PictureBox();
            this.searchText = new TextBox();
            this.pnlRightBottom = new Panel();
            this.pnlRightTop = new Panel();
            this.lblResult = new Label();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.pnlLeftTop.SuspendLayout();
            this.pnlSearch.SuspendLayout();
            ((ISupportInitialize)(this.BtnClear)).BeginInit();
            this.pnlRightTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = DockStyle.Fill;
            this.splitContainer.Location = new Point(0, 0);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Panel1.Controls.Add(this.pnlLeftBottom);
            this.splitContainer.Panel1.Controls.Add(this.pnlLeftTop);
            this.splitContainer.Panel2.Controls.Add(this.pnlRightBottom);
            this.splitContainer.Panel2.Controls.Add(this.pnlRightTop);
            this.splitContainer.Size = new Size(483, 409);
            this.splitContainer.SplitterDistance = 268;
            this.splitContainer.SplitterWidth = 10;
            this.splitContainer.TabIndex = 0;
            // 
            // pnlLeftBottom
            // 
            this.pnlLeftBottom.Dock = DockStyle.Fill;
            this.pnlLeftBottom.Location = new Point(0, 33);
            this.pnlLeftBottom.Name = "pnlLeftBottom";
            this.pnlLeftBottom.Size = new Size(268, 376);
            this.pnlLeftBottom.TabIndex = 1;
            // 
            // pnlLeftTop
            // 
            this.pnlLeftTop.Controls.Add(this.pnlSearch);
            this.pnlLeftTop.Dock = DockStyle.Top;
            this.pnlLeftTop.Location = new Point(0, 0);
            this.pnlLeftTop.Name = "pnlLeftTop";
            this.pnlLeftTop.Size = new Size(268, 33);
            this.pnlLeftTop.TabIndex = 0;
            // 
            // pnlSearch
            // 
            this.pnlSearch.Controls.Add(this.BtnClear);
            this.pnlSearch.Controls.Add(this.searchText);
            this.pnlSearch.Dock = DockStyle.Top;
            this.pnlSearch.Location = new Point(0, 0);
            this.pnlSearch.Name = "pnlSearch";
            this.pnlSearch.Padding = new Padding(1);
            this.pnlSearch.Size = new Size(268, 24);
            this.pnlSearch.TabIndex = 1;
            // 
            // BtnClear
            // 
            this.BtnClear.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.BtnClear.Location = new Point(250, 4);
            this.BtnClear.Name = "BtnClear";
            this.BtnClear.Size = new Size(16, 16);
            this.BtnClear.TabIndex = 2;
            this.BtnClear.TabStop = false;
            // 
            // searchText
            // 
            this.searchText.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.searchText.BorderStyle = BorderStyle.None;
            this.searchText.Location = new Point(4, 6);
            this.searchText.Name = "searchText";
            this.searchText.Size = new Size(241, 14);
            this.searchText.TabIndex = 1;
            // 
            // pnlRightBottom
            // 
            this.pnlRightBottom.Dock = DockStyle.Fill;
            this.pnlRightBottom.Location = new Point(0, 33);
            this.pnlRightBottom.Name = "pnlRightBottom";
            this.pnlRightBottom.Size = new Size(205, 376);
            this.pnlRightBottom.TabIndex = 1;
            // 
            // pnlRightTop
            // 
            this.pnlRightTop.Controls.Add(this.lblResult);
            this.pnlRightTop.Dock = DockStyle.Top;
            this.pnlRightTop.Location = new Point(0, 0);
            this.pnlRightTop.Name = "pnlRightTop";
            this.pnlRightTop.Size = new Size(205, 33);
            this.pnlRightTop.TabIndex = 0;
            // 
            // lblResult
            // 
            this.lblResult.AutoSize = true;
            this.lblResult.Location = new Point(3, 6);
            this.lblResult.Name = "lblResult";
            this.lblResult.Size = new Size(41, 12);
            this.lblResult.TabIndex = 0;
            this.lblResult.Text = "label1";
            // 
            // ChooseControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer);
            this.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.Name = "ChooseControl";
            this.Size = new Size(483, 409);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.pnlLeftTop.ResumeLayout(false);
            this.pnlSearch.ResumeLayout(false);
            this.pnlSearch.PerformLayout();
            ((ISupportInitialize)(this.BtnClear)).EndInit();
            this.pnlRightTop.ResumeLayout(false);
            this.pnlRightTop.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
