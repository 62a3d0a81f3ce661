using System.Collections.Generic;
using System.Windows.Forms;

namespace UFIDA.SolroVan.TriStateTreeView
{
    /// <summary>
    /// A tree whose nodes carry a check box with three states: checking or unchecking a node does
    /// the same to all its children, and each parent is checked, unchecked or indeterminate as
    /// all, none or some of its children are (an indeterminate node's box shows unchecked).
    /// </summary>
    public class TriStateTreeView : TreeView
    {
        public enum CheckState
        {
            Unchecked = 0,
            Checked = 1,
            Indeterminate = 2
        }

        private readonly Dictionary<TreeNode, CheckState> _states = new Dictionary<TreeNode, CheckState>();
        private bool _setting;

        public TriStateTreeView()
        {
            CheckBoxes = true;
        }

        public CheckState GetChecked(TreeNode node)
        {
            CheckState state;
            return _states.TryGetValue(node, out state) ? state : CheckState.Unchecked;
        }

        /// <summary>
        /// Sets the node and its children to the state, and brings its parents up to date.
        /// </summary>
        public void SetChecked(TreeNode node, CheckState state)
        {
            _setting = true;
            try
            {
                SetTree(node, state);
                for (TreeNode parent = node.Parent; parent != null; parent = parent.Parent)
                {
                    CheckState parentState = GetChecked(parent.Nodes[0]);
                    foreach (TreeNode child in parent.Nodes)
                    {
                        if (GetChecked(child) != parentState)
                            parentState = CheckState.Indeterminate;
                    }
                    Set(parent, parentState);
                }
            }
            finally
            {
                _setting = false;
            }
        }

        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            base.OnAfterCheck(e);
            if (!_setting)
                SetChecked(e.Node, e.Node.Checked ? CheckState.Checked : CheckState.Unchecked);
        }

        private void SetTree(TreeNode node, CheckState state)
        {
            Set(node, state);
            foreach (TreeNode child in node.Nodes)
                SetTree(child, state);
        }

        private void Set(TreeNode node, CheckState state)
        {
            _states[node] = state;
            node.Checked = state == CheckState.Checked;
        }
    }
}
