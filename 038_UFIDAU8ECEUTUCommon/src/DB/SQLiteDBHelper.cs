/*
 * Adapts the shared database helper base to SQLite by supplying SQLite adapters, command builders
 * and parameters, and by setting a password on the connection before the base opens it.
 */
using System;
using System.Data.SQLite;
using System.Data;
using System.Data.Common;

namespace UFIDA.U8.ECE.UTU.Common.DB
{
    public class SQLiteDBHelper : DBHelperBase
    {
        public SQLiteDBHelper(SQLiteConnection connection)
            : base(connection)
        {

        }
        /// <summary>
        /// 通过连接串连接
        /// </summary>
        /// <param name="connectionString"></param>
        public SQLiteDBHelper(string connectionString)
            : this(new SQLiteConnection(connectionString))
        {
            // A connection built here from a string belongs to this helper, so it is marked for
            // automatic disposal; the other constructor leaves the flag untouched.
            this.IsAutoDisposeConnection = true;
        }

        protected override DbDataAdapter GetDataAdapter(IDbCommand dbCommand)
        {
            return new SQLiteDataAdapter(dbCommand as SQLiteCommand);
        }

        protected override DbCommandBuilder GetCommandBuilder(DbDataAdapter dataAdapter)
        {
            return new SQLiteCommandBuilder(dataAdapter as SQLiteDataAdapter);
        }

 

        public override IDataParameter GetDataParameter(string parameterName, object value)
        {
            // A null value becomes DBNull.Value, so it is sent as database NULL.
            return new SQLiteParameter(parameterName, value ?? DBNull.Value);
        }

        /// <summary>
        /// 密码
        /// </summary>
        public string Password { get; set; }
        /// <summary>
        /// 打开数据库前设置密码
        /// </summary>
        /// <param name="conn"></param>
        protected override void BeforeOpenConnection(IDbConnection conn)
        {
            // The password is applied only when the connection is a SQLiteConnection, and before
            // the base opening step runs.
            if (conn is SQLiteConnection)
            {
                ((SQLiteConnection)conn).SetPassword(this.Password);
            }
            base.BeforeOpenConnection(conn);
        }
    }
}
