/*
 * Points the tests and the program's dependency container at the same local PostgreSQL database.
 * The container is built once, on first use, after environment variables that describe that
 * database have been set. Execute and Query open and close a connection for each call, and Unique
 * supplies short random keys.
 */
using System;
using System.Collections.Generic;
using Alromex.Framework.Business.Common.DI;
using Dapper;
using Npgsql;
using SimpleInjector;

namespace Alromex.Tests
{
    /// <summary>
    /// The EMR database of scripts/db-start.sh, and the program's container built on it as the
    /// program builds it.
    /// </summary>
    public static class TestDatabase
    {
        public const string ConnectionString = "Host=127.0.0.1;Port=55432;Database=alromex;Username=postgres";

        /// <summary>
        /// The Lazy runs this once on first access of Container. The variables match
        /// ConnectionString and must be set before Initialize, which builds the container from
        /// them.
        /// </summary>
        private static readonly Lazy<Container> Built = new Lazy<Container>(() =>
        {
            Environment.SetEnvironmentVariable("DBMSKind", "PostgreSql");
            Environment.SetEnvironmentVariable("PGHostIpAddress", "127.0.0.1");
            Environment.SetEnvironmentVariable("PGPort", "55432");
            Environment.SetEnvironmentVariable("EngineName", "alromex");
            Environment.SetEnvironmentVariable("PGUserId", "postgres");
            Environment.SetEnvironmentVariable("PGPassword", "");
            var container = new Container();
            // Initialize receives the container by ref and registers the program's services on it.
            new DependencyInitializer().Initialize(ref container);
            return container;
        });

        public static Container Container => Built.Value;

        public static T Get<T>() where T : class => Container.GetInstance<T>();

        public static int Execute(string sql, object param = null)
        {
            using (var connection = new NpgsqlConnection(ConnectionString))
            {
                return connection.Execute(sql, param);
            }
        }

        public static IEnumerable<T> Query<T>(string sql, object param = null)
        {
            using (var connection = new NpgsqlConnection(ConnectionString))
            {
                // Dapper buffers results by default, so the rows are read before the connection is
                // disposed.
                return connection.Query<T>(sql, param);
            }
        }

        /// <summary>
        /// A value no other test run uses, for keys.
        /// </summary>
        public static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N").Substring(0, 10);
    }
}
