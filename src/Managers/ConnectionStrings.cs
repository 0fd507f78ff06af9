namespace AlneVio.Repository.Managers
{
    ///<summary>
    /// Database connection strings
    ///</summary>
    public class ConnectionStrings
    {
        ///<summary>
        /// ConnectionStrings.Name
        ///</summary>
        public string Name { get; set; }

        ///<summary>
        /// ConnectionStrings.Database
        ///</summary>
        public string Database { get; set; }

    }
}
