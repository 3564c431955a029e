using System;
using System.Configuration;

using Alromex.Framework.Common.Global.Constant;
using Alromex.Framework.Common.Global.Enums;

namespace Alromex.Framework.Dao.DataBase
{
    /// <summary>
    /// The EMR database's connection, from the program's settings (appSettings under the
    /// Constants.Literals key names; an environment variable of the same name takes precedence).
    /// </summary>
    public static class ConnectionStringFactory
    {
        public static bool UsingPostgreSql
            => string.Equals(Setting(Constants.Literals.DbmsKind), DbProviderTypes.PostgreSql.ToString(), StringComparison.OrdinalIgnoreCase);

        public static string AlromexConnectionString
            => UsingPostgreSql
                ? $"Host={Setting(Constants.Literals.PgHostIpAddress)};Port={Setting(Constants.Literals.PgPort)};Database={Setting(Constants.Literals.EngineName)};Username={Setting(Constants.Literals.PgUserId)};Password={Setting(Constants.Literals.PgPassword)}"
                : $"ENG={Setting(Constants.Literals.EngineName)};LINKS={Setting(Constants.Literals.CommLinks)};UID={Setting(Constants.Literals.PgUserId)};PWD={Setting(Constants.Literals.PgPassword)}";

        private static string Setting(string key)
        {
            return Environment.GetEnvironmentVariable(key) ?? ConfigurationManager.AppSettings[key];
        }
    }
}
