/*
 * Builds the SQL Server text a schema and query generator needs from a model of things, their
 * scalar fields and the relations between them. This covers table and column names, column
 * clauses, primary and foreign key constraint names, join table columns and an INNER JOIN clause.
 * The methods are static and share no state. Names rest on GenericUtils.GetPascalCaseName and on
 * prefixes and separators read from the DatabaseContext, so a name built in one method matches the
 * same name built in another. Base types come from GetSqlServerType. String, binary and decimal
 * sizes get defaults in several column methods, which write the default back into the Scalar, so
 * later calls see the filled-in size. Foreign key columns are named by GetForeignKeyColumnName,
 * the owning thing's name then the key's name, and the relation columns, constraint names and
 * joins all depend on that form to line up.
 */
#region

using System;
using System.Text;
using Solvovo.Foundations.FoundationBlocks;

#endregion

namespace Solvovo.Foundations.Utilities.SqlServer2K5
{
    public static class SqlServerDbUtils
    {
        /// <summary>
        /// The table name is the context's TablePrefix followed by the Pascal-cased thing name;
        /// every constraint name and join clause below is built from it, so changing it renames all
        /// of them together.
        /// </summary>
        public static string GetTableName(Thing rootThing, DatabaseContext context)
        {
            return context.TablePrefix +
                GenericUtils.GetPascalCaseName(rootThing.Name);

        }

        /// <summary>
        /// Returns one column clause for a CREATE TABLE, in one of three forms chosen by whether
        /// the scalar is a key and whether its thing has several keys. Example: a non-key nullable
        /// String with no size gives its column name, then nvarchar(100) NULL, and leaves
        /// ScalarSize set to 100.
        /// </summary>
        public static string GetTableColumnDefinition(Scalar scalar, DatabaseContext context)
        {
            // A key in a thing with several keys is not declared PRIMARY KEY here; the composite
            // constraint is added separately by GetMultipleKeyPrimaryKeyDefinition, so this branch
            // only gives the type, with its size, and the nullability.
            if (scalar.Key && scalar.ParentThing.MultipleKeys)
            {
                switch (scalar.ScalarType)
                {
                    case ScalarType.Int16:
                    case ScalarType.Int32:
                    case ScalarType.Int64:
                    case ScalarType.UInt16:
                    case ScalarType.UInt32:
                    case ScalarType.UInt64:
                        // Several keys form one composite key, so none of them is an identity
                        // (SQL Server allows only one identity column per table).
                        return string.Format("{0} {1} {2}",
                                             GetColumnName(scalar),
                                             GetSqlServerType(scalar.ScalarType), GetNullable(scalar.Nullable));
                    // Other types in a composite key take their size from GetSizedSqlServerType,
                    // which applies the same defaults as the non-key branch below but leaves the
                    // scalar unchanged.
                    default:
                        return string.Format("{0} {1} {2}",
                            GetColumnName(scalar),
                            GetSizedSqlServerType(scalar), GetNullable(scalar.Nullable));
                }
            }
            else if (scalar.Key)
            {
                // For a single key, GetPrimaryKeyName gives PrimaryKeyPrefix, the table name, the
                // separator and that key's column name.
                string pk = GetPrimaryKeyName(scalar.ParentThing, context);

                switch (scalar.ScalarType)
                {
                    case ScalarType.Int16:
                    case ScalarType.Int32:
                    case ScalarType.Int64:
                    case ScalarType.UInt16:
                    case ScalarType.UInt32:
                    case ScalarType.UInt64:
                        // Integer keys become identity columns that start at 1 and step by 1. No
                        // nullability is written, because SQL Server makes a PRIMARY KEY column
                        // NOT NULL.
                        return string.Format("{0} {1} IDENTITY(1,1) CONSTRAINT {2} PRIMARY KEY",
                            GetColumnName(scalar),
                            GetSqlServerType(scalar.ScalarType), pk);
                    // A key other than an integer keeps its size (strings 100 when none is given).
                    default:
                        return string.Format("{0} {1} CONSTRAINT {2} PRIMARY KEY",
                            GetColumnName(scalar),
                            GetSizedSqlServerType(scalar), pk);
                }
            }
            else
            {
                switch (scalar.ScalarType)
                {
                    case ScalarType.Decimal:
                        // A decimal without a positive precision, or with a scale above 38, falls
                        // back to precision 18 and scale 17, and the fallback is stored in the
                        // scalar. Example: size (0,2) becomes (18,17), so a non-nullable field
                        // gives decimal(18,17) NOT NULL.
                        if (scalar.ScalarSize.X <= 0 || scalar.ScalarSize.Y > 38)
                        {
                            scalar.ScalarSize = new Scalar.Size(18, 17);
                        }
                        return string.Format("{0} {1}({2},{3}) {4}",
                                             GetColumnName(scalar),
                                             GetSqlServerType(scalar.ScalarType),
                                             scalar.ScalarSize.X, scalar.ScalarSize.Y, GetNullable(scalar.Nullable));


                    case ScalarType.AnsiString:
                    case ScalarType.Binary:
                    case ScalarType.String:
                    case ScalarType.NString:
                    case ScalarType.NAnsiString:
                        // Strings and binaries without a positive length get 100, which is stored
                        // back into the scalar. Lengths above 4000 are written as MAX, so a String
                        // of 5000 gives nvarchar(MAX).
                        if (scalar.ScalarSize.X <= 0)
                        {
                            scalar.ScalarSize = new Scalar.Size(100);
                        }
                        return string.Format("{0} {1}({2}) {3}",
                                             GetColumnName(scalar),
                                             GetSqlServerType(scalar.ScalarType),
                                             scalar.ScalarSize.X <= 4000 ? scalar.ScalarSize.X.ToString() : "MAX", GetNullable(scalar.Nullable));

                    // Every other type, fixed-length strings included, is written with no size.
                    default:
                        return string.Format("{0} {1} {2}",
                                             GetColumnName(scalar),
                                             GetSqlServerType(scalar.ScalarType), GetNullable(scalar.Nullable));
                }
            }
        }


