/*
 * Turns two appSettings entries into a working Database. The constructor reads them once into a
 * ConnectionStrings, and CreateDatabase validates both, instantiates the class named by Name
 * through reflection and assigns the connection string.
 */
using System;
using System.Configuration;

namespace AlneVio.Repository.Managers
{
    ///<summary>
    /// Database factory. Supports creating SQL Server or Oracle databases.
    ///</summary>
    public sealed class DatabaseFactory
    {
        private ConnectionStrings _connectionSettings;

        ///<summary>
        /// DatabaseFactory constructor.
        ///</summary>
        public DatabaseFactory()
        {
            var name = ConfigurationManager.AppSettings["Name"];
            var connectionString = ConfigurationManager.AppSettings["ConnectionString"];

            _connectionSettings = new ConnectionStrings()
            {
                Name = name,
                Database = connectionString
            };
        }

        ///<summary>
        /// Create a database instance.
        ///</summary>
        public Database CreateDatabase()
        {
            // Either value missing or empty stops creation before any reflection runs.
            if (_connectionSettings.Database == null || _connectionSettings.Database.Length == 0)
            {
                throw new System.Exception("Database not defined in ConnectionStrings of appsettings.json.");
            }
            if (_connectionSettings.Name == null || _connectionSettings.Name.Length == 0)
            {
                throw new System.Exception("Name not defined in ConnectionStrings of appsettings.json.");
            }

            try
            {
                // Type.GetType needs a namespace-qualified name, e.g.
                // AlneVio.Repository.Managers.OracleDatabase, plus the assembly name for types
                // outside the calling assembly. An unknown name, a type without a public
                // parameterless constructor, or a type not derived from Database all fail here and
                // land in the catch.
                Database db = (Database)Type.GetType(_connectionSettings.Name).GetConstructor(new Type[] { }).Invoke(null);
                db.ConnectionString = _connectionSettings.Database;
                return db;
            }
            catch (Exception ex)
            {
                throw new System.Exception("Error instantiating database " + _connectionSettings.Name + ". " + ex.Message);
            }
        }

    }
}
