/*
 * Stand-in for the Oracle and SQL Server database servers and their drivers, for machines where
 * neither runs: both sides open the SQLite file named by the connection string's Data Source.
 */
using System.Data.Common;
using Microsoft.Data.Sqlite;

namespace DatabaseStandIn
{
    internal static class StandIn
    {
        //Só a Data Source vale; User Id, Password e as demais chaves são ignoradas
        public static string ConnectionString(string connectionString)
        {
            var chaves = new DbConnectionStringBuilder { ConnectionString = connectionString };
            return new SqliteConnectionStringBuilder
            {
                DataSource = (string)chaves["Data Source"],
                Mode = SqliteOpenMode.ReadWrite
            }.ToString();
        }
    }
}