        /// <summary>
        /// Returns the foreign key column clauses that a relation adds to owner's table, or an
        /// empty string when it adds none. Several clauses come back joined by a comma and a space,
        /// so the caller can place them straight into a column list.
        /// </summary>
        public static string GetTableColumnDefinition(Relation relation, Thing owner, DatabaseContext context)
        {
            // An enumeration seen from any other thing is stored as one NOT NULL int column, named
            // after the enum plus Id, whatever the relation type.
            if (relation.ChildThing.ThingType == ThingType.Enumeration && owner != relation.ChildThing)
            {
                return GetTableColumnDefinition(GetEnumColumnNameForTable(relation.ChildThing),
                    GetSqlServerType(ScalarType.Int32), GetNullable(false));
            }

            StringBuilder sb = new StringBuilder();
            switch (relation.RelationType)
            {
                case RelationType.OneToOne:
                    // One column definition per key of the related thing, separated by commas.
                    foreach (
                        Scalar k in
                            GenericUtils.GetRelatedThing(owner, relation).Keys)
                    {
                        // Each column is named by GetForeignKeyColumnName and copies the key's
                        // sized type and nullability. When the related thing has no keys, the
                        // result is empty.
                        sb.Append(sb.Length > 0 ? ", " : "").Append(GetTableColumnDefinition(GetForeignKeyColumnName(k),
                                                           GetSizedSqlServerType(k), GetNullable(k.Nullable)));
                    }

                    if (sb.Length > 0)
                    {
                        return sb.ToString();
                    }
                    return sb.ToString();

                case RelationType.OneToMany:

                    // Only the child, the many side, holds columns that point at the parent's
                    // keys; on the parent side the result is an empty string.
                    if (owner == relation.ChildThing)
                    {
                        foreach (Scalar k in relation.ParentThing.Keys)
                        {
                            sb.Append(sb.Length > 0 ? ", " : "").Append(GetTableColumnDefinition(GetForeignKeyColumnName(k),
                                                               GetSizedSqlServerType(k), GetNullable(k.Nullable)));
                        }
                        if (sb.Length > 0)
                        {
                            return sb.ToString();
                        }
                    }
                    return string.Empty;

                // Many-to-many relations add no columns to either table. Their columns come from
                // GetJoinTableColumnDefinition and GetJoinTablePrimaryKeyDefinition.
                case RelationType.ManyToMany:
                    return string.Empty;
            }
            // Reached only for a relation type that no case handles; this marker text then ends up
            // in the generated SQL.
            return "__UNKNOWN RELATION TYPE__";

        }


