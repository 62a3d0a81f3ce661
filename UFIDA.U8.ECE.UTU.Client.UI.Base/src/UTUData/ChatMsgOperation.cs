using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using UFIDA.U8.ECE.UTU.Client.UI.Base;
using UFIDA.U8.ECE.UTU.Client.UI.Base.Engine;
using UFIDA.U8.ECE.UTU.Common;
using UFIDA.U8.ECE.UTU.Common.Contracts;
using UFIDA.U8.ECE.UTU.Common.Contracts.ChatManager;
using UFIDA.U8.ECE.UTU.Common.Contracts.GroupManager;
using UFIDA.U8.ECE.UTU.Common.DB;

namespace UFIDA.U8.ECE.UTU.Client.UI.UTUData
{
    /// <summary>
    /// The signed-in user's chat messages and discussion groups in the local store, and the pages
    /// of one chat's history (ChatID: the other person's user ID, or the group's UID). With
    /// IsFromServer the pages come from the server's copy instead.
    /// </summary>
    public class ChatMsgOperation
    {
        /// <summary>
        /// Every local page holds 20 messages; SetPage and FindContext divide by this, so changing
        /// it moves which messages fall on which page.
        /// </summary>
        public const int PageSize = 20;
        /// <summary>
        /// Times are kept as text in this form so that ordering by TimeSended is time order;
        /// ToMessage parses with the same format, so rows already kept can't be read after a
        /// change.
        /// </summary>
        private const string TimeFormat = "yyyy-MM-dd HH:mm:ss";

        public ChatMsgOperation()
        {
            // Created here so that ServerPage can set its parameters without a null check.
            MsgExecCommandContract = new MsgExecutCommandContract();
        }

        public string ChatID { get; set; }
        public bool IsFromServer { get; set; }

        /// <summary>The time range and text of the server-side search.</summary>
        public MsgExecutCommandContract MsgExecCommandContract { get; private set; }

        /// <summary>
        /// Set by every page read, local or from the server.
        /// </summary>
        public int PageCount { get; private set; }

        /// <summary>The page last read, from 1; 0 when there was nothing.</summary>
        public int CurrentPageCount { get; private set; }

        /// <summary>
        /// Keeps a message. One that came from another user belongs to the chat with that user (or
        /// to its group); without an engine the message's own ChatID is kept.
        /// </summary>
        public void SaveMessage(TextImageContact contract, UTUClient engine)
        {
            string chatID = contract.ChatID;
            // A message sent by the current user keeps its own ChatID; one from anyone else is
            // filed under its group or its sender.
            if (engine != null && !Utlis.UserIDIsEquals(contract.FromUserID, engine.CurrentUserID))
            {
                // A group with an empty UID counts as no group. The contract itself is changed, so
                // the caller sees the same ChatID that is kept.
                chatID = contract.GroupID != null && !string.IsNullOrEmpty(contract.GroupID.UID) ? contract.GroupID.UID : Utlis.ConvertUserID(contract.FromUserID);
                contract.ChatID = chatID;
            }
            using (SQLiteDBHelper db = UTUDataStore.Open())
            {
                // Without a ForOfflineMsgID each save gets a new GUID, so the same message saved
                // twice gives two rows.
                db.ExecuteNonQuery("INSERT OR REPLACE INTO ChatMessage (ID, ChatID, MsgType, FromUserID, ToUserID, GroupID, Value, TimeSended, MessageState) " +
                                   "VALUES (@ID, @ChatID, @MsgType, @FromUserID, @ToUserID, @GroupID, @Value, @TimeSended, @MessageState)",
                    UTUDataStore.Parameters(db, new Dictionary<string, object>
                    {
                        { "ID", string.IsNullOrEmpty(contract.ForOfflineMsgID) ? Guid.NewGuid().ToString() : contract.ForOfflineMsgID },
                        { "ChatID", chatID },
                        { "MsgType", contract.MsgType },
                        { "FromUserID", contract.FromUserID },
                        { "ToUserID", contract.ToUserID },
                        { "GroupID", contract.GroupID == null ? null : contract.GroupID.UID },
                        { "Value", contract.Text },
                        { "TimeSended", contract.TimeSended.ToString(TimeFormat, CultureInfo.InvariantCulture) },
                        { "MessageState", contract.MessageState }
                    }));
            }
        }

