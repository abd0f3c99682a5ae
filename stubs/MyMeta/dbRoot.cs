// Stand-in for the MyMeta database-metadata library: its root object dbRoot and the metadata classes
// behind the MyMeta interfaces. It stands in for SQL Server by reading the metadata of a PostgreSQL
// server through Npgsql. SQL Server style connection values are mapped onto that server; the settings
// below (appSettings key, or the environment variable named after it in capitals with '.' as '_')
// point it at this machine:
//   MyMeta.PostgresHost      (MYMETA_POSTGRESHOST)      host, default localhost
//   MyMeta.PostgresPort      (MYMETA_POSTGRESPORT)      port, default 5432
//   MyMeta.PostgresUser      (MYMETA_POSTGRESUSER)      user for Windows authentication, default postgres
//   MyMeta.PostgresPassword  (MYMETA_POSTGRESPASSWORD)  that user's password, default none
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Common;
using System.Data.OleDb;
using System.Linq;
using Npgsql;

namespace MyMeta
{
    /// <summary>
    /// Entry point: Connect with a connection string, then walk Databases -> Tables -> Columns /
    /// PrimaryKeys / ForeignKeys. Everything is read from the server on first use and then kept.
    /// </summary>
    public class dbRoot
    {
        private const string Schema = "public";
        private const string MaintenanceDatabase = "postgres";

        private IDatabases _databases;
        private NpgsqlConnectionStringBuilder _target;
        private string _serverName;
        private string _connectionString;

        /// <summary>Databases of the connected server (templates left out).</summary>
        public IDatabases Databases
        {
            get
            {
                if (_databases == null)
                    throw new InvalidOperationException("dbRoot is not connected.");
                return _databases;
            }
        }

        /// <summary>
        /// Maps the SQL Server style values of connectionString (Server/Data Source, Database/Initial
        /// Catalog, User Id, Password, Integrated Security) onto the PostgreSQL server of the settings,
        /// and reads the list of databases; a connection failure is thrown.
        /// </summary>
        public bool Connect(dbDriver driver, string connectionString)
        {
            // The driver argument is ignored here: every connection reads a PostgreSQL server,
            // unlike MyMeta, where the driver picks the kind of database to read.
            DbConnectionStringBuilder given = new DbConnectionStringBuilder { ConnectionString = connectionString };
            string user = Value(given, "user id", "uid", "user", "username");
            string integrated = (Value(given, "integrated security", "trusted_connection") ?? "").ToLowerInvariant();
            bool windowsAuth = integrated == "true" || integrated == "sspi" || integrated == "yes" || string.IsNullOrEmpty(user);

            _target = new NpgsqlConnectionStringBuilder
            {
                Host = Setting("MyMeta.PostgresHost", "localhost"),
                Port = int.Parse(Setting("MyMeta.PostgresPort", "5432")),
                Username = windowsAuth ? Setting("MyMeta.PostgresUser", "postgres") : user,
                Password = windowsAuth ? Setting("MyMeta.PostgresPassword", null) : Value(given, "password", "pwd")
            };
            _serverName = Value(given, "server", "data source", "address", "addr", "network address") ?? _target.Host;
            _connectionString = connectionString;

            _databases = new DatabaseList(Query(MaintenanceDatabase,
                "SELECT datname FROM pg_database WHERE NOT datistemplate AND datallowconn ORDER BY datname")
                .Select(row => (IDatabase)new Database(this, (string)row[0])));
            return true;
        }

        private static string Value(DbConnectionStringBuilder builder, params string[] keys)
        {
            foreach (string key in keys)
            {
                object value;
                if (builder.TryGetValue(key, out value) && !string.IsNullOrEmpty(value as string))
                    return (string)value;
            }
            return null;
        }

        private static string Setting(string key, string fallback)
        {
            string value = Environment.GetEnvironmentVariable(key.Replace('.', '_').ToUpperInvariant());
            if (string.IsNullOrEmpty(value))
                value = ConfigurationManager.AppSettings[key];
            return string.IsNullOrEmpty(value) ? fallback : value;
        }

        /// <summary>Runs sql on the named database with the given parameters (name, value pairs).</summary>
        internal List<object[]> Query(string database, string sql, params object[] parameters)
        {
            NpgsqlConnectionStringBuilder target = new NpgsqlConnectionStringBuilder(_target.ConnectionString) { Database = database };
            List<object[]> rows = new List<object[]>();
            using (NpgsqlConnection connection = new NpgsqlConnection(target.ConnectionString))
            using (NpgsqlCommand command = new NpgsqlCommand(sql, connection))
            {
                for (int i = 0; i < parameters.Length; i += 2)
                    command.Parameters.AddWithValue((string)parameters[i], parameters[i + 1]);
                connection.Open();
                using (NpgsqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        object[] row = new object[reader.FieldCount];
                        reader.GetValues(row);
                        rows.Add(row);
                    }
                }
            }
            return rows;
        }

        #region Metadata classes

        private class Database : IDatabase
        {
            private readonly dbRoot _root;
            private ITables _tables;
            private List<IForeignKey> _foreignKeys;

