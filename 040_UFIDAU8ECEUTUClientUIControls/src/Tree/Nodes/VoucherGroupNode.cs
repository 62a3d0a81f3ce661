/*
 * Builds a tree node for a voucher contract, keyed by its document type and captioned with its
 * name.
 */
namespace UFIDA.U8.ECE.UTU.Client.UI.Controls.Tree.Nodes
{
    using UFIDA.U8.ECE.UTU.Common.Contracts.GroupManager;
    using UFIDA.U8.ECE.UTU.Common.Contracts;

    public class VoucherGroupNode : UTUTreeNode
    {
        public VoucherGroupNode(VoucherInfoContract voucherInfo)
        {
            Key = voucherInfo.DocType;
            this.Text = voucherInfo.Name;
        }
    }
}
