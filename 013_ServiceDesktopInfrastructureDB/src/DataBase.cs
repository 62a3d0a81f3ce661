/*
 * Builds a SQLite connection string for a named database file in the PathConfig.DB directory, then
 * offers helpers that run text SQL against it: fill a DataTable, return an open reader, fetch a
 * scalar, or execute a non-query. Each helper creates its own connection, so the only state calls
 * share is the connection string set in the constructor. Most helpers log exceptions through
 * Logger.Error and return a fallback value (null reader, 0 scalar, false) instead of throwing.
 * FillTable lets exceptions reach the caller.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Data;
using ServiceDesktop.Log;

namespace ServiceDesktop.Infrastructure.DB
{
    public class DataBase
    {
        protected const string DBExtention = ".db3";

        protected string ConnectionString;

        protected string ConnectionStringTemplate = "Data Source={0};";

        /// <summary>
        /// For dbName "iSD" the path is PathConfig.DB combined with "iSD.db3". If building it
        /// throws, the error is logged and ConnectionString stays null.
        /// </summary>
        public DataBase(string dbName)
        {
            try
            {
                string dbPath = Path.Combine(PathConfig.DB, dbName + DBExtention);

                ConnectionString = string.Format(ConnectionStringTemplate, dbPath);
            }
            catch (Exception ex)
            {
                Logger.Error("",ex);
            }
        }

        /// <summary>
        /// The adapter opens and closes the connection itself during Fill. Exceptions are not
        /// caught here and reach the caller.
        /// </summary>
        protected DataTable FillTable(string sql)
        {
            using (var con = new SQLiteConnection(ConnectionString))
            {
                var cmd = new SQLiteCommand(sql, con);
                var da = new SQLiteDataAdapter(cmd);
                var table = new DataTable();
                da.Fill(table);
                return table;
            }
        }

        /// <summary>
        /// The connection is returned unopened, and the caller owns and must dispose it.
        /// </summary>
        public SQLiteConnection CreateConnection()
        {
            return new SQLiteConnection(ConnectionString);
        }

        /// <summary>
        /// Runs against the database file at dbPath instead of the one chosen in the constructor.
        /// </summary>
        public SQLiteDataReader ExcuteReaderDB(string sql, string dbPath)
        {
            return this.ExcuteSQL(sql, string.Format(ConnectionStringTemplate, dbPath));
        }

        public SQLiteDataReader ExcuteReader(string sql)
        {
            return this.ExcuteSQL(sql, this.ConnectionString);
        }

        /// <summary>
        /// On success the connection stays open and is closed when the returned reader is closed or
        /// disposed, because of CommandBehavior.CloseConnection, so callers must dispose the
        /// reader. On any failure the error is logged and null is returned.
        /// </summary>
        private SQLiteDataReader ExcuteSQL(string sql, string connectstring)
        {
            SQLiteConnection connection = new SQLiteConnection(connectstring);
            SQLiteCommand command = new SQLiteCommand(sql, connection);
            command.CommandType = CommandType.Text;
            SQLiteDataReader reader = null;
            try
            {
                connection.Open();
                SQLiteDataReader reader2 = command.ExecuteReader(CommandBehavior.CloseConnection);
                reader = reader2;
            }
            catch (Exception ex)
            {
                Logger.Error("",ex);
                reader = null;
            }
            return reader;
        }

        public object ExecuteScalar(string sql)
        {
            return ExecuteScalar(sql, ConnectionString);
        }

        public object ExecuteScalar(string sql, string connectString)
        {
            SQLiteConnection connection = new SQLiteConnection(connectString);
            // Starting at 0 means a failed open or query returns 0. A query that matches no rows
            // returns null from ExecuteScalar instead.
            object obj2 = 0;
            using (connection)
            using (SQLiteCommand command = new SQLiteCommand(sql, connection))
            {
                command.CommandType = CommandType.Text;
                try
                {
                    connection.Open();
                    obj2 = command.ExecuteScalar();
                }
                catch (Exception ex)
                {
                    Logger.Error("",ex);
                }
            }
            return obj2;
        }

        public bool ExcuteSqlNoQuery(string sql)
        {
            return this.ExcuteSqlNoQuery(sql, null);
        }

        /// <summary>
        /// Returns true only when at least one row was affected. A statement touching zero rows, or
        /// any exception, gives false.
        /// </summary>
        public bool ExcuteSqlNoQuery(string sql, SQLiteParameter[] parms)
        {
            bool flag = false;
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(ConnectionString))
                using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
                {
                    // Parameters are attached before the connection opens. A null array adds none.
                    this.ExecuteCmd(cmd, parms);
                    cmd.CommandType = CommandType.Text;
                    conn.Open();
                    int num = cmd.ExecuteNonQuery();
                    if (num > 0)
                    {
                        flag = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error("",ex);
            }
            return flag;
        }

        private void ExecuteCmd(SQLiteCommand cmd, SQLiteParameter[] param)
        {
            if ((cmd != null) && (param != null))
            {
                foreach (SQLiteParameter parameter in param)
                {
                    cmd.Parameters.Add(parameter);
                }
            }
        }
    }
}