        /// <summary>The last page of the chat, within the condition when one is given.</summary>
        public List<TextImageContact> InitializHistoryRec()
        {
            return InitializHistoryRec(null);
        }

        public List<TextImageContact> InitializHistoryRec(string dateCondition)
        {
            return LastPage(dateCondition, null);
        }

        /// <summary>With toEnd false, the first page within the condition (the messages from a date on).</summary>
        public List<TextImageContact> InitializHistoryRec(string dateCondition, bool toEnd)
        {
            return toEnd ? LastPage(dateCondition, null) : FistPage(dateCondition, null);
        }

        public List<TextImageContact> FistPage(string condition, Dictionary<string, object> parameters)
        {
            return AnyPage(1, condition, parameters);
        }

        public List<TextImageContact> PrePage(string condition, Dictionary<string, object> parameters)
        {
            // Never goes below page 1.
            return AnyPage(Math.Max(CurrentPageCount - 1, 1), condition, parameters);
        }

        public List<TextImageContact> NextPage(string condition, Dictionary<string, object> parameters)
        {
            // Past the last page, SetPage gives the last page again.
            return AnyPage(CurrentPageCount + 1, condition, parameters);
        }

        public List<TextImageContact> LastPage(string condition, Dictionary<string, object> parameters)
        {
            // SetPage brings int.MaxValue down to the last page; for the server the number is sent
            // as it is.
            return AnyPage(int.MaxValue, condition, parameters);
        }

        /// <summary>The messages found, last page first.</summary>
        public List<TextImageContact> Find(string condition, Dictionary<string, object> parameters)
        {
            return LastPage(condition, parameters);
        }

        /// <summary>The page (without any condition) that holds this message (its MsgID).</summary>
        public List<TextImageContact> FindContext(string msgID)
        {
            using (SQLiteDBHelper db = UTUDataStore.Open())
            {
                // Counts the chat's messages older than this one. For example, 45 older messages
                // give page 45 / 20 + 1 = 3. When no row has this rowid, the comparison is NULL,
                // nothing is counted, and page 1 is read.
                int before = Convert.ToInt32(db.ExecuteScalar(
                    "SELECT COUNT(*) FROM ChatMessage WHERE ChatID = @ChatID AND TimeSended < (SELECT TimeSended FROM ChatMessage WHERE rowid = @ID)",
                    UTUDataStore.Parameters(db, new Dictionary<string, object> { { "ChatID", ChatID }, { "ID", msgID } })));
                // The page is reckoned without any condition, so it is read without one too.
                return AnyPage(before / PageSize + 1, null, null);
            }
        }

        /// <summary>A page of the chat, oldest message first; a number past the end gives the last page.</summary>
        public List<TextImageContact> AnyPage(int page, string condition, Dictionary<string, object> parameters)
        {
            if (IsFromServer)
            {
                return ServerPage(page);
            }
            string where = "ChatID = @ChatID" + (string.IsNullOrEmpty(condition) ? string.Empty : " AND (" + condition + ")");
            // A copy, so that ChatID, Offset and PageSize are never added to the caller's
            // dictionary.
            Dictionary<string, object> values = new Dictionary<string, object>(parameters ?? new Dictionary<string, object>());
            values["ChatID"] = ChatID;
            using (SQLiteDBHelper db = UTUDataStore.Open())
            {
                // The count comes first so that SetPage can keep the page in range before the
                // offset is worked out.
                int count = Convert.ToInt32(db.ExecuteScalar("SELECT COUNT(*) FROM ChatMessage WHERE " + where, UTUDataStore.Parameters(db, values)));
                SetPage(page, count);
                if (count == 0)
                {
                    return new List<TextImageContact>();
                }
                // Page 3 skips (3 - 1) * 20 = 40 messages.
                values["Offset"] = (CurrentPageCount - 1) * PageSize;
                values["PageSize"] = PageSize;
                // rowid breaks ties between messages from the same second, so the pages stay the
                // same from one read to the next. It comes back as MsgID, which DelSelectedMegs
                // and FindContext take.
                DataTable table = db.ExecuteDataTable("SELECT rowid AS MsgID, * FROM ChatMessage WHERE " + where + " ORDER BY TimeSended, rowid LIMIT @PageSize OFFSET @Offset",
                    UTUDataStore.Parameters(db, values));
                return table.Rows.Cast<DataRow>().Select(ToMessage).ToList();
            }
        }

