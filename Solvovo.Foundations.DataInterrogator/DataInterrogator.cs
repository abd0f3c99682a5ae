using System;
using System.Data.SqlClient;
using System.Data.Odbc;
using System.Data.OleDb;
using MyMeta;
using System.Collections.Generic;
using Solvovo.Foundations.FoundationBlocks.Interfaces;
using Solvovo.Foundations.FoundationBlocks;

namespace Solvovo.Foundations.DataInterrogator
{
	static public class DataInterrogator
	{
		static readonly string[] PREFIXES = new string[] {
		                                                 	"",
		                                                 	"",
		                                                 	"TblDB",
		                                                 	"tbl",
		                                                 	"_",
		                                                 	"FkDb",
		                                                 	""
		                                                 };

		public static event EventHandler ListServers_Finished = null;
		public static event EventHandler ListDatabases_Finished = null;
		public static event EventHandler Exception_Caught = null;
		public static event ExceptionInfoEventHandler Exception_Caught_Info = null;

		/// <summary>
		/// The names of the tables of the data source's database; a connection failure is thrown.
		/// </summary>
		public static List<string> ListTables(DataSource dataSource)
		{
			List<string> tableNames = new List<string>();
			foreach (ITable table in GetDatabase(GetConnectionString(dataSource), GetDatabaseName(dataSource)).Tables)
				tableNames.Add(table.Name);
			return tableNames;
		}
		
		
		/// <summary>
		/// The SQL Server instances the framework finds on the network; empty when the framework
		/// cannot look for them (as on Mono), so the user types the server.
		/// </summary>
		public static List<string> ListServers()
		{
			List<string> servers = new List<string>();
			System.Data.DataTable table;
			try
			{
				table = System.Data.Sql.SqlDataSourceEnumerator.Instance.GetDataSources();
			}
			catch (NotImplementedException)
			{
				return servers;
			}
			catch (PlatformNotSupportedException)
			{
				return servers;
			}
			foreach (System.Data.DataRow row in table.Rows)
			{
				string instance = row["InstanceName"] as string;
				servers.Add(string.IsNullOrEmpty(instance) ? (string)row["ServerName"] : row["ServerName"] + "\\" + instance);
			}
			return servers;
		}

		/// <summary>
		/// For a worker thread: raises ListServers_Finished with the server list as sender, or
		/// the exception events.
		/// </summary>
		public static void ListServers(object obj)
		{
			try
			{
				List<string> servers = ListServers();
				if (ListServers_Finished != null)
					ListServers_Finished(servers, EventArgs.Empty);
			}
			catch (Exception ex)
			{
				RaiseExceptionEvents(ex);
			}
		}

		static void RaiseExceptionEvents(Exception ex)
		{
			if (Exception_Caught != null)
				Exception_Caught(ex, EventArgs.Empty);
			if (Exception_Caught_Info != null)
				Exception_Caught_Info(ex);
		}

		/// <summary>
		/// For a worker thread, given a connection string: raises ListDatabases_Finished with
		/// the database list as sender, or the exception events.
		/// </summary>
		public static void ListDatabasesAsync(object connectionString)
		{
			try
			{
				List<string> databases = ListDatabases((string)connectionString);
				if (ListDatabases_Finished != null)
					ListDatabases_Finished(databases, EventArgs.Empty);
			}
			catch (Exception ex)
			{
				RaiseExceptionEvents(ex);
			}
		}

		static List<string> ListDatabases(string connectionString)
		{
			List<string> databases = new List<string>();
			foreach (IDatabase database in Connect(connectionString).Databases)
				databases.Add(database.Name);
			return databases;
		}

		/// <summary>
		/// The data source's own connection string, or one made from its server, database and login.
		/// </summary>
		public static string GetConnectionString(DataSource dataSource)
		{
			if (!string.IsNullOrEmpty(dataSource.ConnectionString))
				return dataSource.ConnectionString;
			SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
			builder.DataSource = dataSource.Server ?? "";
			if (!string.IsNullOrEmpty(dataSource.Database))
				builder.InitialCatalog = dataSource.Database;
			builder.IntegratedSecurity = dataSource.WindowsAuth;
			if (!dataSource.WindowsAuth)
			{
				builder.UserID = dataSource.UserId ?? "";
				builder.Password = dataSource.Password ?? "";
			}
			return builder.ConnectionString;
		}

