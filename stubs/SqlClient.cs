/*
 * Stand-in for the SQL Server server and its driver (System.Data.SqlClient): the SQL runs on the
 * SQLite file of StandIn.
 */
using DatabaseStandIn;
using Microsoft.Data.Sqlite;

namespace System.Data.SqlClient
{
    public class SqlConnection : SqliteConnection
    {
        public SqlConnection(string connectionString) : base(StandIn.ConnectionString(connectionString)) { }
    }

    public class SqlCommand : SqliteCommand
    {
    }

    public class SqlParameter : SqliteParameter
    {
        public SqlParameter(string parameterName, object value) : base(parameterName, value) { }
    }
}
