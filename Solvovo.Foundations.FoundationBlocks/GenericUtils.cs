/*
 * Static helpers that turn free-form names into Pascal, camel and spaced Pascal forms for
 * generated code, and that read a Relation from the side of one Thing. The name helpers all go
 * through GetPascalCase, which splits on spaces, underscores, hyphens, dots and tabs and
 * upper-cases the first letter of each word. The relation helpers rely on IsParent, which compares
 * ids.
 */
using System;
using System.Text;

namespace Solvovo.Foundations.FoundationBlocks
{
    /// <summary>
    /// Naming and relation helpers for code generation.
    /// </summary>
    public static class GenericUtils
    {
        /// <summary>
        /// "customer order" or "customer_order" becomes "CustomerOrder".
        /// </summary>
        public static string GetPascalCaseName(this string name)
        {
            return GetPascalCase(name, "");
        }

        /// <summary>
        /// "customerOrder" or "customer order" becomes "Customer Order".
        /// </summary>
        public static string GetPascalCaseNameWithSpaces(this string name)
        {
            if (string.IsNullOrEmpty(name))
                return name;
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < name.Length; i++)
            {
                // A space goes before an upper-case letter that follows a lower-case one, so
                // "customerOrder" becomes "customer Order" before the words are capitalised and
                // joined with spaces.
                if (i > 0 && char.IsUpper(name[i]) && char.IsLower(name[i - 1]))
                    sb.Append(' ');
                sb.Append(name[i]);
            }
            return GetPascalCase(sb.ToString(), " ");
        }

        /// <summary>
        /// "customer order" becomes "customerOrder".
        /// </summary>
        public static string GetCamelCaseName(string name)
        {
            string pascal = GetPascalCaseName(name);
            if (string.IsNullOrEmpty(pascal))
                return pascal;
            // Only the first character is lowered: "xml file" gives "XmlFile", then "xmlFile".
            return char.ToLowerInvariant(pascal[0]) + pascal.Substring(1);
        }

        public static string GetTabStops(int tabStops)
        {
            // A negative count gives an empty string instead of throwing.
            return new string('\t', Math.Max(0, tabStops));
        }

        /// <summary>
        /// The Thing at the other end of the relation.
        /// </summary>
        public static Thing GetRelatedThing(Thing thing, Relation relation)
        {
            return IsParent(thing, relation) ? relation.ChildThing : relation.ParentThing;
        }

        /// <summary>
        /// The multiplicity as the given Thing holds it: the child keeps the relation's type, the
        /// parent sees one-to-many as many-to-one and the other way round.
        /// </summary>
        public static RelationType GetRelationType(Thing thing, Relation relation)
        {
            // The child side, and a relation from a Thing to itself, keep the stored type; only
            // the parent of a relation between two different Things sees the flipped type.
            if (!IsParent(thing, relation) || relation.ParentThing == relation.ChildThing)
                return relation.RelationType;
            switch (relation.RelationType)
            {
                case RelationType.OneToMany:
                    return RelationType.ManyToOne;
                case RelationType.ManyToOne:
                    return RelationType.OneToMany;
                default:
                    return relation.RelationType;
            }
        }

        public static bool IsManyToOne(Thing thing, Relation relation)
        {
            return GetRelationType(thing, relation) == RelationType.ManyToOne;
        }

        public static bool HasManyToMany(Thing thing)
        {
            // Reads the stored type, since GetRelationType leaves many-to-many unchanged on both
            // sides.
            foreach (Relation relation in thing.RelatedThings.Values)
            {
                if (relation.RelationType == RelationType.ManyToMany)
                    return true;
            }
            return false;
        }

        private static bool IsParent(Thing thing, Relation relation)
        {
            // A null Thing or null parent counts as not the parent, so GetRelatedThing then
            // returns the relation's parent.
            return relation.ParentThing != null && thing != null && relation.ParentThing.Id == thing.Id;
        }

        private static string GetPascalCase(string name, string separator)
        {
            if (string.IsNullOrEmpty(name))
                return name;
            StringBuilder sb = new StringBuilder();
            foreach (string word in name.Split(new char[] { ' ', '_', '-', '.', '\t' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (sb.Length > 0)
                    sb.Append(separator);
                // Split drops empty entries, so each word has at least one character and word[0]
                // always exists.
                sb.Append(char.ToUpperInvariant(word[0])).Append(word.Substring(1));
            }
            return sb.ToString();
        }
    }
}
