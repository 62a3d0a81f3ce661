using System;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

// The tests check the voucher comparison on data of their own, through a ModFuntion whose Query answers it.
[assembly: InternalsVisibleTo("Tools.Tests")]

namespace BrariDor.UUTool.U8MaxBillCheck
{
    class ModFuntion
    {
        // 关闭数据库
        public  void CloseCN()
        {
            if (Modmain.gcn != null)
            {
                if (Modmain.gcn.State == ConnectionState.Open)
                    Modmain.gcn.Close();
                Modmain.gcn.Dispose();
            }
        }

        // 获取U8服务器版本
        public void getVersion(ref string strVer, string dataSource, string NowDB, string userName, string password)
        {
            try
            {
                // Runs before connecting, so a database name without an underscore fails into the
                // catch below with no connection opened.
                this.getAccountID(NowDB);
                ConnSqlServer(dataSource, userName, password, NowDB);
                // Only the first four characters of the value stored under cid '99' are kept as
                // the version; strVer is left unchanged when no row comes back.
                SqlCommand cmd = new SqlCommand("select  left(cValue,4) from accinformation where cid='99'", Modmain.gcn);
                SqlDataReader dr = cmd.ExecuteReader();
                if (dr.HasRows)
                {
                    dr.Read();
                    strVer = dr[0].ToString();
                }
                dr.Close();
            }
            catch
            {
                MessageBox.Show("获取U8参数失败，请确认该数据库为U8数据库！", "获取参数失败");
            }
        }

        // 获取账套号
        public void getAccountID(string strAccount)
        {
            string[] str;
            // The account id is the second underscore-separated part of the database name, e.g.
            // "UFDATA_001_2020" gives "001"; a name without an underscore throws here.
            str = strAccount.Split(new Char[] { '_' });
            Modmain.gAccountName = strAccount;
            Modmain.gAccountID = str[1];
        }

        /// <summary>
        /// 获取sqlserver链接对象
        /// </summary>
        /// <returns></returns>
        public  bool ConnSqlServer(string servername, string UserName, string password, string dataBase)
        {
            // An empty database name falls back to master, so a server-level connection still
            // opens.
            if (dataBase.Equals(""))
            {
                dataBase = "master";
            }
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            builder.DataSource = servername;
            builder.InitialCatalog = dataBase;
            builder.UserID = UserName;
            builder.Password = password;
            string strCon = builder.ConnectionString;
            // The previous shared connection is closed but not disposed before being replaced;
            // every helper works on the single static connection.
            if (Modmain.gcn != null)
            {
                if (Modmain.gcn.State == ConnectionState.Open)
                    Modmain.gcn.Close();
            }
            Modmain.gcn = new SqlConnection(strCon);
            Modmain.gcn.Open();
            return true;
        }

        /// <summary>
        /// 执行Sql查询语句，返回一个结果集.
        /// </summary>
        public virtual DataSet Query(string SQLString)
        {
            DataSet ds = new DataSet();
            try
            {
                SqlDataAdapter command = new SqlDataAdapter(SQLString, Modmain.gcn);
                command.Fill(ds, "ds");
            }
            catch (SqlException ex)
            {
                // Only the SQL error message is carried over; the original exception type and
                // stack are dropped.
                throw new Exception(ex.Message);
            }
            return ds;
        }
        /// <summary>
        /// 执行Sql查询语句，返回一个结果集.
        /// </summary>
        public DataSet Query(string SQLString, SqlCommand myCm)
        {
            DataSet ds = new DataSet();
            try
            {
                // The caller's command is reused with its connection and parameters; only its text
                // is replaced.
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
