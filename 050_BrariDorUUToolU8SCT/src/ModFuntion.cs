/*
 * Manages one static SqlConnection, Modmain.gcn, and runs SQL against it. ConnSqlServer must run
 * first, since it builds a new connection, opens it and stores it there. getVersion connects and
 * then reads a value from the open connection. The Query overloads fill a DataSet from whatever
 * connection gcn or the given command holds. CloseCN releases gcn when work is done.
 */
#region Using

using System;
using System.Data;
using System.Data.SqlClient;
#endregion
using System.Windows.Forms;
using BrariDor.UUTool.U8MaxBillCheck;

namespace BrariDor.UUTool.U8SCT
{
    /// <summary>
    /// 功能描述：函数模块数据处理层
    /// </summary>
    class ModFuntion
    {
        /// <summary>
        /// Closes the connection only if it is open, but always disposes it. The reference stays in
        /// gcn, so a later ConnSqlServer call is needed before another query.
        /// </summary>
        public void CloseCN()
        {
            if (Modmain.gcn != null)
            {
                if (Modmain.gcn.State == ConnectionState.Open)
                    Modmain.gcn.Close();
                Modmain.gcn.Dispose();
            }
        }
        /// <summary>
        /// Calls ConnSqlServer first, which replaces gcn and leaves the new connection open for
        /// later Query calls. It then reads the first four characters of cValue for cid '99'. If no
        /// row matches, strVer keeps the caller's value, and any exception shows a message box
        /// instead of propagating.
        /// </summary>
        public void getVersion(ref string strVer, string dataSource, string NowDB, string userName,
                string password)
        {
            try
            {
                ConnSqlServer(dataSource, userName, password, NowDB);
                SqlCommand mycmd = new SqlCommand("select  left(cValue,4) from accinformation where cid='99'", Modmain.gcn);
                SqlDataReader myreader = mycmd.ExecuteReader();
                if (myreader.HasRows)
                {
                    myreader.Read();
                    strVer = myreader[0].ToString();
                }
                myreader.Close();
            }
            catch
            {
                MessageBox.Show("获取U8参数失败，请确认该数据库为U8数据库！", "获取参数失败");
            }
        }
        /// <summary>
        /// The account database is named UFDATA_账套号_年度: "UFDATA_001_2020" gives "001".
        /// </summary>
        public void getAccountID(string strAccount)
        {
            Modmain.gAccountName = strAccount;
            // Takes the three characters at index 7 to 9. A name shorter than 10 characters makes
            // Substring throw ArgumentOutOfRangeException.
            Modmain.gAccountID = strAccount.Substring(7, 3);
        }//get the account id from account name
        //open datebase
        public bool ConnSqlServer(string servername, string UserName, string password, string dataBase)
        {
            string sqlConnStr;
            // An empty database name connects to master instead.
            if (dataBase.Equals(""))
            {
                dataBase = "master";
            }
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            // Null server, user or password values become empty strings, so the builder is never
            // given null.
            builder.DataSource = servername ?? "";
            builder.InitialCatalog = dataBase;
            builder.UserID = UserName ?? "";
            builder.Password = password ?? "";
            sqlConnStr = builder.ConnectionString;
            // Closes any open previous connection before gcn is overwritten.
            if (Modmain.gcn != null)
            {
                if (Modmain.gcn.State == ConnectionState.Open)
                    Modmain.gcn.Close();
            }
            // Open throws on a failed connection, so the method returns true only when it
            // succeeds.
            Modmain.gcn = new SqlConnection(sqlConnStr);
            Modmain.gcn.Open();
            return true;
        }
        public DataSet Query(string SQLString)
        {
            DataSet ds = new DataSet();
            try
            {
                // Fill opens gcn if it is closed and closes it again afterwards. An SqlException
                // comes back as a plain Exception that keeps only its message.
                SqlDataAdapter command = new SqlDataAdapter(SQLString, Modmain.gcn);
                command.Fill(ds, "ds");
            }
            catch (SqlException ex)
            {
                throw new Exception(ex.Message);
            }
            return ds;
        }
        public DataSet Query(string SQLString, SqlCommand myCm)
        {
            DataSet ds = new DataSet();
            try
            {
                // Overwrites the caller's CommandText. The command's own connection and parameters
                // are kept and used for the fill.
                myCm.CommandText = SQLString;
                SqlDataAdapter command = new SqlDataAdapter(myCm);
                command.Fill(ds, "ds");
            }
            catch (SqlException ex)
            {
                throw new Exception(ex.Message);
            }
            return ds;
        }
    }
}
