/*
 * Converts the validations attached to a Scalar into XML and back. Saving writes one Validation
 * element per item with its type and name, then adds the attributes of the class the object
 * actually is, chosen by a chain of type tests. Loading instead picks the class from the saved
 * type attribute, so the type value and the class have to agree for a round trip. Values are
 * written as invariant-culture text and read back through Helpers, where a missing attribute gives
 * null, 0 or the enum's zero value. XmlPersister calls in here for a Scalar's Validations list in
 * both directions.
 */
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;
using ValidationType = Solvovo.Foundations.FoundationBlocks.ValidationType;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.Resources;

namespace Solvovo.Foundations.Persisters
{
    /// <summary>
    /// Each public Persist overload returns a new document whose root is the persisted element,
    /// ready for Helpers.Append to copy into a parent.
    /// </summary>
    public static class ValidationPersister
    {

        /// <summary>
        /// A Validations element with one Validation per item (empty for an empty list).
        /// </summary>
        public static XmlDocument Persist(List<Validation> validations)
        {
            XmlElement root;
            XmlDocument xmlDoc = Helpers.NewDoc(XmlStrings.Validations, out root);
            // Each item is built as its own document and a copy of its root is appended, so an
            // empty list gives an empty Validations element.
            foreach (Validation validation in validations)
                Helpers.Append(root, Persist(validation));
            return xmlDoc;
        }

        /// <summary>
        /// A Validation element with the type, the name and the attributes of its kind.
        /// </summary>
        public static XmlDocument Persist(Validation validation)
        {
            // The writer targets a string so the text can be parsed into an XmlDocument at the
            // end. The invariant culture makes the formatting the same on any machine.
            StringWriter stream = new StringWriter(System.Globalization.CultureInfo.InvariantCulture);
            XmlTextWriter writer = new XmlTextWriter(stream);
            writer.WriteStartElement(XmlStrings.Validation);
            // The type is written by enum name, which is the form Helpers.Enum parses when
            // loading.
            writer.WriteAttributeString(XmlStrings.Type, validation.ValidationType.ToString());
            if (validation.Name != null)
                writer.WriteAttributeString(XmlStrings.Name, validation.Name);
            // Attributes can only be added while the start element is still open, so the
            // class-specific writers run between WriteStartElement and WriteEndElement. An object
            // matching none of these tests keeps only its type and name.
            if (validation is ContainsCharatersValidation)
                Persist((ContainsCharatersValidation)validation, writer);
            else if (validation is FoundationBlocks.PropertyComparisonValidation)
                Persist((FoundationBlocks.PropertyComparisonValidation)validation, writer);
            else if (validation is StringLengthValidation)
                Persist((StringLengthValidation)validation, writer);
            else if (validation is RangeValidation)
                Persist((RangeValidation)validation, writer);
            else if (validation is RegExValidation)
                Persist((RegExValidation)validation, writer);
            else if (validation is RelativeRangeValidation)
                Persist((RelativeRangeValidation)validation, writer);
            writer.WriteEndElement();
            // Flush pushes the buffered output into the StringWriter. Without it, the text read
            // next could be incomplete and fail to parse.
            writer.Flush();
            // MakeXmlDoc parses the written text into a new document whose root is the Validation
            // element.
            return Helpers.MakeXmlDoc(stream);
        }

        #region Helpers
        /// <summary>
        /// These overloads also take a writer, so a one-argument Persist call never reaches them.
        /// Each writes the attributes of its kind into the open Validation element.
        /// </summary>
        private static void Persist(ContainsCharatersValidation containsCharatersValidation, XmlTextWriter writer)
        {
            // A null character set writes no attribute and loads back as null.
            Write(writer, XmlStrings.CharacterSet, containsCharatersValidation.CharacterSet);
            // The enum is written by member name.
            Write(writer, XmlStrings.ContainsCharacters, containsCharatersValidation.ContainsCharaters);
        }

        private static void Persist(FoundationBlocks.PropertyComparisonValidation propertyComparisonValidation, XmlTextWriter writer)
        {
            Write(writer, XmlStrings.PropertyToCompare, propertyComparisonValidation.PropertyToCompare);
            // The operator is an enum written by member name.
            Write(writer, XmlStrings.Operator, propertyComparisonValidation.ComparisonOperator);
        }

