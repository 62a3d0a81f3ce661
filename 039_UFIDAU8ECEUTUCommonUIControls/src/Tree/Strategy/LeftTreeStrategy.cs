using System.Collections.Generic;

namespace UFIDA.U8.ECE.UTU.Common.UIControls.Tree.Strategy
{
    /// <summary>The candidates' tree of a ChooseControl.</summary>
    public abstract class LeftTreeStrategy : UTUTreeStrategy
    {
        protected LeftTreeStrategy()
        {
            AdditionalInfoForNode = new Dictionary<string, string>();
            SameKeyDictionary = new Dictionary<string, List<string>>();
        }

        /// <summary>Extra text shown after a node's name, "name(info)", by node key.</summary>
        public Dictionary<string, string> AdditionalInfoForNode { get; set; }

        /// <summary>The keys of the nodes ticked when the tree is first shown.</summary>
        public List<string> DefaultCheckedNodes { get; set; }

        /// <summary>A node key and the keys of the other nodes for the same item.</summary>
        public Dictionary<string, List<string>> SameKeyDictionary { get; protected set; }

        /// <summary>Shows the node again after its picture or state changed.</summary>
        public virtual void RefreshNodeState(UTUCommonNode node)
        {
            node.Refresh();
        }
    }
}
