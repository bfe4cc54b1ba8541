/*
 * Opens a new connection from the provider named in ConfigSetting on every call and runs SQL on
 * it. The connection is closed before the method returns, except in ExecuteReader, which leaves
 * that to the reader. Each statement goes through Command, which rewrites SQL Server syntax when
 * the provider is MySql and binds values by position as @p0, @p1 and so on. ExecuteSqlTran runs a
 * list of statements in one transaction.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace DBCore
{
    /// <summary>
    /// 数据库访问:按 ConfigSetting._providerName 取得连接
    /// </summary>
    public static class DbHelper
    {
        /// <summary>
        /// sql中的字符串字面量(原样保留)、库名后的 .dbo. 与 [名称]
        /// </summary>
        private static readonly Regex SqlServerText = new Regex(@"('(?:[^'\\]|\\.|'')*')|\.dbo\.|\[(\w+)\]");

        /// <summary>
        /// GetFactory finds only names registered here, so any other _providerName makes Factory
        /// throw.
        /// </summary>
        static DbHelper()
        {
            DbProviderFactories.RegisterFactory("MySql.Data.MySqlClient", MySql.Data.MySqlClient.MySqlClientFactory.Instance);
            DbProviderFactories.RegisterFactory("System.Data.SqlClient", Microsoft.Data.SqlClient.SqlClientFactory.Instance);
        }

        private static DbProviderFactory Factory()
        {
            return DbProviderFactories.GetFactory(ConfigSetting._providerName);
        }

        private static DbConnection Open()
        {
            DbConnection conn = Factory().CreateConnection();
            conn.ConnectionString = ConfigSetting._connectionString;
            conn.Open();
            return conn;
        }

        /// <summary>
        /// 建立命令:MySql 时把 SQL Server 写法换成 MySql 写法,参数依次为 @p0、@p1 ...
        /// </summary>
        private static DbCommand Command(DbConnection conn, string sql, params object[] values)
        {
            DbCommand cmd = conn.CreateCommand();
            if (ConfigSetting._providerName == "MySql.Data.MySqlClient")
            {
                // Quoted literals match group 1 and are kept whole, so brackets or .dbo. inside
                // them are left alone. Example: select [bmmc] from ab.dbo.bz_dwbm where x='[a]'
                // becomes select `bmmc` from ab.bz_dwbm where x='[a]'.
                sql = SqlServerText.Replace(sql, m => m.Groups[1].Success ? m.Value : m.Groups[2].Success ? "`" + m.Groups[2].Value + "`" : ".");
            }
            cmd.CommandText = sql;
            for (int i = 0; i < values.Length; i++)
            {
                DbParameter parameter = cmd.CreateParameter();
                parameter.ParameterName = "@p" + i;
                // A null value is sent as DBNull, which the provider binds as SQL NULL.
                parameter.Value = values[i] ?? DBNull.Value;
                cmd.Parameters.Add(parameter);
            }
            return cmd;
        }

        /// <summary>
        /// 读取器关闭时连接随之关闭
        /// </summary>
        public static DbDataReader ExecuteReader(string sql)
        {
            DbConnection conn = Open();
            try
            {
                // CloseConnection ties the connection to the returned reader, so the caller must
                // dispose the reader. If building or running the command throws, the catch closes
                // the connection instead.
                return Command(conn, sql).ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                conn.Close();
                throw;
            }
        }

        public static DataSet Query(string sql, params object[] values)
        {
            using (DbConnection conn = Open())
            {
                DbDataAdapter adapter = Factory().CreateDataAdapter();
                adapter.SelectCommand = Command(conn, sql, values);
                DataSet ds = new DataSet();
                adapter.Fill(ds);
                return ds;
            }
        }

        /// <summary>
        /// 第一行第一列,无值时为null
        /// </summary>
        public static object GetSingle(string sql)
        {
            using (DbConnection conn = Open())
            {
                object obj = Command(conn, sql).ExecuteScalar();
                // ExecuteScalar gives null when there are no rows and DBNull when the first cell
                // is null; the caller gets null in both cases.
                return obj is DBNull ? null : obj;
            }
        }

        /// <summary>
        /// 返回影响的行数
        /// </summary>
        public static int ExecuteSql(string sql)
        {
            using (DbConnection conn = Open())
            {
                return Command(conn, sql).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 在一个事务中执行全部语句,一条失败则全部回滚并抛出
        /// </summary>
        public static void ExecuteSqlTran(ArrayList sqlList)
        {
            using (DbConnection conn = Open())
            using (DbTransaction tran = conn.BeginTransaction())
            {
                try
                {
                    foreach (string sql in sqlList)
                    {
                        DbCommand cmd = Command(conn, sql);
                        // SqlClient rejects a command that has no transaction set while its
                        // connection has one open.
                        cmd.Transaction = tran;
                        cmd.ExecuteNonQuery();
                    }
                    tran.Commit();
                }
                catch
                {
                    // Rolls back the statements that ran before the failure, then rethrows the
                    // original exception.
                    tran.Rollback();
                    throw;
                }
            }
        }

        /// <summary>
        /// 每行一个对象
        /// </summary>
        public static JArray QueryArr(string sql, params object[] values)
        {
            // Only the first table is used, and each row becomes an object keyed by its column
            // names.
            return JArray.FromObject(Query(sql, values).Tables[0]);
        }
    }
}
