using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using UFIDA.U8.ECE.UTU.Client.UI.Base;
using UFIDA.U8.ECE.UTU.Common;
using UFIDA.U8.ECE.UTU.Common.Contracts;
using UFIDA.U8.ECE.UTU.Common.DB;

namespace UFIDA.U8.ECE.UTU.Client.UI.UTUData
{
    /// <summary>Opens the signed-in user's local store, creating its tables from UTUData.sql the first time.</summary>
    internal static class UTUDataStore
    {
        /// <summary>
        /// The store files already prepared in this process; the lock keeps the script to one run
        /// per file even across threads.
        /// </summary>
        private static readonly HashSet<string> Prepared = new HashSet<string>();

        public static SQLiteDBHelper Open()
        {
            string folder = UTUContext.Current.UserPath;
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "UTUData.db3");
            SQLiteDBHelper db = new SQLiteDBHelper("Data Source=" + file);
            lock (Prepared)
            {
                // True only on the first open of a file in the process. The script runs again in
                // every new process, so each statement must work on a store that already has its
                // tables.
                if (Prepared.Add(file))
                {
                    // The script is split on every ';', so none may appear inside a statement.
                    foreach (string statement in File.ReadAllText(Utlis.GetFilePath("UTUData.sql")).Split(';').Select(StripComments).Where(s => s.Length > 0))
                    {
                        db.ExecuteNonQuery(statement);
                    }
                }
            }
            return db;
        }

        /// <summary>The parameters by name; a name without its @ gets one.</summary>
        public static IDataParameterCollection Parameters(SQLiteDBHelper db, IDictionary<string, object> values)
        {
            // A null dictionary gives no parameters.
            return db.GetDataParameterCollectionByValue((values ?? new Dictionary<string, object>())
                .Select(pair => new UTUContractTuple<string, object>(pair.Key.StartsWith("@") ? pair.Key : "@" + pair.Key, pair.Value)).ToArray());
        }

        private static string StripComments(string statement)
        {
            // Only whole lines starting with -- are dropped.
            return string.Join("\n", statement.Split('\n').Where(line => !line.TrimStart().StartsWith("--"))).Trim();
        }
    }
}
