using System.Drawing;
using Infragistics.Win.UltraWinTree;
using UFIDA.U8.ECE.UTU.Client.UI.Base.Engine;
using UFIDA.U8.ECE.UTU.Common;
using UFIDA.U8.ECE.UTU.Common.Contracts.UserManager;
using UFIDA.U8.ECE.UTU.Common.MessageProcess;

namespace UFIDA.U8.ECE.UTU.Client.UI.Controls.Tree
{
    /// <summary>A node of the chat client's trees.</summary>
    public class UTUTreeNode : UltraTreeNode
    {
        public UTUTreeNode()
        {
        }

        public UTUTreeNode(string key, string text)
            : base(key, text)
        {
        }
    }

    /// <summary>A person, keyed by user ID, showing the picture of the online state.</summary>
    public class PersonNode : UTUTreeNode
    {
        private OnlineStateEnum _personState = OnlineStateEnum.Offline;

        public PersonNode(PersonInfo person)
            : base(person.UserId, person.UserName)
        {
            Person = person;
            Tag = person;
            Override.NodeAppearance.Image = StateImage(_personState);
        }

        public PersonInfo Person { get; private set; }

        public OnlineStateEnum PersonState
        {
            get { return _personState; }
            set
            {
                _personState = value;
                Override.NodeAppearance.Image = StateImage(value);
            }
        }

        public static Bitmap StateImage(OnlineStateEnum state)
        {
            switch (state)
            {
                case OnlineStateEnum.Online:
                    return UTUImageResources.ImgOnLine;
                case OnlineStateEnum.Busy:
                    return UTUImageResources.ImgBeBusy;
                case OnlineStateEnum.Leave:
                    return UTUImageResources.ImgToLeave;
                default:
                    return UTUImageResources.ImgOffLine;
            }
        }
    }

    /// <summary>A department, keyed by its code.</summary>
    public class DeptNode : UTUTreeNode
    {
        public DeptNode(DepartmentInfo dept)
            : base(dept == null ? null : dept.Code, dept == null ? string.Empty : dept.Name)
        {
            Dept = dept;
        }

        public DepartmentInfo Dept { get; private set; }
    }

    /// <summary>One of the user's contact groups, keyed by its ID, with its people.</summary>
    public class GroupNode : UTUTreeNode
    {
        public GroupNode(ContactGroupInfo group)
            : base(group.ID, group.Name)
        {
            Group = group;
        }

        public ContactGroupInfo Group { get; private set; }

        /// <summary>Shows the group's people again with their online states.</summary>
        public void Refresh(UTUClient engine)
        {
            Nodes.Clear();
            if (Group.Users == null || Group.Users.Count == 0)
            {
                return;
            }
            var states = engine.UserManager.GetOnlineState(Group.Users);
            foreach (string userID in Group.Users)
            {
                PersonInfo person = engine.UserManager.GetUserinfo(userID);
                if (person == null)
                {
                    continue;
                }
                OnlineStateEnum state;
                PersonNode node = new PersonNode(person);
                node.PersonState = Utlis.UserIDIsEquals(userID, engine.CurrentUserID) ? engine.CurrentUserOnlineState
                    : states.TryGetValue(userID, out state) ? state : OnlineStateEnum.Offline;
                Nodes.Add(node);
            }
        }
    }
}