        private static void Persist(StringLengthValidation stringLengthValidation, XmlTextWriter writer)
        {
            // These bounds are read back by LoadStringLengthValidation with Helpers.Int, so a
            // missing bound loads as 0.
            Write(writer, XmlStrings.LowerBound, stringLengthValidation.LowerBound);
            Write(writer, XmlStrings.UpperBound, stringLengthValidation.UpperBound);
            // Boundary types are enums written by member name; a missing one loads as the zero
            // value.
            Write(writer, XmlStrings.LowerBoundType, stringLengthValidation.LowerBoundaryType);
            Write(writer, XmlStrings.UpperBoundType, stringLengthValidation.UpperBoundaryType);
        }

        private static void Persist(RangeValidation rangeValidation, XmlTextWriter writer)
        {
            // LoadRangeValidation reads these bounds back as plain strings, whatever the
            // ScalarType.
            Write(writer, XmlStrings.LowerBound, rangeValidation.LowerBound);
            Write(writer, XmlStrings.UpperBound, rangeValidation.UpperBound);
            Write(writer, XmlStrings.LowerBoundType, rangeValidation.LowerBoundaryType);
            Write(writer, XmlStrings.UpperBoundType, rangeValidation.UpperBoundaryType);
            // The scalar type is written by enum name beside the bounds and read back with them.
            Write(writer, XmlStrings.ScalarType, rangeValidation.ScalarType);
        }

        private static void Persist(RegExValidation regExValidation, XmlTextWriter writer)
        {
            Write(writer, XmlStrings.RegEx, regExValidation.RegularExpression);
            // Flag values combine by name. For example, IgnoreCase with Multiline is written as
            // "IgnoreCase, Multiline", and Enum.Parse in LoadRegExValidation reads that comma list
            // back.
            Write(writer, XmlStrings.RegExOptions, regExValidation.RegExOptions);
            Write(writer, XmlStrings.ValidString, regExValidation.ValidString);
            Write(writer, XmlStrings.InvalidString, regExValidation.InvalidString);
        }

        private static void Persist(RelativeRangeValidation relativeDateTimeValidation, XmlTextWriter writer)
        {
            // This class is written here but read back under ValidationType.RelativeDateTime,
            // whose case calls LoadRelativeDateTime.
            Write(writer, XmlStrings.LowerBound, relativeDateTimeValidation.LowerBound);
            Write(writer, XmlStrings.UpperBound, relativeDateTimeValidation.UpperBound);
            // The units are enums written by name. The bounds come back through Helpers.Int as
            // integers.
            Write(writer, XmlStrings.LowerUnit, relativeDateTimeValidation.LowerUnit);
            Write(writer, XmlStrings.UpperUnit, relativeDateTimeValidation.UpperUnit);
            Write(writer, XmlStrings.LowerBoundType, relativeDateTimeValidation.LowerBoundaryType);
            Write(writer, XmlStrings.UpperBoundType, relativeDateTimeValidation.UpperBoundaryType);
        }

