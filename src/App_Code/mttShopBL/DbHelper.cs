/*
 * Database access used by the BL classes and admin pages, against the SQLite database named by the
 * 'shop' connection string. getDtb, Insert, Update and Delete build SQL text; Query and Execute
 * open a fresh connection per call, bind each dictionary entry as an @key parameter and close the
 * connection afterwards. Query swallows errors and returns null, while Execute lets exceptions
 * reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using System.Web.Configuration;
using Mono.Data.Sqlite;

namespace mttShopBL
{
    /// <summary>
    /// 数据库访问（SQLite 代替 SQL Server）：注册 charindex，字段列表开头的 top N 改为末尾的 LIMIT N，值以参数传递
    /// </summary>
    public static class DbHelper
    {
        static DbHelper()
        {
            // Runs once before DbHelper is first used, so charindex is available to every query
            // built here, including the Backs filter in category lookups.
            SqliteFunction.RegisterFunction(typeof(CharIndex));
        }

        private static SqliteCommand Command(SqliteConnection cn, string strSql, Dictionary<string, object> values)
        {
            SqliteCommand cmd = new SqliteCommand(strSql, cn);
            if (values != null)
            {
                foreach (KeyValuePair<string, object> v in values)
                {
                    // Keys must match the @names in the SQL, so key 'UserName' binds to @UserName.
                    cmd.Parameters.AddWithValue("@" + v.Key, v.Value);
                }
            }
            return cmd;
        }

        private static SqliteConnection Open()
        {
            SqliteConnection cn = new SqliteConnection(WebConfigurationManager.ConnectionStrings["shop"].ConnectionString);
            cn.Open();
            return cn;
        }

        /// <summary>
        /// 查询，失败时返回 null
        /// </summary>
        public static DataTable Query(string tn, string strSql, Dictionary<string, object> values)
        {
            try
            {
                using (SqliteConnection cn = Open())
                {
                    DataTable dt = new DataTable(tn);
                    new SqliteDataAdapter(Command(cn, strSql, values)).Fill(dt);
                    return dt;
                }
            }
            catch (Exception)
            {
                // Callers must check for null; bad SQL text and a failed connection both end up
                // here.
                return null;
            }
        }

        public static DataTable getDtb(string table, string tn, string strWhere, string strFiles)
        {
            string strLimit = "";
            // With strFiles 'top 5 Uid,Title', the field list becomes 'Uid,Title' and the query
            // ends with ' LIMIT 5'; whitespace is required after the number.
            Match top = Regex.Match(strFiles, @"^\s*top\s+(\d+)\s+", RegexOptions.IgnoreCase);
            if (top.Success)
            {
                strLimit = " LIMIT " + top.Groups[1].Value;
                strFiles = strFiles.Substring(top.Length);
            }
            return Query(tn, "SELECT " + strFiles + " FROM " + table + " " + strWhere + strLimit, null);
        }

        public static int Execute(string strSql, Dictionary<string, object> values)
        {
            using (SqliteConnection cn = Open())
            {
                return Command(cn, strSql, values).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 只写入设置过的字段
        /// </summary>
        public static int Insert(string table, Dictionary<string, object> values)
        {
            string strFiles = string.Join(",", values.Keys);
            // Keys Name,Sort give 'INSERT INTO t (Name,Sort) VALUES (@Name,@Sort)'.
            return Execute("INSERT INTO " + table + " (" + strFiles + ") VALUES (@" + strFiles.Replace(",", ",@") + ")", values);
        }

        public static int Update(string table, Dictionary<string, object> values, string strWhere)
        {
            List<string> sets = new List<string>();
            foreach (string key in values.Keys)
            {
                sets.Add(key + "=@" + key);
            }
            return Execute("UPDATE " + table + " SET " + string.Join(",", sets) + " " + strWhere, values);
        }

        public static int Delete(string table, string strWhere)
        {
            return Execute("DELETE FROM " + table + " " + strWhere, null);
        }
    }
}
