using System.Collections.Generic;
using System.Drawing;
using Infragistics.Win.UltraWinTree;
using UFIDA.U8.ECE.UTU.Client.UI.Controls;
using UFIDA.U8.ECE.UTU.Common.Contracts.UserManager;
using UFIDA.U8.ECE.UTU.Common.MessageProcess;

namespace UFIDA.U8.ECE.UTU.Common.UIControls.Tree.Strategy
{
    /// <summary>Builds the nodes of a UTUCommonTree from its data.</summary>
    public abstract class UTUTreeStrategy
    {
        /// <summary>The people's online states by user ID; a person not in it shows offline.</summary>
        public Dictionary<string, OnlineStateEnum> PersonStates { get; set; }

        public abstract void BuildNodes(TreeNodesCollection nodes);

        /// <summary>A leaf for the person, showing the state's picture.</summary>
        protected UTUCommonNode CreatePersonNode(string key, string text, PersonInfo person)
        {
            // person must not be null. Its UserId picks the picture, while key only names the
            // node.
            UTUCommonNode node = new UTUCommonNode { Key = key, Text = text, Tag = person, IsLeaf = true };
            node.Override.NodeAppearance.Image = GetStateImage(person.UserId);
            return node;
        }

        protected Bitmap GetStateImage(string userID)
        {
            OnlineStateEnum state;
            // The null check on userID matters because Dictionary.TryGetValue throws on a null
            // key. No dictionary, no ID and no entry all count as offline.
            if (PersonStates == null || userID == null || !PersonStates.TryGetValue(userID, out state))
            {
                state = OnlineStateEnum.Offline;
            }
            switch (state)
            {
                case OnlineStateEnum.Online:
                    return Theme.SetBackImage("img_OnLine.png");
                case OnlineStateEnum.Busy:
                    return Theme.SetBackImage("img_BeBusy.png");
                case OnlineStateEnum.Leave:
                    return Theme.SetBackImage("img_ToLeave.png");
                // Offline and any state not listed above share the offline picture.
                default:
                    return Theme.SetBackImage("img_OffLine.png");
            }
        }
    }
}
