/*
 * Builds C# source fragments, as strings, for generated code that copies one data record into an
 * object of a Thing's class. GetMemberDeclarations emits one string constant per key, and
 * GetIdsNotNull and GetIdSetters index record by those constants' names, so their output compiles
 * only next to those declarations. Non-key fields and related things are read by a quoted column
 * name instead. Each method indents with tabStops, and every method except GetRelatedThingSetter
 * trims the trailing separator and returns an empty string when there are no items.
 */
using System;
using System.Linq;
using System.Text;
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.Utilities.SqlServer2K5;

namespace Solvovo.Foundations.Utilities.CSharp
{
    public static class FactoryUtils
    {
        /// <summary>
        /// Each key yields a line such as public static readonly string &lt;name&gt;ColumnName =
        /// "&lt;alias&gt;";, where the alias comes from SqlServerDbUtils.GetColumnAliasName.
        /// </summary>
        public static string GetMemberDeclarations(Thing thing, int tabStops)
        {
            StringBuilder names = new StringBuilder();

            foreach (Scalar scalar in thing.Keys)
            {
                names.Append(
                    string.Format("{0}public static readonly string {1} = \"{2}\";{3}",
                    GenericUtils.GetTabStops(tabStops), GetIdMemberVariableName(scalar.Name), SqlServerDbUtils.GetColumnAliasName(scalar), Environment.NewLine));
            }

            if (names.Length > 0)
            {
                // Drops the trailing Environment.NewLine, so the last declaration ends without a
                // line break.
                return names.ToString(0, names.Length - Environment.NewLine.Length);
            }

            return string.Empty;
        }

        /// <summary>
        /// This is the shared naming rule for the id members: the camel-cased scalar name with
        /// ColumnName appended, so references to a key match its declared constant.
        /// </summary>
        internal static string GetIdMemberVariableName(string name)
        {
            return string.Format("{0}{1}", GenericUtils.GetCamelCaseName(name), "ColumnName");
        }

        /// <summary>
        /// Joins one test per key with &amp;&amp;, comparing Guid keys with Guid.Empty and keys of
        /// every other type with &gt; 0.
        /// </summary>
        public static string GetIdsNotNull(Thing thing, int tabStops)
        {
            StringBuilder names = new StringBuilder();
            int count = 1;
            foreach (Scalar scalar in thing.Keys)
            {
                string nullable = "> 0";
                switch (scalar.ScalarType)
                {
                    case ScalarType.Guid:
                        nullable = "!= Guid.Empty";
                        break;
                    default:
                        break;
                }

                // The first term gets no tab stops, so it continues whatever text already precedes
                // it on the line, and later terms start on new lines indented by tabStops. For a
                // non-Guid key A followed by a Guid key B, the result is SafeConvert.To<A's
                // type>(record[<A>ColumnName]) > 0 &&, a newline, and then the indented
                // SafeConvert.ToGuid(record[<B>ColumnName]) != Guid.Empty.
                if (count == 1)
                {
                    // Here the conversion method is named straight from the ScalarType value,
                    // while the setters map the type through
                    // ClassUtils.GetCSharpDbTypeForSafeConvert.
                    names.Append(
                        string.Format("SafeConvert.To{1}(record[{0}]) {2} &&{3}",
                            GetIdMemberVariableName(scalar.Name), scalar.ScalarType, nullable, Environment.NewLine));
                }
                else
                {
                    names.Append(
                        string.Format("{0}SafeConvert.To{2}(record[{1}]) {3} &&{4}",
                            GenericUtils.GetTabStops(tabStops), GetIdMemberVariableName(scalar.Name), scalar.ScalarType, nullable, Environment.NewLine));
                }

                count++;
            }

            if (names.Length > 0)
            {
                // Cuts the final " &&" plus the newline, leaving a complete boolean expression
                // such as "A > 0 && B != Guid.Empty".
                return names.ToString(0, names.Length - 3 - Environment.NewLine.Length);
            }

            return string.Empty;
        }

        /// <summary>
        /// Emits one assignment per key onto a variable named after the camel-cased class name,
        /// converting record[&lt;key&gt;ColumnName].
        /// </summary>
        public static string GetIdSetters(Thing thing, int tabStops)
        {
            StringBuilder declarations = new StringBuilder();

            foreach (Scalar scalar in thing.Keys)
            {
                declarations.Append(
                    string.Format("{0}{1}.{2} = SafeConvert.To{3}(record[{4}]);{5}",
                    GenericUtils.GetTabStops(tabStops),
                    GenericUtils.GetCamelCaseName(ClassUtils.GetClassName(thing)),
                    GenericUtils.GetPascalCaseName(ClassUtils.GetVariableName(scalar.Name)),
                    ClassUtils.GetCSharpDbTypeForSafeConvert(scalar.ScalarType),
                    GetIdMemberVariableName(scalar.Name),
                    Environment.NewLine));
            }

            if (declarations.Length > 0)
            {
                return declarations.ToString(0, declarations.Length - Environment.NewLine.Length);
            }
            return string.Empty;
        }

        /// <summary>
        /// Has the same shape as GetIdSetters, but for each scalar field that is not a key, so the
        /// two together assign each scalar field once. The column is a quoted alias literal rather
        /// than a generated constant.
        /// </summary>
        public static string GetNonKeyFieldSetters(Thing thing, int tabStops)
        {
            StringBuilder declarations = new StringBuilder();

            foreach (Scalar scalar in thing.GetScalarFields())
            {
                if (!thing.Keys.Contains(scalar))
                {
                    declarations.Append(
                        string.Format("{0}{1}.{2} = SafeConvert.To{3}(record[\"{4}\"]);{5}",
                        GenericUtils.GetTabStops(tabStops),
                        GenericUtils.GetCamelCaseName(ClassUtils.GetClassName(thing)),
                        ClassUtils.GetPropertyName(scalar),
                        ClassUtils.GetCSharpDbTypeForSafeConvert(scalar.ScalarType),
                        SqlServerDbUtils.GetColumnAliasName(scalar),
                        Environment.NewLine));
                }
            }

            if (declarations.Length > 0)
            {
                return declarations.ToString(0, declarations.Length - Environment.NewLine.Length);
            }
            return string.Empty;
        }

        /// <summary>
        /// Builds one cast-and-assign line whose property name and cast type are both the
        /// Pascal-cased related-thing name. The column read is the related thing's variable name,
        /// or, for an enumeration, the alias from GetEnumColumnNameAlias. Unlike the other methods,
        /// it keeps its trailing newline.
        /// </summary>
        public static string GetRelatedThingSetter(Thing thing, Thing relatedThing, int tabStops)
        {
            string value = ClassUtils.GetVariableName(relatedThing.Name);
            if (relatedThing.ThingType == ThingType.Enumeration)
            {
                value = SqlServerDbUtils.GetEnumColumnNameAlias(relatedThing, thing);
            }
            return string.Format("{0}{1}.{2} = ({2})(record[\"{3}\"]);{4}",
                        GenericUtils.GetTabStops(tabStops),
                        GenericUtils.GetCamelCaseName(ClassUtils.GetClassName(thing)),
                        GenericUtils.GetPascalCaseName(ClassUtils.GetVariableName(relatedThing.Name)),
                        value,
                        Environment.NewLine);
        }
    }
}
