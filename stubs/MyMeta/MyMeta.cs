// Stand-in for the MyMeta database-metadata library (namespace MyMeta): the root, collections and
// metadata interfaces that the project's DataInterrogator uses. The metadata is read for real from
// PostgreSQL (see dbRoot), standing in for the SQL Server that cannot run here.
using System.Collections.Generic;

namespace MyMeta
{
    /// <summary>Kind of server named by the connection string given to dbRoot.Connect.</summary>
    public enum dbDriver
    {
        /// <summary>SQL Server style connection values (served by the local PostgreSQL).</summary>
        SQL
    }

    /// <summary>Ordered metadata items, reachable by position or by name (exact name first, then
    /// ignoring case, as SQL Server names compare); a name that is not there gives null.</summary>
    public interface IMetaCollection<T> : IEnumerable<T>
    {
        int Count { get; }
        T this[int index] { get; }
        T this[string name] { get; }
    }

    public interface IDatabases : IMetaCollection<IDatabase> { }
    public interface ITables : IMetaCollection<ITable> { }
    public interface IColumns : IMetaCollection<IColumn> { }
    public interface IForeignKeys : IMetaCollection<IForeignKey> { }

    /// <summary>Where a piece of metadata was read: server name and connection string as given to
    /// dbRoot.Connect, and the database (catalog) name.</summary>
    public class MetaConnection
    {
        public MetaConnection(string serverName, string connectionString, string catalog)
        {
            ServerName = serverName;
            ConnectionString = connectionString;
            Catalog = catalog;
        }

        public string ServerName { get; private set; }
        public string ConnectionString { get; private set; }
        public string Catalog { get; private set; }
    }

    public interface IDatabase
    {
        string Name { get; }
        MetaConnection MetaConnection { get; }
        /// <summary>The user tables (schema public), read on first use.</summary>
        ITables Tables { get; }
    }

    public interface ITable
    {
        string Name { get; }
        IDatabase Database { get; }
        MetaConnection MetaConnection { get; }
        /// <summary>All columns in ordinal order, read on first use.</summary>
        IColumns Columns { get; }
        /// <summary>The columns that make up the primary key.</summary>
        IColumns PrimaryKeys { get; }
        /// <summary>Every foreign key this table takes part in: the keys it holds (ForeignTable is this
        /// table) and the keys that refer to it (PrimaryTable is this table).</summary>
        IForeignKeys ForeignKeys { get; }
    }

    public interface IColumn
    {
        string Name { get; }
        ITable Table { get; }
        /// <summary>1-based position in the table.</summary>
        int Ordinal { get; }
        /// <summary>SQL Server type name (int, varchar, bit, datetime, ...).</summary>
        string DataTypeName { get; }
        /// <summary>OLE DB type code, a System.Data.OleDb.OleDbType value.</summary>
        int DataType { get; }
        /// <summary>Declared length of a character column, 0 when none.</summary>
        int CharacterMaxLength { get; }
        /// <summary>Precision and scale as the server reports them for a number column, 0 when none.</summary>
        int NumericPrecision { get; }
        int NumericScale { get; }
        bool IsNullable { get; }
        bool IsInPrimaryKey { get; }
        bool IsInForeignKey { get; }
    }

    /// <summary>A foreign key: ForeignColumns of ForeignTable refer to PrimaryColumns of PrimaryTable,
    /// pairwise in the same order.</summary>
    public interface IForeignKey
    {
        string Name { get; }
        ITable PrimaryTable { get; }
        ITable ForeignTable { get; }
        IColumns PrimaryColumns { get; }
        IColumns ForeignColumns { get; }
    }
}
