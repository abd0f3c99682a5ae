/*
 * Record implementing IDatabaseMetaData that pairs a database object's place (server, database,
 * table and name), its ScalarType and a Guid with the model object built from it.
 */
using System;
using Solvovo.Foundations.FoundationBlocks.Interfaces;

namespace Solvovo.Foundations.FoundationBlocks
{
    /// <summary>
    /// One database object (table, column or foreign key) and the model object made from it.
    /// </summary>
    public class DatabaseMetaData : IDatabaseMetaData
    {
        /// <summary>
        /// Leaves every property at its default: the strings and BusinessObject null and Guid
        /// unset; callers fill them afterwards.
        /// </summary>
        public DatabaseMetaData()
        {
        }

        /// <summary>
        /// Copies each argument into its property without checks, so null arguments stay null.
        /// </summary>
        public DatabaseMetaData(string serverString, string databaseName, string tableName, string name, ScalarType dbType, Guid guid, IBusinessObject businessObject)
        {
            ServerString = serverString;
            DatabaseName = databaseName;
            TableName = tableName;
            Name = name;
            DbType = dbType;
            Guid = guid;
            BusinessObject = businessObject;
        }

        public string ServerString { get; set; }
        public string DatabaseName { get; set; }
        public string TableName { get; set; }
        public string Name { get; set; }
        public ScalarType DbType { get; set; }
        public Guid Guid { get; set; }
        public IBusinessObject BusinessObject { get; set; }
    }
}
