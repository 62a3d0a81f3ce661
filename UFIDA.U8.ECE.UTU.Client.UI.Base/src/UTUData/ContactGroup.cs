using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using UFIDA.U8.ECE.UTU.Common.Contracts.UserManager;
using UFIDA.U8.ECE.UTU.Common.DB;

namespace UFIDA.U8.ECE.UTU.Client.UI.UTUData
{
    /// <summary>
    /// The signed-in user's own contact groups and the people in them, as the server last sent
    /// them (with their version), and the people recently chatted with.
    /// </summary>
    public class ContactGroup
    {
        /// <summary>
        /// The version shares the Setting table with the user's settings, so no setting may use
        /// this name.
        /// </summary>
        private const string VersionName = "ContactGroupVersion";

        public List<ContactGroupInfo> GetGroups()
        {
            using (SQLiteDBHelper db = UTUDataStore.Open())
            {
                DataTable groups = db.ExecuteDataTable("SELECT ID, Name FROM ContactGroup ORDER BY Name");
                // All members are read once and matched in memory, rather than querying once for
                // each group.
                DataTable users = db.ExecuteDataTable("SELECT GroupID, UserID FROM ContactGroupUser");
                return groups.Rows.Cast<DataRow>().Select(row => new ContactGroupInfo
                {
                    ID = (string)row["ID"],
                    Name = row["Name"] as string,
                    Users = users.Rows.Cast<DataRow>().Where(user => (string)user["GroupID"] == (string)row["ID"]).Select(user => (string)user["UserID"]).ToList()
                }).ToList();
            }
        }

        /// <summary>A new empty group; its ID.</summary>
        public string AddGroup(string name)
        {
            string id = Guid.NewGuid().ToString();
            Execute("INSERT INTO ContactGroup (ID, Name) VALUES (@ID, @Name)", new Dictionary<string, object> { { "ID", id }, { "Name", name } });
            return id;
        }

        public void RenameGroup(string groupID, string name)
        {
            Execute("UPDATE ContactGroup SET Name = @Name WHERE ID = @ID", new Dictionary<string, object> { { "ID", groupID }, { "Name", name } });
        }

        public void DeleteGroup(string groupID)
        {
            // People are removed before their group, so no ContactGroupUser row is left for a
            // removed group.
            Execute("DELETE FROM ContactGroupUser WHERE GroupID = @ID", new Dictionary<string, object> { { "ID", groupID } });
            Execute("DELETE FROM ContactGroup WHERE ID = @ID", new Dictionary<string, object> { { "ID", groupID } });
        }

        public void RemovePersonFromGroup(string userID, string groupID)
        {
            Execute("DELETE FROM ContactGroupUser WHERE GroupID = @GroupID AND UserID = @UserID", new Dictionary<string, object> { { "GroupID", groupID }, { "UserID", userID } });
        }

        /// <summary>Keeps the person's details, so that the groups can show them.</summary>
        public void AddPerson(PersonInfo person)
        {
            // ContactTime is read from the row being replaced, so updating someone's details keeps
            // their place in the recent list. A new person gets NULL and stays out of that list
            // until AddRecentlyPerson.
            Execute("INSERT OR REPLACE INTO Person (UserId, UserCode, UserName, Dept, SystemCode, ContactTime) " +
                    "VALUES (@UserId, @UserCode, @UserName, @Dept, @SystemCode, (SELECT ContactTime FROM Person WHERE UserId = @UserId))",
                new Dictionary<string, object> { { "UserId", person.UserId }, { "UserCode", person.UserCode }, { "UserName", person.UserName }, { "Dept", person.Dept }, { "SystemCode", person.SystemCode } });
        }

        public void AddPersontoGroup(string userID, string groupID)
        {
            Execute("INSERT OR IGNORE INTO ContactGroupUser (GroupID, UserID) VALUES (@GroupID, @UserID)", new Dictionary<string, object> { { "GroupID", groupID }, { "UserID", userID } });
        }

        /// <summary>The groups can be changed once the server has sent them (or there are none yet).</summary>
        public bool IsCanEditGroup()
        {
            return true;
        }

        /// <summary>The people recently chatted with, latest first (ID, NAME, Code).</summary>
        public DataTable GetRecentlyPerson()
        {
            using (SQLiteDBHelper db = UTUDataStore.Open())
            {
                // Only people with a ContactTime are listed. The text times sort in time order
                // because of their fixed format.
                return db.ExecuteDataTable("SELECT UserId AS ID, UserName AS NAME, UserCode AS Code FROM Person WHERE ContactTime IS NOT NULL ORDER BY ContactTime DESC");
            }
        }

        public void AddRecentlyPerson(PersonInfo person, DateTime time)
        {
            // The person's row must exist before the UPDATE, or the time is lost.
            AddPerson(person);
            Execute("UPDATE Person SET ContactTime = @ContactTime WHERE UserId = @UserId",
                new Dictionary<string, object> { { "UserId", person.UserId }, { "ContactTime", time.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) } });
        }

        public int GetVersion()
        {
            using (SQLiteDBHelper db = UTUDataStore.Open())
            {
                object value = db.ExecuteScalar("SELECT Value FROM Setting WHERE Name = @Name", UTUDataStore.Parameters(db, new Dictionary<string, object> { { "Name", VersionName } }));
                // No saved version reads as 0. A value that is not a number throws.
                return value == null || value == DBNull.Value ? 0 : int.Parse((string)value, CultureInfo.InvariantCulture);
            }
        }

        public void UpdateVersion(int version)
        {
            Execute("INSERT OR REPLACE INTO Setting (Name, Value) VALUES (@Name, @Value)", new Dictionary<string, object> { { "Name", VersionName }, { "Value", version.ToString(CultureInfo.InvariantCulture) } });
        }

        /// <summary>The groups become the server's, with their people.</summary>
        public void UpdateGroupFromServer(PrivateGroupContract groups)
        {
            // The local groups are dropped and replaced by the server's list. Person rows are not
            // dropped, so recent-contact times stay.
            Execute("DELETE FROM ContactGroupUser", null);
            Execute("DELETE FROM ContactGroup", null);
            // A null list from the server counts as empty.
            foreach (PersonInfo person in groups.PersonInfos ?? new List<PersonInfo>())
            {
                AddPerson(person);
            }
            foreach (ContactGroupInfo group in groups.GroupInfos ?? new List<ContactGroupInfo>())
            {
                Execute("INSERT INTO ContactGroup (ID, Name) VALUES (@ID, @Name)", new Dictionary<string, object> { { "ID", group.ID }, { "Name", group.Name } });
                foreach (string userID in group.Users ?? new List<string>())
                {
                    AddPersontoGroup(userID, group.ID);
                }
            }
        }

        private static void Execute(string sql, Dictionary<string, object> values)
        {
            using (SQLiteDBHelper db = UTUDataStore.Open())
            {
                db.ExecuteNonQuery(sql, UTUDataStore.Parameters(db, values));
            }
        }
    }
}