            public Database(dbRoot root, string name)
            {
                _root = root;
                Name = name;
                MetaConnection = new MetaConnection(root._serverName, root._connectionString, name);
            }

            public string Name { get; private set; }
            public MetaConnection MetaConnection { get; private set; }

            public ITables Tables
            {
                get
                {
                    return _tables ?? (_tables = new TableList(Query(
                        "SELECT table_name FROM information_schema.tables WHERE table_schema = @schema AND table_type = 'BASE TABLE' ORDER BY table_name",
                        "schema", Schema).Select(row => (ITable)new Table(this, (string)row[0]))));
                }
            }

            internal List<object[]> Query(string sql, params object[] parameters)
            {
                return _root.Query(Name, sql, parameters);
            }

            /// <summary>All foreign keys between tables of the schema, read once so that both tables of
            /// a key share the same key object.</summary>
            internal IEnumerable<IForeignKey> AllForeignKeys()
            {
                if (_foreignKeys != null)
                    return _foreignKeys;
                List<object[]> rows = Query(
                    "SELECT c.conname, ft.relname, pt.relname, fa.attname, pa.attname " +
                    "FROM pg_constraint c " +
                    "JOIN pg_namespace n ON n.oid = c.connamespace " +
                    "JOIN pg_class ft ON ft.oid = c.conrelid AND ft.relnamespace = n.oid " +
                    "JOIN pg_class pt ON pt.oid = c.confrelid AND pt.relnamespace = n.oid " +
                    "CROSS JOIN LATERAL unnest(c.conkey, c.confkey) WITH ORDINALITY AS k(fcol, pcol, pos) " +
                    "JOIN pg_attribute fa ON fa.attrelid = c.conrelid AND fa.attnum = k.fcol " +
                    "JOIN pg_attribute pa ON pa.attrelid = c.confrelid AND pa.attnum = k.pcol " +
                    "WHERE c.contype = 'f' AND n.nspname = @schema ORDER BY ft.relname, c.conname, k.pos",
                    "schema", Schema);
                _foreignKeys = new List<IForeignKey>();
                foreach (IGrouping<string, object[]> key in rows.GroupBy(row => row[1] + "\0" + row[0]))
                {
                    object[] first = key.First();
                    ITable foreignTable = Tables[(string)first[1]];
                    ITable primaryTable = Tables[(string)first[2]];
                    _foreignKeys.Add(new ForeignKey((string)first[0], primaryTable, foreignTable,
                        new ColumnList(key.Select(row => primaryTable.Columns[(string)row[4]])),
                        new ColumnList(key.Select(row => foreignTable.Columns[(string)row[3]]))));
                }
                return _foreignKeys;
            }
        }

        private class Table : ITable
        {
            private readonly Database _database;
            private IColumns _columns;

            public Table(Database database, string name)
            {
                _database = database;
                Name = name;
            }

            public string Name { get; private set; }
            public IDatabase Database { get { return _database; } }
            public MetaConnection MetaConnection { get { return _database.MetaConnection; } }

            public IColumns Columns
            {
                get
                {
                    return _columns ?? (_columns = new ColumnList(_database.Query(
                        "SELECT c.column_name, c.data_type, c.character_maximum_length, c.numeric_precision, c.numeric_scale, " +
                        "c.is_nullable = 'YES', c.ordinal_position, EXISTS (SELECT 1 FROM information_schema.table_constraints t " +
                        "JOIN information_schema.key_column_usage k ON k.constraint_schema = t.constraint_schema " +
                        "AND k.constraint_name = t.constraint_name AND k.table_name = t.table_name " +
                        "WHERE t.constraint_type = 'PRIMARY KEY' AND t.table_schema = c.table_schema " +
                        "AND t.table_name = c.table_name AND k.column_name = c.column_name) " +
                        "FROM information_schema.columns c WHERE c.table_schema = @schema AND c.table_name = @table ORDER BY c.ordinal_position",
                        "schema", Schema, "table", Name).Select(row => (IColumn)new Column(this, row))));
                }
            }

            public IColumns PrimaryKeys
            {
                get { return new ColumnList(Columns.Where(column => column.IsInPrimaryKey)); }
            }

            public IForeignKeys ForeignKeys
            {
                get { return new ForeignKeyList(_database.AllForeignKeys().Where(key => key.PrimaryTable == this || key.ForeignTable == this)); }
            }
        }