		/// <summary>
		/// The data source's database, else the one its connection string names.
		/// </summary>
		public static string GetDatabaseName(DataSource dataSource)
		{
			if (!string.IsNullOrEmpty(dataSource.Database) || string.IsNullOrEmpty(dataSource.ConnectionString))
				return dataSource.Database;
			System.Data.Common.DbConnectionStringBuilder builder = new System.Data.Common.DbConnectionStringBuilder();
			builder.ConnectionString = dataSource.ConnectionString;
			object database;
			if (builder.TryGetValue("Initial Catalog", out database) || builder.TryGetValue("Database", out database))
				return database as string;
			return null;
		}

		private static dbRoot Connect(string connectionString)
		{
			dbRoot root = new dbRoot();
			root.Connect(dbDriver.SQL, connectionString);
			return root;
		}

		private static IDatabase GetDatabase(string connectionString, string databaseName)
		{
			IDatabase database = Connect(connectionString).Databases[databaseName ?? ""];
			if (database == null)
				throw new ArgumentException("The server has no database '" + databaseName + "'.", "databaseName");
			return database;
		}

		/// <summary>
		/// The name without the first of each of the PREFIXES it starts with (ignoring case), in
		/// their order; a name that is nothing but a prefix stays as it is.
		/// </summary>
		static string StripPrefixFromName(string name)
		{
			string stripped = name;
			foreach (string prefix in PREFIXES)
				if (prefix.Length > 0 && stripped.Length > prefix.Length && stripped.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
					stripped = stripped.Substring(prefix.Length);
			return stripped;
		}

		/// <summary>
		/// A Thing named after the table with one Scalar per column (type, size, key, nullable);
		/// the metadata of the table and its columns is added to metadataList.
		/// </summary>
		public static Thing MakeThingFromTable(MyMeta.ITable table, ref MetaDataList metadataList)
		{
			Thing thing = new Thing(StripPrefixFromName(table.Name));
			metadataList.GetList().Add(MakeMetaData(table, thing));
			foreach (IColumn column in table.Columns)
				metadataList.GetList().Add(MakeMetaData(column, MakeScalar(thing, column)));
			return thing;
		}

		private static Scalar MakeScalar(Thing thing, IColumn column)
		{
			Scalar scalar = new Scalar(thing, StripPrefixFromName(column.Name), ScalarType.Unknown);
			SetScalarFromColumn(scalar, column);
			return scalar;
		}

		private static void SetScalarFromColumn(Scalar scalar, IColumn column)
		{
			scalar.ScalarType = OledbToScalar.Parse((OleDbType)column.DataType);
			if (scalar.ScalarType == ScalarType.Decimal || scalar.ScalarType == ScalarType.VarNumeric)
				scalar.ScalarSize = new Scalar.Size(column.NumericPrecision, column.NumericScale);
			else
				scalar.ScalarSize = new Scalar.Size(column.CharacterMaxLength);
			scalar.Key = column.IsInPrimaryKey;
			scalar.Nullable = column.IsNullable;
		}

		/// <summary>
		/// The Things of the named tables: with updateExisting a table imported before (found in
		/// metadataListIn) updates its Thing, every other table makes a new one. With
		/// guessDBStructure the foreign keys become one-to-many relations (their columns leave the
		/// child Thing) and join tables become many-to-many relations instead of Things.
		/// metadataListIn receives the metadata of everything imported.
		/// </summary>
		public static Domain MakeDomainFromTables(string connectionString, string databaseName, System.Collections.Generic.List<string> tableNames, bool guessDBStructure, bool updateExisting, ref MetaDataList metadataListIn)
		{
			IDatabase database = GetDatabase(connectionString, databaseName);
			if (metadataListIn == null)
				metadataListIn = new MetaDataList(null);
			MetaDataListExtended metadataList = new MetaDataListExtended(metadataListIn);
			MetaDataList list = metadataList;
			Domain domain = new Domain(databaseName);
			Dictionary<ITable, Thing> tablesAndThings = new Dictionary<ITable, Thing>();
			List<ITable> intermediateTables = new List<ITable>();
			foreach (string tableName in tableNames)
			{
				ITable table = database.Tables[tableName];
				if (table == null || tablesAndThings.ContainsKey(table) || intermediateTables.Contains(table))
					continue;
				if (guessDBStructure && IsIntermediateTable(table))
				{
					intermediateTables.Add(table);
					continue;
				}
				IDatabaseMetaData existing = updateExisting ? metadataList[table] : null;
				Thing thing = existing != null ? existing.BusinessObject as Thing : null;
				if (thing != null)
				{
					UpdateExistingThingWithTable(thing, table);
					foreach (IColumn column in table.Columns)
					{
						Scalar scalar = thing.GetScalarOrNull(StripPrefixFromName(column.Name));
						if (!list.GetList().Exists(delegate(IDatabaseMetaData m) { return Equals(m.BusinessObject, scalar); }))
							list.GetList().Add(MakeMetaData(column, scalar));
					}
				}
				else
					thing = MakeThingFromTable(table, ref list);
				tablesAndThings[table] = thing;
				domain.Things.Add(thing);
			}
			if (guessDBStructure)
			{
				foreach (ITable table in tablesAndThings.Keys)
					MakeOneToManyRelations(tablesAndThings, table, intermediateTables, metadataList);
				foreach (ITable table in intermediateTables)
				{
					// named after the join table's keys: the table's own name finds the metadata of a Thing
					string name = "";
					foreach (IForeignKey fkey in table.ForeignKeys)
						if (fkey.ForeignTable == table)
							name += (name.Length > 0 ? "," : "") + fkey.Name;
					Relation existing = FindRelation(metadataList, name, table);
					Relation relation = MakeManyToManyRelation(tablesAndThings, table, existing);
					if (relation != null && relation != existing)
						AddRelationMetaData(metadataList, name, table, relation);
				}
			}
			return domain;
		}

		/// <summary>
		/// The metadata that maps the table to its Thing.
		/// </summary>
		public static IDatabaseMetaData MakeMetaData(MyMeta.ITable table, Thing thing)
		{
			return new DatabaseMetaData(table.MetaConnection.ServerName, table.MetaConnection.Catalog, table.Name, table.Name, ScalarType.Table, thing.Id, thing);
		}

		/// <summary>
		/// The metadata that maps the column to its Scalar.
		/// </summary>
		public static IDatabaseMetaData MakeMetaData(MyMeta.IColumn column, Scalar scalar)
		{
			return new DatabaseMetaData(column.Table.MetaConnection.ServerName, column.Table.MetaConnection.Catalog, column.Table.Name, column.Name, scalar.ScalarType, scalar.Id, scalar);
		}

		/// <summary>
		/// Brings an imported Thing up to date with its table: the scalars of known columns take the
		/// column's type, size, key and nullability, new columns add scalars.
		/// </summary>
		private static void UpdateExistingThingWithTable(Thing thing, MyMeta.ITable table)
		{
			foreach (IColumn column in table.Columns)
			{
				Scalar scalar = thing.GetScalarOrNull(StripPrefixFromName(column.Name));
				if (scalar == null)
					MakeScalar(thing, column);
				else
					SetScalarFromColumn(scalar, column);
			}
		}

		/// <summary>
		/// A join table: it holds exactly two foreign keys, on different columns, and every column
		/// belongs to one of them.
		/// </summary>
		private static bool IsIntermediateTable(MyMeta.ITable table)
		{
			List<IForeignKey> keys = new List<IForeignKey>();
			foreach (IForeignKey key in table.ForeignKeys)
				if (key.ForeignTable == table)
					keys.Add(key);
			if (keys.Count != 2 || ColumnSetsHaveSameColumnNames(keys[0].ForeignColumns, keys[1].ForeignColumns))
				return false;
			foreach (IColumn column in table.Columns)
				if (keys[0].ForeignColumns[column.Name] == null && keys[1].ForeignColumns[column.Name] == null)
					return false;
			return true;
		}

		private static bool ColumnSetsHaveSameColumnNames(IColumns columnGroup1, IColumns columnGroup2)
		{
			return ColumnGroupBContainsAllColumnNamesInColumnGroupA(columnGroup1, columnGroup2)
				&& ColumnGroupBContainsAllColumnNamesInColumnGroupA(columnGroup2, columnGroup1);
		}

		private static bool ColumnGroupBContainsAllColumnNamesInColumnGroupA(IColumns columnGroupA, IColumns columnGroupB)
		{
			foreach (IColumn column in columnGroupA)
				if (columnGroupB[column.Name] == null)
					return false;
			return true;
		}

		/// <summary>
		/// Relates the two Things (named after the child, nullable until the caller says otherwise).
		/// </summary>
		private static Relation CreateRelation(Thing parentThing, Thing childThing, RelationType relationType)
		{
			return parentThing.AddRelatedThing(childThing, childThing.Name, relationType, true);
		}

		/// <summary>
		/// Each foreign key the table holds on another imported (non-join) table becomes a
		/// one-to-many relation from that table's Thing to this one's, unless an import before made
		/// it already; its columns then leave this Thing. A key on the table itself makes a
		/// self-referential relation, named after its columns.
		/// </summary>
		private static void MakeOneToManyRelations(Dictionary<MyMeta.ITable, Thing> tablesAndThings, MyMeta.ITable table, List<MyMeta.ITable> intermediateTables, MetaDataListExtended metadataList)
		{
			foreach (IForeignKey fkey in table.ForeignKeys)
			{
				Thing parentThing;
				if (fkey.ForeignTable != table || intermediateTables.Contains(fkey.PrimaryTable) || !tablesAndThings.TryGetValue(fkey.PrimaryTable, out parentThing))
					continue;
				Thing childThing = tablesAndThings[table];
				if (FindRelation(metadataList, fkey.Name, table) == null)
				{
					Relation relation = CreateRelation(parentThing, childThing, RelationType.OneToMany);
					relation.Nullable = false;
					foreach (IColumn column in fkey.ForeignColumns)
						relation.Nullable |= column.IsNullable;
					if (IsSelfReferential(fkey))
						relation.Name = StripPrefixFromName(fkey.ForeignColumns[0].Name);
					AddRelationMetaData(metadataList, fkey.Name, table, relation);
				}
				RemoveScalarByKey(tablesAndThings, fkey, metadataList);
			}
		}

		private static bool IsSelfReferential(MyMeta.IForeignKey fkey)
		{
			return fkey.PrimaryTable.Name == fkey.ForeignTable.Name;
		}

		/// <summary>
		/// Takes the scalars of the key's columns (the relation stands for them) and their metadata
		/// from the child Thing; columns of its primary key stay.
		/// </summary>
		private static void RemoveScalarByKey(Dictionary<MyMeta.ITable, Thing> tablesAndThings, MyMeta.IForeignKey fkey, MetaDataList metadataList)
		{
			Thing thing = tablesAndThings[fkey.ForeignTable];
			foreach (IColumn column in fkey.ForeignColumns)
			{
				Scalar scalar = thing.GetScalarOrNull(StripPrefixFromName(column.Name));
				if (scalar == null || column.IsInPrimaryKey)
					continue;
				thing.ScalarFields.Remove(scalar.Id);
				metadataList.GetList().RemoveAll(delegate(IDatabaseMetaData m) { return Equals(m.BusinessObject, scalar); });
			}
		}

		/// <summary>
		/// The many-to-many relation between the two Things a join table refers to (null when one
		/// of them is not imported).
		/// </summary>
		private static Relation MakeManyToManyRelation(Dictionary<MyMeta.ITable, Thing> tablesAndThings, MyMeta.ITable table)
		{
			return MakeManyToManyRelation(tablesAndThings, table, null);
		}

		/// <summary>
		/// As above; an existing relation (of an import before) is kept instead of a new one.
		/// </summary>
		private static Relation MakeManyToManyRelation(Dictionary<MyMeta.ITable, Thing> tablesAndThings, MyMeta.ITable table, Relation existing)
		{
			List<Thing> things = new List<Thing>();
			foreach (IForeignKey fkey in table.ForeignKeys)
			{
				Thing thing;
				if (fkey.ForeignTable == table && tablesAndThings.TryGetValue(fkey.PrimaryTable, out thing))
					things.Add(thing);
			}
			if (things.Count != 2)
				return null;
			return existing ?? CreateRelation(things[0], things[1], RelationType.ManyToMany);
		}

		/// <summary>
		/// The relation an import before made from the named key or join table, if both its Things
		/// still hold it.
		/// </summary>
		private static Relation FindRelation(MetaDataList metadataList, string name, ITable table)
		{
			IDatabaseMetaData metaData = metadataList[delegate(IDatabaseMetaData m) { return m.TableName == table.Name && m.BusinessObject is Relation; },
				name, table.MetaConnection.ServerName, table.MetaConnection.ConnectionString, table.MetaConnection.Catalog];
			Relation relation = metaData != null ? (Relation)metaData.BusinessObject : null;
			if (relation == null || !relation.ParentThing.RelatedThings.ContainsKey(relation.Id) || !relation.ChildThing.RelatedThings.ContainsKey(relation.Id))
				return null;
			return relation;
		}

		private static void AddRelationMetaData(MetaDataList metadataList, string name, ITable table, Relation relation)
		{
			metadataList[delegate(IDatabaseMetaData m) { return m.TableName == table.Name && m.BusinessObject is Relation; },
				name, table.MetaConnection.ServerName, table.MetaConnection.ConnectionString, table.MetaConnection.Catalog]
				= new DatabaseMetaData(table.MetaConnection.ServerName, table.MetaConnection.Catalog, table.Name, name, ScalarType.Relation, relation.Id, relation);
		}
	}