        private static string GetTableColumnDefinition(string columnName, string columnType, string nullable)
        {
            return string.Format("{0} {1} {2}", columnName, columnType, nullable);
        }

        /// <summary>
        /// Builds the join table column that refers to owner, using only owner's first key and
        /// naming it like a foreign key column. Decimal and string size defaults are written back
        /// into that key, as in the table column definitions. Example: a String key of length 5000
        /// gives nvarchar(MAX) followed by the key's nullability.
        /// </summary>
        public static string GetJoinTableColumnDefinition(Thing owner, DatabaseContext context)
        {
            Scalar scalar = owner.Keys[0];
            switch (scalar.ScalarType)
            {
                case ScalarType.Decimal:
                    if (scalar.ScalarSize.X <= 0 || scalar.ScalarSize.Y > 38)
                    {
                        scalar.ScalarSize = new Scalar.Size(18, 17);
                    }
                    return string.Format("{0} {1}({2},{3}) {4}",
                                         GetForeignKeyColumnName(scalar),
                                         GetSqlServerType(scalar.ScalarType),
                                         scalar.ScalarSize.X, scalar.ScalarSize.Y, GetNullable(scalar.Nullable));


                case ScalarType.AnsiString:
                case ScalarType.Binary:
                case ScalarType.String:
                case ScalarType.NString:
                case ScalarType.NAnsiString:
                    if (scalar.ScalarSize.X <= 0)
                    {
                        scalar.ScalarSize = new Scalar.Size(100);
                    }
                    return string.Format("{0} {1}({2}) {3}",
                                         GetForeignKeyColumnName(scalar),
                                         GetSqlServerType(scalar.ScalarType),
                                         scalar.ScalarSize.X <= 4000 ? scalar.ScalarSize.X.ToString() : "MAX", GetNullable(scalar.Nullable));

                default:
                    return string.Format("{0} {1} {2}",
                                         GetForeignKeyColumnName(scalar),
                                         GetSqlServerType(scalar.ScalarType), GetNullable(scalar.Nullable));
            }
        }


        /// <summary>
        /// Builds the join table's own key column. The constraint name is PrimaryKeyPrefix, the
        /// join table name, JoinTableSeparator and JoinTablePkName. The column takes the plain name
        /// and type of owner's first key; integer types get IDENTITY(1,1), and every other type
        /// gets the sized form.
        /// </summary>
        public static string GetJoinTablePrimaryKeyDefinition(Relation relation, Thing owner, DatabaseContext context)
        {
            string pk = context.PrimaryKeyPrefix + SqlServerDbUtils.GetJoinTableName(relation, context)
                        + context.JoinTableSeparator + context.JoinTablePkName;
            Scalar scalar = owner.Keys[0];

            switch (scalar.ScalarType)
            {
                case ScalarType.Int16:
                case ScalarType.Int32:
                case ScalarType.Int64:
                case ScalarType.UInt16:
                case ScalarType.UInt32:
                case ScalarType.UInt64:

                    return string.Format("{0} {1} IDENTITY(1,1) CONSTRAINT {2} PRIMARY KEY",
                                         GetColumnName(scalar),
                                         GetSqlServerType(scalar.ScalarType), pk);
            }
            return string.Format("{0} {1} CONSTRAINT {2} PRIMARY KEY",
                                 GetColumnName(scalar),
                                 GetSizedSqlServerType(scalar), pk);
        }

