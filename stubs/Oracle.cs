/*
 * Stand-in for the Oracle server and its driver (Oracle.ManagedDataAccess.Client): the SQL runs
 * on the SQLite file of StandIn, with Oracle's one-row table DUAL, sysdate as the current date and
 * time, and bind names matched without regard to case.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using DatabaseStandIn;
using Microsoft.Data.Sqlite;

namespace Oracle.ManagedDataAccess.Client
{
    public class OracleConnection : SqliteConnection
    {
        public OracleConnection(string connectionString) : base(StandIn.ConnectionString(connectionString)) { }

        public override void Open()
        {
            base.Open();
            using (var command = CreateCommand())
            {
                command.CommandText = "CREATE TEMP VIEW IF NOT EXISTS DUAL AS SELECT 'X' AS DUMMY";
                command.ExecuteNonQuery();
            }
        }
    }

    public class OracleCommand : SqliteCommand
    {
        //Textos entre aspas ficam como estão; fora deles, binds (:nome) e sysdate
        private static readonly Regex Oracle = new Regex(@"'[^']*'|:(\w+)|\b(sysdate)\b", RegexOptions.IgnoreCase);

        public OracleCommand() { }

        public OracleCommand(string commandText, OracleConnection connection) : base(commandText, connection) { }

        /// <summary>
        /// This stub stores BindByName but never reads it: it always matches binds by name,
        /// ignoring case and a leading colon, whereas Oracle's driver binds by position unless this
        /// is set to true.
        /// </summary>
        public bool BindByName { get; set; }

        public new OracleParameterCollection Parameters { get; } = new OracleParameterCollection();

        public override SqliteDataReader ExecuteReader(CommandBehavior behavior)
        {
            base.Parameters.Clear();
            CommandText = Oracle.Replace(CommandText, m =>
            {
                if (m.Groups[2].Success)
                    return "datetime('now', 'localtime')";
                if (m.Groups[1].Success && !base.Parameters.Contains(m.Value))
                {
                    var parametro = Parameters.FirstOrDefault(p => string.Equals(p.ParameterName.TrimStart(':'), m.Groups[1].Value, StringComparison.OrdinalIgnoreCase));
                    if (parametro != null)
                        base.Parameters.AddWithValue(m.Value, parametro.Value ?? DBNull.Value);
                }
                return m.Value;
            });
            return base.ExecuteReader(behavior);
        }
    }

    public class OracleParameter : SqliteParameter
    {
        public OracleParameter(string parameterName, object value) : base(parameterName, value) { }
    }

    public class OracleParameterCollection : List<OracleParameter>
    {
        public OracleParameter Add(string parameterName, object value)
        {
            var parametro = new OracleParameter(parameterName, value);
            Add(parametro);
            return parametro;
        }
    }
}
