using System.Collections.Generic;
using Infragistics.Win.UltraWinTree;
using UFIDA.U8.ECE.UTU.Common.Contracts.UserManager;

namespace UFIDA.U8.ECE.UTU.Common.UIControls.Tree.Strategy
{
    /// <summary>The people chosen so far, one leaf each, keyed by user ID.</summary>
    public class ResultTreeStrategy : RightTreeStrategy
    {
        private readonly List<PersonInfo> _persons;

        public ResultTreeStrategy(List<PersonInfo> persons)
        {
            // A null list gives an empty tree. The caller's list is kept, not copied, so later
            // changes to it show at the next BuildNodes.
            _persons = persons ?? new List<PersonInfo>();
        }

        public override void BuildNodes(TreeNodesCollection nodes)
        {
            foreach (PersonInfo person in _persons)
            {
                // Each person's user ID serves as the node key and also picks the state picture.
                nodes.Add(CreatePersonNode(person.UserId, person.UserName, person));
            }
        }
    }
}
