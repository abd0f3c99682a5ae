/*
 * Settings bag for the generated database: the prefixes, suffixes and separators for table, key,
 * join-table, foreign-key and stored-procedure names, the primary key's type, the file sizes and
 * the prefixes of the SQL script files. It only holds values, applies no defaults and checks
 * nothing, so unset strings stay null and the sizes stay 0.
 */
namespace Solvovo.Foundations.FoundationBlocks
{
    /// <summary>
    /// Naming and sizing conventions of the generated database.
    /// </summary>
    public class DatabaseContext
    {
        public string TablePrefix { get; set; }
        public string PrimaryKeyPrefix { get; set; }
        public string PrimaryKeySuffix { get; set; }
        public bool GeneratePrimaryKey { get; set; }
        public ScalarType PrimaryKeyScalarType { get; set; }
        public string JoinTablePrefix { get; set; }
        public string JoinTableSeparator { get; set; }
        public string JoinTablePkName { get; set; }
        public string ForeignKeyNamePrefix { get; set; }
        public string ForeignKeyNameSeparator { get; set; }
        public string StoredProcedurePrefix { get; set; }
        public int DatabaseFileSize { get; set; }
        public int DatabaseLogFileSize { get; set; }
        public string SqlDatabaseCreateFilePrefix { get; set; }
        public string SqlDatabaseCreateDbObjectsFilePrefix { get; set; }
    }
}
