// Stand-in for SqlTableDependency (TableDependency.SqlClient), which 062's Invoice uses to hear of
// changed Facture rows. The real library installs triggers and a Service Broker queue on SQL Server;
// that is not rebuilt. Start checks that the watched table exists on the server (so a wrong
// connection or table fails as it would); no change notifications are raised.
using System;
using System.Data.SqlClient;
using TableDependency.SqlClient.Base.Enums;
using TableDependency.SqlClient.Base.EventArgs;

namespace TableDependency.SqlClient.Base.Enums
{
    public enum ChangeType
    {
        None,
        Delete,
        Insert,
        Update
    }

    [Flags]
    public enum DmlTriggerType
    {
        Delete = 1,
        Insert = 2,
        Update = 4,
        All = Delete | Insert | Update
    }
}

namespace TableDependency.SqlClient.Base.EventArgs
{
    public class RecordChangedEventArgs<T> : System.EventArgs where T : class, new()
    {
        public T Entity { get; set; }
        public T EntityOldValues { get; set; }
        public ChangeType ChangeType { get; set; }
    }

    public class ErrorEventArgs : System.EventArgs
    {
        public ErrorEventArgs(Exception error)
        {
            Error = error;
        }

        public Exception Error { get; private set; }
    }
}

namespace TableDependency.SqlClient
{
    public delegate void ChangedEventHandler<T>(object sender, RecordChangedEventArgs<T> e) where T : class, new();

    public delegate void ErrorEventHandler(object sender, ErrorEventArgs e);

    public class SqlTableDependency<T> : IDisposable where T : class, new()
    {
        private readonly string _connectionString;
        private readonly string _tableName;
        private readonly string _schemaName;

        public SqlTableDependency(string connectionString, string tableName = null, string schemaName = null, object mapper = null,
            object updateOf = null, object filter = null, DmlTriggerType notifyOn = DmlTriggerType.All,
            bool executeUserPermissionCheck = true, bool includeOldValues = false)
        {
            // The mapper, updateOf, filter, permission check and includeOldValues arguments are
            // ignored in this stub; the library applies them to the columns it watches and
            // reports.
            _connectionString = connectionString;
            _tableName = tableName ?? typeof(T).Name;
            _schemaName = schemaName ?? "dbo";
            NotifyOn = notifyOn;
        }

        public event ChangedEventHandler<T> OnChanged;
        public event ErrorEventHandler OnError;

        public DmlTriggerType NotifyOn { get; private set; }
        public bool Started { get; private set; }

        public void Start()
        {
            using (var connection = new SqlConnection(_connectionString))
            using (var command = new SqlCommand("SELECT OBJECT_ID(@name, 'U')", connection))
            {
                command.Parameters.AddWithValue("@name", _schemaName + "." + _tableName);
                connection.Open();
                if (command.ExecuteScalar() is DBNull)
                    throw new InvalidOperationException("Table " + _schemaName + "." + _tableName + " not found.");
            }
            Started = true;
        }

        public void Stop()
        {
            Started = false;
        }

        public void Dispose()
        {
            Stop();
        }
    }
}
