/*
 * Static helpers that turn Thing, Relation and Scalar objects into fragments of C# source text:
 * type and member names, field declarations, property getters and setters, C# and database type
 * names, key-comparison and ToString-style expressions, and TryParse conversion code. Names pass
 * through GenericUtils for Pascal or camel casing, and a member variable name is always
 * memberPrefix plus the camel-cased name. A relation side that holds many items becomes a List<T>
 * with "s" added to the name. An unknown scalar type yields marker text in the output, while an
 * unknown relation type throws.
 */
using System;
using System.Collections.Generic;
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.CodeGenerator;
using System.Xml.Serialization;
using System.Text;

using Microsoft.Practices.Unity;

using Solvovo.Foundations.FoundationBlocks.ExtensionMethods;

namespace Solvovo.Foundations.Utilities.CSharp
{
    public static class ClassUtils
    {
        /// <summary>
        /// Separator between the ToString terms in GetKeysToString and GetScalarsToString. The
        /// trailing copy is cut by its own length, so the cut stays right whatever
        /// Environment.NewLine is.
        /// </summary>
        private static readonly string plusNewline = " + " + Environment.NewLine;

        public static string GetNamespace(string targetNamespace)
        {
            // The "{0}" format adds nothing, so the result is just the Pascal-cased namespace.
            return string.Format("{0}",
                GenericUtils.GetPascalCaseName(targetNamespace));
        }

        public static string GetClassName(Thing thing)
        {
            return GenericUtils.GetPascalCaseName(thing.Name);
        }

        public static string GetClassType(Thing rootThing)
        {
            // Only Enumeration gives "enum"; every other ThingType gives "class".
            return rootThing.ThingType == ThingType.Enumeration ? "enum" : 
                "class";
        }

        /// <summary>
        /// The relation type is worked out from rootThing's side, and each case declares a field
        /// for the other end. Example with accessibility "private", prefix "_" and a ManyToOne
        /// relation whose child Thing is named Order: the tab stops, then "private
        /// List&lt;Order&gt; _", the camel-cased name and "s;". OneToMany declares a single field
        /// of the parent's type.
        /// </summary>
        public static string GetMemberDeclaration(Thing rootThing,
            Relation relation, string memberAccessibility, string memberPrefix,
            int tabStops)
        {
            var tab = GenericUtils.GetTabStops(tabStops);

            switch (GenericUtils.GetRelationType(rootThing, relation))
            {
                case RelationType.OneToOne:
                    var referringThing = GenericUtils.GetRelatedThing(rootThing, relation);
                    return string.Format("{0}{1} {2} {3};", tab,
                        memberAccessibility, GetClassName(referringThing),
                        GetMemberVariableName(referringThing.Name, memberPrefix));
                case RelationType.OneToMany:
                    return string.Format("{0}{1} {2} {3};", tab,
                        memberAccessibility, GetClassName(relation.ParentThing),
                        GetMemberVariableName(relation.ParentThing.Name, memberPrefix));
                case RelationType.ManyToOne:
                    return string.Format("{0}{1} List<{2}> {3}s;", tab,
                        memberAccessibility,
                        GetClassName(relation.ChildThing),
                        GetMemberVariableName(relation.ChildThing.Name, memberPrefix));
                case RelationType.ManyToMany:
                    // Either end of a many-to-many relation can be rootThing, so the end that is
                    // not rootThing is used. If both ends equal rootThing, the child end, which is
                    // rootThing itself, is used.
                    var otherThing = relation.ParentThing;

                    if (rootThing.Equals(otherThing))
                    {
                        otherThing = relation.ChildThing;
                    }

                    return string.Format("{0}{1} List<{2}> {3}s;", tab,
                        memberAccessibility,
                        GetClassName(otherThing),
                        GetMemberVariableName(otherThing.Name, memberPrefix));
                default:
                    // Any relation type outside the four cases throws, and the message names the
                    // relation.
                    throw new ArgumentException(string.Format("Relation {0} had a RelationType that was unknown: {1}",
                        relation.Name, relation.RelationType));
            }
        }

