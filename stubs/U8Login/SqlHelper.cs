// Stand-in for the SqlHelper that 037 U8AllinOne calls without naming its namespace; it stands here
// beside clsLogin among the U8 host's libraries that 037 imports. It runs a text or stored-procedure
// command with its parameters on the caller's open connection.
using System.Data;
using System.Data.SqlClient;

namespace UFSoft.U8.Framework.Login.UI
{
    public static class SqlHelper
    {
        public static SqlDataReader ExecuteReader(SqlConnection connection, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            return CreateCommand(connection, commandType, commandText, commandParameters).ExecuteReader();
        }

        public static int ExecuteNonQuery(SqlConnection connection, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            using (SqlCommand command = CreateCommand(connection, commandType, commandText, commandParameters))
                return command.ExecuteNonQuery();
        }

        private static SqlCommand CreateCommand(SqlConnection connection, CommandType commandType, string commandText, SqlParameter[] commandParameters)
        {
            SqlCommand command = new SqlCommand(commandText, connection) { CommandType = commandType };
            command.Parameters.AddRange(commandParameters);
            return command;
        }
    }
}
