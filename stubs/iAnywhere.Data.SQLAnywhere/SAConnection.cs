// Stand-in for the SQL Anywhere ADO.NET provider (iAnywhere.Data.SQLAnywhere), which no registry
// serves: SAConnection hands every call on to an Npgsql connection to the same database, and
// database errors surface as SAException.
using System;
using System.Data;
using System.Data.Common;
using Npgsql;

namespace iAnywhere.Data.SQLAnywhere
{
    public sealed class SAConnection : DbConnection
    {
        private readonly NpgsqlConnection inner;

        public SAConnection(string connectionString)
        {
            inner = new NpgsqlConnection(connectionString);
        }

        public override string ConnectionString
        {
            get => inner.ConnectionString;
            set => inner.ConnectionString = value;
        }

        public override string Database => inner.Database;

        public override string DataSource => inner.DataSource;

        public override string ServerVersion => inner.ServerVersion;

        public override ConnectionState State => inner.State;

        public override void ChangeDatabase(string databaseName) => inner.ChangeDatabase(databaseName);

        public override void Close() => inner.Close();

        public override void Open()
        {
            try
            {
                inner.Open();
            }
            catch (NpgsqlException ex)
            {
                throw new SAException(ex);
            }
        }

        /// <summary>
        /// Hands back Npgsql's own transaction rather than an SA one, and its errors are not turned
        /// into SAException as they are in Open.
        /// </summary>
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => inner.BeginTransaction(isolationLevel);

        protected override DbCommand CreateDbCommand() => new SACommand(inner.CreateCommand());

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                inner.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    public sealed class SAException : DbException
    {
        public SAException(Exception inner) : base(inner.Message, inner)
        {
        }
    }

    /// <summary>
    /// The inner command; its database errors come out as SAException.
    /// </summary>
    internal sealed class SACommand : DbCommand
    {
        private readonly NpgsqlCommand inner;

        public SACommand(NpgsqlCommand inner)
        {
            this.inner = inner;
        }

        public override string CommandText { get => inner.CommandText; set => inner.CommandText = value; }

        public override int CommandTimeout { get => inner.CommandTimeout; set => inner.CommandTimeout = value; }

        public override CommandType CommandType { get => inner.CommandType; set => inner.CommandType = value; }

        public override bool DesignTimeVisible { get => inner.DesignTimeVisible; set => inner.DesignTimeVisible = value; }

        public override UpdateRowSource UpdatedRowSource { get => inner.UpdatedRowSource; set => inner.UpdatedRowSource = value; }

        /// <summary>
        /// Setting the connection is ignored in this stub, so the command stays on the Npgsql
        /// connection it was made from; the provider's SACommand takes the connection it is given.
        /// </summary>
        protected override DbConnection DbConnection { get => inner.Connection; set { } }

        protected override DbParameterCollection DbParameterCollection => inner.Parameters;

        protected override DbTransaction DbTransaction { get => inner.Transaction; set => inner.Transaction = (NpgsqlTransaction) value; }

        public override void Cancel() => inner.Cancel();

        public override void Prepare() => inner.Prepare();

        public override int ExecuteNonQuery() => Run(() => inner.ExecuteNonQuery());

        public override object ExecuteScalar() => Run(() => inner.ExecuteScalar());

        protected override DbParameter CreateDbParameter() => inner.CreateParameter();

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => Run(() => inner.ExecuteReader(behavior));

        private static T Run<T>(Func<T> command)
        {
            try
            {
                return command();
            }
            catch (NpgsqlException ex)
            {
                throw new SAException(ex);
            }
        }
    }
}