        public static string GetMemberDeclaration(Scalar scalar,
            string memberAccessibility, string memberPrefix, int tabStops)
        {
            var tab = GenericUtils.GetTabStops(tabStops);

            // Example with accessibility "public", prefix "m_" and an Int64 scalar: the tab stops,
            // then "public long m_", the camel-cased name and ";".
            return string.Format("{0}{1} {2} {3};", tab, memberAccessibility,
                GetCSharpVariableType(scalar.ScalarType),
                GetMemberVariableName(scalar.Name, memberPrefix));
        }

        public static string GetEnumMemberDeclaration(Scalar scalar,
            int number, int tabStops)
        {
            var tab = GenericUtils.GetTabStops(tabStops);

            // Produces text such as "Red = 3" with no trailing comma; this method does not add the
            // separator between enum members.
            return string.Format("{0}{1} = {2}", tab,
                GenericUtils.GetPascalCaseName(scalar.Name), number);
        }

        public static string GetMemberVariableName(string name, string memberPrefix)
        {
            // The prefix is added after camel casing, so it is kept exactly as given.
            return memberPrefix + GetVariableName(name);
        }

        /// <summary>
        /// Several scalar types share a C# type: both string kinds and both fixed-length kinds map
        /// to string, Date and DateTime map to DateTime, and Currency, Decimal and VarNumeric map
        /// to decimal.
        /// </summary>
        public static string GetCSharpVariableType(ScalarType type)
        {
            switch(type)
            {
                case ScalarType.AnsiString:
                    return "string";
                case ScalarType.AnsiStringFixedLength:
                    return "string";
                case ScalarType.Binary:
                    return "byte[]";
                case ScalarType.Boolean:
                    return "bool";
                case ScalarType.Byte:
                    return "byte";
                case ScalarType.Currency:
                    return "decimal";
                case ScalarType.Date:
                    return "DateTime";
                case ScalarType.DateTime:
                    return "DateTime";
                case ScalarType.Decimal:
                    return "decimal";
                case ScalarType.Double:
                    return "double";
                case ScalarType.Guid:
                    return "Guid";
                case ScalarType.Int16:
                    return "short";
                case ScalarType.Int32:
                    return "int";
                case ScalarType.Int64:
                    return "long";
                case ScalarType.Object:
                    return "object";
                case ScalarType.SByte:
                    return "sbyte";
                case ScalarType.Single:
                    return "float";
                case ScalarType.String:
                    return "string";
                case ScalarType.StringFixedLength:
                    return "string";
                case ScalarType.Time:
                    return "TimeSpan";
                case ScalarType.UInt16:
                    return "ushort";
                case ScalarType.UInt32:
                    return "uint";
                case ScalarType.UInt64:
                    return "ulong";
                case ScalarType.VarNumeric:
                    return "decimal";
                default:
                    // An unmapped type yields marker text with the enum value appended, so it
                    // shows up in the generated source instead of failing here.
                    return "__UNKNOWN SCALAR TYPE__" + type;
            }
        }

        public static string GetCSharpDbTypeForSafeConvert(ScalarType scalarType) 
        {
            // Binary is the only type that differs from GetCSharpDbType: it becomes "ByteArray"
            // instead of "byte[]".
            if (scalarType == ScalarType.Binary)
            {
                return "ByteArray";
            }

            return GetCSharpDbType(scalarType);
        }

        public static string GetCSharpDbType(ScalarType scalarType)
        {
            // Returns type names as words, not C# keywords. Currency maps to "Decimal" rather than
            // to its own name, and Binary gives "byte[]".
            switch (scalarType)
            {
                case ScalarType.AnsiString:
                    return "AnsiString";
                case ScalarType.AnsiStringFixedLength:
                    return "AnsiStringFixedLength";
                case ScalarType.Binary:
                    return "byte[]";
                case ScalarType.Boolean:
                    return "Boolean";
                case ScalarType.Byte:
                    return "Byte";
                case ScalarType.Currency:
                    return "Decimal";
                case ScalarType.Date:
                    return "Date";
                case ScalarType.DateTime:
                    return "DateTime";
                case ScalarType.Decimal:
                    return "Decimal";
                case ScalarType.Double:
                    return "Double";
                case ScalarType.Guid:
                    return "Guid";
                case ScalarType.Int16:
                    return "Int16";
                case ScalarType.Int32:
                    return "Int32";
                case ScalarType.Int64:
                    return "Int64";
                case ScalarType.Object:
                    return "Object";
                case ScalarType.SByte:
                    return "SByte";
                case ScalarType.Single:
                    return "Single";
                case ScalarType.String:
                    return "String";
                case ScalarType.StringFixedLength:
                    return "StringFixedLength";
                case ScalarType.Time:
                    return "Time";
                case ScalarType.UInt16:
                    return "UInt16";
                case ScalarType.UInt32:
                    return "UInt32";
                case ScalarType.UInt64:
                    return "UInt64";
                case ScalarType.VarNumeric:
                    return "VarNumeric";
                default:
                    // Unlike GetCSharpVariableType, this marker does not include the type's value.
                    return "__ UNKNOWN SCALAR TYPE __";
            }
        }

