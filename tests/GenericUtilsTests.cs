/*
 * Tests shared helpers: name casing, relation direction as seen from each end, equality and
 * hashing of ErrorList and FileListSummary, and TestDataUtils. TestDataUtils returns C# literal
 * text meant to pass or break a scalar's validations. Where the value depends on the current time
 * or on a pattern, the tests parse the literal back and check it against the bounds rather than
 * comparing exact text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.Utilities.CSharp;
using Solvovo.Foundations.Utilities.General;
using Xunit;

namespace Solvovo.Foundations.Tests
{
    public class GenericUtilsTests
    {
        [Fact]
        public void NamesAreCasedForCode()
        {
            // Space-separated words become PascalCase, underscore-separated words become
            // camelCase, a camelCase name is split into capitalized words, and GetTabStops(n)
            // gives n tab characters.
            Assert.Equal("CustomerOrder", "customer order".GetPascalCaseName());
            Assert.Equal("customerOrder", GenericUtils.GetCamelCaseName("customer_order"));
            Assert.Equal("Customer Order", "customerOrder".GetPascalCaseNameWithSpaces());
            Assert.Equal("\t\t", GenericUtils.GetTabStops(2));
        }

        [Fact]
        public void ParentSeesOneToManyAsManyToOne()
        {
            Thing order = new Thing("Order");
            Thing line = new Thing("Line");
            order.Id = System.Guid.NewGuid();
            line.Id = System.Guid.NewGuid();
            Relation relation = new Relation(order, line, "Lines", RelationType.OneToMany, false);

            // Order is the parent, so from its side the one-to-many relation reads as ManyToOne;
            // from the child Line it reads as OneToMany.
            Assert.Equal(RelationType.ManyToOne, GenericUtils.GetRelationType(order, relation));
            Assert.Equal(RelationType.OneToMany, GenericUtils.GetRelationType(line, relation));
            Assert.True(GenericUtils.IsManyToOne(order, relation));
            // GetRelatedThing returns the other end of the relation from whichever Thing is given.
            Assert.Same(line, GenericUtils.GetRelatedThing(order, relation));
            Assert.Same(order, GenericUtils.GetRelatedThing(line, relation));
        }

        [Fact]
        public void EqualErrorListsAndFileSummariesHashAlike()
        {
            ErrorList<string> untagged = new ErrorList<string>();
            untagged.AddError("b");
            untagged.AddError("a");
            ErrorList<string> same = new ErrorList<string>();
            same.AddError("a");
            same.AddError("b");
            // The same errors added in a different order still make the lists equal and give equal
            // hash codes. That is what lets the HashSet find one list through the other.
            Assert.Equal(untagged, same);
            Assert.Equal(untagged.GetHashCode(), same.GetHashCode());
            Assert.Contains(same, new HashSet<ErrorList<string>> { untagged });

            FileInfoExt first = new FileInfoExt(CompileType.Compile, new FileInfo(Path.Combine(Path.GetTempPath(), "First.cs")));
            FileInfoExt second = new FileInfoExt(CompileType.Compile, new FileInfo(Path.Combine(Path.GetTempPath(), "Second.cs")));
            FileListSummary<string> both = new FileListSummary<string>(new ErrorList<string> { Tag = "BusinessObject" });
            both.AddFile(first);
            both.AddFile(second);
            FileListSummary<string> one = new FileListSummary<string>(new ErrorList<string> { Tag = "BusinessObject" });
            one.AddFile(first);
            // Equality is checked in both directions, because one's files are a subset of both's
            // and a one-way check could call them equal.
            Assert.False(both.Equals(one));
            Assert.False(one.Equals(both));
            one.AddFile(second);
            Assert.True(both.Equals(one));
            // Once both summaries hold the same files under the same tag, they are equal and hash
            // alike.
            Assert.Equal(both.GetHashCode(), one.GetHashCode());
        }
    }

    /// <summary>
    /// The literals that the generated NUnit tests set: valid data passes a scalar's rules and
    /// invalid data fails them.
    /// </summary>
    public class TestDataUtilsTests
    {
        /// <summary>
        /// The scalar is built with size 50 and carries its validations. Tests also pass the
        /// validation under test to TestDataUtils separately.
        /// </summary>
        private static Scalar MakeScalar(ScalarType type, params Validation[] validations)
        {
            Scalar scalar = new Scalar(new Thing("Visit"), "Value", type, 50);
            scalar.Validations.AddRange(validations);
            return scalar;
        }

        /// <summary>
        /// This pulls the date text out of a Convert.ToDateTime("...") literal. A literal of any
        /// other form gives an empty group, and DateTime.Parse then throws, so the helper also
        /// checks the literal's shape.
        /// </summary>
        private static DateTime DateIn(string literal)
        {
            return DateTime.Parse(Regex.Match(literal, "^Convert.ToDateTime\\(\"(.*)\"\\)$").Groups[1].Value);
        }

        [Fact]
        public void RelativeDatesFallInsideAndOutsideTheirRange()
        {
            // One range runs from 12 months back (inclusive) to 12 months ahead (exclusive). The
            // other only sets a lower bound of 31 days back (exclusive).
            RelativeRangeValidation months = new RelativeRangeValidation { LowerBound = 12, LowerUnit = DateTimeUnit.Month, LowerBoundaryType = RangeBoundaryType.Inclusive,
                UpperBound = 12, UpperUnit = DateTimeUnit.Month, UpperBoundaryType = RangeBoundaryType.Exclusive };
            RelativeRangeValidation days = new RelativeRangeValidation { LowerBound = 31, LowerUnit = DateTimeUnit.Day, LowerBoundaryType = RangeBoundaryType.Exclusive };

            DateTime valid = DateIn(TestDataUtils.GetValidData(MakeScalar(ScalarType.DateTime, months), months));
            // DateTime.Now is read after the value was generated, so the window checked here ends
            // slightly later than the one used to make the date.
            Assert.InRange(valid, DateTime.Now.AddMonths(-12), DateTime.Now.AddMonths(12));
            valid = DateIn(TestDataUtils.GetValidData(MakeScalar(ScalarType.DateTime, days), days));
            // With no upper bound set, the valid date still has to fall between 31 days back and
            // now.
            Assert.InRange(valid, DateTime.Now.AddDays(-31), DateTime.Now);

            // One invalid date is made per bound, in the order lower then upper.
            List<DateTime> invalid = TestDataUtils.GetInvalidData(MakeScalar(ScalarType.DateTime, months), months).Select(DateIn).ToList();
            Assert.Equal(2, invalid.Count);
            Assert.True(invalid[0] < DateTime.Now.AddMonths(-12));
            Assert.True(invalid[1] > DateTime.Now.AddMonths(12));
        }

        [Fact]
        public void ValidStringsKeepToLengthAndPattern()
        {
            StringLengthValidation maximum = new StringLengthValidation { UpperBound = 3, UpperBoundaryType = RangeBoundaryType.Inclusive };
            // The literal includes its quotes; a 3-character upper bound gives "str".
            Assert.Equal("\"str\"", TestDataUtils.GetValidData(MakeScalar(ScalarType.String, maximum), maximum));

            StringLengthValidation between = new StringLengthValidation { LowerBound = 8, LowerBoundaryType = RangeBoundaryType.Inclusive, UpperBound = 9, UpperBoundaryType = RangeBoundaryType.Inclusive };
            // "string" has 6 characters and is padded with two 'a's to reach the lower bound of 8.
            Assert.Equal("\"stringaa\"", TestDataUtils.GetValidData(MakeScalar(ScalarType.String, between), between));

            RegExValidation pattern = new RegExValidation { RegularExpression = "^[A-Z]{2}[0-9]{2}$", ValidString = "AB12" };
            // The quotes are trimmed before the value is matched against the pattern.
            Assert.Matches(pattern.RegularExpression, TestDataUtils.GetValidData(MakeScalar(ScalarType.String, pattern), pattern).Trim('"'));
        }

        [Fact]
        public void ComparisonDataMeetsOrBreaksItsOperator()
        {
            PropertyComparisonValidation greater = new PropertyComparisonValidation { ComparisonOperator = ComparisonOperator.GreaterThan };
            PropertyComparisonValidation less = new PropertyComparisonValidation { ComparisonOperator = ComparisonOperator.LessThan };
            // The other property's value is wrapped in an expression: "5" becomes (5 + 1) for
            // GreaterThan and (5 - 1) for LessThan. Dates shift by AddDays(1.0) or AddDays(-1.0).
            Assert.Equal("(5 + 1)", TestDataUtils.GetValidPropertyComparison("5", MakeScalar(ScalarType.Byte), greater));
            Assert.Equal("(5 - 1)", TestDataUtils.GetValidPropertyComparison("5", MakeScalar(ScalarType.Byte), less));
            Assert.Equal("(DateTime.Today).AddDays(1.0)", TestDataUtils.GetValidPropertyComparison("DateTime.Today", MakeScalar(ScalarType.DateTime), greater));
            Assert.Equal("(DateTime.Today).AddDays(-1.0)", TestDataUtils.GetValidPropertyComparison("DateTime.Today", MakeScalar(ScalarType.DateTime), less));

            // Invalid Guids, set against the sample Guid, fail every operator.
            Scalar guid = MakeScalar(ScalarType.Guid);
            // The greedy (.*) takes everything between the first and last quote as the Guid text.
            Func<string, Guid> parse = literal => new Guid(Regex.Match(literal, "\"(.*)\"").Groups[1].Value);
            Guid sample = parse(TestDataUtils.GetData(guid));
            // Every operator is tried, and each invalid literal is compared with the sample Guid.
            // For example, an invalid literal for GreaterThan must compare as less than or equal
            // to the sample.
            foreach (ComparisonOperator comparison in Enum.GetValues(typeof(ComparisonOperator)))
            {
                foreach (string literal in TestDataUtils.GetInvalidPropertyComparison(guid, comparison))
                {
                    int order = parse(literal).CompareTo(sample);
                    // The final branch covers LessThanEqual and any other member of the enum.
                    bool holds = comparison == ComparisonOperator.Equal ? order == 0 : comparison == ComparisonOperator.NotEqual ? order != 0
                        : comparison == ComparisonOperator.GreaterThan ? order > 0 : comparison == ComparisonOperator.GreaterThanEqual ? order >= 0
                        : comparison == ComparisonOperator.LessThan ? order < 0 : order <= 0;
                    Assert.False(holds, comparison + " holds for " + literal);
                }
            }
        }

        [Fact]
        public void InvalidRangeDataLiesOutsideTheBounds()
        {
            RangeValidation letters = new RangeValidation { ScalarType = ScalarType.String, LowerBound = "abc", LowerBoundaryType = RangeBoundaryType.Inclusive, UpperBound = "xyz", UpperBoundaryType = RangeBoundaryType.Inclusive };
            List<string> invalid = TestDataUtils.GetInvalidData(MakeScalar(ScalarType.String, letters), letters);
            // Invalid strings must sort before "abc" and after "xyz" according to string.Compare.
            Assert.True(string.Compare(invalid[0].Trim('"'), "abc") < 0, invalid[0]);
            Assert.True(string.Compare(invalid[1].Trim('"'), "xyz") > 0, invalid[1]);

            RangeValidation fromEmpty = new RangeValidation { ScalarType = ScalarType.String, LowerBound = "", LowerBoundaryType = RangeBoundaryType.Inclusive, UpperBound = "", UpperBoundaryType = RangeBoundaryType.Ignore };
            // Nothing sorts before the empty string, and the upper bound is ignored, so no invalid
            // value exists.
            Assert.Empty(TestDataUtils.GetInvalidData(MakeScalar(ScalarType.String, fromEmpty), fromEmpty));

            RangeValidation wide = new RangeValidation { ScalarType = ScalarType.Int64, LowerBound = "-10000000000", LowerBoundaryType = RangeBoundaryType.Inclusive, UpperBound = "10000000000", UpperBoundaryType = RangeBoundaryType.Inclusive };
            // Each bound is moved one step outward: -10000000000 - 1 = -10000000001 and
            // 10000000000 + 1 = 10000000001, values beyond the Int32 range.
            Assert.Equal(new[] { "-10000000001", "10000000001" }, TestDataUtils.GetInvalidData(MakeScalar(ScalarType.Int64, wide), wide));

            // An ignored bound limits nothing, so no value below it is invalid.
            RangeValidation upToHundred = new RangeValidation { ScalarType = ScalarType.Int32, LowerBound = "0", LowerBoundaryType = RangeBoundaryType.Ignore, UpperBound = "100", UpperBoundaryType = RangeBoundaryType.Inclusive };
            // Only the upper bound of 100 counts, giving the single invalid value 100 + 1 = 101.
            Assert.Equal(new[] { "101" }, TestDataUtils.GetInvalidData(MakeScalar(ScalarType.Int32, upToHundred), upToHundred));
        }
    }
}
