/*
 * Runs SQL text against SQL Server with the connection string from appSettings["connString"],
 * opening a new connection for each call and disposing it on return. Every method swallows
 * exceptions: the queries then give a DataSet with no tables and ExecSQL gives 1. Callers must
 * therefore check ds.Tables[name] for null rather than catch an exception.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace DbConnNameSpace
{
    /// <summary>
    /// 通用数据库操作类：连接字符串取 web.config appSettings["connString"]
    /// </summary>
    public class DbConn
    {
        private string GetConnString()
        {
            return ConfigurationManager.AppSettings["connString"];
        }

        /// <summary>
        /// 执行查询，返回新的 DataSet，内含一张名为 tableName 的表（无记录时为空表）；出错时返回不含表的 DataSet
        /// </summary>
        public DataSet GetDataSet(string sql, string tableName)
        {
            DataSet ds = new DataSet();
            try
            {
                // Fill opens and closes the connection itself, so no explicit Open is needed here.
                using (SqlConnection conn = new SqlConnection(GetConnString()))
                {
                    SqlDataAdapter da = new SqlDataAdapter(sql, conn);
                    da.Fill(ds, tableName);
                }
            }
            catch
            {
                // A fresh DataSet drops any table Fill may have added before it failed, so callers
                // see no table at all.
                ds = new DataSet();
            }
            return ds;
        }

        /// <summary>
        /// 执行 SQL（可为多条语句组成的批），成功返回 0，失败返回 1
        /// </summary>
        public int ExecSQL(string sql)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(GetConnString()))
                {
                    conn.Open();
                    using (SqlCommand cmd = new SqlCommand(sql, conn))
                    {
                        // Several statements separated by semicolons run here as one batch in a
                        // single call.
                        cmd.ExecuteNonQuery();
                    }
                }
                return 0;
            }
            catch
            {
                return 1;
            }
        }

        /// <summary>
        /// 分页查询：返回第 startRecord 条起的 maxRecords 条记录，表名 tableName
        /// </summary>
        public DataSet GetDataSetPage(string sql, int startRecord, int maxRecords, string tableName)
        {
            DataSet ds = new DataSet();
            // Fill rejects negative values; a maxRecords of 0 means every row from startRecord on.
            if (startRecord < 0) startRecord = 0;
            if (maxRecords < 0) maxRecords = 0;
            try
            {
                using (SqlConnection conn = new SqlConnection(GetConnString()))
                {
                    SqlDataAdapter da = new SqlDataAdapter(sql, conn);
                    // startRecord counts from 0, so page 3 at 20 rows a page is startRecord 40;
                    // Fill still reads the rows it skips and discards them.
                    da.Fill(ds, startRecord, maxRecords, tableName);
                }
            }
            catch
            {
                ds = new DataSet();
            }
            return ds;
        }
    }
}
