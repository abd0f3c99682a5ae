/*
 * Data types a Scalar can have. String, StringFixedLength, AnsiString, AnsiStringFixedLength,
 * NString, NAnsiString and Binary are the ones Scalar.RequiresScalarSize treats as needing a size;
 * every other value does not.
 */
using System;

namespace Solvovo.Foundations.FoundationBlocks
{
    public enum ScalarType
    {
        /// <summary>
        /// Unknown is 0, the value of an unset field; each later member takes the next number, so
        /// inserting one renumbers those after it.
        /// </summary>
        Unknown,
        AnsiString,
        AnsiStringFixedLength,
        Binary,
        Boolean,
        Byte,
        Currency,
        Date,
        DateTime,
        Decimal,
        Double,
        Guid,
        Int16,
        Int32,
        Int64,
        Object,
        SByte,
        Single,
        String,
        StringFixedLength,
        Time,
        UInt16,
        UInt32,
        UInt64,
        VarNumeric,
        Table,
        Relation,
        Integer,
        Long,
        Short,
        SmallInt,
        Float,
        Money,
        TimeSpan,
        XSDDateTime,
        EmailAddress,
        IPAddress,
        ImageURL,
        URL,
        Postal,
        Zip,
        SmallVarbinary,
        NString,
        NAnsiString,
        ObjectIdentifier
    }
}
