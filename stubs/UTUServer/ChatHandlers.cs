// Part of the chat server stand-in (see ChatServer.cs): what the chat client's managers ask the
// server (the organisation, people, online states, account links, discussion groups, history,
// messages left for offline users, the message centre and U8's information) and the chat
// messages it keeps. Everything is kept in memory while the server runs.
using System;
using System.Collections.Generic;
using System.Linq;
using UFIDA.U8.ECE.UTU.Common;
using UFIDA.U8.ECE.UTU.Common.Contracts;
using UFIDA.U8.ECE.UTU.Common.Contracts.ChatManager;
using UFIDA.U8.ECE.UTU.Common.Contracts.GroupManager;
using UFIDA.U8.ECE.UTU.Common.Contracts.U8Helper;
using UFIDA.U8.ECE.UTU.Common.Contracts.UserManager;
using UFIDA.U8.ECE.UTU.Common.Contracts.UTUMessageCenter;
using UFIDA.U8.ECE.UTU.Common.MessageProcess;

namespace UTUServer
{
    /// <summary>The server's chat state: groups, kept messages, messages left for offline users and account links.</summary>
    internal static class ChatState
    {
        public static readonly object Lock = new object();
        public static readonly Dictionary<string, VoucherInfoContract> Groups = new Dictionary<string, VoucherInfoContract>();
        public static readonly List<TextImageContact> History = new List<TextImageContact>();
        public static readonly Dictionary<string, List<TextImageContact>> Left = new Dictionary<string, List<TextImageContact>>(StringComparer.OrdinalIgnoreCase);
        public static readonly Dictionary<string, string> Mappings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public static string Arg(MsgArgus args)
        {
            StringListContract list = ContractBase.GetInstance<StringListContract>(args.Info);
            return list.StringList == null || list.StringList.Count == 0 ? null : list.StringList[0];
        }

        /// <summary>The group's members who are not the sender are told of a change.</summary>
        public static void TellMembers(ChatServer server, VoucherInfoContract group, GroupMemberChanageContract change, string sender)
        {
            byte[] info = change.Serialize();
            foreach (string member in group.Users.Where(member => !UserIDInfo.UserIDIsEquals(member, sender)))
            {
                server.SendTo(member, (int)GroupManagerMessageTypeEnum.MemberChanage, info, null);
            }
        }
    }

    [CustomHandler(MessageType = (int)UserManagerMessageTypeEnum.QueryAllDeptAndUsers)]
    public class AllDeptAndUsersHandler : UTUServerHandler
    {
        public override void Handle(ChatServer server, MsgArgus args)
        {
            DeptInfosContract result = new DeptInfosContract();
            foreach (DepartmentInfo dept in server.Data.Departments)
            {
                result.DeptInfos.Add(new DeptInfo { Dept = dept, Persons = server.Data.People.Where(person => person.DeptCode == dept.Code).ToList() });
            }
            args.ReturnInfo = result;
        }
    }

    [CustomHandler(MessageType = (int)UserManagerMessageTypeEnum.QueryUserInfo)]
    public class UserInfoHandler : UTUServerHandler
    {
        public override void Handle(ChatServer server, MsgArgus args)
        {
            args.ReturnInfo = server.Data.FindPerson(ChatState.Arg(args));
        }
    }

    /// <summary>The people whose code, name or user ID holds the text, in any letter case.</summary>
    [CustomHandler(MessageType = (int)UserManagerMessageTypeEnum.QuerySearchResult)]
    public class SearchPeopleHandler : UTUServerHandler
    {
        public override void Handle(ChatServer server, MsgArgus args)
        {
            string text = ChatState.Arg(args) ?? string.Empty;
            List<PersonInfo> found = server.Data.People.Where(person => new[] { person.UserCode, person.UserName, person.UserId }
                .Any(value => value != null && value.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)).ToList();
            args.ReturnInfo = new PersonListContract { PersonList = found, TotalRecords = found.Count };
        }
    }

