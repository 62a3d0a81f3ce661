using System.Collections.Generic;
using Infragistics.Win.UltraWinTree;
using UFIDA.U8.ECE.UTU.Common.Contracts.UserManager;

namespace UFIDA.U8.ECE.UTU.Common.UIControls.Tree.Strategy
{
    /// <summary>
    /// Departments (or other groups) with their people. A person in several groups has a node in
    /// each: the first is keyed by the user ID, the others by user ID and group, listed in
    /// SameKeyDictionary under the user ID.
    /// </summary>
    public class PublicGroupTreeStrategy : LeftTreeStrategy
    {
        private List<DeptInfo> _deptInfos;

        public PublicGroupTreeStrategy(List<DeptInfo> deptInfos)
        {
            _deptInfos = deptInfos;
        }

        /// <summary>Shows other groups the next time the tree is built.</summary>
        public void ReSetDataSource(List<DeptInfo> deptInfos)
        {
            _deptInfos = deptInfos;
        }

        public override void BuildNodes(TreeNodesCollection nodes)
        {
            SameKeyDictionary = new Dictionary<string, List<string>>();
            HashSet<string> keys = new HashSet<string>();
            foreach (DeptInfo dept in _deptInfos ?? new List<DeptInfo>())
            {
                AddDept(nodes, dept, keys);
            }
        }

        /// <summary>The group's node with its people, then its lower groups.</summary>
        private void AddDept(TreeNodesCollection nodes, DeptInfo dept, HashSet<string> keys)
        {
            string deptCode = dept.Dept == null ? null : dept.Dept.Code;
            UTUCommonNode deptNode = new UTUCommonNode { Key = deptCode, Text = dept.Dept == null ? string.Empty : dept.Dept.Name };
            nodes.Add(deptNode);
            foreach (PersonInfo person in dept.Persons ?? new List<PersonInfo>())
            {
                string key = person.UserId;
                if (!keys.Add(key))
                {
                    key = person.UserId + "|" + deptCode;
                    if (!SameKeyDictionary.ContainsKey(person.UserId))
                    {
                        SameKeyDictionary[person.UserId] = new List<string>();
                    }
                    SameKeyDictionary[person.UserId].Add(key);
                }
                string info;
                string text = AdditionalInfoForNode != null && AdditionalInfoForNode.TryGetValue(person.UserId, out info) && !string.IsNullOrEmpty(info)
                    ? person.UserName + "(" + info + ")"
                    : person.UserName;
                deptNode.Nodes.Add(CreatePersonNode(key, text, person));
            }
            foreach (DeptInfo lower in dept.LowerDeptInfos ?? new List<DeptInfo>())
            {
                AddDept(deptNode.Nodes, lower, keys);
            }
        }
    }
}
