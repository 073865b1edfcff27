using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Transactions;
using zp_Dao;

namespace Job.DBUtility
{
    /// <summary>
    /// SqlHelper 数据访问基础类，连接字符串取自 GetConnectionStringDao
    /// </summary>
    public abstract class SqlHelper
    {
        /// <summary>
        /// 事务范围(TransactionScope)内的语句共用一个连接和 SqlTransaction，随事务提交或回滚。
        /// 连接字符串设 Enlist=false：Mono 的 SqlClient 自动登记事务后，TransactionScope.Dispose 会抛出异常。
        /// </summary>
        private class ScopeConnection : IEnlistmentNotification
        {
            public SqlConnection Connection;
            public SqlTransaction Transaction;
            public string Key;

            public void Prepare(PreparingEnlistment preparingEnlistment) { preparingEnlistment.Prepared(); }
            public void Commit(Enlistment enlistment) { End(true); enlistment.Done(); }
            public void Rollback(Enlistment enlistment) { End(false); enlistment.Done(); }
            public void InDoubt(Enlistment enlistment) { End(false); enlistment.Done(); }

            private void End(bool commit)
            {
                lock (scopes) { scopes.Remove(Key); }
                if (commit) Transaction.Commit(); else Transaction.Rollback();
                Connection.Close();
            }
        }

        private static readonly Dictionary<string, ScopeConnection> scopes = new Dictionary<string, ScopeConnection>();

        /// <summary>
        /// 打开连接；在事务范围内时返回该事务共用的连接，tran 为其 SqlTransaction，否则为 null
        /// </summary>
        private static SqlConnection Open(string connectionString, out SqlTransaction tran)
        {
            Transaction ambient = System.Transactions.Transaction.Current;
            if (ambient == null)
            {
                tran = null;
                SqlConnection conn = new SqlConnection(connectionString);
                conn.Open();
                return conn;
            }
            string key = ambient.TransactionInformation.LocalIdentifier;
            ScopeConnection scope;
            lock (scopes)
            {
                if (!scopes.TryGetValue(key, out scope))
                {
                    scope = new ScopeConnection { Key = key, Connection = new SqlConnection(connectionString) };
                    scope.Connection.Open();
                    scope.Transaction = scope.Connection.BeginTransaction();
                    ambient.EnlistVolatile(scope, EnlistmentOptions.None);
                    scopes[key] = scope;
                }
            }
            tran = scope.Transaction;
            return scope.Connection;
        }

        private static void Close(SqlConnection conn, SqlTransaction tran)
        {
            if (tran == null)
            {
                conn.Close();
            }
        }

        private static SqlCommand PrepareCommand(SqlConnection conn, SqlTransaction tran, string cmdText, CommandType cmdType, SqlParameter[] cmdParms)
        {
            SqlCommand cmd = new SqlCommand(cmdText, conn, tran);
            cmd.CommandType = cmdType;
            if (cmdParms != null)
            {
                foreach (SqlParameter parm in cmdParms)
                {
                    if (parm.Value == null && parm.Direction != ParameterDirection.Output)
                    {
                        parm.Value = System.DBNull.Value;
                    }
                    cmd.Parameters.Add(parm);
                }
            }
            return cmd;
        }

        /// <summary>
        /// 执行SQL语句，返回影响的记录数
        /// </summary>
        public static int ExecuteNonQuery(string cmdText, CommandType cmdType, params SqlParameter[] commandParameters)
        {
            SqlTransaction tran;
            SqlConnection conn = Open(GetConnectionStringDao.GetConn(), out tran);
            try
            {
                SqlCommand cmd = PrepareCommand(conn, tran, cmdText, cmdType, commandParameters);
                int val = cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                return val;
            }
            finally
            {
                Close(conn, tran);
            }
        }

        /// <summary>
        /// 执行查询，返回SqlDataReader，关闭Reader时连接随之关闭
        /// </summary>
        public static SqlDataReader ExecuteReader(string cmdText, CommandType cmdType, params SqlParameter[] commandParameters)
        {
            SqlTransaction tran;
            SqlConnection conn = Open(GetConnectionStringDao.GetConn(), out tran);
            try
            {
                SqlCommand cmd = PrepareCommand(conn, tran, cmdText, cmdType, commandParameters);
                SqlDataReader rdr = cmd.ExecuteReader(tran == null ? CommandBehavior.CloseConnection : CommandBehavior.Default);
                cmd.Parameters.Clear();
                return rdr;
            }
            catch
            {
                Close(conn, tran);
                throw;
            }
        }

        /// <summary>
        /// 执行查询，返回第一行第一列
        /// </summary>
        public static object ExecuteScalar(string cmdText, CommandType cmdType, params SqlParameter[] commandParameters)
        {
            SqlTransaction tran;
            SqlConnection conn = Open(GetConnectionStringDao.GetConn(), out tran);
            try
            {
                SqlCommand cmd = PrepareCommand(conn, tran, cmdText, cmdType, commandParameters);
                object val = cmd.ExecuteScalar();
                cmd.Parameters.Clear();
                return val;
            }
            finally
            {
                Close(conn, tran);
            }
        }

        /// <summary>
        /// 执行SQL语句，返回影响的记录数
        /// </summary>
        public static int ExecuteSql(string SQLString, params SqlParameter[] cmdParms)
        {
            return ExecuteNonQuery(SQLString, CommandType.Text, cmdParms);
        }

        /// <summary>
        /// 执行查询语句，返回DataSet
        /// </summary>
        public static DataSet Query(string SQLString, params SqlParameter[] cmdParms)
        {
            return Fill(GetConnectionStringDao.GetConn(), SQLString, CommandType.Text, cmdParms);
        }

        private static DataSet Fill(string connectionString, string cmdText, CommandType cmdType, SqlParameter[] cmdParms)
        {
            SqlTransaction tran;
            SqlConnection conn = Open(connectionString, out tran);
            try
            {
                SqlCommand cmd = PrepareCommand(conn, tran, cmdText, cmdType, cmdParms);
                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    DataSet ds = new DataSet();
                    da.Fill(ds, "ds");
                    cmd.Parameters.Clear();
                    return ds;
                }
            }
            finally
            {
                Close(conn, tran);
            }
        }

        /// <summary>
        /// 执行查询，返回第一行第一列（对象），无结果时返回null
        /// </summary>
        public static object GetSingle(string SQLString, params SqlParameter[] cmdParms)
        {
            object obj = ExecuteScalar(SQLString, CommandType.Text, cmdParms);
            if (object.Equals(obj, null) || object.Equals(obj, System.DBNull.Value))
            {
                return null;
            }
            return obj;
        }

        /// <summary>
        /// 执行存储过程，返回DataSet；输出参数的值回写到参数上
        /// </summary>
        public static DataSet RunProcedure(string storedProcName, string connectionString, IDataParameter[] parameters)
        {
            return Fill(connectionString, storedProcName, CommandType.StoredProcedure, System.Array.ConvertAll(parameters, p => (SqlParameter)p));
        }
    }
}