    /// <summary>The signed-in users (of those asked for, when a list is given) with their states.</summary>
    [CustomHandler(MessageType = (int)UserManagerMessageTypeEnum.GetOnlineUserState)]
    public class OnlineStateHandler : UTUServerHandler
    {
        public override void Handle(ChatServer server, MsgArgus args)
        {
            StringListContract asked = args.Info == null ? new StringListContract() : ContractBase.GetInstance<StringListContract>(args.Info);
            List<KeyValuePair<string, OnlineStateEnum>> states = server.OnlineStates
                .Where(pair => asked.StringList == null || asked.StringList.Count == 0 || asked.StringList.Any(id => UserIDInfo.UserIDIsEquals(id, pair.Key))).ToList();
            args.ReturnInfo = new UTUContractTuple<List<string>, List<int>>(states.Select(pair => pair.Key).ToList(), states.Select(pair => (int)pair.Value).ToList());
        }
    }

    [CustomHandler(MessageType = (int)UserManagerMessageTypeEnum.ChangeOnlineState)]
    public class ChangeOnlineStateHandler : UTUServerHandler
    {
        public override void Handle(ChatServer server, MsgArgus args)
        {
            server.ChangeState(args.OriginalSourceID, ContractBase.GetInstance<UserOnlineStateContract>(args.Info).OnlineState);
        }
    }

    [CustomHandler(MessageType = (int)UserManagerMessageTypeEnum.GetUserMappingList)]
    public class MappingIDHandler : UTUServerHandler
    {
        public override void Handle(ChatServer server, MsgArgus args)
        {
            string userID = ChatState.Arg(args);
            string mappingID;
            lock (ChatState.Lock)
            {
                ChatState.Mappings.TryGetValue(userID ?? string.Empty, out mappingID);
            }
            args.ReturnInfo = new StringListContract { StringList = new List<string> { mappingID ?? userID } };
        }
    }

    [CustomHandler(MessageType = (int)UserManagerMessageTypeEnum.GetUserIdByMappingId)]
    public class MappedUsersHandler : UTUServerHandler
    {
        public override void Handle(ChatServer server, MsgArgus args)
        {
            string mappingID = ChatState.Arg(args);
            lock (ChatState.Lock)
            {
                args.ReturnInfo = new StringListContract { StringList = ChatState.Mappings.Where(pair => UserIDInfo.UserIDIsEquals(pair.Value, mappingID)).Select(pair => pair.Key).ToList() };
            }
        }
    }

    /// <summary>Links (1) an account to the user's after checking its password, or unlinks it (2); the answer is empty or the reason.</summary>
    [CustomHandler(MessageType = (int)UserManagerMessageTypeEnum.UserMappingAction)]
    public class UserMappingHandler : UTUServerHandler
    {
        public override void Handle(ChatServer server, MsgArgus args)
        {
            // No changes come as no actions at all.
            UTUContractTuple<List<UserMappingActionContract>> asked = ContractBase.GetInstance<UTUContractTuple<List<UserMappingActionContract>>>(args.Info);
            List<UserMappingActionContract> actions = asked == null || asked.Item1 == null ? new List<UserMappingActionContract>() : asked.Item1;
            foreach (UserMappingActionContract action in actions)
            {
                PersonInfo person = server.Data.FindPerson(action.UserID);
                if (action.Action == 1 && (person == null || !server.Data.CheckPassword(person, action.Password)))
                {
                    args.ReturnInfo = new StringListContract { StringList = new List<string> { "账号或密码错误：" + action.UserID } };
                    return;
                }
            }
            lock (ChatState.Lock)
            {
                foreach (UserMappingActionContract action in actions)
                {
                    string userID = UserIDInfo.CreateUserID(action.UserID);
                    if (action.Action == 1)
                    {
                        ChatState.Mappings[userID] = UserIDInfo.CreateUserID(action.MappingID);
                    }
                    else
                    {
                        ChatState.Mappings.Remove(userID);
                    }
                }
            }
            args.ReturnInfo = new StringListContract();
        }
    }

