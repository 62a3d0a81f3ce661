using System;
using System.Collections.Generic;
using System.Linq;
using UFIDA.U8.ECE.UTU.Common.Contracts;
using UFIDA.U8.ECE.UTU.Common.Contracts.GroupManager;
using UFIDA.U8.ECE.UTU.Common.Contracts.UserManager;
using UFIDA.U8.ECE.UTU.Client.UI.Base;

namespace UFIDA.U8.ECE.UTU.Client.UI.Base.Engine
{
    /// <summary>The discussion groups (of a document or of several people), kept by the server.</summary>
    public class GroupManager
    {
        private readonly UTUClient _engine;

        public GroupManager(UTUClient engine)
        {
            _engine = engine;
        }

        /// <summary>People joined or left a group.</summary>
        public event EventHandler<GroupMemberChanagedEventArgs> GroupMemberChanaged;

        /// <summary>The current user left a group.</summary>
        public event EventHandler<PushOffEventArgs> PushoffClick;

        /// <summary>A group was given another name.</summary>
        public event EventHandler<ModifyGroupNameEventArgs> ModifyGroupName;

        /// <summary>
        /// Creates the group of the document (or of a multi-person chat) with these members and the
        /// current user; the others learn of it with its first message.
        /// </summary>
        public CrateGroupReturnContract CreateVoucherGroup(VoucherInfoContract voucherInfo, string[] userIDs)
        {
            List<string> members = new List<string>(userIDs);
            if (!members.Contains(_engine.CurrentUserID))
            {
                members.Insert(0, _engine.CurrentUserID);
            }
            voucherInfo.Users = members;
            voucherInfo.CreateBy = _engine.CurrentUserID;
            return _engine.Query<CrateGroupReturnContract>((int)GroupManagerMessageTypeEnum.CreateVoucherGroup, voucherInfo);
        }

        public void AddMember(GroupIDContract groupID, string[] userIDs)
        {
            _engine.Query((int)GroupManagerMessageTypeEnum.AddMemberToVoucherGroup,
                new GroupMemberChanageContract { GroupID = groupID, AddUsers = userIDs.ToList() });
        }

        /// <summary>Asks the server for the group's members and tells the listeners.</summary>
        public void IncreaseGroupMembers(string groupID)
        {
            GroupIDContract id = new GroupIDContract { UID = groupID };
            StringListContract members = _engine.Query<StringListContract>((int)GroupManagerMessageTypeEnum.GetMemberList, id);
            if (members != null)
            {
                OnGroupMemberChanaged(new GroupMemberChanageContract { GroupID = id, AddUsers = members.StringList });
            }
        }

        /// <summary>Leaves the group.</summary>
        public void PushOff(GroupIDContract groupID)
        {
            _engine.Query((int)GroupManagerMessageTypeEnum.ExitGroup, groupID);
            EventHandler<PushOffEventArgs> handler = PushoffClick;
            if (handler != null)
            {
                handler(this, new PushOffEventArgs { GroupID = groupID });
            }
        }

        public void ChangeGroupName(string name, string uid)
        {
            _engine.Query((int)GroupManagerMessageTypeEnum.ModifyGroupName, new GroupIDContract { UID = uid, Name = name });
        }

        public void OnModifyGroupName(object sender, ModifyGroupNameEventArgs e)
        {
            EventHandler<ModifyGroupNameEventArgs> handler = ModifyGroupName;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>The groups of this document with their members.</summary>
        public GroupInfoListContract GetGroupInfosFromSever(VoucherInfoContract voucherInfo)
        {
            return _engine.Query<GroupInfoListContract>((int)GroupManagerMessageTypeEnum.QueryVoucherGroupInfo, voucherInfo);
        }

        /// <summary>The group's document and members, to open its chat.</summary>
        public VoucherInfoContract QueryVoucherGroupChatID(GroupIDContract groupID)
        {
            return _engine.Query<VoucherInfoContract>((int)GroupManagerMessageTypeEnum.GetVoucherInfoChatList, groupID);
        }

        /// <summary>Whether the server keeps every group's messages anyway.</summary>
        public bool GetIsSaveMessage()
        {
            UTUContractTuple<bool> result = _engine.Query<UTUContractTuple<bool>>((int)GroupManagerMessageTypeEnum.GetIsSaveMassage, null);
            return result != null && result.Item1;
        }

        internal bool Handle(int informationType, byte[] info)
        {
            if (informationType != (int)GroupManagerMessageTypeEnum.MemberChanage)
            {
                return false;
            }
            OnGroupMemberChanaged(ContractBase.GetInstance<GroupMemberChanageContract>(info));
            return true;
        }

        private void OnGroupMemberChanaged(GroupMemberChanageContract change)
        {
            EventHandler<GroupMemberChanagedEventArgs> handler = GroupMemberChanaged;
            if (handler != null)
            {
                handler(this, new GroupMemberChanagedEventArgs { GroupID = change.GroupID, AddUsers = change.AddUsers, RemoveUsers = change.RemoveUsers });
            }
        }
    }
}
