/*
 * Extension helpers on ScalarType and Scalar: one tells whether a type is one of the four
 * character types, and the other writes a one-line description of a field for documentation.
 */
using System.Text;

namespace Solvovo.Foundations.FoundationBlocks.ExtensionMethods
{
    public static class ScalarExtensions
    {
        /// <summary>
        /// True for the character types.
        /// </summary>
        public static bool IsStringType(this ScalarType scalarType)
        {
            return scalarType == ScalarType.String || scalarType == ScalarType.StringFixedLength
                || scalarType == ScalarType.AnsiString || scalarType == ScalarType.AnsiStringFixedLength;
        }

        /// <summary>
        /// Name, type, size, key and nullability of a field, for documentation.
        /// </summary>
        public static string ToDetailedString(this Scalar scalar)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(scalar.Name).Append(" (").Append(scalar.ScalarType);
            // The size is written only for types that Scalar.RequiresScalarSize accepts, and only
            // its X part is written.
            if (Scalar.RequiresScalarSize(scalar.ScalarType))
                sb.Append(", size ").Append(scalar.ScalarSize.X);
            if (scalar.Key)
                sb.Append(", key");
            // Every description ends with nullable or required; a non-key, required field whose
            // type needs no size gives Name (Type, required).
            sb.Append(scalar.Nullable ? ", nullable" : ", required").Append(")");
            return sb.ToString();
        }
    }
}