        /// <summary>
        /// Builds the table-level constraint for a thing with several keys. It lists each key
        /// column in Keys order, separated by commas without spaces, and the counter keeps a
        /// trailing comma out. Example: keys A and B give CONSTRAINT, the GetPrimaryKeyName result,
        /// then PRIMARY KEY (A,B).
        /// </summary>
        public static string GetMultipleKeyPrimaryKeyDefinition(Thing thing, DatabaseContext context)
        {
            StringBuilder sb = new StringBuilder();
            int i = 1;
            foreach (
                Scalar scalar in thing.Keys)
            {
                sb.Append(GetColumnName(scalar));
                if (i < thing.Keys.Count)
                {
                    sb.Append(',');
                }
                i++;
            }

            return string.Format("CONSTRAINT {0} PRIMARY KEY ({1})", GetPrimaryKeyName(thing, context),
                                 sb);
        }

        /// <summary>
        /// Query alias of an enum column: parent thing name, enum name, then Id. This gives the
        /// same enum referenced from two things two distinct aliases, while
        /// GetEnumColumnNameForTable leaves out the parent part.
        /// </summary>
        public static string GetEnumColumnNameAlias(Thing relatedEnum, Thing parentThing)
        {
            return GenericUtils.GetPascalCaseName(parentThing.Name) + GetFieldName(relatedEnum) + "Id";
        }

        public static string GetEnumColumnNameForTable(Thing relatedEnum)
        {
            return GetFieldName(relatedEnum) + "Id";
        }


        public static string GetColumnName(Scalar field)
        {
            return GenericUtils.GetPascalCaseName(field.Name);
        }

        public static string GetFieldName(Thing field)
        {
            return GenericUtils.GetPascalCaseName(field.Name);
        }

        /// <summary>
        /// Builds the primary key constraint name: PrimaryKeyPrefix, table name,
        /// ForeignKeyNameSeparator, then the key column names joined by that separator. Example:
        /// prefix PK_, separator _, table T and keys A and B give PK_T_A_B. The single-key form
        /// reads Keys[0], so the thing needs at least one key.
        /// </summary>
        public static string GetPrimaryKeyName(Thing thing, DatabaseContext context)
        {
            if (thing.MultipleKeys)
            {
                StringBuilder keyNames = new StringBuilder();
                int i = 1;
                foreach (
                    Scalar scalar in thing.Keys)
                {
                    keyNames.Append(GetColumnName(scalar));
                    if (i < thing.Keys.Count)
                    {
                        keyNames.Append(context.ForeignKeyNameSeparator);
                    }
                    i++;
                }
                return context.PrimaryKeyPrefix + GetTableName(thing, context) + context.ForeignKeyNameSeparator +
                       keyNames;
            }


            return context.PrimaryKeyPrefix + GetTableName(thing, context) + context.ForeignKeyNameSeparator +
                   GetColumnName(thing.Keys[0]);
        }

