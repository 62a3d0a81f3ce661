using System;
using System.Windows.Forms;
using UFIDA.U8.ECE.UTU.Client.UI.Base;

namespace UFIDA.U8.ECE.UTU.Client.UI.Controls.Tree
{
    /// <summary>
    /// The base of the organisation, contact and discussion trees: it passes on a request to chat
    /// with a person (from its tree's double click or its menu) and a person added to a group.
    /// </summary>
    public class TreeControl : UserControl
    {
        public event EventHandler<ContactClickEventArgs> ContactClick;

        public event EventHandler<AddPersonToGroupEventArgs> AddPersonToGroup;

        protected virtual void OnContactClick(object sender, ContactClickEventArgs e)
        {
            if (ContactClick != null)
            {
                ContactClick(sender, e);
            }
        }

        protected virtual void OnAddPersonToGroup(object sender, AddPersonToGroupEventArgs e)
        {
            if (AddPersonToGroup != null)
            {
                AddPersonToGroup(sender, e);
            }
        }

        /// <summary>The tree's double click on a person becomes this control's ContactClick.</summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            UTUTree tree = e.Control as UTUTree;
            if (tree != null)
            {
                tree.ContactClick += (sender, args) => OnContactClick(sender, args);
            }
        }
    }
}