    /// <summary>The server keeps no contact groups of its own: the client's are newer.</summary>
    [CustomHandler(MessageType = (int)UserManagerMessageTypeEnum.CompareGroupVersion)]
    public class GroupVersionHandler : UTUServerHandler
    {
        public override void Handle(ChatServer server, MsgArgus args)
        {
            args.ReturnInfo = new UTUContractTuple<int, PrivateGroupContract>(0, null);
        }
    }

    /// <summary>A new discussion group (of a document, or of several people when it names no document).</summary>
    [CustomHandler(MessageType = (int)GroupManagerMessageTypeEnum.CreateVoucherGroup)]
    public class CreateGroupHandler : UTUServerHandler
    {
        public override void Handle(ChatServer server, MsgArgus args)
        {
            VoucherInfoContract group = ContractBase.GetInstance<VoucherInfoContract>(args.Info);
            if (group.Users == null || group.Users.Count < 2)
            {
                args.ReturnInfo = new CrateGroupReturnContract { IsSuccess = false, ErrorMessage = "讨论组至少要有两个人。" };
                return;
            }
            group.GouopID = new GroupIDContract
            {
                UID = Guid.NewGuid().ToString(),
                Name = string.IsNullOrEmpty(group.Name) ? string.Join(",", group.Users.Select(id => (server.Data.FindPerson(id) ?? new PersonInfo { UserName = id }).UserName)) : group.Name,
                GroupType = string.IsNullOrEmpty(group.DocType) ? GroupTypeEnum.Normal : GroupTypeEnum.Voucher
            };
            lock (ChatState.Lock)
            {
                ChatState.Groups[group.GouopID.UID] = group;
            }
            args.ReturnInfo = new CrateGroupReturnContract { IsSuccess = true, GroupID = group.GouopID };
        }
    }

    /// <summary>Base of the handlers of one existing group: null when there is no such group.</summary>
    public abstract class GroupHandler : UTUServerHandler
    {
        protected static VoucherInfoContract Find(string uid)
        {
            VoucherInfoContract group;
            lock (ChatState.Lock)
            {
                ChatState.Groups.TryGetValue(uid ?? string.Empty, out group);
            }
            return group;
        }
    }

    [CustomHandler(MessageType = (int)GroupManagerMessageTypeEnum.AddMemberToVoucherGroup)]
    public class AddMemberHandler : GroupHandler
    {
        public override void Handle(ChatServer server, MsgArgus args)
        {
            GroupMemberChanageContract change = ContractBase.GetInstance<GroupMemberChanageContract>(args.Info);
            VoucherInfoContract group = Find(change.GroupID.UID);
            if (group == null)
            {
                return;
            }
            lock (ChatState.Lock)
            {
                change.AddUsers = change.AddUsers.Where(id => !group.Users.Any(member => UserIDInfo.UserIDIsEquals(member, id))).ToList();
                group.Users.AddRange(change.AddUsers);
            }
            change.GroupID = group.GouopID;
            ChatState.TellMembers(server, group, change, args.OriginalSourceID);
        }
    }

    [CustomHandler(MessageType = (int)GroupManagerMessageTypeEnum.ExitGroup)]
    public class ExitGroupHandler : GroupHandler
    {
        public override void Handle(ChatServer server, MsgArgus args)
        {
            VoucherInfoContract group = Find(ContractBase.GetInstance<GroupIDContract>(args.Info).UID);
            if (group == null)
            {
                return;
            }
            lock (ChatState.Lock)
            {
                group.Users.RemoveAll(member => UserIDInfo.UserIDIsEquals(member, args.OriginalSourceID));
            }
            ChatState.TellMembers(server, group, new GroupMemberChanageContract { GroupID = group.GouopID, RemoveUsers = new List<string> { args.OriginalSourceID } }, args.OriginalSourceID);
        }
    }

    [CustomHandler(MessageType = (int)GroupManagerMessageTypeEnum.ModifyGroupName)]
    public class GroupNameHandler : GroupHandler
    {
        public override void Handle(ChatServer server, MsgArgus args)
        {
            GroupIDContract id = ContractBase.GetInstance<GroupIDContract>(args.Info);
            VoucherInfoContract group = Find(id.UID);
            if (group != null)
            {
                group.GouopID.Name = id.Name;
            }
        }
    }

