/*
 * Gives every subclass a Database built from configuration. Each construction creates a new one
 * through DatabaseFactory and stores it in a static field, so all instances share whichever was
 * created last.
 */
using System;

namespace AlneVio.Repository.Managers
{
    ///<summary>
    /// Provides a ready-to-use database instance.
    ///</summary>
    public class DataWorker
    {
        private static Database _database;

        /// <summary>
        /// WARNING: This constructor will throw an exception if the database type defined in appsettings.json is not supported.
        /// </summary>
        public DataWorker()
        {
            try
            {
                DatabaseFactory databaseFactory = new DatabaseFactory();
                _database = databaseFactory.CreateDatabase();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static Database database
        {
            get { return _database; }
        }
    }
}
