using System;
using System.Collections.Generic;
using System.Linq;
using UFIDA.U8.ECE.UTU.Client.UI.UTUData;
using UFIDA.U8.ECE.UTU.Common;
using UFIDA.U8.ECE.UTU.Common.Contracts;
using UFIDA.U8.ECE.UTU.Common.Contracts.UserManager;
using UFIDA.U8.ECE.UTU.Client.UI.Base;
using UFIDA.U8.ECE.UTU.Common.MessageProcess;

namespace UFIDA.U8.ECE.UTU.Client.UI.Base.Engine
{
    /// <summary>The people of the organisation, their online states and the links between a person's accounts, asked of the server.</summary>
    public class UserManager
    {
        private readonly UTUClient _engine;
        private readonly Dictionary<string, PersonInfo> _people = new Dictionary<string, PersonInfo>(StringComparer.OrdinalIgnoreCase);

        public UserManager(UTUClient engine)
        {
            _engine = engine;
        }

        /// <summary>Another user's online state changed (the server tells).</summary>
        public event EventHandler<UserOnlineStateEventArgs> FriendOnlineStateChanaged;

        /// <summary>A window asks the host for a chat window with this person.</summary>
        public event EventHandler<ContactClickEventArgs> ChatFormRequested;

        public string CurrentUserID
        {
            get { return _engine.CurrentUserID; }
        }

        /// <summary>The departments with their people and lower departments.</summary>
        public List<DeptInfo> GetAllDeptAndUsers()
        {
            DeptInfosContract result = _engine.Query<DeptInfosContract>((int)UserManagerMessageTypeEnum.QueryAllDeptAndUsers, null);
            List<DeptInfo> depts = result == null ? new List<DeptInfo>() : result.DeptInfos;
            lock (_people)
            {
                foreach (PersonInfo person in AllPeople(depts))
                {
                    _people[person.UserId] = person;
                }
            }
            return depts;
        }

        /// <summary>The person with this user ID; null when the server knows nobody by it.</summary>
        public PersonInfo GetUserinfo(string userID)
        {
            if (string.IsNullOrEmpty(userID))
            {
                return null;
            }
            PersonInfo person;
            lock (_people)
            {
                if (_people.TryGetValue(Utlis.ConvertUserID(userID), out person))
                {
                    return person;
                }
            }
            person = _engine.Query<PersonInfo>((int)UserManagerMessageTypeEnum.QueryUserInfo, new StringListContract { StringList = new List<string> { userID } });
            if (person != null && !string.IsNullOrEmpty(person.UserId))
            {
                lock (_people)
                {
                    _people[person.UserId] = person;
                }
                return person;
            }
            return null;
        }

        /// <summary>The people whose code or name holds the text.</summary>
        public List<PersonInfo> GetSearchPeopleResult(string text)
        {
            PersonListContract result = _engine.Query<PersonListContract>((int)UserManagerMessageTypeEnum.QuerySearchResult, new StringListContract { StringList = new List<string> { text.Trim() } });
            return result == null || result.PersonList == null ? new List<PersonInfo>() : result.PersonList;
        }

        /// <summary>The online state of every signed-in user; the others are offline.</summary>
        public Dictionary<string, OnlineStateEnum> GetOnlineState()
        {
            return GetOnlineState((List<string>)null);
        }

        public Dictionary<string, OnlineStateEnum> GetOnlineState(List<string> userIDs)
        {
            Dictionary<string, OnlineStateEnum> states = new Dictionary<string, OnlineStateEnum>(StringComparer.OrdinalIgnoreCase);
            UTUContractTuple<List<string>, List<int>> result = _engine.Query<UTUContractTuple<List<string>, List<int>>>(
                (int)UserManagerMessageTypeEnum.GetOnlineUserState, new StringListContract { StringList = userIDs });
            if (result != null && result.Item1 != null)
            {
                for (int i = 0; i < result.Item1.Count; i++)
                {
                    states[result.Item1[i]] = (OnlineStateEnum)result.Item2[i];
                }
            }
            if (userIDs != null)
            {
                foreach (string userID in userIDs.Where(id => !states.ContainsKey(id)))
                {
                    states[userID] = OnlineStateEnum.Offline;
                }
            }
            return states;
        }

        /// <summary>Whether the user is signed in.</summary>
        public bool GetOnlineState(string userID)
        {
            OnlineStateEnum state;
            return GetOnlineState(new List<string> { userID }).TryGetValue(userID, out state) && state != OnlineStateEnum.Offline;
        }

        /// <summary>The account this one is linked to; the account itself when it is linked to none.</summary>
        public string GetMappingID(string userID)
        {
            StringListContract result = _engine.Query<StringListContract>((int)UserManagerMessageTypeEnum.GetUserMappingList, new StringListContract { StringList = new List<string> { userID } });
            return result == null || result.StringList == null || result.StringList.Count == 0 ? userID : result.StringList[0];
        }

        /// <summary>The accounts linked to this one.</summary>
        public List<string> GetUserIDByMappingID(string mappingID)
        {
            StringListContract result = _engine.Query<StringListContract>((int)UserManagerMessageTypeEnum.GetUserIdByMappingId, new StringListContract { StringList = new List<string> { mappingID } });
            return result == null || result.StringList == null ? new List<string>() : result.StringList;
        }

        /// <summary>Links (1) or unlinks (2) accounts; null when done, else the server's message.</summary>
        public string UserMapping(List<UserMappingActionContract> actions)
        {
            StringListContract result = _engine.Query<StringListContract>((int)UserManagerMessageTypeEnum.UserMappingAction,
                new UTUContractTuple<List<UserMappingActionContract>>(actions));
            return result == null || result.StringList == null || result.StringList.Count == 0 ? null : result.StringList[0];
        }

        /// <summary>The server's contact groups when they are newer than the local version: (version, groups), else version 0.</summary>
        public UTUContractTuple<int, PrivateGroupContract> CompareGroupVersionQuery(int localVersion)
        {
            return _engine.Query<UTUContractTuple<int, PrivateGroupContract>>((int)UserManagerMessageTypeEnum.CompareGroupVersion, new UTUContractTuple<int>(localVersion));
        }

        /// <summary>Puts the person at the top of the recent contacts.</summary>
        public void ModifyUserLastContactTime(string userID, DateTime time)
        {
            PersonInfo person = GetUserinfo(userID);
            if (person != null)
            {
                new ContactGroup().AddRecentlyPerson(person, time);
            }
        }

        public void CreateChatForm(string userID, bool isSendFile)
        {
            EventHandler<ContactClickEventArgs> handler = ChatFormRequested;
            if (handler != null)
            {
                handler(this, new ContactClickEventArgs { ContactID = userID, IsSendFile = isSendFile });
            }
        }

        internal void OnFriendOnlineStateChanged(UserOnlineStateContract state)
        {
            EventHandler<UserOnlineStateEventArgs> handler = FriendOnlineStateChanaged;
            if (handler != null)
            {
                handler(this, new UserOnlineStateEventArgs { UserID = state.UserID, OnlineState = state.OnlineState });
            }
        }

        private static IEnumerable<PersonInfo> AllPeople(IEnumerable<DeptInfo> depts)
        {
            foreach (DeptInfo dept in depts)
            {
                foreach (PersonInfo person in dept.Persons)
                {
                    yield return person;
                }
                foreach (PersonInfo person in AllPeople(dept.LowerDeptInfos))
                {
                    yield return person;
                }
            }
        }
    }
}