        public static string GetVariableName(string name)
        {
            return GenericUtils.GetCamelCaseName(name);
        }

        public static string GetPropertyName(Scalar scalar)
        {
            return GenericUtils.GetPascalCaseName(scalar.Name);
        }

        public static string GetPropertyName(Thing relatedThing, Relation relation)
        {
            var memberName = GenericUtils.GetPascalCaseName(relatedThing.Name);

            // "s" is added after Pascal casing when the relation is many-to-many or many-to-one
            // from relatedThing's side, so a Thing whose Pascal name is Order gives Orders.
            if(relation.RelationType == RelationType.ManyToMany
                || GenericUtils.IsManyToOne(relatedThing, relation))
            {
                memberName += "s";
            }

            return memberName;
        }

        public static string GetPropertyType(Thing relatedThing, Relation relation)
        {
            var memberType = GetClassName(relatedThing);

            // Uses the same plural test as GetPropertyName, so a property with a plural name is
            // typed as a List.
            if(relation.RelationType == RelationType.ManyToMany
                || GenericUtils.IsManyToOne(relatedThing, relation))
            {
                return "List<" + memberType + ">";
            }
            else
            {
                return memberType;
            }
        }

        public static string GetGetter(Thing relatedThing, Relation relation, string memberPrefix)
        {
            // The "s" goes onto the raw Thing name before GetMemberVariableName camel-cases it and
            // adds the prefix. The result is "get { return ", then the prefix, the camel-cased
            // plural name and "; }".
            var memberName = relatedThing.Name;

            if(relation.RelationType == RelationType.ManyToMany
                || GenericUtils.IsManyToOne(relatedThing, relation))
            {
                memberName += "s";
            }

            return "get { return " + GetMemberVariableName(memberName, memberPrefix) + "; }";
        }

        public static string GetGetter(Scalar scalar, string memberPrefix)
        {
            return "get { return " + GetMemberVariableName(scalar.Name, memberPrefix) + "; }";
        }

        public static string GetSetter(Thing relatedThing, Relation relation, string memberPrefix)
        {
            // Uses the same pluralising and naming as GetGetter, so the getter and setter refer to
            // the same field.
            var memberName = relatedThing.Name;

            if(relation.RelationType == RelationType.ManyToMany
                || GenericUtils.IsManyToOne(relatedThing, relation))
            {
                memberName += "s";
            }

            return "set { " + GetMemberVariableName(memberName, memberPrefix) + " = value; }";
        }

        public static string GetSetter(Scalar scalar, string memberPrefix)
        {
            return "set { " + GetMemberVariableName(scalar.Name, memberPrefix) + " = value; }";
        }

        /// <summary>
        /// Builds the body of a key-based equality test. Each key scalar adds
        /// "&lt;field&gt;.CompareTo((obj as &lt;Class&gt;).&lt;field&gt;) == 0 &amp;&amp;" followed
        /// by a newline and a tab, so two keys give two comparisons joined by "&amp;&amp;" once the
        /// last one is cut. The separator uses a literal "\n" rather than Environment.NewLine, so
        /// the fixed cut is the same on any platform.
        /// </summary>
        public static string GetComparisons(Thing rootThing, string memberPrefix)
        {
            var comparisons = new StringBuilder();

            foreach(Scalar scalar in rootThing.Keys)
            {
                comparisons.Append(string.Format("{0}.CompareTo((obj as {1}).{2}) == 0 &&\n\t",
                    GetMemberVariableName(scalar.Name, memberPrefix),
                    GetClassName(rootThing),
                    GetMemberVariableName(scalar.Name, memberPrefix)));
            }

            if(comparisons.Length > 0)
            {
                // Trims the final " &&" with its newline and tab, five characters. Changing that
                // suffix means changing the 5.
                return comparisons.ToString(0, comparisons.Length - 5);
            }
            else
            {
                // With no keys the expression is the literal true, so the generated test compares
                // no field.
                return "true";
            }
        }

