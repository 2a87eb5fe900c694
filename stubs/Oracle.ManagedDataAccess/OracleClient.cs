// Plain stand-in for the Oracle managed client. No Oracle server exists on these machines, so
// opening a connection always fails; only the members that cyraRo's OracleHelper and
// AxDbFactory call are here.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace Oracle.ManagedDataAccess.Client
{
    public class OracleConnection : DbConnection
    {
        public OracleConnection() { }

        public OracleConnection(string connectionString) { ConnectionString = connectionString; }

        public override string ConnectionString { get; set; }
        public override string Database => string.Empty;
        public override string DataSource => string.Empty;
        public override string ServerVersion => string.Empty;
        public override ConnectionState State => ConnectionState.Closed;

        /// <summary>
        /// Open always throws in this stub, whatever the connection string, where the Oracle client
        /// would connect to the server. The Execute methods below call it, so every command ends
        /// here.
        /// </summary>
        public override void Open()
        {
            throw new InvalidOperationException("Oracle stand-in: no Oracle server can be reached (" + ConnectionString + ")");
        }

        public override void Close() { }

        public override void ChangeDatabase(string databaseName) { }

        public new OracleTransaction BeginTransaction() => new OracleTransaction(this);

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => BeginTransaction();

        protected override DbCommand CreateDbCommand() => new OracleCommand { Connection = this };
    }

    public class OracleTransaction : DbTransaction
    {
        private readonly OracleConnection connection;

        public OracleTransaction(OracleConnection connection) { this.connection = connection; }

        public override IsolationLevel IsolationLevel => IsolationLevel.ReadCommitted;
        protected override DbConnection DbConnection => connection;
        public override void Commit() { }
        public override void Rollback() { }
    }

    public class OracleParameterCollection
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        /// <summary>
        /// Returns the value it was given, not an OracleParameter as the Oracle client does, and a
        /// repeated name silently replaces the earlier value.
        /// </summary>
        public object Add(string name, object value)
        {
            values[name] = value;
            return value;
        }
    }

    public class OracleCommand : DbCommand
    {
        public OracleCommand() { }

        public OracleCommand(string commandText, OracleConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
        }

        public new OracleConnection Connection { get; set; }
        public OracleParameterCollection Parameters { get; } = new OracleParameterCollection();

        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get; set; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        protected override DbConnection DbConnection { get => Connection; set => Connection = (OracleConnection)value; }
        protected override DbParameterCollection DbParameterCollection => throw new NotSupportedException();
        protected override DbTransaction DbTransaction { get; set; }

        public override void Cancel() { }
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() => throw new NotSupportedException();

        public override int ExecuteNonQuery()
        {
            Connection.Open();
            return 0;
        }

        public override object ExecuteScalar()
        {
            Connection.Open();
            return null;
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            Connection.Open();
            return null;
        }
    }

    public class OracleDataAdapter : DbDataAdapter
    {
        public new OracleCommand SelectCommand
        {
            get => (OracleCommand)base.SelectCommand;
            set => base.SelectCommand = value;
        }
    }

    public class OracleCommandBuilder
    {
        public OracleDataAdapter DataAdapter { get; set; }
    }
}
