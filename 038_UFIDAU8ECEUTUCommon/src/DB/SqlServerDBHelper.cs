/*
 * Adapts the shared database helper base to SQL Server by supplying SqlClient adapters, command
 * builders and parameters for the base to use.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Data.Common;

namespace UFIDA.U8.ECE.UTU.Common.DB
{
    public class SqlServerDBHelper : DBHelperBase
    {


        public SqlServerDBHelper(SqlConnection connection)
            : base(connection)
        {

        }
        /// <summary>
        /// 通过连接串连接
        /// </summary>
        /// <param name="connectionString"></param>
        public SqlServerDBHelper(string connectionString)
            : this(new SqlConnection(connectionString))
        {
            // The connection was created here from the string, so it is marked for automatic
            // disposal; the other constructor leaves the flag untouched.
            this.IsAutoDisposeConnection = true;

        }


        protected override DbDataAdapter GetDataAdapter(IDbCommand dbCommand)
        {
            return new SqlDataAdapter(dbCommand as SqlCommand);
        }



        protected override DbCommandBuilder GetCommandBuilder(DbDataAdapter dataAdapter)
        {
            return new SqlCommandBuilder(dataAdapter as SqlDataAdapter);
        }

        public override IDataParameter GetDataParameter(string parameterName, object value)
        {
            // Null becomes DBNull.Value, so it is sent as database NULL.
            return new SqlParameter(parameterName, value ?? DBNull.Value);
        }


    }
}
