/*
 * Two enums: four tree kinds numbered 0–3, and voucher kinds where All is 2.
 */
namespace UFIDA.U8.ECE.UTU.Client.UI.Controls.Tree
{
    public enum TreeTypeEnum
    {
        OrgTree, GroupTree, ContractTree, VoucherTree
    }

    public enum VoucherTypeEnum
    {
        Discussion = 0, DocDiscussion = 1, All = 2
    }
}
