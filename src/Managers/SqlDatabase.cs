/*
 * Supplies SQL Server versions of the Database members, building SqlConnection, SqlCommand and
 * SqlParameter objects from the inherited ConnectionString, with '@' as the parameter prefix.
 */
using System.Data;
using System.Data.SqlClient;


namespace AlneVio.Repository.Managers
{
    public class SqlDatabase : Database
    {
        public override string ParameterPrefix => "@";

        /// <summary>
        /// Both SQL fragments are empty here, where OracleDatabase returns INTO and FROM DUAL.
        /// </summary>
        public override string ParameterMerge => "";

        public override string ParameterFromDual => "";

        public override IDbConnection CreateConnection()
        {
            return new SqlConnection(this.ConnectionString);
        }

        public override IDbCommand CreateCommand()
        {
            return new SqlCommand();
        }

        public override IDbConnection CreateOpenConnection()
        {
            // Opened before returning, so the caller receives a live connection and owns closing
            // or disposing it.
            var connection = CreateConnection();
            connection.Open();
            return connection;
        }

        public override IDbCommand CreateCommand(string commandText, IDbConnection connection)
        {
            var cmd = CreateCommand();
            cmd.CommandText = commandText;
            // The cast requires a connection from this class; one from OracleDatabase throws
            // InvalidCastException.
            cmd.Connection = (SqlConnection)connection;
            cmd.CommandType = CommandType.Text;
            return cmd;
        }

        public override IDbCommand CreateStoredProcCommand(string procName, IDbConnection connection)
        {
            // Reuses this class's CreateCommand and marks the text as a stored procedure name.
            var cmd = CreateCommand();
            cmd.CommandText = procName;
            cmd.Connection = (SqlConnection)connection;
            cmd.CommandType = CommandType.StoredProcedure;
            return cmd;
        }

        public override IDataParameter CreateParameter(string parameterName, object parameterValue)
        {
            return new SqlParameter(parameterName, parameterValue);
        }

    }
}
