// Part of the Infragistics stand-in (see Win.cs): the tree of Infragistics.Win.UltraWinTree over
// the WinForms TreeView. The UltraTreeNodes are the model (keys, tags, check states, hidden and
// disabled nodes, per-node appearances, sorting); each has a TreeNode that the TreeView shows,
// kept in step with it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
    public enum SortType { Default, None, Ascending, Descending }

    public enum SelectType { Default, None, Single, SingleAutoDrag, Extended, ExtendedAutoDrag }

    public enum NodeStyle { Default, Standard, CheckBox, CheckBoxTriState, OptionButton, Synchronized }

    public enum ShowExpansionIndicator { Default, Always, Never, CheckOnDisplay, CheckOnExpand }

    public enum HideExpansionIndicators { Default, Yes, No, Never }

    public enum UltraTreeDisplayStyle { Standard, WindowsVista }

    public enum Scrollbar { Default, Show, ShowIfNeeded, Hide, Both }

    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(UltraTreeNode node)
        {
            TreeNode = node;
        }

        public UltraTreeNode TreeNode { get; private set; }
    }

    public class BeforeCheckEventArgs : CancelEventArgs
    {
        public BeforeCheckEventArgs(UltraTreeNode node, CheckState newValue)
        {
            TreeNode = node;
            NewValue = newValue;
        }

        public UltraTreeNode TreeNode { get; private set; }
        public CheckState NewValue { get; set; }
    }

    public delegate void AfterNodeChangedEventHandler(object sender, NodeEventArgs e);

    public delegate void BeforeCheckEventHandler(object sender, BeforeCheckEventArgs e);

    /// <summary>Settings that a tree gives all its nodes and a node may set for itself; Default defers to the tree.</summary>
    public class Override
    {
        private Appearance _nodeAppearance;

        public Override()
        {
            NodeAppearance = new Appearance();
        }

        internal event EventHandler Changed;

        public SortType Sort { get; set; }
        public IComparer SortComparer { get; set; }
        public SelectType SelectionType { get; set; }
        public NodeStyle NodeStyle { get; set; }
        /// <summary>
        /// MaxLabelWidth, ShowExpansionIndicator and SelectionType are only stored; the tree here
        /// never reads them, while the library applies them to the nodes.
        /// </summary>
        public int MaxLabelWidth { get; set; }
        public ShowExpansionIndicator ShowExpansionIndicator { get; set; }

        public Appearance NodeAppearance
        {
            get { return _nodeAppearance; }
            set
            {
                if (_nodeAppearance != null)
                {
                    _nodeAppearance.Changed -= OnChanged;
                }
                _nodeAppearance = value ?? new Appearance();
                _nodeAppearance.Changed += OnChanged;
                OnChanged(this, EventArgs.Empty);
            }
        }

        private void OnChanged(object sender, EventArgs e)
        {
            if (Changed != null)
            {
                Changed(this, e);
            }
        }
    }

    /// <summary>The child nodes of a tree or a node, in the order they were added.</summary>
    public class TreeNodesCollection : IEnumerable<UltraTreeNode>
    {
        private readonly List<UltraTreeNode> _nodes = new List<UltraTreeNode>();

        internal TreeNodesCollection(UltraTree tree, UltraTreeNode parent)
        {
            Tree = tree;
            ParentNode = parent;
        }

        internal UltraTree Tree { get; set; }
        internal UltraTreeNode ParentNode { get; private set; }

        public int Count
        {
            get { return _nodes.Count; }
        }

        public UltraTreeNode this[int index]
        {
            get { return _nodes[index]; }
        }

        public UltraTreeNode this[string key]
        {
            get { return _nodes.FirstOrDefault(node => node.Key == key); }
        }

        public UltraTreeNode Add(UltraTreeNode node)
        {
            return Insert(_nodes.Count, node);
        }

        public UltraTreeNode Add(string key, string text)
        {
            return Add(new UltraTreeNode(key, text));
        }

        public void AddRange(UltraTreeNode[] nodes)
        {
            foreach (UltraTreeNode node in nodes)
            {
                Add(node);
            }
        }

        public UltraTreeNode Insert(int index, UltraTreeNode node)
        {
            if (node.ParentCollection != null)
            {
                node.ParentCollection.Remove(node);
            }
            _nodes.Insert(index, node);
            node.Attach(this);
            Changed();
            return node;
        }

        public void Remove(UltraTreeNode node)
        {
            if (_nodes.Remove(node))
            {
                node.Attach(null);
                Changed();
            }
        }

        public void RemoveAt(int index)
        {
            Remove(_nodes[index]);
        }

        public void Clear()
        {
            foreach (UltraTreeNode node in _nodes)
            {
                node.Attach(null);
            }
            _nodes.Clear();
            Changed();
        }

        public bool Contains(UltraTreeNode node)
        {
            return _nodes.Contains(node);
        }

        public int IndexOf(UltraTreeNode node)
        {
            return _nodes.IndexOf(node);
        }

        public IEnumerator<UltraTreeNode> GetEnumerator()
        {
            return _nodes.ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private void Changed()
        {
            if (Tree != null)
            {
                Tree.SyncChildren(this);
            }
        }
    }

    public class UltraTreeNode
    {
        private readonly TreeNode _view;
        private Override _override;
        private CheckState _checkedState;
        private bool _expanded;
        private bool _enabled = true;
        private bool _visible = true;

        public UltraTreeNode()
            : this(null, null)
        {
        }

        public UltraTreeNode(string key)
            : this(key, null)
        {
        }

        public UltraTreeNode(string key, string text)
        {
            _view = new TreeNode(text ?? string.Empty) { Tag = this };
            Key = key;
            Nodes = new TreeNodesCollection(null, this);
            Override = new Override();
        }

        public string Key { get; set; }
        public object Tag { get; set; }
        public TreeNodesCollection Nodes { get; private set; }
        internal TreeNodesCollection ParentCollection { get; private set; }
        internal TreeNode View { get { return _view; } }

        public string Text
        {
            get { return _view.Text; }
            set { _view.Text = value ?? string.Empty; }
        }

        public UltraTreeNode Parent
        {
            get { return ParentCollection == null ? null : ParentCollection.ParentNode; }
        }

        public UltraTree Control
        {
            get { return ParentCollection == null ? null : ParentCollection.Tree; }
        }

        public int Index
        {
            get { return ParentCollection == null ? -1 : ParentCollection.IndexOf(this); }
        }

        public Override Override
        {
            get { return _override; }
            set
            {
                if (_override != null)
                {
                    _override.Changed -= OverrideChanged;
                }
                _override = value ?? new Override();
                _override.Changed += OverrideChanged;
                OverrideChanged(this, EventArgs.Empty);
            }
        }

        public bool Expanded
        {
            get { return _expanded; }
            set
            {
                if (_expanded == value)
                {
                    return;
                }
                _expanded = value;
                if (Control != null)
                {
                    Control.ApplyExpanded(this);
                }
            }
        }

        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;
                Refresh();
            }
        }

        /// <summary>A hidden node and its children are left out of the tree's view.</summary>
        public bool Visible
        {
            get { return _visible; }
            set
            {
                if (_visible == value)
                {
                    return;
                }
                _visible = value;
                if (Control != null)
                {
                    Control.SyncChildren(ParentCollection);
                }
            }
        }

        public bool Selected
        {
            get { return Control != null && Control.SelectedNode == this; }
            set
            {
                if (Control != null)
                {
                    Control.SelectedNode = value ? this : null;
                }
            }
        }

        /// <summary>Setting it raises the tree's BeforeCheck, which may refuse, then AfterCheck.</summary>
        public CheckState CheckedState
        {
            get { return _checkedState; }
            set
            {
                if (_checkedState == value)
                {
                    return;
                }
                UltraTree tree = Control;
                if (tree != null && !tree.RaiseBeforeCheck(this, value))
                {
                    tree.ShowChecked(this);
                    return;
                }
                _checkedState = value;
                if (tree != null)
                {
                    tree.ShowChecked(this);
                    tree.RaiseAfterCheck(this);
                }
            }
        }

        public bool HasNodes
        {
            get { return Nodes.Count > 0; }
        }

        public void Remove()
        {
            if (ParentCollection != null)
            {
                ParentCollection.Remove(this);
            }
        }

        /// <summary>Lets the user type the node's text; the tree's AfterLabelEdit follows.</summary>
        public void BeginEdit()
        {
            if (Control != null && View.TreeView != null)
            {
                Control.LabelEdit = true;
                View.BeginEdit();
            }
        }

        public void ExpandAll()
        {
            Expanded = true;
            foreach (UltraTreeNode node in Nodes)
            {
                node.ExpandAll();
            }
        }

        /// <summary>Shows the node's text, colour and image again.</summary>
        public void Refresh()
        {
            if (Control != null)
            {
                Control.ShowNode(this);
            }
        }

        internal void Attach(TreeNodesCollection collection)
        {
            ParentCollection = collection;
            SetTree(collection == null ? null : collection.Tree);
        }

        internal void SetTree(UltraTree tree)
        {
            Nodes.Tree = tree;
            foreach (UltraTreeNode node in Nodes)
            {
                node.SetTree(tree);
            }
            // Children added before the node joined the tree get their place in its view now.
            if (tree != null)
            {
                tree.SyncChildren(Nodes);
            }
        }

        private void OverrideChanged(object sender, EventArgs e)
        {
            Refresh();
        }
    }

    public class SelectedNodesCollection : IEnumerable<UltraTreeNode>
    {
        private readonly UltraTree _tree;

        internal SelectedNodesCollection(UltraTree tree)
        {
            _tree = tree;
        }

        public int Count
        {
            // At most one node is ever selected in this stub, whatever SelectionType says; the
            // library keeps several when the selection type is Extended.
            get { return _tree.SelectedNode == null ? 0 : 1; }
        }

        public UltraTreeNode this[int index]
        {
            get { return this.ElementAt(index); }
        }

        public void Clear()
        {
            _tree.SelectedNode = null;
        }

        public IEnumerator<UltraTreeNode> GetEnumerator()
        {
            UltraTreeNode node = _tree.SelectedNode;
            return (node == null ? new UltraTreeNode[0] : new[] { node }).AsEnumerable().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>The tree: a TreeView that shows the visible UltraTreeNodes.</summary>
    public class UltraTree : TreeView, ISupportInitialize
    {
        private readonly ImageList _images = new ImageList { ColorDepth = ColorDepth.Depth32Bit, ImageSize = new Size(16, 16) };
        private Override _override;
        private UltraTreeNode _hoverNode;
        private bool _showingCheck;

        public UltraTree()
        {
            Nodes = new TreeNodesCollection(this, null);
            SelectedNodes = new SelectedNodesCollection(this);
            Override = new Override();
            Appearance = new Appearance();
            HideSelection = false;
        }

        public new event AfterNodeChangedEventHandler AfterExpand;
        public new event AfterNodeChangedEventHandler AfterCollapse;
        public new event AfterNodeChangedEventHandler AfterCheck;
        public new event BeforeCheckEventHandler BeforeCheck;
        public new event AfterNodeChangedEventHandler AfterLabelEdit;
        public new event AfterNodeChangedEventHandler AfterSelect;
        public event UIElementEventHandler MouseEnterElement;
        public event UIElementEventHandler MouseLeaveElement;

        public new TreeNodesCollection Nodes { get; private set; }
        public SelectedNodesCollection SelectedNodes { get; private set; }
        public Appearance Appearance { get; set; }
        public UltraTreeDisplayStyle DisplayStyle { get; set; }
        /// <summary>
        /// DrawFilter, DisplayStyle, BorderStyle, Scrollable and ExpansionIndicatorImageCollapsed
        /// are only stored here; the library draws the tree by them and calls the draw filter for
        /// each element.
        /// </summary>
        public IUIElementDrawFilter DrawFilter { get; set; }
        public Image ExpansionIndicatorImageCollapsed { get; set; }
        public new UIElementBorderStyle BorderStyle { get; set; }
        public new Scrollbar Scrollable { get; set; }

        public HideExpansionIndicators HideExpansionIndicators
        {
            get { return ShowPlusMinus ? HideExpansionIndicators.Never : HideExpansionIndicators.Yes; }
            set { ShowPlusMinus = ShowRootLines = value != HideExpansionIndicators.Yes; }
        }

        public Override Override
        {
            get { return _override; }
            set
            {
                if (_override != null)
                {
                    _override.Changed -= OverrideChanged;
                }
                _override = value ?? new Override();
                _override.Changed += OverrideChanged;
            }
        }

        public new UltraTreeNode SelectedNode
        {
            get { return base.SelectedNode == null ? null : (UltraTreeNode)base.SelectedNode.Tag; }
            set { base.SelectedNode = value == null || !value.Visible ? null : value.View; }
        }

        /// <summary>The node with this key anywhere in the tree; null when there is none.</summary>
        public UltraTreeNode GetNodeByKey(string key)
        {
            return AllNodes(Nodes).FirstOrDefault(node => node.Key == key);
        }

        public UltraTreeNode GetNodeFromPoint(Point point)
        {
            TreeNode view = GetNodeAt(point);
            return view == null ? null : (UltraTreeNode)view.Tag;
        }

        public UltraTreeNode GetNodeFromPoint(int x, int y)
        {
            return GetNodeFromPoint(new Point(x, y));
        }

        public new void ExpandAll()
        {
            foreach (UltraTreeNode node in Nodes)
            {
                node.ExpandAll();
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected static IEnumerable<UltraTreeNode> AllNodes(TreeNodesCollection nodes)
        {
            foreach (UltraTreeNode node in nodes)
            {
                yield return node;
                foreach (UltraTreeNode child in AllNodes(node.Nodes))
                {
                    yield return child;
                }
            }
        }

        /// <summary>Puts the visible nodes of the collection into the view, sorted when the tree sorts.</summary>
        internal void SyncChildren(TreeNodesCollection collection)
        {
            TreeNodeCollection views = collection.ParentNode == null ? base.Nodes : collection.ParentNode.View.Nodes;
            IEnumerable<UltraTreeNode> visible = collection.Where(node => node.Visible);
            // Only the tree's Override sorts; a node's own Override.Sort is ignored in this stub,
            // unlike the library.
            if (Override.Sort == SortType.Ascending || Override.Sort == SortType.Descending)
            {
                IComparer comparer = Override.SortComparer ?? Comparer<string>.Create((a, b) => string.Compare(a, b, StringComparison.CurrentCulture));
                List<UltraTreeNode> sorted = visible.ToList();
                sorted.Sort((a, b) => Override.SortComparer != null ? comparer.Compare(a, b) : comparer.Compare(a.Text, b.Text));
                if (Override.Sort == SortType.Descending)
                {
                    sorted.Reverse();
                }
                visible = sorted;
            }
            BeginUpdate();
            try
            {
                views.Clear();
                foreach (UltraTreeNode node in visible)
                {
                    views.Add(node.View);
                    ShowNode(node);
                    ApplyExpanded(node);
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        internal void ApplyExpanded(UltraTreeNode node)
        {
            if (node.View.TreeView == null)
            {
                return;
            }
            if (node.Expanded)
            {
                node.View.Expand();
            }
            else
            {
                node.View.Collapse();
            }
        }

        internal void ShowNode(UltraTreeNode node)
        {
            Appearance appearance = node.Override.NodeAppearance;
            // Colour comes from the node's own NodeAppearance alone, and only the image falls back
            // to the tree's; the library merges the node's appearance with the tree's.
            Color foreColor = node.Enabled ? appearance.ForeColor : SystemColors.GrayText;
            node.View.ForeColor = foreColor;
            Image image = (appearance.Image ?? Override.NodeAppearance.Image) as Image;
            if (image != null)
            {
                string key = "image" + RuntimeHelpers.GetHashCode(image);
                if (!_images.Images.ContainsKey(key))
                {
                    _images.Images.Add(key, image);
                }
                ImageList = _images;
                node.View.ImageKey = node.View.SelectedImageKey = key;
            }
            ShowChecked(node);
        }

        internal void ShowChecked(UltraTreeNode node)
        {
            // Only the tree's NodeStyle counts here, a node's Override is ignored, and
            // CheckBoxTriState gets two-state boxes that never show Indeterminate; the library
            // honours node overrides and shows the third state.
            CheckBoxes = Override.NodeStyle == NodeStyle.CheckBox || Override.NodeStyle == NodeStyle.CheckBoxTriState;
            _showingCheck = true;
            try
            {
                node.View.Checked = node.CheckedState == CheckState.Checked;
            }
            finally
            {
                _showingCheck = false;
            }
        }

        internal bool RaiseBeforeCheck(UltraTreeNode node, CheckState newValue)
        {
            BeforeCheckEventArgs e = new BeforeCheckEventArgs(node, newValue);
            if (BeforeCheck != null)
            {
                BeforeCheck(this, e);
            }
            return !e.Cancel && e.NewValue == newValue;
        }

        internal void RaiseAfterCheck(UltraTreeNode node)
        {
            if (AfterCheck != null)
            {
                AfterCheck(this, new NodeEventArgs(node));
            }
        }

        protected override void OnBeforeCheck(TreeViewCancelEventArgs e)
        {
            base.OnBeforeCheck(e);
            if (!_showingCheck && !((UltraTreeNode)e.Node.Tag).Enabled)
            {
                e.Cancel = true;
            }
        }

        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            base.OnAfterCheck(e);
            if (!_showingCheck)
            {
                ((UltraTreeNode)e.Node.Tag).CheckedState = e.Node.Checked ? CheckState.Checked : CheckState.Unchecked;
            }
        }

        protected override void OnAfterExpand(TreeViewEventArgs e)
        {
            base.OnAfterExpand(e);
            UltraTreeNode node = (UltraTreeNode)e.Node.Tag;
            node.Expanded = true;
            if (AfterExpand != null)
            {
                AfterExpand(this, new NodeEventArgs(node));
            }
        }

        protected override void OnAfterCollapse(TreeViewEventArgs e)
        {
            base.OnAfterCollapse(e);
            UltraTreeNode node = (UltraTreeNode)e.Node.Tag;
            node.Expanded = false;
            if (AfterCollapse != null)
            {
                AfterCollapse(this, new NodeEventArgs(node));
            }
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            if (AfterSelect != null)
            {
                AfterSelect(this, new NodeEventArgs((UltraTreeNode)e.Node.Tag));
            }
        }

        protected override void OnAfterLabelEdit(NodeLabelEditEventArgs e)
        {
            base.OnAfterLabelEdit(e);
            if (e.CancelEdit || e.Label == null)
            {
                return;
            }
            UltraTreeNode node = (UltraTreeNode)e.Node.Tag;
            // The model takes the new text before the handlers read it.
            e.CancelEdit = true;
            node.Text = e.Label;
            if (AfterLabelEdit != null)
            {
                AfterLabelEdit(this, new NodeEventArgs(node));
            }
        }

        /// <summary>A right click selects the node under the mouse, as the tree's menus expect.</summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            TreeNode view = GetNodeAt(e.Location);
            if (view != null && e.Button == MouseButtons.Right)
            {
                base.SelectedNode = view;
            }
            base.OnMouseDown(e);
        }

        /// <summary>
        /// MouseEnterElement and MouseLeaveElement fire only for whole nodes in this stub; the
        /// library raises them for every UI element under the mouse.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            UltraTreeNode node = GetNodeFromPoint(e.Location);
            if (node == _hoverNode)
            {
                return;
            }
            if (_hoverNode != null && MouseLeaveElement != null)
            {
                MouseLeaveElement(this, new UIElementEventArgs(new UIElement(_hoverNode)));
            }
            _hoverNode = node;
            if (node != null && MouseEnterElement != null)
            {
                MouseEnterElement(this, new UIElementEventArgs(new UIElement(node)));
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (_hoverNode != null && MouseLeaveElement != null)
            {
                MouseLeaveElement(this, new UIElementEventArgs(new UIElement(_hoverNode)));
            }
            _hoverNode = null;
        }

        private void OverrideChanged(object sender, EventArgs e)
        {
            foreach (UltraTreeNode node in AllNodes(Nodes))
            {
                if (node.View.TreeView == this)
                {
                    ShowNode(node);
                }
            }
        }
    }
}
