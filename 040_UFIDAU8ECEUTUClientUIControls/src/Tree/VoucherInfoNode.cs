/*
 * Wraps a voucher contract as a non-expandable tree node keyed by its group UID, captioned by
 * display name or else name, with a type-dependent icon.
 */
using UFIDA.U8.ECE.UTU.Common.Contracts.GroupManager;

namespace UFIDA.U8.ECE.UTU.Client.UI.Controls.Tree
{
    public class VoucherInfoNode:UTUTreeNode
    {
        public string VoucherName;

        public VoucherInfoNode(VoucherInfoContract voucherInfo)
        {
            VoucherInfo= voucherInfo;
            // Runs only after VoucherInfo is assigned, because SetNodeText reads it.
            SetNodeText();
            Tag = VoucherInfo;
            Key = VoucherInfo.GouopID.UID;
            Override.ShowExpansionIndicator=Infragistics.Win.UltraWinTree.ShowExpansionIndicator.Never;
            Override.NodeAppearance.Image= VoucherInfo.GouopID.GroupType == GroupTypeEnum.Voucher ? Theme.SetBackImage("IconGroup.png") : Theme.SetBackImage("IconDiscuss.png");
        }


        public VoucherInfoContract VoucherInfo { get; set; }

        public void SetNodeText()
        {
            if (!string.IsNullOrEmpty(VoucherInfo.GouopID.DisplayName))
            {
                Text = VoucherInfo.GouopID.DisplayName;
                VoucherName = VoucherInfo.GouopID.Name;
            }
            else
            {
                Text = VoucherInfo.GouopID.Name;
            }
        }
    }
}
