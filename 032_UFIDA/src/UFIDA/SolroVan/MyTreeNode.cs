using System.Windows.Forms;

namespace UFIDA.SolroVan
{
    /// <summary>
    /// A tree node that shows a text and carries a value (a version's or module's code).
    /// </summary>
    public class MyTreeNode : TreeNode
    {
        public MyTreeNode(string text, string value)
            : base(text)
        {
            Value = value;
        }

        public string Value { get; set; }

        /// <summary>
        /// The shown text.
        /// </summary>
        public string Key
        {
            get { return Text; }
        }
    }
}