    [CustomHandler(MessageType = (int)GroupManagerMessageTypeEnum.GetMemberList)]
    public class MemberListHandler : GroupHandler
    {
        public override void Handle(ChatServer server, MsgArgus args)
        {
            VoucherInfoContract group = Find(ContractBase.GetInstance<GroupIDContract>(args.Info).UID);
            args.ReturnInfo = group == null ? null : new StringListContract { StringList = group.Users.ToList() };
        }
    }

    [CustomHandler(MessageType = (int)GroupManagerMessageTypeEnum.GetVoucherInfoChatList)]
    public class GroupInfoHandler : GroupHandler
    {
        public override void Handle(ChatServer server, MsgArgus args)
        {
            args.ReturnInfo = Find(ContractBase.GetInstance<GroupIDContract>(args.Info).UID);
        }
    }

    /// <summary>The groups of a document (same document type and ID) with their members.</summary>
    [CustomHandler(MessageType = (int)GroupManagerMessageTypeEnum.QueryVoucherGroupInfo)]
    public class VoucherGroupsHandler : UTUServerHandler
    {
        public override void Handle(ChatServer server, MsgArgus args)
        {
            VoucherInfoContract voucher = ContractBase.GetInstance<VoucherInfoContract>(args.Info);
            lock (ChatState.Lock)
            {
                args.ReturnInfo = new GroupInfoListContract
                {
                    GroupInfos = ChatState.Groups.Values.Where(group => !string.IsNullOrEmpty(group.ID) && group.ID == voucher.ID && group.DocType == voucher.DocType)
                        .Select(group => new ContactGroupInfo { ID = group.GouopID.UID, Name = group.GouopID.Name, Users = group.Users.ToList() }).ToList()
                };
            }
        }
    }

    /// <summary>The stand-in keeps a group's messages only when asked to.</summary>
    [CustomHandler(MessageType = (int)GroupManagerMessageTypeEnum.GetIsSaveMassage)]
    public class SaveMessageSettingHandler : UTUServerHandler
    {
        public override void Handle(ChatServer server, MsgArgus args)
        {
            args.ReturnInfo = new UTUContractTuple<bool>(false);
        }
    }

    /// <summary>
    /// The server's copy of a chat message: it is kept for the history; a single chat's message
    /// waits for an offline receiver, and a group's message goes to the members that the sender
    /// did not reach (or waits for them).
    /// </summary>
    [CustomHandler(MessageType = (int)ChatMessageTypeEnum.OrdinaryMessage)]
    [CustomHandler(MessageType = (int)ChatMessageTypeEnum.DiscussMessage)]
    public class ChatMessageHandler : UTUServerHandler
    {
        public override void Handle(ChatServer server, MsgArgus args)
        {
            TextImageContact message = ContractBase.GetInstance<TextImageContact>(args.Info);
            message.FromUserID = args.OriginalSourceID;
            List<string> receivers = new List<string>();
            if (args.MessageType == (int)ChatMessageTypeEnum.OrdinaryMessage)
            {
                if (!server.OnlineStates.Keys.Any(id => UserIDInfo.UserIDIsEquals(id, message.ToUserID)))
                {
                    Leave(message.ToUserID, message);
                }
            }
            else
            {
                VoucherInfoContract group = message.GroupID == null ? null : GroupHandler_Find(message.GroupID.UID);
                List<string> reached = message.SendedUserIDs ?? new List<string>();
                foreach (string member in group == null ? new List<string>() : group.Users.ToList())
                {
                    if (reached.Any(id => UserIDInfo.UserIDIsEquals(id, member)) || UserIDInfo.UserIDIsEquals(member, message.FromUserID))
                    {
                        continue;
                    }
                    if (!server.SendTo(member, args.MessageType, args.Info, message.FromUserID))
                    {
                        Leave(member, message);
                    }
                }
            }
            lock (ChatState.Lock)
            {
                ChatState.History.Add(message);
            }
        }

