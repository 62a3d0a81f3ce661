/*
 * Wraps one ADO.NET connection with a single reusable command so callers can run SQL text or
 * stored procedures and get back a row count, a scalar, a reader, a DataTable or a DataSet. Each
 * execute path goes through PrepareCommand, which sets the text and type, copies cloned parameters
 * onto the shared command and opens the connection. The command then runs, FinishCommand copies
 * parameter values back to the caller's objects, and Close shuts the connection unless a
 * transaction or reader still needs it. BeginTrans attaches a transaction to the shared command
 * until Commit or RollBack clears it. Derived classes supply the provider-specific adapter,
 * command builder and parameter objects.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.Common;
using ESBasic;
using UFIDA.U8.ECE.UTU.Common.Contracts;
using UFIDA.U8.ECE.UTU.Common.Resource;

namespace UFIDA.U8.ECE.UTU.Common.DB
{
    /// <summary>
    /// 关系数据库访问帮助类
    /// </summary>
    public abstract class DBHelperBase : IDisposable
    {
        /// <summary>
        /// 连接
        /// </summary>
        private IDbConnection m_Connection;
        /// <summary>
        /// 数据适配器
        /// </summary>
        private IDbDataAdapter m_DataAdapter;
        /// <summary>
        /// 命令
        /// </summary>
        private IDbCommand m_Command;
        /// <summary>
        /// 事务
        /// </summary>
        private IDbTransaction m_Transaction;
        /// <summary>
        /// Set at the end of Dispose(bool) so that later Dispose calls release nothing a second
        /// time.
        /// </summary>
        private bool disposed = false;
        /// <summary>
        /// 是否已启始事务
        /// </summary>
        private bool m_BeginTrans = false;
        /// <summary>
        /// 是否已开始读取
        /// </summary>
        private bool m_BeginReader = false;

        #region 抽象方法
        /// <summary>
        /// 获取数据适配器
        /// </summary>
        /// <param name="dbCommand"></param>
        /// <returns></returns>
        protected abstract DbDataAdapter GetDataAdapter(IDbCommand dbCommand);
        /// <summary>
        /// 获取命令构生器
        /// </summary>
        /// <param name="dataAdapter"></param>
        /// <returns></returns>
        protected abstract DbCommandBuilder GetCommandBuilder(DbDataAdapter dataAdapter);
        /// <summary>
        /// 获取数据参数
        /// </summary>
        /// <param name="parameterName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public abstract IDataParameter GetDataParameter(string parameterName, object value);

        #endregion

        #region Properties
        /// <summary>
        /// 指示是否在释放时自动释放链接
        /// </summary>
        protected bool IsAutoDisposeConnection
        {
            // When false, Dispose only closes the connection and leaves disposing it to whoever
            // supplied it; when true, Dispose also disposes it. Derived classes set it.
            get;
            set;
        }
        /// <summary>
        /// 正在执行或者即将执行的SQL语句
        /// </summary>
        internal IDbCommand Command
        {
            // Exposes the shared command, so it shows the text, type and cloned parameters of the
            // most recently prepared call.
            get
            {
                return this.m_Command;
            }
        }
        /// <summary>
        /// 获取或设置 命令的类型（SQL语句 & Store Procedure）
        /// </summary>
        public CommandType CmdType
        {
            get
            {
                // Used by every execute overload that takes no explicit CommandType.
                return this.m_CmdType;
            }
            set
            {
                this.m_CmdType = value;
            }
        }
        /// <summary>
        /// Defaults to Text, so plain SQL strings run unless a caller switches to StoredProcedure.
        /// </summary>
        private CommandType m_CmdType = CommandType.Text;
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="p_Connection">数据库链接</param>
        public DBHelperBase(IDbConnection p_Connection)
        {
            // The command is created from this connection and reused by every execute method; each
            // call overwrites its text, type and parameters, so one instance runs one command at a
            // time.
            this.m_Connection = p_Connection;
            this.m_Command = p_Connection.CreateCommand();
            this.m_Command.Connection = this.m_Connection;
            // This adapter is bound to the shared command and is what ExecuteDataSet fills from;
            // ExecuteDataTable and the update methods build fresh adapters over the same command
            // instead.
            this.m_DataAdapter = GetDataAdapter(this.m_Command);
        }

        #region DataParameter
        /// <summary>
        /// 创建数据参数集合
        /// </summary>
        /// <param name="dbParams">ADO.NET数据参数列表</param>
        /// <returns>数据参数集合</returns>
        public virtual IDataParameterCollection GetDataParameterCollection(params IDataParameter[] dbParams)
        {
            // Clones by default, so the caller's parameter objects do not become owned by this
            // collection and can be added to other collections later.
            return GetDataParameterCollection(true, dbParams);
        }
        /// <summary>
        /// 创建数据参数集合
        /// </summary>
        /// <param name="cloneParam">指定是否克隆参数</param>
        /// <param name="dbParams">ADO.NET数据参数列表</param>
        /// <returns>数据参数集合</returns>
        public virtual IDataParameterCollection GetDataParameterCollection(bool cloneParam, params IDataParameter[] dbParams)
        {
            // A throwaway command is created only to get an empty parameter collection of the
            // connection's provider type; the collection stays tied to that command.
            IDbCommand cmd = m_Connection.CreateCommand();
            cmd.Parameters.Clear();
            if (dbParams != null && dbParams.Length > 0)
            {
                foreach (IDataParameter parameter in dbParams)
                {
                    //克隆数据参数，提高重用性
                    if (cloneParam)
                    {
                        // Each parameter must implement ICloneable, otherwise the cast throws
                        // InvalidCastException.
                        cmd.Parameters.Add(((ICloneable)parameter).Clone());
                    }
                    else
                    {
                        // Without cloning, the caller's own objects go into the collection, so a
                        // parameter already held by another collection may be rejected by the
                        // provider.
                        cmd.Parameters.Add(parameter);
                    }
                }
            }
            return cmd.Parameters;
        }
        /// <summary>
        /// Builds a provider-specific collection from name/value pairs, creating each parameter
        /// through the derived class's GetDataParameter; a null or empty array yields an empty
        /// collection.
        /// </summary>
        public virtual IDataParameterCollection GetDataParameterCollectionByValue(params UTUContractTuple<string, object>[] dataParams)
        {
            IDbCommand cmd = m_Connection.CreateCommand();
            IDataParameterCollection dParams = cmd.Parameters;
            if (dataParams == null || dataParams.Length == 0)
            {
                return dParams;
            }
            foreach (UTUContractTuple<string, object> item in dataParams)
            {
                dParams.Add(this.GetDataParameter(item.Item1, item.Item2));
            }
            return dParams;
        }
        #endregion
        /// <summary>
        /// Hook that Open calls just before opening a connection that is not already open; the base
        /// version does nothing.
        /// </summary>
        protected virtual void BeforeOpenConnection(IDbConnection conn)
        {

        }
        /// <summary>
        /// 打开链接
        /// </summary>
        private void Open()
        {
            if (this.m_Connection == null)
            {
                throw new Exception(TextResource.DatabaseConnectionNotExit);
            }
            // An already open connection, such as one kept open by a transaction, is reused as is.
            if (this.m_Connection.State != ConnectionState.Open)
            {
                this.BeforeOpenConnection(this.m_Connection);
                this.m_Connection.Open();
                // Opening a closed connection clears any reader flag left over from earlier work.
                if (this.m_BeginReader)
                {
                    this.m_BeginReader = false;
                }
            }
        }
        /// <summary>
        /// 关闭链接
        /// </summary>
        private void Close()
        {
            //如果正在读取，说明将返回数据读取对象，不能关闭！
            if (m_BeginReader)
            {
                // Returning here leaves the connection open for the reader the caller is about to
                // receive.
                return;
            }
            //如果已启始事务，也将不能关闭！
            if (m_BeginTrans)
            {
                // The transaction lives on this connection, so closing it would end the
                // transaction; Commit and RollBack reset the flag and then close.
                return;
            }
            if (this.m_Connection.State != ConnectionState.Closed)
            {
                this.m_Connection.Close();
            }
        }

        /// <summary>
        /// 准备命令
        /// </summary>
        /// <param name="pStrCommandText">命令文体</param>
        /// <param name="pDpcParam">数据参数集合</param>
        /// <param name="pCtCommandType">命令类型</param>
        private void PrepareCommand(string pStrCommandText, IDataParameterCollection pDpcParam, CommandType pCtCommandType)
        {
            // A null or empty command text throws before anything is logged or changed on the
            // shared command.
            if (string.IsNullOrEmpty(pStrCommandText))
            {
                throw new Exception(TextResource.SQLNull);
            }
            Utlis.WriteFormatLog("待执行的SQL是{0}", pStrCommandText);
            // Text and type are logged and set before parameters, and the connection is opened
            // last, after the command is fully built.
            this.m_Command.CommandText = pStrCommandText;
            this.m_Command.CommandType = pCtCommandType;
            //由于IDbCommand对象需要绑定一个连接封，所以对命令中的参数克隆，有利于提高参数对象的重用性
            this.m_Command.Parameters.Clear();
            if (pDpcParam != null)
            {
                foreach (IDbDataParameter param in pDpcParam)
                {
                    if (param.Value == null)
                    {
                        // A null Value is replaced with DBNull.Value on the caller's own
                        // parameter, which is then visible after the call; ADO.NET treats a null
                        // value as not supplied rather than as SQL NULL.
                        param.Value = DBNull.Value;
                    }
                    ICloneable cloneableParam = (ICloneable)param;
                    // The clone, not the caller's object, goes on the shared command, so the
                    // caller's collection keeps owning its parameters.
                    this.m_Command.Parameters.Add(cloneableParam.Clone());
                    try
                    {
                        // Logging failures are swallowed so that a value that cannot be formatted
                        // does not stop the command from running.
                        Utlis.WriteFormatLog("参数：{0}，对应的值为:{1}", param.ParameterName, param.Value);
                    }
                    catch
                    {
 
                    }

                }
            }
            // Open up the connection if it isn't already
            this.Open();
        }

        /// <summary>
        /// 命令完成之后，将克隆赋值给原来的数据参数对象
        /// </summary>
        /// <param name="pDpcParam"></param>
        private void FinishCommand(IDataParameterCollection pDpcParam)
        {
            // With no parameters there is nothing to copy back.
            if (pDpcParam == null)
            {
                return;
            }
            IDbDataParameter pCloneableParam = null;
            foreach (IDbDataParameter param in pDpcParam)
            {
                // Looks up the clone by name; for example, if a stored procedure sets output
                // parameter @Id to 42 on the clone, the caller's @Id parameter receives 42 here.
                pCloneableParam = this.m_Command.Parameters[param.ParameterName] as IDbDataParameter;
                if (pCloneableParam != null)
                {
                    // Copies every matched value, including plain input values, so input
                    // parameters simply get their own values back.
                    param.Value = pCloneableParam.Value;
                }
            }
        }

        #region ExecuteNonQuery
        /// <summary>
        /// 执行非查询语句，并返回受影响的记录数
        /// </summary>
        /// <param name="pStrCommandText">执行语句</param>
        /// <returns>受影响的记录数</returns>
        public int ExecuteNonQuery(string pStrCommandText)
        {
            return this.ExecuteNonQuery(pStrCommandText, null, this.CmdType);
        }
        /// <summary>
        /// 执行非查询语句，并返回受影响的记录数
        /// </summary>
        /// <param name="pStrCommandText">执行语句</param>
        /// <param name="pDpcParam">数据参数集合</param>
        /// <returns>受影响的记录数</returns>
        public int ExecuteNonQuery(string pStrCommandText, IDataParameterCollection pDpcParam)
        {
            return this.ExecuteNonQuery(pStrCommandText, pDpcParam, this.CmdType);
        }
        /// <summary>
        /// 执行非查询语句，并返回受影响的记录数
        /// </summary>
        /// <param name="pStrCommandText">执行语句</param>
        /// <param name="pDpcParam">数据参数集合</param>
        /// <param name="pCtCommandType">命令的类型</param>
        /// <returns>受影响的记录数</returns>
        public int ExecuteNonQuery(string pStrCommandText, IDataParameterCollection pDpcParam, CommandType pCtCommandType)
        {
            // Order matters: prepare and open, execute, copy output values back to the caller's
            // parameters, then close unless a transaction is active.
            this.PrepareCommand(pStrCommandText, pDpcParam, pCtCommandType);
            int rowsAffected = this.m_Command.ExecuteNonQuery();
            this.FinishCommand(pDpcParam);
            this.Close();
            return rowsAffected;
        }
        #endregion

        #region ExecuteScalar
        /// <summary>
        /// 执行查询，并返回查询结果中的第一行第一列
        /// </summary>
        /// <param name="pStrCommandText">执行语句</param>
        /// <returns>批量数据库操作的执行结果</returns>
        public T ExecuteScalar<T>(string pStrCommandText, T defaultValue = default(T))
        {
            return this.ExecuteScalar(pStrCommandText, null, this.CmdType, defaultValue);
        }
        /// <summary>
        /// 执行查询，并返回查询结果中的第一行第一列
        /// </summary>
        /// <param name="pStrCommandText">执行语句</param>
        /// <param name="pDpcParam">数据参数集合</param>
        /// <returns>批量数据库操作的执行结果</returns>
        public T ExecuteScalar<T>(string pStrCommandText, IDataParameterCollection pDpcParam, T defaultValue = default(T))
        {
            return this.ExecuteScalar(pStrCommandText, pDpcParam, this.CmdType, defaultValue);
        }

        /// <summary>
        /// 执行查询，并返回查询结果中的第一行第一列
        /// </summary>
        /// <param name="pStrCommandText">执行语句</param>
        /// <param name="pDpcParam">数据参数集合</param>
        /// <param name="pCtCommandType">执行类型（Text/Store Procedure）</param>
        /// <returns>批量数据库操作的执行结果</returns>
        public T ExecuteScalar<T>(string pStrCommandText, IDataParameterCollection pDpcParam, CommandType pCtCommandType, T defaultValue = default(T))
        {
            // Runs the untyped overload, so preparation, value copy-back and closing happen there.
            object value = this.ExecuteScalar(pStrCommandText, pDpcParam, pCtCommandType);
            // No rows gives null and a SQL NULL gives DBNull; both return defaultValue, so for
            // ExecuteScalar<int> with no default an empty result gives 0.
            if (value == null || value is DBNull)
            {
                return defaultValue;
            }
            // Other values are converted by Utlis.ChangeType, which receives defaultValue as well;
            // for example, an int count of 5 requested as long comes back as 5L.
            return Utlis.ChangeType<T>(value, defaultValue);
        }
        /// <summary>
        /// 执行查询，并返回查询结果中的第一行第一列
        /// </summary>
        /// <param name="pStrCommandText">执行语句</param>
        /// <returns>批量数据库操作的执行结果</returns>
        public object ExecuteScalar(string pStrCommandText)
        {
            return this.ExecuteScalar(pStrCommandText, null, this.CmdType);
        }

        /// <summary>
        /// 执行查询，并返回查询结果中的第一行第一列
        /// </summary>
        /// <param name="pStrCommandText">执行语句</param>
        /// <param name="pDpcParam">数据参数集合</param>
        /// <returns>批量数据库操作的执行结果</returns>
        public object ExecuteScalar(string pStrCommandText, IDataParameterCollection pDpcParam)
        {
            return this.ExecuteScalar(pStrCommandText, pDpcParam, this.CmdType);
        }

        /// <summary>
        /// 执行查询，并返回查询结果中的第一行第一列
        /// </summary>
        /// <param name="pStrCommandText">执行语句</param>
        /// <param name="pDpcParam">数据参数集合</param>
        /// <param name="pCtCommandType">执行类型（Text/Store Procedure）</param>
        /// <returns>批量数据库操作的执行结果</returns>
        public object ExecuteScalar(string pStrCommandText, IDataParameterCollection pDpcParam, CommandType pCtCommandType)
        {
            this.PrepareCommand(pStrCommandText, pDpcParam, pCtCommandType);

            // Call ExecuteScalar to get any single value
            object retval = this.m_Command.ExecuteScalar();
            // Copy-back lets stored procedure output parameters reach the caller even for a scalar
            // call.
            this.FinishCommand(pDpcParam);
            this.Close();
            return retval;

        }
        #endregion

        #region ExecuteDataReader
        /// <summary>
        /// 执行查询，并返回向前访问的数据读取器（关闭 数据读取器时将自动关闭连接）
        /// </summary>
        /// <param name="pStrCommandText">执行语句</param>
        /// <returns>数据读取器</returns>
        public IDataReader ExecuteDataReader(string pStrCommandText)
        {
            return this.ExecuteDataReader(pStrCommandText, null, this.CmdType);
        }

        /// <summary>
        /// 执行查询，并返回向前访问的数据读取器（关闭 数据读取器时将自动关闭连接）
        /// </summary>
        /// <param name="pStrCommandText">执行语句</param>
        /// <param name="pDpcParam">数据参数集合</param>
        /// <returns>数据读取器</returns>
        public IDataReader ExecuteDataReader(string pStrCommandText, IDataParameterCollection pDpcParam)
        {
            return this.ExecuteDataReader(pStrCommandText, pDpcParam, this.CmdType);
        }

        /// <summary>
        /// 执行查询，并返回向前访问的数据读取器（关闭 数据读取器时将自动关闭连接）
        /// </summary>
        /// <param name="pStrCommandText">执行语句</param>
        /// <param name="pDpcParam">数据参数集合</param>
        /// <param name="pCtCommandType">执行类型（Text/Store Procedure）</param>
        /// <returns>数据读取器</returns>
        public IDataReader ExecuteDataReader(string pStrCommandText, IDataParameterCollection pDpcParam, CommandType pCtCommandType)
        {
            try
            {
                // The flag is raised before preparing so that nothing in this call closes the
                // connection the reader needs.
                this.m_BeginReader = true;
                this.PrepareCommand(pStrCommandText, pDpcParam, pCtCommandType);
                // Outside a transaction the reader gets CloseConnection, so closing the reader
                // closes the connection; inside a transaction the connection must stay open for
                // the transaction, so the reader is opened without it.
                IDataReader dr = m_BeginTrans ? this.m_Command.ExecuteReader() : this.m_Command.ExecuteReader(CommandBehavior.CloseConnection);
                this.FinishCommand(pDpcParam);
                // Cleared once the reader exists, so later Close calls on this helper behave
                // normally again.
                this.m_BeginReader = false;
                return dr;
            }
            catch
            {
                // On failure the flag is cleared before rethrowing, so a failed reader call does
                // not block later closes.
                this.m_BeginReader = false;
                throw;
            }
        }
        #endregion

        #region ExecuteDataTable
        /// <summary>
        /// 执行查询，并返回查询所返回的结果集
        /// </summary>
        /// <param name="pStrCommandText">执行语句</param>
        /// <returns>查询所返回的结果集DataTable</returns>
        public DataTable ExecuteDataTable(string pStrCommandText)
        {
            return this.ExecuteDataTable(pStrCommandText, null, this.CmdType);
        }

        /// <summary>
        /// 执行查询，并返回查询所返回的结果集
        /// </summary>
        /// <param name="pStrCommandText">执行语句</param>
        /// <param name="pDpcParam">数据参数集合</param>
        /// <returns>查询所返回的结果集DataTable</returns>
        public DataTable ExecuteDataTable(string pStrCommandText, IDataParameterCollection pDpcParam)
        {
            return this.ExecuteDataTable(pStrCommandText, pDpcParam, this.CmdType);
        }

        /// <summary>
        /// 执行查询，并返回查询所返回的结果集
        /// </summary>
        /// <param name="pStrCommandText">执行语句</param>
        /// <param name="pDpcParam">数据参数集合</param>
        /// <param name="pCtCommandType">执行类型（Text/Store Procedure）</param>
        /// <returns>查询所返回的结果集DataTable</returns>
        public DataTable ExecuteDataTable(string pStrCommandText, IDataParameterCollection pDpcParam, CommandType pCtCommandType)
        {
            DataTable dt = new DataTable();
            // A fresh adapter is built over the shared command each time; if the derived class
            // returns null, the method returns null before the command is even prepared.
            DbDataAdapter adp = this.GetDataAdapter(this.m_Command);

            if (adp == null)
            {
                return null;
            }

            PrepareCommand(pStrCommandText, pDpcParam, pCtCommandType);
            // The connection is already open from PrepareCommand, so Fill runs on it and the
            // following Close decides whether it shuts.
            adp.Fill(dt);
            FinishCommand(pDpcParam);
            Close();
            return dt;
        }
        #endregion

        #region ExecuteDataSet
        /// <summary>
        /// 执行查询，并返回查询所返回的结果集DataSet
        /// </summary>
        /// <param name="pStrCommandText">执行语句</param>
        /// <returns>查询所返回的结果集DataSet</returns>
        public DataSet ExecuteDataSet(string pStrCommandText)
        {
            return this.ExecuteDataSet(pStrCommandText, null, this.CmdType);
        }

        /// <summary>
        /// 执行查询，并返回查询所返回的结果集DataSet
        /// </summary>
        /// <param name="pStrCommandText">执行语句</param>
        /// <param name="pDpcParam">数据参数集合</param>
        /// <returns>查询所返回的结果集DataSet</returns>
        public DataSet ExecuteDataSet(string pStrCommandText, IDataParameterCollection pDpcParam)
        {
            return this.ExecuteDataSet(pStrCommandText, pDpcParam, this.CmdType);
        }

        /// <summary>
        /// 执行查询，并返回查询所返回的结果集DataSet
        /// </summary>
        /// <param name="pStrCommandText">执行语句</param>
        /// <param name="pDpcParam">数据参数集合</param>
        /// <param name="pCtCommandType">执行类型（Text/Store Procedure）</param>
        /// <returns>查询所返回的结果集DataSet</returns>
        public DataSet ExecuteDataSet(string pStrCommandText, IDataParameterCollection pDpcParam, CommandType pCtCommandType)
        {
            DataSet dts = new DataSet();
            PrepareCommand(pStrCommandText, pDpcParam, pCtCommandType);
            // Uses the adapter made in the constructor, which wraps the same shared command, so it
            // runs the text just prepared; a batch returning several result sets yields several
            // tables.
            this.m_DataAdapter.Fill(dts);
            this.FinishCommand(pDpcParam);
            this.Close();
            return dts;
        }
        #endregion

        #region 事务
        /// <summary>
        /// 启动事务
        /// </summary>
        public void BeginTrans()
        {
            // The flag is set first so that every later execute call skips closing the connection
            // while the transaction is open.
            this.m_BeginTrans = true;
            this.Open();
            this.m_Transaction = this.m_Connection.BeginTransaction();
            // Attaching the transaction to the shared command makes every later execute call on
            // this instance run inside it.
            this.m_Command.Transaction = this.m_Transaction;
        }

        /// <summary>
        /// 根据特定的隔离级别启动事务
        /// </summary>
        /// <param name="il">隔离级别</param>
        public void BeginTrans(System.Data.IsolationLevel il)
        {
            // Same sequence as BeginTrans(), with the isolation level passed to the provider.
            this.m_BeginTrans = true;
            this.Open();
            this.m_Transaction = this.m_Connection.BeginTransaction(il);
            this.m_Command.Transaction = this.m_Transaction;
        }
        /// <summary>
        /// 提交事务
        /// </summary>
        public void Commit()
        {
            // Calling Commit without an open transaction only resets the flags and closes the
            // connection.
            if (m_BeginTrans)
            {
                this.m_Transaction.Commit();
                // The finished transaction must not stay on the command, or later updates through a
                // command builder fail.
                this.m_Command.Transaction = null;
            }
            // Both flags are cleared before Close so that it actually closes the connection.
            this.m_BeginTrans = false;
            this.m_BeginReader = false;
            this.Close();
        }
        /// <summary>
        /// 回滚事务
        /// </summary>
        public void RollBack()
        {
            // As with Commit, calling RollBack without an open transaction only resets the flags
            // and closes.
            if (m_BeginTrans)
            {
                this.m_Transaction.Rollback();
                // The finished transaction must not stay on the command, or later updates through a
                // command builder fail.
                this.m_Command.Transaction = null;
            }
            // Flags are cleared first so that the Close below is not skipped.
            this.m_BeginTrans = false;
            this.m_BeginReader = false;
            this.Close();
        }
        #endregion

        #region 批量修改数据
        /// <summary>
        /// 将指定的DataTable修改更新到数据库
        /// </summary>
        /// <param name="pDtUpdateTable">要修改的数据表</param>
        /// <param name="pStrSelectCommandText">查询语句</param>
        public void UpdateDataTable(DataTable pDtUpdateTable, string pStrSelectCommandText)
        {
            // The adapter wraps the shared command, which PrepareCommand then loads with the
            // select text the command builder derives insert, update and delete commands from.
            DbDataAdapter adp = this.GetDataAdapter(this.m_Command);
            PrepareCommand(pStrSelectCommandText, null, CommandType.Text);
            // Called between preparing the select and Update so the adapter has a builder for the
            // changed rows; the returned builder is not kept.
            this.GetCommandBuilder(adp);
            // Only rows whose RowState shows a change are written back.
            adp.Update(pDtUpdateTable);
            this.Close();
        }
        /// <summary>
        /// 将指定的DataSet修改更新到数据库
        /// </summary>
        /// <param name="pDsUpdateDataSet">要修改的数据表</param>
        /// <param name="pStrSelectCommandText">查询语句</param>
        public void UpdateDataSet(DataSet pDsUpdateDataSet, string pStrSelectCommandText)
        {
            // Same sequence as UpdateDataTable, applied to the DataSet's tables.
            DbDataAdapter adp = this.GetDataAdapter(this.m_Command);
            PrepareCommand(pStrSelectCommandText, null, CommandType.Text);
            this.GetCommandBuilder(adp);
            adp.Update(pDsUpdateDataSet);
            this.Close();
        }
        #endregion

        #region IDisposable成员

        /// <summary>
        /// 释放使用的资源
        /// </summary>
        public void Dispose()
        {
            // Runs the managed-resource path.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing">是否释放托管资源</param>
        protected void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                // The command is disposed only on the managed path.
                if (disposing && this.m_Command != null)
                {
                    this.m_Command.Dispose();
                }
                // Any transaction object still held is disposed; it is kept after Commit or
                // RollBack, so this also covers finished ones.
                if (this.m_Transaction != null)
                {
                    this.m_Transaction.Dispose();
                }
                if (this.m_Connection != null)
                {
                    // Clearing the transaction flag lets Close shut the connection even if a
                    // transaction was never committed or rolled back.
                    this.m_BeginTrans = false;
                    this.Close();
                    if (IsAutoDisposeConnection)
                    {
                        // Only done when IsAutoDisposeConnection is true; otherwise the connection
                        // is just closed and left to its owner.
                        this.m_Connection.Dispose();
                    }
                }
            }
            // Set after the work above, so a second Dispose call skips it.
            this.disposed = true;
        }
        #endregion
    }    
}