        private class Column : IColumn
        {
            /// <summary>PostgreSQL type (information_schema data_type) -> SQL Server type name and OLE DB type.</summary>
            private static readonly Dictionary<string, KeyValuePair<string, OleDbType>> Types = new Dictionary<string, KeyValuePair<string, OleDbType>>
            {
                { "integer", new KeyValuePair<string, OleDbType>("int", OleDbType.Integer) },
                { "bigint", new KeyValuePair<string, OleDbType>("bigint", OleDbType.BigInt) },
                { "smallint", new KeyValuePair<string, OleDbType>("smallint", OleDbType.SmallInt) },
                { "character varying", new KeyValuePair<string, OleDbType>("varchar", OleDbType.VarChar) },
                { "character", new KeyValuePair<string, OleDbType>("char", OleDbType.Char) },
                { "text", new KeyValuePair<string, OleDbType>("text", OleDbType.LongVarChar) },
                { "boolean", new KeyValuePair<string, OleDbType>("bit", OleDbType.Boolean) },
                { "timestamp", new KeyValuePair<string, OleDbType>("datetime", OleDbType.DBTimeStamp) },
                { "date", new KeyValuePair<string, OleDbType>("date", OleDbType.DBDate) },
                { "time", new KeyValuePair<string, OleDbType>("time", OleDbType.DBTime) },
                { "numeric", new KeyValuePair<string, OleDbType>("decimal", OleDbType.Numeric) },
                { "money", new KeyValuePair<string, OleDbType>("money", OleDbType.Currency) },
                { "double precision", new KeyValuePair<string, OleDbType>("float", OleDbType.Double) },
                { "real", new KeyValuePair<string, OleDbType>("real", OleDbType.Single) },
                { "uuid", new KeyValuePair<string, OleDbType>("uniqueidentifier", OleDbType.Guid) },
                { "bytea", new KeyValuePair<string, OleDbType>("varbinary", OleDbType.VarBinary) }
            };

            public Column(Table table, object[] row)
            {
                Table = table;
                Name = (string)row[0];
                string type = (string)row[1];
                if (type.StartsWith("timestamp") || type.StartsWith("time "))
                    type = type.Substring(0, type.IndexOf(' '));
                KeyValuePair<string, OleDbType> mapped;
                if (!Types.TryGetValue(type, out mapped))
                    mapped = new KeyValuePair<string, OleDbType>(type, OleDbType.Variant);
                DataTypeName = mapped.Key;
                DataType = (int)mapped.Value;
                CharacterMaxLength = row[2] is DBNull ? 0 : Convert.ToInt32(row[2]);
                NumericPrecision = row[3] is DBNull ? 0 : Convert.ToInt32(row[3]);
                NumericScale = row[4] is DBNull ? 0 : Convert.ToInt32(row[4]);
                IsNullable = (bool)row[5];
                Ordinal = Convert.ToInt32(row[6]);
                IsInPrimaryKey = (bool)row[7];
            }

            public string Name { get; private set; }
            public ITable Table { get; private set; }
            public int Ordinal { get; private set; }
            public string DataTypeName { get; private set; }
            public int DataType { get; private set; }
            public int CharacterMaxLength { get; private set; }
            public int NumericPrecision { get; private set; }
            public int NumericScale { get; private set; }
            public bool IsNullable { get; private set; }
            public bool IsInPrimaryKey { get; private set; }

            public bool IsInForeignKey
            {
                get { return Table.ForeignKeys.Any(key => key.ForeignTable == Table && key.ForeignColumns.Contains(this)); }
            }
        }

        private class ForeignKey : IForeignKey
        {
            public ForeignKey(string name, ITable primaryTable, ITable foreignTable, IColumns primaryColumns, IColumns foreignColumns)
            {
                Name = name;
                PrimaryTable = primaryTable;
                ForeignTable = foreignTable;
                PrimaryColumns = primaryColumns;
                ForeignColumns = foreignColumns;
            }

            public string Name { get; private set; }
            public ITable PrimaryTable { get; private set; }
            public ITable ForeignTable { get; private set; }
            public IColumns PrimaryColumns { get; private set; }
            public IColumns ForeignColumns { get; private set; }
        }

        private class MetaCollection<T> : IMetaCollection<T> where T : class
        {
            private readonly List<T> _items;
            private readonly Func<T, string> _name;

            protected MetaCollection(IEnumerable<T> items, Func<T, string> name)
            {
                _items = items.ToList();
                _name = name;
            }

            public int Count { get { return _items.Count; } }
            public T this[int index] { get { return _items[index]; } }

            public T this[string name]
            {
                get
                {
                    return _items.FirstOrDefault(item => _name(item) == name)
                        ?? _items.FirstOrDefault(item => string.Equals(_name(item), name, StringComparison.OrdinalIgnoreCase));
                }
            }

            public IEnumerator<T> GetEnumerator() { return _items.GetEnumerator(); }
            IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        }

        private class DatabaseList : MetaCollection<IDatabase>, IDatabases
        {
            public DatabaseList(IEnumerable<IDatabase> items) : base(items, item => item.Name) { }
        }

        private class TableList : MetaCollection<ITable>, ITables
        {
            public TableList(IEnumerable<ITable> items) : base(items, item => item.Name) { }
        }

        private class ColumnList : MetaCollection<IColumn>, IColumns
        {
            public ColumnList(IEnumerable<IColumn> items) : base(items, item => item.Name) { }
        }

        private class ForeignKeyList : MetaCollection<IForeignKey>, IForeignKeys
        {
            public ForeignKeyList(IEnumerable<IForeignKey> items) : base(items, item => item.Name) { }
        }

        #endregion
    }
}