        /// <summary>
        /// Prefers the key fields and falls back to every scalar field only when the Thing has no
        /// keys. GetToString applies the same rule, so both return the same text: an expression
        /// such as "_id.ToString() + ", a newline, then "_name.ToString()".
        /// </summary>
        public static string GetHashCode(Thing rootThing, string memberPrefix)
        {
            var result = GetKeysToString(rootThing, memberPrefix);

            if(result == string.Empty)
            {
                result = GetScalarsToString(rootThing, memberPrefix);
            }

            return result;
        }

        private static string GetKeysToString(Thing rootThing, string memberPrefix)
        {
            var hashCode = new StringBuilder();
            foreach (Scalar scalar in rootThing.Keys)
            {
                // Every term ends in plusNewline, so the last one has to be cut after the loop.
                hashCode.Append(string.Format("{0}.ToString()" + plusNewline,
                    GetMemberVariableName(scalar.Name, memberPrefix)));
            }

            if (hashCode.Length > 0)
            {
                return hashCode.ToString(0,
                    hashCode.Length - plusNewline.Length);
            }
            else
            {
                // An empty result is what GetHashCode and GetToString test for before falling back
                // to the scalar fields.
                return string.Empty;
            }
        }

        private static string GetScalarsToString(Thing rootThing, string memberPrefix)
        {
            var hashCode = new StringBuilder();

            // The count check keeps the length subtraction off an empty builder, where the length
            // would be negative and ToString would throw.
            if(rootThing.ScalarFields.Count > 0)
            {
                // Terms follow the enumeration order of ScalarFields.Values.
                foreach(Scalar scalar in rootThing.ScalarFields.Values)
                {
                    hashCode.Append(string.Format("{0}.ToString()" + plusNewline,
                        GetMemberVariableName(scalar.Name, memberPrefix)));
                }

                return hashCode.ToString(0, hashCode.Length - plusNewline.Length);
            }
            else
            {
                return string.Empty;
            }
        }

        public static string GetToString(Thing rootThing, string memberPrefix)
        {
            var result = GetKeysToString(rootThing, memberPrefix);

            if(result == string.Empty)
            {
                result = GetScalarsToString(rootThing, memberPrefix);
            }

            return result;
        }

        /// <summary>
        /// String types are assigned directly. Any other type gets a declared temporary, a TryParse
        /// into it, and an assignment only on success, so variableToSet keeps its old value when
        /// parsing fails. Example for Int32 with temp "t", target "x" and text "s": "int t;",
        /// "if(int.TryParse(s, out t))", "{", a tab then "x = t;", and "}", each line except the
        /// last ending with Environment.NewLine.
        /// </summary>
        public static string GetCodeToSetVariableToConvertedCSharpType(
            string tempVariableName, string variableToSet,
            string textToConvert, ScalarType scalarTypeToWhichToConvert)
        {
            if (IsStringType(scalarTypeToWhichToConvert))
            {
                return variableToSet + " = " + textToConvert + ";";
            }
            else
            {
                var declaration =
                    GetCSharpVariableType(scalarTypeToWhichToConvert) + " " +
                        tempVariableName + ";";

                var ifStatement = GetIfStatementForTryParse(tempVariableName,
                    scalarTypeToWhichToConvert, 
                    textToConvert);

                // Placeholder {0} is the newline. {1} through {5} are the declaration, the if
                // line, the opening brace, the tab-indented assignment and the closing brace.
                return string.Format(
                    "{1}{0}{2}{0}{3}{0}\t{4}{0}{5}",
                    Environment.NewLine,
                    declaration, 
                    ifStatement, "{", 
                    variableToSet + " = " + tempVariableName + ";", "}"
                    );
            }
        }

