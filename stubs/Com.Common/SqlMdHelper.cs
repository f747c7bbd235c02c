// Stand-in for SqlMdHelper of the maker's common library, which no registry serves: only the
// members that src/ calls, with the database work handed on to Dapper and Npgsql.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using Dapper;
using Npgsql;

namespace Com.Common
{
    /// <summary>
    /// Runs SQL on the PostgreSQL database of one connection string.
    /// </summary>
    public class SqlMdHelper
    {
        /// <summary>
        /// The ConnectionStrings section of appsettings.json, read once on first use.
        /// </summary>
        private static readonly Lazy<JsonElement> connectionStrings = new Lazy<JsonElement>(() =>
            JsonDocument.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "appsettings.json")))
                .RootElement.GetProperty("ConnectionStrings"));

        private readonly string connectionString;

        private SqlMdHelper(string connectionString)
        {
            this.connectionString = connectionString;
        }

        /// <summary>
        /// A helper bound to the connection string called name in the ConnectionStrings section of
        /// appsettings.json in the program's base directory.
        /// </summary>
        public static SqlMdHelper Create(string name)
        {
            return new SqlMdHelper(connectionStrings.Value.GetProperty(name).GetString());
        }

        /// <summary>
        /// The rows as T; Dapper matches columns to properties by name without regard to case.
        /// </summary>
        public List<T> GetList<T>(string sql)
        {
            using (var conn = new NpgsqlConnection(connectionString))
            {
                return conn.Query<T>(sql).ToList();
            }
        }

        /// <summary>
        /// The first value of the first row; null for SQL NULL or no row.
        /// </summary>
        public object ExecuteScalar(string sql)
        {
            using (var conn = new NpgsqlConnection(connectionString))
            {
                return conn.ExecuteScalar(sql);
            }
        }

        /// <summary>
        /// The first value converted to T, so count(*) (bigint) can be read as int.
        /// </summary>
        public T ExecuteScalar<T>(string sql)
        {
            using (var conn = new NpgsqlConnection(connectionString))
            {
                return conn.ExecuteScalar<T>(sql);
            }
        }

        /// <summary>
        /// The number of rows affected.
        /// </summary>
        public int ExecuteNonQuery(string sql)
        {
            using (var conn = new NpgsqlConnection(connectionString))
            {
                return conn.Execute(sql);
            }
        }

        /// <summary>
        /// Runs every statement in one transaction: true when it commits; when a statement fails,
        /// rolls back, logs the error and returns false.
        /// </summary>
        public bool ExecuteTransaction(List<string> sqls)
        {
            using (var conn = new NpgsqlConnection(connectionString))
            {
                conn.Open();
                using (var tran = conn.BeginTransaction())
                {
                    try
                    {
                        foreach (var sql in sqls)
                        {
                            conn.Execute(sql, transaction: tran);
                        }
                        tran.Commit();
                        return true;
                    }
                    catch (Exception e)
                    {
                        tran.Rollback();
                        LogHelper.Error("SqlMdHelper.ExecuteTransaction 异常，" + e.Message);
                        return false;
                    }
                }
            }
        }
    }
}
