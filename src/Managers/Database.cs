/*
 * Base of OracleDatabase and SqlDatabase: holds the connection string and declares the members
 * each of them supplies for its own driver.
 */
using System.Data;

namespace AlneVio.Repository.Managers
{
    public abstract class Database
    {
        public string ConnectionString { get; set; }

        public abstract string ParameterPrefix { get; }

        public abstract string ParameterMerge { get; }

        public abstract string ParameterFromDual { get; }

        public abstract IDbConnection CreateConnection();

        public abstract IDbCommand CreateCommand();

        public abstract IDbConnection CreateOpenConnection();

        public abstract IDbCommand CreateCommand(string commandText, IDbConnection connection);

        public abstract IDbCommand CreateStoredProcCommand(string procName, IDbConnection connection);

        public abstract IDataParameter CreateParameter(string parameterName, object parameterValue);
    }
}
