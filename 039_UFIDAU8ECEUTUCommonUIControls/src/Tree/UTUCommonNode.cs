using Infragistics.Win.UltraWinTree;

namespace UFIDA.U8.ECE.UTU.Common.UIControls.Tree
{
    /// <summary>A node of a UTUCommonTree; a leaf stands for one person or item, the others group them.</summary>
    public class UTUCommonNode : UltraTreeNode
    {
        public bool IsLeaf { get; set; }
    }
}
