/*
 * Checks whether a tree node already has a direct person child for a given user id, and builds a
 * voucher's chat title from its name or document type plus an optional code.
 */
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using UFIDA.U8.ECE.UTU.Client.UI.Controls.Tree;

namespace UFIDA.U8.ECE.UTU.Client.UI.Controls.Tree
{
    public class TreeHelper
    {      
        public TreeHelper()
        {

        }

        public bool isExistPersonNode(string personID, UTUTreeNode parentNode)
        {
            bool rtn = false;

            if (parentNode.Nodes != null && parentNode.Nodes.Count > 0)
            {
                foreach (UTUTreeNode node in parentNode.Nodes)
                {
                    // Only direct children are scanned, not deeper levels, and children that are
                    // not person nodes are skipped.
                    if (node is PersonNode && ((PersonNode)node).Person.UserId == personID)
                    {
                        return true;
                    }
                }            
            }

            return rtn;
        }

        public static string SetVoucherChatText(UFIDA.U8.ECE.UTU.Common.Contracts.GroupManager.VoucherInfoContract value)
        {
            string strTitle = string.Empty;
            // Name takes precedence over DocType. For example, an empty Name, DocType "Order" and
            // Code "7" yield "Order(" + DocNo text + "7)".
            if (!string.IsNullOrEmpty(value.Name))
            {
                strTitle = value.Name;
            }
            else if (!string.IsNullOrEmpty(value.DocType))
            {
                strTitle = value.DocType;
            }
            // If Name and DocType are both empty, the title starts directly with the parenthesised
            // code.
            if (!string.IsNullOrEmpty(value.Code))
            {
                strTitle = strTitle + "(" + UFIDA.U8.ECE.UTU.Client.UI.Controls.Resource.TextResource.DocNo + value.Code + ")";
            }
            return strTitle;
        }
    }
}
