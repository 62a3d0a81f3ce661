using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using UFIDA.U8.ECE.UTU.Common;
using UFIDA.U8.ECE.UTU.Common.Client;
using UFIDA.U8.ECE.UTU.Common.Contracts;
using UFIDA.U8.ECE.UTU.Common.DB;
using UFIDA.U8.ECE.UTU.Common.Threading;
using Xunit;

namespace Chat.Tests
{
    public class CommonTests
    {
        [Fact]
        public void SQLiteHelperRunsStatementsTransactionsAndTableUpdates()
        {
            // A new file name each run means the table never exists already. The finally deletes
            // the file even when an assertion fails.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db3");
            try
            {
                using (var db = new SQLiteDBHelper("Data Source=" + file))
                {
                    db.ExecuteNonQuery("CREATE TABLE ChatMsg (ID INTEGER PRIMARY KEY, Text TEXT)");
                    db.ExecuteNonQuery("INSERT INTO ChatMsg (ID, Text) VALUES (@id, @text)", db.GetDataParameterCollectionByValue(
                        new UTUContractTuple<string, object>("@id", 1), new UTUContractTuple<string, object>("@text", "你好")));
                    db.BeginTrans();
                    db.ExecuteNonQuery("INSERT INTO ChatMsg (ID, Text) VALUES (2, 'x')");
                    db.RollBack();
                    // The rollback drops the second insert, leaving only row 1.
                    Assert.Equal(1, db.ExecuteScalar<int>("SELECT COUNT(*) FROM ChatMsg"));

                    DataTable table = db.ExecuteDataTable("SELECT ID, Text FROM ChatMsg");
                    table.Rows[0]["Text"] = "再见";
                    // The select statement tells UpdateDataTable which table and columns to write
                    // back to. ID, the primary key, finds the row.
                    db.UpdateDataTable(table, "SELECT ID, Text FROM ChatMsg");
                    Assert.Equal("再见", db.ExecuteScalar<string>("SELECT Text FROM ChatMsg WHERE ID = 1"));

                    Exception error = Assert.Throws<Exception>(() => db.ExecuteNonQuery(""));
                    // The helper's message is compared word for word, so changing its text breaks
                    // this test.
                    Assert.Equal("要执行的SQL语句为空", error.Message);
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void WorkerEnginesRunQueuedItemsInOrderAndScheduledActionsUntilStopped()
        {
            var items = new List<int>();
            var done = new ManualResetEventSlim();
            var queue = new QueueThreadEngine<int>(item =>
            {
                items.Add(item);
                if (item == 5) done.Set();
                return true;
            });
            for (int i = 1; i <= 5; i++) queue.Enqueue(i);
            Assert.True(done.Wait(5000));
            Assert.Equal(new[] { 1, 2, 3, 4, 5 }, items);

            int runs = 0;
            // The action returns true on every run. The 300 ms wait lets a run already under way
            // finish before counting. The further 1.2 s with no new run shows that Stop ended the
            // schedule.
            var schedule = new ScheduleThreadEngine(1, () => Interlocked.Increment(ref runs) > 0);
            Thread.Sleep(2500);
            schedule.Stop();
            Thread.Sleep(300);
            int stopped = runs;
            Assert.True(stopped >= 2);
            Thread.Sleep(1200);
            Assert.Equal(stopped, runs);
        }

        [Fact]
        public void UserIDsFollowTheUserSystemAndClientTypeGrammar()
        {
            // IDs are lower-cased, and "@u8" is added when no user system is given. The client
            // type follows "|".
            Assert.Equal("bob@u8", Utlis.CreateUserID("Bob"));
            Assert.Equal("bob@pdm|android", Utlis.CreateUserID("Bob@PDM|Android"));
            Assert.True(UserIDInfo.IsMobileUserID("bob@u8|ios"));
            Assert.False(UserIDInfo.IsMobileUserID("bob@u8|PC"));
            Assert.True(Utlis.UserIDIsEquals("BOB", "bob@u8|android"));
            // Without the third argument the client-type suffix is ignored (line above). With
            // true, "bob@u8" and "bob@u8|android" differ.
            Assert.False(UserIDInfo.UserIDIsEquals("bob@u8", "bob@u8|android", true));
            Assert.False(Utlis.UserIDIsEquals("bob@u8", "bob@pdm"));
            // One user has four distinct IDs, one per client type.
            Assert.Equal(4, UserIDInfo.GetAllClientTypeUserID("Bob@U8").Distinct().Count());
            // GetUserIDInfo splits the ID without lower-casing it.
            UTUContractTuple<string, string> parts = Utlis.GetUserIDInfo("Bob@PDM");
            Assert.Equal("Bob", parts.Item1);
            Assert.Equal("PDM", parts.Item2);
        }

        [Fact]
        public void ServerAddressComesFromTheHostTextOrTheU8Token()
        {
            UTUContractTuple<string, int> address = ClientEngineBase.GetUTUServerIPInfo("localhost");
            Assert.Equal("127.0.0.1", address.Item1);
            // With no port in the text, 11521 is used, and "localhost" becomes 127.0.0.1.
            Assert.Equal(11521, address.Item2);
            Assert.Equal(12000, ClientEngineBase.GetUTUServerIPInfo("127.0.0.1:12000").Item2);
            Assert.Equal("127.0.0.1", ClientEngineBase.GetServerByU8Token("<Token><AppServerName Name=\"127.0.0.1\" /></Token>"));
            // An AppServerName with no Name gives an empty string, not null.
            Assert.Equal(string.Empty, ClientEngineBase.GetServerByU8Token("<Token><AppServerName /></Token>"));
        }
    }
}
