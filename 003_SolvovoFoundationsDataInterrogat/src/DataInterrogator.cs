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

		public static List<string> ListTables(DataSource dataSource)
		{
			return null;
		}
		
		
		public static List<string> ListServers()
		{
			return null;
		}

		public static void ListServers(object obj)
		{
		}

		static void ThrowExceptionEvents(Exception ex)
		{
		}

		public static void ListDatabasesAsync(object obj)
		{
		}

		static List<string> ListDatabases(string connectionString)
		{
			return null;
		}

		static string StripPrefixFromName(string name)
		{
			return "";
		}

		public static Thing MakeThingFromTable(MyMeta.ITable table, ref MetaDataList metadataList)
		{
			return null;
		}

		public static Domain MakeDomainFromTables(string connectionString, string databaseName, System.Collections.Generic.List<string> tableNames, bool guessDBStructure, bool updateExisting, ref MetaDataList metadataListIn)
		{
			return null;
		}

		public static IDatabaseMetaData MakeMetaData(MyMeta.ITable table, Thing thing)
		{
			return null;
		}

		public static IDatabaseMetaData MakeMetaData(MyMeta.IColumn column, Scalar scalar)
		{
			return null;
		}

		private static void UpdateExistingThingWithTable(Thing thing, MyMeta.ITable table)
		{
		}

		private static bool IsIntermediateTable(MyMeta.ITable table)
		{
			return true;
		}

		private static bool ColumnSetsHaveSameColumnNames(IColumns columnGroup1, IColumns columnGroup2)
		{
			return true;
		}

		private static bool ColumnGroupBContainsAllColumnNamesInColumnGroupA(IColumns columnGroupA, IColumns columnGroupB)
		{
			return true;
		}

		private static Relation CreateRelation(Thing parentThing, Thing childThing, RelationType relationType)
		{
			return null;
		}

		private static void MakeOneToManyRelations(Dictionary<MyMeta.ITable, Thing> tablesAndThings, MyMeta.ITable table, List<MyMeta.ITable> intermediateTables, MetaDataListExtended metadataList)
		{
		}

		private static bool IsSelfReferential(MyMeta.IForeignKey fkey)
		{
			return true;
		}

		private static void RemoveScalarByKey(Dictionary<MyMeta.ITable, Thing> tablesAndThings, MyMeta.IForeignKey fkey, MetaDataList metadataList)
		{
		}

		private static Relation MakeManyToManyRelation(Dictionary<MyMeta.ITable, Thing> tablesAndThings, MyMeta.ITable table)
		{
			return null;
		}
	}

	public static class OledbToScalar
	{
		public static ScalarType Parse(OleDbType type)
		{
			return default(ScalarType);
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
