// Stand-in for the three System.Data.OleDb types that SharedStructures uses. Mono has no OLE DB,
// and its providers (SQLOLEDB, Microsoft.ACE.OLEDB.12.0, Microsoft.Jet.OLEDB.4.0) are Windows
// components: these types keep the connection string and throw NotSupportedException wherever a
// provider would be needed. Compiled into SharedStructures only when not building on Windows.
using System.Data;
using System.Data.Common;

namespace System.Data.OleDb
{
    /// <summary>
    /// A connection that keeps its string and stays closed.
    /// </summary>
    public class OleDbConnection : DbConnection
    {
        public OleDbConnection()
            : this("")
        {
        }

        public OleDbConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public override string ConnectionString { get; set; }

        public override ConnectionState State
        {
            get { return ConnectionState.Closed; }
        }

        public override string Database
        {
            get { throw NoProvider(ConnectionString); }
        }

        public override string DataSource
        {
            get { throw NoProvider(ConnectionString); }
        }

        public override string ServerVersion
        {
            get { throw NoProvider(ConnectionString); }
        }

        public override void Open()
        {
            throw NoProvider(ConnectionString);
        }

        public override void Close()
        {
        }

        public override void ChangeDatabase(string databaseName)
        {
            throw NoProvider(ConnectionString);
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            throw NoProvider(ConnectionString);
        }

        protected override DbCommand CreateDbCommand()
        {
            throw NoProvider(ConnectionString);
        }

        internal static NotSupportedException NoProvider(string what)
        {
            return new NotSupportedException("No OLE DB provider is on this machine: " + what);
        }
    }

    /// <summary>
    /// An adapter needs a provider for its connection, so creating one throws.
    /// </summary>
    public class OleDbDataAdapter : DbDataAdapter
    {
        public OleDbDataAdapter(string selectCommandText, string selectConnectionString)
        {
            throw OleDbConnection.NoProvider(selectConnectionString);
        }
    }

    /// <summary>
    /// A command builder for an adapter that cannot exist here; its members need a provider.
    /// </summary>
    public class OleDbCommandBuilder : DbCommandBuilder
    {
        public OleDbCommandBuilder(OleDbDataAdapter adapter)
        {
            DataAdapter = adapter;
        }

        protected override void ApplyParameterInfo(DbParameter parameter, DataRow row, StatementType statementType, bool whereClause)
        {
            throw OleDbConnection.NoProvider("OleDbCommandBuilder");
        }

        protected override string GetParameterName(int parameterOrdinal)
        {
            throw OleDbConnection.NoProvider("OleDbCommandBuilder");
        }

        protected override string GetParameterName(string parameterName)
        {
            throw OleDbConnection.NoProvider("OleDbCommandBuilder");
        }

        protected override string GetParameterPlaceholder(int parameterOrdinal)
        {
            throw OleDbConnection.NoProvider("OleDbCommandBuilder");
        }

        protected override void SetRowUpdatingHandler(DbDataAdapter adapter)
        {
            throw OleDbConnection.NoProvider("OleDbCommandBuilder");
        }
    }
}