        public void DelMessage()
        {
            Execute("DELETE FROM ChatMessage WHERE ChatID = @ChatID", new Dictionary<string, object> { { "ChatID", ChatID } });
        }

        /// <summary>Deletes the messages by MsgID.</summary>
        public void DelSelectedMegs(List<string> ids)
        {
            foreach (string id in ids)
            {
                // Each delete opens its own connection. An ID that is not a number throws, and the
                // IDs before it stay deleted.
                Execute("DELETE FROM ChatMessage WHERE rowid = @ID", new Dictionary<string, object> { { "ID", long.Parse(id, CultureInfo.InvariantCulture) } });
            }
        }

        /// <summary>The people of a multi-person chat become these.</summary>
        public void UpdateGroupMember(List<string> userIDs, string chatID)
        {
            using (SQLiteDBHelper db = UTUDataStore.Open())
            {
                // The member list is replaced as a whole; an empty list leaves the chat with no
                // members.
                db.ExecuteNonQuery("DELETE FROM ChatMember WHERE ChatID = @ChatID", UTUDataStore.Parameters(db, new Dictionary<string, object> { { "ChatID", chatID } }));
                foreach (string userID in userIDs)
                {
                    db.ExecuteNonQuery("INSERT OR IGNORE INTO ChatMember (ChatID, UserID) VALUES (@ChatID, @UserID)",
                        UTUDataStore.Parameters(db, new Dictionary<string, object> { { "ChatID", chatID }, { "UserID", userID } }));
                }
            }
        }

        /// <summary>Keeps the discussion group (of a document or of several people); false when it has no group ID.</summary>
        public bool SaveDocInfo(VoucherInfoContract info)
        {
            // Without a group UID there is nothing to key the row on.
            if (info == null || info.GouopID == null || string.IsNullOrEmpty(info.GouopID.UID))
            {
                return false;
            }
            // LocalDisplayName is read from the row being replaced, so the name the user gave is
            // kept; a new group gets NULL. Users are joined by commas for GetUsers to split. A
            // missing Content is kept as an empty array.
            Execute("INSERT OR REPLACE INTO VoucherInfo (UID, GroupType, DisplayName, LocalDisplayName, DataSource, ID, Code, Name, DocType, FileName, Users, SummaryInfo, CreateBy, CmdLine, SystemIdentifier, Content) " +
                    "VALUES (@UID, @GroupType, @DisplayName, (SELECT LocalDisplayName FROM VoucherInfo WHERE UID = @UID), @DataSource, @ID, @Code, @Name, @DocType, @FileName, @Users, @SummaryInfo, @CreateBy, @CmdLine, @SystemIdentifier, @Content)",
                new Dictionary<string, object>
                {
                    { "UID", info.GouopID.UID }, { "GroupType", (int)info.GouopID.GroupType }, { "DisplayName", info.GouopID.Name },
                    { "DataSource", info.GouopID.DataSource }, { "ID", info.ID }, { "Code", info.Code }, { "Name", info.Name },
                    { "DocType", info.DocType }, { "FileName", info.FieldName }, { "Users", info.Users == null ? null : string.Join(",", info.Users) },
                    { "SummaryInfo", info.SummaryInfo }, { "CreateBy", info.CreateBy }, { "CmdLine", info.CmdLine },
                    { "SystemIdentifier", info.SystemIdentifier }, { "Content", info.ContentByte ?? new byte[0] }
                });
            return true;
        }

        /// <summary>All the user's discussion groups.</summary>
        public DataTable GetVoucherInfos()
        {
            return Query("SELECT * FROM VoucherInfo", null);
        }

        /// <summary>The groups of several people (no document).</summary>
        public DataTable GetDiscussionInfos()
        {
            return Query("SELECT * FROM VoucherInfo WHERE GroupType = @GroupType", new Dictionary<string, object> { { "GroupType", (int)GroupTypeEnum.Normal } });
        }

