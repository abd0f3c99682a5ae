/*
 * Settable metadata locating a named, typed item by server, database and table, with a Guid and
 * its business object.
 */
using System;

namespace Solvovo.Foundations.FoundationBlocks.Interfaces
{
    public interface IDatabaseMetaData
    {
        string ServerString { get; set;}
        string DatabaseName { get; set;}
        string TableName { get;set;}
        string Name { get;set; }
        ScalarType DbType { get;set; }
        Guid Guid { get; set;}
        IBusinessObject BusinessObject { get; set;}
    }
}