	public static class OledbToScalar
	{
		/// <summary>
		/// The scalar type of an OLE DB column type; Unknown for types that hold no field value.
		/// </summary>
		public static ScalarType Parse(OleDbType type)
		{
			switch (type)
			{
				case OleDbType.BigInt: return ScalarType.Int64;
				case OleDbType.Integer: return ScalarType.Int32;
				case OleDbType.SmallInt: return ScalarType.Int16;
				case OleDbType.TinyInt: return ScalarType.SByte;
				case OleDbType.UnsignedTinyInt: return ScalarType.Byte;
				case OleDbType.UnsignedSmallInt: return ScalarType.UInt16;
				case OleDbType.UnsignedInt: return ScalarType.UInt32;
				case OleDbType.UnsignedBigInt: return ScalarType.UInt64;
				case OleDbType.Boolean: return ScalarType.Boolean;
				case OleDbType.Char: return ScalarType.AnsiStringFixedLength;
				case OleDbType.VarChar:
				case OleDbType.LongVarChar: return ScalarType.AnsiString;
				case OleDbType.WChar: return ScalarType.StringFixedLength;
				case OleDbType.BSTR:
				case OleDbType.VarWChar:
				case OleDbType.LongVarWChar: return ScalarType.String;
				case OleDbType.Binary:
				case OleDbType.VarBinary:
				case OleDbType.LongVarBinary: return ScalarType.Binary;
				case OleDbType.Currency: return ScalarType.Currency;
				case OleDbType.Decimal:
				case OleDbType.Numeric: return ScalarType.Decimal;
				case OleDbType.VarNumeric: return ScalarType.VarNumeric;
				case OleDbType.Double: return ScalarType.Double;
				case OleDbType.Single: return ScalarType.Single;
				case OleDbType.Guid: return ScalarType.Guid;
				case OleDbType.Date:
				case OleDbType.DBDate: return ScalarType.Date;
				case OleDbType.DBTime: return ScalarType.Time;
				case OleDbType.DBTimeStamp:
				case OleDbType.Filetime: return ScalarType.DateTime;
				case OleDbType.Variant:
				case OleDbType.PropVariant: return ScalarType.Object;
				default: return ScalarType.Unknown;
			}
		}
	}

	class DataInterrogatorTests
	{
	}

	public class MetaDataListExtended : MetaDataList
	{
		public MetaDataListExtended(List<IDatabaseMetaData> metadataList)
			: base(metadataList) { }

		public MetaDataListExtended(MetaDataList metadataList)
			: base(metadataList.GetList()) { }

		public new IDatabaseMetaData this[MyMeta.ITable table]
		{
			get
			{
				return this[delegate(IDatabaseMetaData metaData) { return true; },
							table.Name,
							table.MetaConnection.ServerName,
							table.MetaConnection.ConnectionString,
							table.MetaConnection.Catalog];
			}

			set
			{
				this[
				delegate(IDatabaseMetaData metaData) { return true; },
				table.Name,
				table.MetaConnection.ServerName,
				table.MetaConnection.ConnectionString,
				table.MetaConnection.Catalog] = value;
			}
		}
	}
}