        /// <summary>
        /// Builds a foreign key constraint name. It is ForeignKeyNamePrefix directly followed by
        /// the referencing table name, then, each after a separator, the foreign key column names,
        /// the referenced table name and the referenced key column names. parentColNames collects
        /// the foreign key column names and childColNames the plain key column names.
        /// </summary>
        public static string GetForeignKeyName(Relation relation, Thing owner, DatabaseContext context)
        {
            StringBuilder parentColNames = new StringBuilder();
            StringBuilder childColNames = new StringBuilder();

            Thing parent = relation.ParentThing;
            Thing child = relation.ChildThing;

            int i = 1;
            switch (relation.RelationType)
            {
                // One-to-many: the child table is the referencing one, and both name lists come
                // from the parent's keys. Example: prefix FK_, separator _, no table prefix, child
                // C and parent P with key Id give FK_C_PId_P_Id.
                case RelationType.OneToMany:
                    foreach (Scalar scalar in relation.ParentThing.Keys)
                    {
                        childColNames.Append(GetColumnName(scalar));
                        parentColNames.Append(GetForeignKeyColumnName(scalar));
                        if (i < relation.ParentThing.Keys.Count)
                        {
                            childColNames.Append(context.ForeignKeyNameSeparator);
                            parentColNames.Append(context.ForeignKeyNameSeparator);
                        }
                        i += 1;
                    }

                    break;
                // One-to-one: owner becomes the referenced table and the other thing of the
                // relation the referencing one. The name lists come from owner's keys.
                case RelationType.OneToOne:
                    parent = owner;
                    if (owner == relation.ChildThing)
                    {
                        child = relation.ParentThing;
                    }
                    i = 1;
                    foreach (Scalar scalar in owner.Keys)
                    {
                        childColNames.Append(GetColumnName(scalar));
                        parentColNames.Append(GetForeignKeyColumnName(scalar));
                        if (i < owner.Keys.Count)
                        {
                            childColNames.Append(context.ForeignKeyNameSeparator);
                            parentColNames.Append(context.ForeignKeyNameSeparator);
                        }
                        i += 1;
                    }
                    break;

                // Many-to-many: the join table name takes the referencing place and the name lists
                // come from owner's keys. The referenced table named here stays the relation's
                // parent.
                case RelationType.ManyToMany:
                    foreach (Scalar scalar in owner.Keys)
                    {
                        childColNames.Append(GetColumnName(scalar));
                        parentColNames.Append(GetForeignKeyColumnName(scalar));
                        if (i < owner.Keys.Count)
                        {
                            childColNames.Append(context.ForeignKeyNameSeparator);
                            parentColNames.Append(context.ForeignKeyNameSeparator);
                        }
                        i += 1;
                    }
                    return string.Format("{0}{2}{1}{3}{1}{4}{1}{5}", context.ForeignKeyNamePrefix,
                                         context.ForeignKeyNameSeparator, GetJoinTableName(relation, context),
                                         parentColNames, GetTableName(parent, context), childColNames);
                // Any other relation type yields an empty name.
                default:
                    return string.Empty;

            }

            return string.Format("{0}{2}{1}{3}{1}{4}{1}{5}", context.ForeignKeyNamePrefix,
                                 context.ForeignKeyNameSeparator, GetTableName(child, context),
                                 parentColNames, GetTableName(parent, context), childColNames);
        }

        #region "Column"

        /// <summary>
        /// Builds a foreign key column name: the owning thing's name, then the key's name, both
        /// Pascal-cased. The relation columns, join table columns, foreign key names and the INNER
        /// JOIN all build it this way, so changing it changes all of them together.
        /// </summary>
        public static string GetForeignKeyColumnName(Scalar scalar)
        {
            return GenericUtils.GetPascalCaseName(scalar.ParentThing.Name) + GenericUtils.GetPascalCaseName(scalar.Name);
        }

