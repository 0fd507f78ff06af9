/*
 * Supplies Oracle versions of the Database members, building OracleConnection, OracleCommand and
 * OracleParameter objects from the inherited ConnectionString. It uses ':' as the bind-parameter
 * prefix and INTO and FROM DUAL as its SQL fragments.
 */
using System.Data;
using Oracle.ManagedDataAccess.Client;


namespace AlneVio.Repository.Managers
{
    public class OracleDatabase : Database
    {
        public override string ParameterPrefix => ":";

        public override string ParameterMerge => "INTO";

        public override string ParameterFromDual => "FROM DUAL";

        public override IDbConnection CreateConnection()
        {
            return new OracleConnection(this.ConnectionString);
        }

        public override IDbCommand CreateCommand()
        {
            return new OracleCommand();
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
            // The cast requires a connection from this class; passing one from SqlDatabase throws
            // InvalidCastException.
            cmd.Connection = (OracleConnection)connection;
            cmd.CommandType = CommandType.Text;
            return cmd;
        }

        /// <summary>
        /// Same as CreateCommand(string, IDbConnection) except the text is run as a stored
        /// procedure name.
        /// </summary>
        public override IDbCommand CreateStoredProcCommand(string procName, IDbConnection connection)
        {
            var cmd = CreateCommand();
            cmd.CommandText = procName;
            cmd.Connection = (OracleConnection)connection;
            cmd.CommandType = CommandType.StoredProcedure;
            return cmd;
        }

        public override IDataParameter CreateParameter(string parameterName, object parameterValue)
        {
            return new OracleParameter(parameterName, parameterValue);
        }

    }
}
