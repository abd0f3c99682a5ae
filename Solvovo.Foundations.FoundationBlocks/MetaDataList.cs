using System;
using System.Collections.Generic;
using Solvovo.Foundations.FoundationBlocks.Interfaces;

namespace Solvovo.Foundations.FoundationBlocks
{
    /// <summary>
    /// The metadata read at import, mapping database objects to Things, Scalars and Relations.
    /// </summary>
    public class MetaDataList
    {
        private List<IDatabaseMetaData> _list;

        public MetaDataList(List<IDatabaseMetaData> metadataList)
        {
            _list = metadataList ?? new List<IDatabaseMetaData>();
        }

        public List<IDatabaseMetaData> GetList()
        {
            return _list;
        }

        /// <summary>
        /// The entry that matches, among those of the given name, server and catalog;
        /// setting replaces that entry or adds the value.
        /// </summary>
        public IDatabaseMetaData this[Predicate<IDatabaseMetaData> match, string name, string serverName, string connectionString, string catalog]
        {
            get { return _list.Find(delegate(IDatabaseMetaData m) { return Matches(m, name, serverName, catalog) && (match == null || match(m)); }); }
            set
            {
                int index = _list.FindIndex(delegate(IDatabaseMetaData m) { return Matches(m, name, serverName, catalog) && (match == null || match(m)); });
                if (index >= 0)
                    _list[index] = value;
                else if (value != null)
                    _list.Add(value);
            }
        }

        private static bool Matches(IDatabaseMetaData m, string name, string serverName, string catalog)
        {
            return (name == null || m.Name == name) && (serverName == null || m.ServerString == serverName)
                && (catalog == null || m.DatabaseName == catalog);
        }
    }
}
