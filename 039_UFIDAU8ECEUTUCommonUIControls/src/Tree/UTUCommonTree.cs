using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using UFIDA.U8.ECE.UTU.Common.UIControls.Tree.Strategy;

namespace UFIDA.U8.ECE.UTU.Common.UIControls.Tree
{
    /// <summary>
    /// A tree whose nodes a strategy builds. Ticking a group ticks all its nodes; each tick or
    /// untick of a leaf is reported through LeafNodeStateChanged.
    /// </summary>
    public class UTUCommonTree : UltraTree
    {
        private readonly UTUTreeStrategy _strategy;

        /// <summary>Set while the Delete key removes the selected nodes.</summary>
        public bool deleteByKeyBord;

        public UTUCommonTree(UTUTreeStrategy strategy)
        {
            _strategy = strategy;
            Override.SelectionType = SelectType.Extended;
            AfterCheck += UTUCommonTree_AfterCheck;
            BuildTree();
        }

        public enum EnumNodeCheckState
        {
            Checked,
            Unchecked
        }

        public EventHandler<NodeEventArgs> LeafNodeStateChanged { get; set; }

        public bool IsCheckBoxNodeStyle
        {
            get { return Override.NodeStyle == NodeStyle.CheckBox; }
            set { Override.NodeStyle = value ? NodeStyle.CheckBox : NodeStyle.Standard; }
        }

        /// <summary>Builds the nodes again from the strategy's data.</summary>
        public void BuildTree()
        {
            Nodes.Clear();
            _strategy.BuildNodes(Nodes);
        }

        /// <summary>All nodes of the tree, parents before their children.</summary>
        public List<UTUCommonNode> GetNodes()
        {
            return AllNodes(Nodes).OfType<UTUCommonNode>().ToList();
        }

        public void SetAllChildNodeCheckState(UTUCommonNode node, EnumNodeCheckState checkState)
        {
            node.CheckedState = checkState == EnumNodeCheckState.Checked ? CheckState.Checked : CheckState.Unchecked;
            foreach (UTUCommonNode child in node.Nodes.OfType<UTUCommonNode>())
            {
                SetAllChildNodeCheckState(child, checkState);
            }
        }

        private void UTUCommonTree_AfterCheck(object sender, NodeEventArgs e)
        {
            UTUCommonNode node = e.TreeNode as UTUCommonNode;
            if (node == null)
            {
                return;
            }
            if (node.IsLeaf)
            {
                if (LeafNodeStateChanged != null)
                {
                    LeafNodeStateChanged(this, e);
                }
                return;
            }
            foreach (UTUCommonNode child in node.Nodes.OfType<UTUCommonNode>())
            {
                if (child.Enabled)
                {
                    child.CheckedState = node.CheckedState;
                }
            }
        }
    }
}
