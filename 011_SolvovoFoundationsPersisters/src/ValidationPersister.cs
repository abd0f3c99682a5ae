using System.Collections.Generic;
using System.Xml;
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.Resources;

namespace Solvovo.Foundations.Persisters
{
    public static class ValidationPersister
    {

        /// <summary>
        /// Returns null for any list, including an empty one, so no Validations element is
        /// produced.
        /// </summary>
        public static XmlDocument Persist(List<Validation> validations)
        {
            return null;
        }

        public static XmlDocument Persist(Validation validation)
        {
            return null;
        }

        #region Helpers
        /// <summary>
        /// These overloads also take a writer, so a one-argument Persist call never reaches them.
        /// Each leaves the writer untouched.
        /// </summary>
        private static void Persist(ContainsCharatersValidation containsCharatersValidation, XmlTextWriter writer)
        {
        }

        private static void Persist(FoundationBlocks.PropertyComparisonValidation propertyComparisonValidation, XmlTextWriter writer)
        {
        }

        private static void Persist(StringLengthValidation stringLengthValidation, XmlTextWriter writer)
        {
        }

        private static void Persist(RangeValidation rangeValidation, XmlTextWriter writer)
        {
        }

        private static void Persist(RegExValidation regExValidation, XmlTextWriter writer)
        {
        }

        private static void Persist(RelativeRangeValidation relativeDateTimeValidation, XmlTextWriter writer)
        {
        }
        #endregion

        #region Loading

        /// <summary>
        /// Returns null, not an empty list; callers must check before adding or counting.
        /// </summary>
        public static List<Validation> LoadValidations(XmlNode node)
        {
            return null;
        }

        /// <summary>
        /// Every loader here gives null whatever the node holds.
        /// </summary>
        public static Validation LoadValidation(XmlNode node)
        {
            return null;
        }

        private static ContainsCharatersValidation LoadContainsCharatersValidation(XmlNode node)
        {
            return null;
        }

        private static PropertyComparisonValidation LoadPropertyComparisonValidation(XmlNode node)
        {
            return null;
        }

        private static StringLengthValidation LoadStringLengthValidation(XmlNode node)
        {
            return null;
        }

        private static RangeValidation LoadRangeValidation(XmlNode node)
        {
            return null;
        }

        private static RelativeRangeValidation LoadRelativeDateTime(XmlNode node)
        {
            return null;
        }

        private static RegExValidation LoadRegExValidation(XmlNode node)
        {
            return null;
        }
        #endregion
    }
}