        private static string GetIfStatementForTryParse(
            string tempVariableName, ScalarType scalarTypeToWhichToConvert,
            string textToConvert)
        {
            var statement = string.Empty;

            // Each type maps to the TryParse of the matching .NET type. Currency, VarNumeric and
            // Decimal share decimal, and Date and DateTime share DateTime.
            switch (scalarTypeToWhichToConvert)
            {
                case ScalarType.Guid:
                    // Guid takes its TryParse like the other types, giving "if(Guid.TryParse(x,
                    // out t))".
                    statement = "Guid.TryParse";
                    break;
                case ScalarType.SByte:
                    statement = "SByte.TryParse";
                    break;
                case ScalarType.Single:
                    statement = "Single.TryParse";
                    break;
                case ScalarType.UInt16:
                    statement = "UInt16.TryParse";
                    break;
                case ScalarType.UInt32:
                    statement = "UInt32.TryParse";
                    break;
                case ScalarType.UInt64:
                    statement = "UInt64.TryParse";
                    break;
                case ScalarType.Int16:
                    statement = "Int16.TryParse";
                    break;
                case ScalarType.Int32:
                    statement = "int.TryParse";
                    break;
                case ScalarType.Int64:
                    statement = "Int64.TryParse";
                    break;
                case ScalarType.Currency:
                case ScalarType.VarNumeric:
                case ScalarType.Decimal:
                    statement = "decimal.TryParse";
                    break;
                case ScalarType.Double:
                    statement = "double.TryParse";
                    break;
                case ScalarType.Boolean:
                    statement = "bool.TryParse";
                    break;
                case ScalarType.Byte:
                    statement = "byte.TryParse";
                    break;
                case ScalarType.Date:
                case ScalarType.DateTime:
                    statement = "DateTime.TryParse";
                    break;
                // Types with no case here, such as Binary, Object and Time, fall to this marker
                // text along with AnsiString, so the emitted call shows the type's value.
                case ScalarType.AnsiString:
                default:
                    statement = "__UNKNOWN SCALAR TYPE__" + scalarTypeToWhichToConvert + "__";
                    break;
            }

            // The result reads like "if(Int64.TryParse(s, out t))", with no brace or semicolon
            // after it.
            return "if(" + statement + "(" + textToConvert + ", out " + tempVariableName + "))";
        }

        /// <summary>
        /// Same mapping as GetIfStatementForTryParse, but returns the bare call, such as
        /// "double.TryParse(s, out t)", without the if wrapper.
        /// </summary>
        public static string GetTryParse(string tempVariableName,
            ScalarType scalarTypeToWhichToConvert, string textToConvert)
        {
            var statement = string.Empty;

            switch (scalarTypeToWhichToConvert)
            {
                case ScalarType.Guid:
                    statement = "Guid.TryParse";
                    break;
                case ScalarType.SByte:
                    statement = "SByte.TryParse";
                    break;
                case ScalarType.Single:
                    statement = "Single.TryParse";
                    break;
                case ScalarType.UInt16:
                    statement = "UInt16.TryParse";
                    break;
                case ScalarType.UInt32:
                    statement = "UInt32.TryParse";
                    break;
                case ScalarType.UInt64:
                    statement = "UInt64.TryParse";
                    break;
                case ScalarType.Int16:
                    statement = "Int16.TryParse";
                    break;
                case ScalarType.Int32:
                    statement = "int.TryParse";
                    break;
                case ScalarType.Int64:
                    statement = "Int64.TryParse";
                    break;
                case ScalarType.Currency:
                case ScalarType.VarNumeric:
                case ScalarType.Decimal:
                    statement = "decimal.TryParse";
                    break;
                case ScalarType.Double:
                    statement = "double.TryParse";
                    break;
                case ScalarType.Boolean:
                    statement = "bool.TryParse";
                    break;
                case ScalarType.Byte:
                    statement = "byte.TryParse";
                    break;
                case ScalarType.Date:
                case ScalarType.DateTime:
                    statement = "DateTime.TryParse";
                    break;
                case ScalarType.AnsiString:
                default:
                    statement = "__UNKNOWN SCALAR TYPE__" + scalarTypeToWhichToConvert + "__";
                    break;
            }

            return statement + "(" + textToConvert + ", out " + tempVariableName + ")";
        }
        
        public static bool IsStringType(ScalarType scalarType)
        {
            // Decides which types GetCodeToSetVariableToConvertedCSharpType assigns without
            // parsing. The rule itself is in the ScalarType extension method.
            return scalarType.IsStringType();
        }
    }
}