        private static VoucherInfoContract GroupHandler_Find(string uid)
        {
            VoucherInfoContract group;
            lock (ChatState.Lock)
            {
                ChatState.Groups.TryGetValue(uid ?? string.Empty, out group);
            }
            return group;
        }

        private static void Leave(string userID, TextImageContact message)
        {
            lock (ChatState.Lock)
            {
                string key = UserIDInfo.CreateUserID(userID);
                if (!ChatState.Left.ContainsKey(key))
                {
                    ChatState.Left[key] = new List<TextImageContact>();
                }
                ChatState.Left[key].Add(message);
            }
        }
    }

    /// <summary>The messages left for the user while offline arrive now, as they were sent.</summary>
    [CustomHandler(MessageType = (int)ChatMessageTypeEnum.GetLeaveMessage)]
    public class LeaveMessageHandler : UTUServerHandler
    {
        public override void Handle(ChatServer server, MsgArgus args)
        {
            List<TextImageContact> left;
            lock (ChatState.Lock)
            {
                string key = UserIDInfo.CreateUserID(args.OriginalSourceID);
                if (!ChatState.Left.TryGetValue(key, out left))
                {
                    return;
                }
                ChatState.Left.Remove(key);
            }
            foreach (TextImageContact message in left)
            {
                server.SendTo(args.OriginalSourceID, message.MsgType, message.Serialize(), message.FromUserID);
            }
        }
    }

    /// <summary>A page (20 messages, 1 first) of the server's copy of a chat, the user's own chats only.</summary>
    [CustomHandler(MessageType = (int)GroupManagerMessageTypeEnum.GetHistroyMessage)]
    public class HistoryHandler : UTUServerHandler
    {
        private const int PageSize = 20;

        public override void Handle(ChatServer server, MsgArgus args)
        {
            MsgExecutCommandContract query = ContractBase.GetInstance<MsgExecutCommandContract>(args.Info);
            Dictionary<string, string> values = (query.Paramters ?? new List<UTUParamter>()).ToDictionary(p => p.Name, p => p.Value);
            string chatID = values.ContainsKey("ChatID") ? values["ChatID"] : null;
            string me = args.OriginalSourceID;
            List<TextImageContact> messages;
            lock (ChatState.Lock)
            {
                messages = ChatState.History.Where(m => m.GroupID != null && m.GroupID.UID == chatID
                        || (m.GroupID == null && (UserIDInfo.UserIDIsEquals(m.FromUserID, me) && UserIDInfo.UserIDIsEquals(m.ToUserID, chatID)
                                               || UserIDInfo.UserIDIsEquals(m.FromUserID, chatID) && UserIDInfo.UserIDIsEquals(m.ToUserID, me))))
                    .Where(m => (query.StartTime == DateTime.MinValue || m.TimeSended >= query.StartTime) && (query.EndTime == DateTime.MinValue || m.TimeSended <= query.EndTime))
                    .Where(m => string.IsNullOrEmpty(query.SearchText) || (m.Text ?? string.Empty).Contains(query.SearchText.Trim('%')))
                    .OrderBy(m => m.TimeSended).ToList();
            }
            int pageCount = (messages.Count + PageSize - 1) / PageSize;
            int page = values.ContainsKey("Page") ? Math.Max(1, Math.Min(int.Parse(values["Page"]), Math.Max(pageCount, 1))) : pageCount;
            args.ReturnInfo = new HistoryMsgsContract { msgs = messages.Skip((page - 1) * PageSize).Take(PageSize).ToList(), PageCount = pageCount, CurrentCount = pageCount == 0 ? 0 : page };
        }
    }