        private static void Write(XmlTextWriter writer, string name, object value)
        {
            // A null value writes no attribute, as Helpers.Attr does for the other persisters.
            // Value types always produce an attribute.
            if (value != null)
                writer.WriteAttributeString(name, System.Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
        }
        #endregion

        #region Loading

        /// <summary>
        /// The validations of a Validations element (an empty list when it has none).
        /// </summary>
        public static List<Validation> LoadValidations(XmlNode node)
        {
            List<Validation> validations = new List<Validation>();
            // Root throws ArgumentException if the node is not a Validations element. Children
            // with other names are ignored.
            foreach (XmlElement validationNode in Helpers.Children(Helpers.Root(node, XmlStrings.Validations), XmlStrings.Validation))
                validations.Add(LoadValidation(validationNode));
            return validations;
        }

        /// <summary>
        /// Reads the kind of validation its type attribute names; kinds without attributes of
        /// their own give a plain Validation of that type.
        /// </summary>
        public static Validation LoadValidation(XmlNode node)
        {
            XmlElement element = Helpers.Root(node, XmlStrings.Validation);
            // A missing type attribute gives the enum's zero value. A name that ValidationType
            // lacks makes Enum.Parse throw ArgumentException.
            ValidationType validationType = Helpers.Enum<ValidationType>(element, XmlStrings.Type);
            Validation validation;
            // The class is chosen from the saved type, not from which attributes the element
            // holds. For example, Range always gives a RangeValidation.
            switch (validationType)
            {
                case ValidationType.ContainsCharacters: validation = LoadContainsCharatersValidation(element); break;
                case ValidationType.PropertyComparison: validation = LoadPropertyComparisonValidation(element); break;
                case ValidationType.StringLength: validation = LoadStringLengthValidation(element); break;
                case ValidationType.Range: validation = LoadRangeValidation(element); break;
                case ValidationType.RelativeDateTime: validation = LoadRelativeDateTime(element); break;
                case ValidationType.Regex: validation = LoadRegExValidation(element); break;
                // Types without attributes of their own get a plain Validation, which keeps only
                // the type and the name set below.
                default: validation = new Validation(validationType); break;
            }
            // The name is set after the switch so every kind gets it, plain ones included; a
            // missing name stays null.
            validation.Name = Helpers.Str(element, XmlStrings.Name);
            return validation;
        }

        private static ContainsCharatersValidation LoadContainsCharatersValidation(XmlNode node)
        {
            ContainsCharatersValidation validation = new ContainsCharatersValidation();
            // Element names are not checked in these private loaders, because LoadValidation has
            // already checked the element.
            validation.CharacterSet = Helpers.Str(node, XmlStrings.CharacterSet);
            validation.ContainsCharaters = Helpers.Enum<ContainsCharacters>(node, XmlStrings.ContainsCharacters);
            return validation;
        }

        private static PropertyComparisonValidation LoadPropertyComparisonValidation(XmlNode node)
        {
            PropertyComparisonValidation validation = new PropertyComparisonValidation();
            validation.PropertyToCompare = Helpers.Str(node, XmlStrings.PropertyToCompare);
            validation.ComparisonOperator = Helpers.Enum<ComparisonOperator>(node, XmlStrings.Operator);
            return validation;
        }

        private static StringLengthValidation LoadStringLengthValidation(XmlNode node)
        {
            StringLengthValidation validation = new StringLengthValidation();
            // A missing bound reads as 0; a value that is not an integer makes Int32.Parse throw
            // FormatException.
            validation.LowerBound = Helpers.Int(node, XmlStrings.LowerBound);
            validation.UpperBound = Helpers.Int(node, XmlStrings.UpperBound);
            validation.LowerBoundaryType = Helpers.Enum<RangeBoundaryType>(node, XmlStrings.LowerBoundType);
            validation.UpperBoundaryType = Helpers.Enum<RangeBoundaryType>(node, XmlStrings.UpperBoundType);
            return validation;
        }

        private static RangeValidation LoadRangeValidation(XmlNode node)
        {
            RangeValidation validation = new RangeValidation();
            // Str keeps each bound exactly as the text that was written, and a missing bound is
            // null.
            validation.LowerBound = Helpers.Str(node, XmlStrings.LowerBound);
            validation.UpperBound = Helpers.Str(node, XmlStrings.UpperBound);
            validation.LowerBoundaryType = Helpers.Enum<RangeBoundaryType>(node, XmlStrings.LowerBoundType);
            validation.UpperBoundaryType = Helpers.Enum<RangeBoundaryType>(node, XmlStrings.UpperBoundType);
            validation.ScalarType = Helpers.Enum<ScalarType>(node, XmlStrings.ScalarType);
            return validation;
        }

        private static RelativeRangeValidation LoadRelativeDateTime(XmlNode node)
        {
            RelativeRangeValidation validation = new RelativeRangeValidation();
            // Integer bounds as for string length; the units below default to the enum's zero
            // value when absent.
            validation.LowerBound = Helpers.Int(node, XmlStrings.LowerBound);
            validation.UpperBound = Helpers.Int(node, XmlStrings.UpperBound);
            validation.LowerUnit = Helpers.Enum<DateTimeUnit>(node, XmlStrings.LowerUnit);
            validation.UpperUnit = Helpers.Enum<DateTimeUnit>(node, XmlStrings.UpperUnit);
            validation.LowerBoundaryType = Helpers.Enum<RangeBoundaryType>(node, XmlStrings.LowerBoundType);
            validation.UpperBoundaryType = Helpers.Enum<RangeBoundaryType>(node, XmlStrings.UpperBoundType);
            return validation;
        }

        private static RegExValidation LoadRegExValidation(XmlNode node)
        {
            RegExValidation validation = new RegExValidation();
            validation.RegularExpression = Helpers.Str(node, XmlStrings.RegEx);
            // Missing options read as the zero value, RegexOptions.None.
            validation.RegExOptions = Helpers.Enum<RegexOptions>(node, XmlStrings.RegExOptions);
            validation.ValidString = Helpers.Str(node, XmlStrings.ValidString);
            validation.InvalidString = Helpers.Str(node, XmlStrings.InvalidString);
            return validation;
        }
        #endregion
    }
}