        /// <summary>
        /// Maps a model type to a SQL Server base type with no size, and the callers add sizes.
        /// Unsigned integers share the signed type of the same width, SByte widens to smallint, and
        /// Date and DateTime both become datetime. A type not listed returns a marker text that
        /// would appear in the generated SQL.
        /// </summary>
        public static string GetSqlServerType(ScalarType type)
        {
            switch (type)
            {
                case ScalarType.String:
                    return "nvarchar";
                case ScalarType.AnsiString:
                    return "varchar";
                case ScalarType.StringFixedLength:
                    return "nchar";
                case ScalarType.AnsiStringFixedLength:
                    return "char";
                case ScalarType.Time:
                    return "time";
                case ScalarType.SByte:
                    return "smallint";
                case ScalarType.VarNumeric:
                    return "decimal";
                case ScalarType.Boolean:
                    return "bit";
                case ScalarType.Binary:
                    return "varbinary";
                case ScalarType.Byte:
                    return "tinyint";
                case ScalarType.Currency:
                    return "money";
                case ScalarType.Date:
                    return "datetime";
                case ScalarType.DateTime:
                    return "datetime";
                case ScalarType.Decimal:
                    return "decimal";
                case ScalarType.Double:
                    return "float";
                case ScalarType.Guid:
                    return "uniqueidentifier";
                case ScalarType.Int16:
                case ScalarType.UInt16:
                    return "smallint";
                case ScalarType.Int32:
                case ScalarType.UInt32:
                    return "int";
                case ScalarType.Int64:
                case ScalarType.UInt64:
                    return "bigint";
                case ScalarType.Object:
                    return "sql_variant";
                case ScalarType.Single:
                    return "real";
                case ScalarType.NString:
                    return "nvarchar";
                case ScalarType.NAnsiString:
                    return "nchar";
                default:
                    return "UNKNOWN TYPE!!!";
            }
        }

        /// <summary>
        /// Produces a declaration of the form "name type = NULL", or "name type" when not nullable,
        /// using the foreign key column name when isForeignKey is set. The size defaults are written
        /// back into the scalar as in the column definitions.
        /// </summary>
        public static string GetLocalVariableDefinition(Scalar scalar, bool isForeignKey)
        {
            // The plain column name is the default; when isForeignKey is set, it is replaced by
            // the thing-plus-key form.
            String columnName = GetColumnName(scalar);

            if (isForeignKey)
            {
                columnName = GetForeignKeyColumnName(scalar);
            }

            switch (scalar.ScalarType)
            {
                case ScalarType.Decimal:
                    if (scalar.ScalarSize.X <= 0 || scalar.ScalarSize.Y > 38)
                    {
                        scalar.ScalarSize = new Scalar.Size(18, 17);
                    }
                    // The nullable suffix carries its own leading space, so a non-nullable
                    // declaration ends right after the type and its size.
                    return string.Format("{0} {1}({2},{3}){4}",
                                         columnName, GetSqlServerType(scalar.ScalarType),
                                         scalar.ScalarSize.X, scalar.ScalarSize.Y, scalar.Nullable ? " = NULL" : "");


                case ScalarType.AnsiString:
                case ScalarType.Binary:
                case ScalarType.String:
                case ScalarType.NString:
                case ScalarType.NAnsiString:
                    if (scalar.ScalarSize.X <= 0)
                    {
                        scalar.ScalarSize = new Scalar.Size(100);
                    }
                    return string.Format("{0} {1}({2}){3}",
                                         columnName, GetSqlServerType(scalar.ScalarType),
                                         scalar.ScalarSize.X <= 4000 ? scalar.ScalarSize.X.ToString() : "MAX", scalar.Nullable ? " = NULL" : "");

                default:
                    return string.Format("{0} {1}{2}",
                                         columnName, GetSqlServerType(scalar.ScalarType), scalar.Nullable ? " = NULL" : "");
            }
        }

        /// <summary>
        /// The type with the size that the column definitions give it: strings and binaries their
        /// size (100 when none, MAX above 4000), decimals their precision and scale (18,17 when
        /// none); other types none.
        /// </summary>
        private static string GetSizedSqlServerType(Scalar scalar)
        {
            // Applies the same defaults as the column definitions, but only to the returned text,
            // so ScalarSize stays as given. Example: a Decimal of size (10,40) gives
            // decimal(18,17), and a Binary of size 0 gives varbinary(100).
            switch (scalar.ScalarType)
            {
                case ScalarType.Decimal:
                    return scalar.ScalarSize.X <= 0 || scalar.ScalarSize.Y > 38
                        ? GetSqlServerType(scalar.ScalarType) + "(18,17)"
                        : string.Format("{0}({1},{2})", GetSqlServerType(scalar.ScalarType), scalar.ScalarSize.X, scalar.ScalarSize.Y);
                case ScalarType.AnsiString:
                case ScalarType.Binary:
                case ScalarType.String:
                case ScalarType.NString:
                case ScalarType.NAnsiString:
                    return string.Format("{0}({1})", GetSqlServerType(scalar.ScalarType),
                        scalar.ScalarSize.X <= 0 ? "100" : scalar.ScalarSize.X <= 4000 ? scalar.ScalarSize.X.ToString() : "MAX");
                default:
                    return GetSqlServerType(scalar.ScalarType);
            }
        }