        /// <summary>The groups of documents.</summary>
        public DataTable GetDocDiscussionInfos()
        {
            return Query("SELECT * FROM VoucherInfo WHERE GroupType = @GroupType", new Dictionary<string, object> { { "GroupType", (int)GroupTypeEnum.Voucher } });
        }

        /// <summary>The groups of the same document as this group.</summary>
        public DataTable GetVoucherGroupItems(string chatID)
        {
            // Groups without a document ID are left out, so they never match one another.
            return Query("SELECT * FROM VoucherInfo WHERE ID = (SELECT ID FROM VoucherInfo WHERE UID = @UID) AND ID IS NOT NULL AND ID <> ''", new Dictionary<string, object> { { "UID", chatID } });
        }

        /// <summary>The group's people as the local store knows them.</summary>
        public List<string> GetUsers(string uid)
        {
            DataTable table = Query("SELECT Users FROM VoucherInfo WHERE UID = @UID", new Dictionary<string, object> { { "UID", uid } });
            // No row, or a NULL Users, gives an empty list.
            string users = table.Rows.Count == 0 ? null : table.Rows[0]["Users"] as string;
            return string.IsNullOrEmpty(users) ? new List<string>() : users.Split(',').ToList();
        }

        /// <summary>The name the user gave the group here.</summary>
        public void ModifyLocalDisplayName(string uid, string name)
        {
            Execute("UPDATE VoucherInfo SET LocalDisplayName = @Name WHERE UID = @UID", new Dictionary<string, object> { { "UID", uid }, { "Name", name } });
        }

        private List<TextImageContact> ServerPage(int page)
        {
            // Replaced on every call; only the time range and text stay from one page to the next.
            MsgExecCommandContract.Paramters = new List<UTUParamter> { new UTUParamter { Name = "ChatID", Value = ChatID }, new UTUParamter { Name = "Page", Value = page.ToString() } };
            HistoryMsgsContract result = UTUContext.Current.ClientEngine.Query<HistoryMsgsContract>((int)UFIDA.U8.ECE.UTU.Common.Contracts.UserManager.GroupManagerMessageTypeEnum.GetHistroyMessage, MsgExecCommandContract);
            if (result == null || result.msgs == null)
            {
                // No answer counts as an empty chat.
                PageCount = CurrentPageCount = 0;
                return new List<TextImageContact>();
            }
            PageCount = result.PageCount;
            CurrentPageCount = result.CurrentCount;
            return result.msgs;
        }

        private void SetPage(int page, int count)
        {
            // Rounds up: 41 messages make (41 + 19) / 20 = 3 pages.
            PageCount = (count + PageSize - 1) / PageSize;
            // The page is kept within 1..PageCount; 0 only when there are no messages.
            CurrentPageCount = count == 0 ? 0 : Math.Max(1, Math.Min(page, PageCount));
        }

        private static TextImageContact ToMessage(DataRow row)
        {
            // An empty GroupID is read as no group.
            string groupID = row["GroupID"] as string;
            TextImageContact message = new TextImageContact
            {
                MsgID = Convert.ToInt64(row["MsgID"]),
                ForOfflineMsgID = row["ID"] as string,
                ChatID = row["ChatID"] as string,
                MsgType = Convert.ToInt32(row["MsgType"]),
                FromUserID = row["FromUserID"] as string,
                ToUserID = row["ToUserID"] as string,
                GroupID = string.IsNullOrEmpty(groupID) ? null : new GroupIDContract { UID = groupID },
                Text = row["Value"] as string,
                TimeSended = DateTime.ParseExact((string)row["TimeSended"], TimeFormat, CultureInfo.InvariantCulture),
                MessageState = Convert.ToInt32(row["MessageState"])
            };
            return message;
        }

        /// <summary>
        /// Each call opens its own connection, so separate calls do not form one unit.
        /// </summary>
        private static void Execute(string sql, Dictionary<string, object> values)
        {
            using (SQLiteDBHelper db = UTUDataStore.Open())
            {
                db.ExecuteNonQuery(sql, UTUDataStore.Parameters(db, values));
            }
        }

        private static DataTable Query(string sql, Dictionary<string, object> values)
        {
            using (SQLiteDBHelper db = UTUDataStore.Open())
            {
                return db.ExecuteDataTable(sql, UTUDataStore.Parameters(db, values));
            }
        }
    }
}
