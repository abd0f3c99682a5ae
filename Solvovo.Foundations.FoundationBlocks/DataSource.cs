/*
 * Holds the settings for one database connection; values are stored as given, and nothing here
 * builds or checks ConnectionString.
 */
namespace Solvovo.Foundations.FoundationBlocks
{
    /// <summary>
    /// One database connection target, used for import and generation.
    /// </summary>
    public class DataSource
    {
        public string Server { get; set; }
        public string Database { get; set; }
        public bool WindowsAuth { get; set; }
        public string UserId { get; set; }
        public string Password { get; set; }
        public string DatabaseFilePath { get; set; }
        public bool CreateNew { get; set; }
        public string ConnectionString { get; set; }

        /// <summary>
        /// Joins server and database with a dot, e.g. srv and db give srv.db; a null part adds
        /// nothing.
        /// </summary>
        public override string ToString()
        {
            return Server + "." + Database;
        }
    }
}