        /// <summary>
        /// The nullability keyword comes last in each non-key column clause.
        /// </summary>
        public static string GetNullable(bool nullable)
        {
            if (nullable)
            {
                return "NULL";
            }
            return "NOT NULL";
        }

        #endregion

        #region "Join table"

        /// <summary>
        /// Both ends of a relation produce the same join table name, because the two Pascal-cased
        /// names are put in string comparison order. Example: with parent Order and child Customer,
        /// Order sorts after Customer, so the second format gives JoinTablePrefix, Customer, the
        /// separator, then Order.
        /// </summary>
        public static string GetJoinTableName(Relation relation, DatabaseContext context)
        {
            string parentThing = GenericUtils.GetPascalCaseName(relation.ParentThing.Name);
            string childThing = GenericUtils.GetPascalCaseName(relation.ChildThing.Name);

            string formatString = (parentThing.CompareTo(childThing) < 0) ? "{0}{1}{2}{3}" : "{0}{3}{2}{1}";

            return string.Format(formatString, context.JoinTablePrefix,
                                 parentThing, context.JoinTableSeparator, childThing);
        }

        /// <summary>
        /// A dot goes between the parts of a qualified SQL object name.
        /// </summary>
        public static string GetSqlObjectSeparator()
        {
            return ".";
        }

        /// <summary>
        /// Builds the INNER JOIN that brings in the other thing of the relation: the child when
        /// joinedThing is the parent, otherwise the parent. The ON clause matches joinedThing's
        /// first key against that key's foreign key column name in the joined table, and only that
        /// first key takes part. Example: joinedThing Customer with key Id and other side Order,
        /// with no table prefix, give INNER JOIN [Order] ON [Customer].[Id] = [Order].[CustomerId].
        /// </summary>
        public static string GetInnerJoinStatement(Relation relation, Thing joinedThing, DatabaseContext context)
        {
            Thing jointhing;
            if (relation.ParentThing == joinedThing)
            {
                jointhing = relation.ChildThing;
            }
            else
            {
                jointhing = relation.ParentThing;
            }

            // Throws when either thing is missing, before any name is read from it.
            if (jointhing == null || joinedThing == null)
            {
                throw new Exception("relation has too few things!");
            }

            const string stmt = "INNER JOIN [{0}] ON [{1}].[{2}] = [{0}].[{3}]";

            return string.Format(stmt, GetTableName(jointhing, context), GetTableName(joinedThing, context),
                                 GetColumnName(joinedThing.Keys[0]),
                                 GetForeignKeyColumnName(joinedThing.Keys[0]));
        }

        /// <summary>
        /// Built the same way as GetForeignKeyColumnName, thing name then field name, and used as a
        /// column alias.
        /// </summary>
        public static string GetColumnAliasName(Scalar scalar)
        {
            return GenericUtils.GetPascalCaseName(scalar.ParentThing.Name) + GenericUtils.GetPascalCaseName(scalar.Name);
        }

        #endregion

        /// <summary>
        /// Alias of an enum reference: parent name then enum name, without the Id suffix that
        /// GetEnumColumnNameAlias adds.
        /// </summary>
        public static string GetColumnAliasName(Thing enumThing, Thing parentThing)
        {
            return GenericUtils.GetPascalCaseName(parentThing.Name) + GenericUtils.GetPascalCaseName(enumThing.Name);
        }
    }
}
