/*
 * Opens a new connection for each call and runs Dapper against it, either PostgreSQL through
 * Npgsql or SQL Anywhere, as the settings choose. Parameters go through SqlParameters, which turns
 * a dictionary or any object's properties into name-value pairs and sets their provider types.
 * Reads go through Logged, which logs a database error and rethrows it. Writes go through Failed,
 * which logs and returns an error code instead. The blocking Execute waits on ExecuteAsync, so
 * both forms share one write path.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;

using Alromex.Framework.Common;
using Alromex.Framework.Common.Global.Constant;
using Alromex.Framework.Dao.DataBase;
using global::Dapper;
using iAnywhere.Data.SQLAnywhere;
using Npgsql;
using NpgsqlTypes;

namespace Alromex.Framework.Dao.Dapper.Factory
{
    /// <summary>
    /// Runs the DAOs' SQL on the EMR database through Dapper. Reads throw on a database error;
    /// writes log it and answer a negative code (-TableLocked for a lock, else QueryError). Its
    /// awaits do not come back to the caller's context, so the blocking forms are safe on a
    /// window's thread.
    /// </summary>
    public static class QueryFactory
    {
        public static IEnumerable<T> Get<T>(string sql, object param = null, IDbTransaction transaction = null, bool buffered = true)
        {
            using (var connection = CreateConnection())
            {
                // Buffered reading loads every row before the using block disposes the connection;
                // a lazy sequence would be enumerated after the connection had closed.
                return Logged(sql, () => connection.Query<T>(sql, Parameters(param), transaction, true));
            }
        }

        public static async Task<IEnumerable<T>> GetAsync<T>(string sql, object param = null)
        {
            using (var connection = CreateConnection())
            {
                // The await sits inside the using, so the connection stays open until all rows
                // have arrived.
                return await Logged(sql, () => connection.QueryAsync<T>(sql, Parameters(param))).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Rows affected, or with keyColumn the generated value of that column.
        /// </summary>
        public static int Execute(string sql, string keyColumn = null, object param = null)
        {
            // GetResult rethrows the task's own exception, not an AggregateException; a
            // DbException never reaches here because ExecuteAsync turns it into a code.
            return ExecuteAsync(sql, keyColumn, param).GetAwaiter().GetResult();
        }

        public static bool Execute(string sql, Dictionary<string, object> param)
        {
            // The dictionary goes in as the param object, so its keys become the parameter names
            // through Parameters.
            return Execute(sql, null, param) > 0;
        }

        public static async Task<int> ExecuteAsync(string sql, string keyColumn = null, object param = null)
        {
            try
            {
                using (var connection = CreateConnection())
                {
                    if (keyColumn == null)
                    {
                        // Math.Max raises a negative count from the provider to 0, so on this path
                        // only Failed can return a value below zero.
                        return Math.Max(0, await connection.ExecuteAsync(sql, Parameters(param)).ConfigureAwait(false));
                    }
                    // Example: "INSERT ... ;" with keyColumn "SEQUENCE" becomes "INSERT ...
                    // RETURNING SEQUENCE;" on PostgreSQL, with trailing spaces and the semicolon
                    // removed first so that RETURNING joins the statement. On SQL Anywhere the
                    // statement is followed by SELECT @@IDENTITY, which reads the last generated
                    // value.
                    var returning = ConnectionStringFactory.UsingPostgreSql
                        ? $"{sql.TrimEnd().TrimEnd(';')} RETURNING {keyColumn};"
                        : $"{sql} SELECT @@IDENTITY;";
                    // Convert.ToInt32 accepts the scalar whatever numeric type the provider
                    // returns, and a null scalar becomes 0.
                    return Convert.ToInt32(await connection.ExecuteScalarAsync(returning, Parameters(param)).ConfigureAwait(false));
                }
            }
            catch (DbException ex)
            {
                return Failed(sql, ex);
            }
        }

        public static async Task<bool> ExecuteAsync(string sql, Dictionary<string, object> param)
        {
            return await ExecuteAsync(sql, null, param).ConfigureAwait(false) > 0;
        }

        /// <summary>
        /// DDL runs like any other statement, with no parameters, and answers a row count or an
        /// error code.
        /// </summary>
        public static int ExecuteDdl(string sql)
        {
            return Execute(sql);
        }

        /// <summary>
        /// The whole text runs in one transaction, which is committed only if Execute succeeds. If
        /// Execute throws, disposing the uncommitted transaction rolls it back.
        /// </summary>
        public static int ExecuteTransaction(string sql)
        {
            try
            {
                using (var connection = CreateConnection())
                {
                    // Opened by hand because BeginTransaction needs an open connection; in the
                    // other methods Dapper opens the closed connection itself.
                    connection.Open();
                    using (var transaction = connection.BeginTransaction())
                    {
                        var result = connection.Execute(sql, null, transaction);
                        transaction.Commit();
                        return Math.Max(0, result);
                    }
                }
            }
            catch (DbException ex)
            {
                return Failed(sql, ex);
            }
        }

        public static object GetScalar(string sql)
        {
            using (var connection = CreateConnection())
            {
                // Returns the first column of the first row; like Get, it logs a database error
                // and rethrows it.
                return Logged(sql, () => connection.ExecuteScalar(sql));
            }
        }

        private static DbConnection CreateConnection()
        {
            // Chosen on each call from the same setting that ExecuteAsync checks for its key
            // syntax, so the connection type and the SQL form stay in step.
            return ConnectionStringFactory.UsingPostgreSql
                ? new NpgsqlConnection(ConnectionStringFactory.AlromexConnectionString)
                : new SAConnection(ConnectionStringFactory.AlromexConnectionString);
        }

        private static TResult Logged<TResult>(string sql, Func<TResult> query)
        {
            try
            {
                return query();
            }
            catch (DbException ex)
            {
                LogService.Instance.Error($"{ex.Message} - {sql}", ex);
                throw;
            }
        }

        private static int Failed(string sql, DbException ex)
        {
            LogService.Instance.Error($"{ex.Message} - {sql}", ex);
            // Only a PostgreSQL lock-not-available error (SQLSTATE 55P03) maps to the table-locked
            // code; every other failure, SQL Anywhere errors included, gives QueryError.
            return ex is PostgresException { SqlState: PostgresErrorCodes.LockNotAvailable }
                ? Constants.Numbers.Errors.TableLocked * -1
                : Constants.Numbers.Errors.QueryError;
        }

        private static SqlParameters Parameters(object param)
        {
            if (param == null)
            {
                // With null, Dapper gets no parameters object, so the SQL must not contain
                // placeholders.
                return null;
            }
            // Example: the dictionary { ["@GNO"] = 3 } gives the pair ("@GNO", 3), and new { Id =
            // 3 } gives ("Id", 3) from its public properties. The values are read once, here.
            var values = param is IDictionary dictionary
                ? dictionary.Keys.Cast<object>().Select(key => new KeyValuePair<string, object>(key.ToString(), dictionary[key]))
                : param.GetType().GetProperties().Select(p => new KeyValuePair<string, object>(p.Name, p.GetValue(param)));
            return new SqlParameters(values.ToList());
        }

        /// <summary>
        /// Hands strings to PostgreSQL untyped, so that it reads them as the column they meet
        /// (a date compared with a date column), as the other dialect did.
        /// </summary>
        private sealed class SqlParameters : SqlMapper.IDynamicParameters
        {
            private readonly List<KeyValuePair<string, object>> values;

            public SqlParameters(List<KeyValuePair<string, object>> values)
            {
                this.values = values;
            }

            public void AddParameters(IDbCommand command, SqlMapper.Identity identity)
            {
                foreach (var value in values)
                {
                    var parameter = command.CreateParameter();
                    // Leading @ or : is removed, so "@GNO" goes to the command as "GNO".
                    parameter.ParameterName = value.Key.TrimStart('@', ':');
                    // Enums are sent as their int value, and null becomes DBNull.Value, which
                    // ADO.NET uses for SQL NULL.
                    parameter.Value = value.Value is Enum ? Convert.ToInt32(value.Value) : value.Value ?? DBNull.Value;
                    // The condition reads as string-or-null together, so both strings and nulls
                    // are sent as Unknown and the server infers their type from the column they
                    // meet.
                    if (parameter is NpgsqlParameter npgsqlParameter && value.Value is string or null)
                    {
                        npgsqlParameter.NpgsqlDbType = NpgsqlDbType.Unknown;
                    }
                    else if (parameter is NpgsqlParameter timeParameter && value.Value is TimeSpan)
                    {
                        // Npgsql would otherwise send a TimeSpan as an interval; Time makes it
                        // match a time column such as INTIME.
                        timeParameter.NpgsqlDbType = NpgsqlDbType.Time;
                    }
                    command.Parameters.Add(parameter);
                }
            }
        }
    }
}
