using System;
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.FoundationBlocks.Interfaces;

namespace Solvovo.Foundations.Persisters
{
    /// <summary>
    /// Database metadata as read back from an application file.
    /// </summary>
    public class MetadataObject : IDatabaseMetaData
    {
        public string ServerString { get; set; }
        public string DatabaseName { get; set; }
        public string TableName { get; set; }
        public string Name { get; set; }
        public ScalarType DbType { get; set; }
        public Guid Guid { get; set; }
        public IBusinessObject BusinessObject { get; set; }
    }
}