    /// <summary>
    /// The message centre: each user's messages, newest first, and their count of unread ones. A
    /// message is created for the user it is sent to (or for its sender); a query for one message,
    /// marking read and deleting name the messages' IDs. After a change the user's client is told
    /// the new count.
    /// </summary>
    [CustomHandler(MessageType = (int)UTUMessageTypeEnum.CreateMessage)]
    [CustomHandler(MessageType = (int)UTUMessageTypeEnum.GetMessageList)]
    [CustomHandler(MessageType = (int)UTUMessageTypeEnum.GetMessage)]
    [CustomHandler(MessageType = (int)UTUMessageTypeEnum.SetMessageToRead)]
    [CustomHandler(MessageType = (int)UTUMessageTypeEnum.DeleteMessage)]
    [CustomHandler(MessageType = (int)UTUMessageTypeEnum.GetNewMessageCount)]
    public class MessageCenterHandler : UTUServerHandler
    {
        private static readonly Dictionary<string, List<UTUMessageContract>> Messages = new Dictionary<string, List<UTUMessageContract>>(StringComparer.OrdinalIgnoreCase);
        private static long _lastID;

        public override void Handle(ChatServer server, MsgArgus args)
        {
            MessageCountContract count;
            lock (ChatState.Lock)
            {
                List<UTUMessageContract> messages;
                if (!Messages.TryGetValue(args.OriginalSourceID, out messages))
                {
                    Messages[args.OriginalSourceID] = messages = new List<UTUMessageContract>();
                }
                List<long> ids = args.Info == null || args.MessageType == (int)UTUMessageTypeEnum.CreateMessage ? new List<long>() : ContractBase.GetInstance<MessageIDListContract>(args.Info).IDs;
                switch ((UTUMessageTypeEnum)args.MessageType)
                {
                    case UTUMessageTypeEnum.CreateMessage:
                        CreateMessageContract created = ContractBase.GetInstance<CreateMessageContract>(args.Info);
                        messages.Insert(0, new UTUMessageContract { ID = ++_lastID, Title = created.Header, Body = created.Body, MessageType = created.MessageType, SendTime = DateTime.Now });
                        break;
                    case UTUMessageTypeEnum.GetMessageList:
                        args.ReturnInfo = new MessageIDListContract { IDs = messages.Select(m => m.ID).ToList() };
                        return;
                    case UTUMessageTypeEnum.GetMessage:
                        args.ReturnInfo = messages.FirstOrDefault(m => ids.Contains(m.ID));
                        return;
                    case UTUMessageTypeEnum.SetMessageToRead:
                        messages.Where(m => ids.Contains(m.ID)).ToList().ForEach(m => m.State = 1);
                        break;
                    case UTUMessageTypeEnum.DeleteMessage:
                        messages.RemoveAll(m => ids.Contains(m.ID));
                        break;
                }
                count = new MessageCountContract { NewCount = messages.Count(m => m.State == 0), AllCount = messages.Count };
            }
            if (args.MessageType == (int)UTUMessageTypeEnum.GetNewMessageCount)
            {
                args.ReturnInfo = count;
            }
            else
            {
                server.SendTo(args.OriginalSourceID, (int)UTUMessageTypeEnum.GetNewMessageCount, count.Serialize(), null);
            }
        }
    }

    /// <summary>The stand-in holds no plug-in settings: the answer is the question, with no value.</summary>
    [CustomHandler(MessageType = (int)UTUMessageTypeEnum.GetPluginParam)]
    public class PluginParamHandler : UTUServerHandler
    {
        public override void Handle(ChatServer server, MsgArgus args)
        {
            args.ReturnInfo = ContractBase.GetInstance<PluginParamContract>(args.Info);
        }
    }

    /// <summary>No U8 stands behind the stand-in: no CRM server, and documents' templates are refused.</summary>
    [CustomHandler(MessageType = (int)U8HelperMessageTypeEnum.GetCrmServer)]
    [CustomHandler(MessageType = (int)U8HelperMessageTypeEnum.GetVoucherRelativesAndHtml)]
    public class NoU8Handler : UTUServerHandler
    {
        public override void Handle(ChatServer server, MsgArgus args)
        {
            args.ReturnInfo = new UTUContractTuple<string>(null);
        }
    }

    [CustomHandler(MessageType = (int)U8HelperMessageTypeEnum.GetVoucherTemplate)]
    public class VoucherTemplateHandler : UTUServerHandler
    {
        public override void Handle(ChatServer server, MsgArgus args)
        {
            args.ReturnInfo = new GetVoucherTemplateContract { ErrorMessage = "服务器没有连接U8。" };
        }
    }
}
