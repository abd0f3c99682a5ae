/*
 * Builds C# source text for test values of a described scalar: one literal meant to pass all of
 * the scalar's validations, and lists of literals meant to fail one given validation. GetData
 * supplies a default literal per scalar type. GetValidObjectData strips its quotes, rewrites it in
 * three passes over the scalar's validations (character set, regex and relative date first, then
 * Range, then StringLength) and wraps the result back as a string or a Convert.ToDateTime
 * expression. GetValidPropertyComparison turns such a literal into the value for the other side of
 * a comparison, while GetInvalidData dispatches on the validation type to helpers that each return
 * their own list. No state is shared between calls; results depend on the arguments, the clock and
 * the current culture used by DateTime and number formatting.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Solvovo.Foundations.FoundationBlocks;

namespace Solvovo.Foundations.Utilities.CSharp
{
   /// <summary>
   /// Every member is static and the class has no fields, so calls can be made in any order; date
   /// results differ from call to call because they read DateTime.Now or DateTime.Today.
   /// </summary>
   public static class TestDataUtils
    {
       #region Valid Data

       /// <summary>
       /// A C# literal that passes the validation: the data that passes all of the scalar's
       /// validations.
       /// </summary>
       public static string GetValidData(Scalar scalar, Validation validation)
       {
			// Returns GetValidObjectData(scalar) as is. The validation argument plays no part, so
			// the literal is the one shaped by all of the scalar's validations together.
			return GetValidObjectData(scalar);
       }

       /// <summary>
       /// Builds one literal in stages that each overwrite or extend the working text dataString,
       /// so the order of the loops below decides which validation wins. Trace for a String scalar
       /// with a Range lower bound b (Inclusive) and a StringLength minimum of 3 (Inclusive):
       /// GetData gives the quoted word string, stripping gives string, the Range pass gives
       /// bstring, the length pass cuts it to bst, and the final switch returns it in quotes. A
       /// null scalar or a null Validations list throws NullReferenceException when first read.
       /// </summary>
       public static string GetValidObjectData(Scalar scalar)
       {            
			// The per-type default is the starting point; for a ScalarType that GetData does not
			// list it is the empty string, which the passes below can still extend.
			string dataString = GetData(scalar);

			// Quotes come off so the passes can edit bare text, for example the quoted word string
			// becomes string, and the final switch puts them back only for the four string types.
			// Guid keeps its text because its quotes belong to the new Guid(...) argument. Date
			// text holds no quotes, so Replace leaves it unchanged.
			if (scalar.ScalarType != ScalarType.Guid)
				dataString = dataString.Replace("\"", ""); 

			// First pass, in list order: a Regex or RelativeDateTime entry replaces whatever
			// earlier entries produced, while ContainsCharacters entries stack as prefixes, so
			// sets xy then z applied to string give zxystring.
			foreach (Validation validation in scalar.Validations)
			{
				// Types with no case here, such as Range or Domain, leave the text unchanged;
				// Range and StringLength get their own passes below.
				switch (validation.ValidationType)
				{
					case ValidationType.NotNull:
						break;
					// Putting the whole character set in front means every character of the set
					// appears in the text: set #$ on string gives #$string. The as cast yields
					// null when the object is not a ContainsCharatersValidation, and reading
					// CharacterSet then throws NullReferenceException, so ValidationType must
					// match the object's class here and at every other cast in this file.
					case ValidationType.ContainsCharacters:
						dataString = 
						dataString.Insert(0, (validation as ContainsCharatersValidation).CharacterSet);
						break;
					case ValidationType.Regex:
						// The regex sample string replaces the current text, as a pattern may be
						// anchored at both ends.
						dataString = (validation as RegExValidation).ValidString;
						break;
					case ValidationType.RelativeDateTime:
						// Only the lower side of the relative range shapes the valid value;
						// UpperBound and UpperUnit are not read in this pass.
						RelativeRangeValidation valid = validation as RelativeRangeValidation;                        
						// The clock is read once, so every unit below is offset from the same
						// instant.
						DateTime now = DateTime.Now;                        
						// Stays at now unless a case below sets it. When LowerBoundaryType is
						// neither Inclusive nor Exclusive, both branches are skipped and
						// dataString keeps the text from earlier steps.
						DateTime lowerBoundary = now;

						// Either boundary type goes back LowerBound less one unit, one unit inside
						// the bound, which moves on with the clock before the generated test runs.
						// With LowerBound 2 and unit Year in year Y, the year becomes Y - 1. The
						// Add methods carry into the next unit, so month 0 or a negative day rolls
						// back into the year or month before.
						if (valid.LowerBoundaryType == RangeBoundaryType.Inclusive)
						{
							switch (valid.LowerUnit)
							{
								case DateTimeUnit.Year:
									// The rebuilt DateTime copies now down to the millisecond, so
									// sub-millisecond ticks are dropped and its Kind is
									// Unspecified. With LowerBound 1 the offset is 0 and the value
									// is now itself; with LowerBound 0 the offset is +1, one year
									// after now. AddYears throws ArgumentOutOfRangeException if
									// the result leaves the DateTime range.
									lowerBoundary = new DateTime(
									now.Year,
									now.Month,
									now.Day,
									now.Hour,
									now.Minute,
									now.Second,
									now.Millisecond).AddYears(1 - valid.LowerBound);
									break;
								case DateTimeUnit.Month:
									// Month trace: LowerBound 3 in month 5 gives AddMonths(-2),
									// month 3. If the day does not exist in the target month,
									// AddMonths uses that month's last day.
									lowerBoundary = new DateTime(
									now.Year,
									now.Month,
									now.Day,
									now.Hour,
									now.Minute,
									now.Second,
									now.Millisecond).AddMonths(1 - valid.LowerBound);
									break;
								case DateTimeUnit.Day:
									// Day trace: LowerBound 3 on day 10 gives AddDays(-2), day 8,
									// at the same time of day.
									lowerBoundary = new DateTime(
									now.Year,
									now.Month,
									now.Day,
									now.Hour,
									now.Minute,
									now.Second,
									now.Millisecond).AddDays(1 - valid.LowerBound);
									break;
								case DateTimeUnit.Hour:
									// Hour trace: LowerBound 5 at 14:30 gives AddHours(-4), 10:30.
									lowerBoundary = new DateTime(
									now.Year,
									now.Month,
									now.Day,
									now.Hour,
									now.Minute,
									now.Second,
									now.Millisecond).AddHours(1 - valid.LowerBound);
									break;
								case DateTimeUnit.Minute:
									lowerBoundary = new DateTime(
									now.Year,
									now.Month,
									now.Day,
									now.Hour,
									now.Minute,
									now.Second,
									now.Millisecond).AddMinutes(1 - valid.LowerBound);
									break;
								case DateTimeUnit.Second:
									// Second trace: LowerBound 10 at 12:00:30 gives
									// AddSeconds(-9), 12:00:21.
									lowerBoundary = new DateTime(
									now.Year,
									now.Month,
									now.Day,
									now.Hour,
									now.Minute,
									now.Second,
									now.Millisecond).AddSeconds(1 - valid.LowerBound);
									break;
								// A unit with no case here keeps the unrounded now, ticks
								// included.
								default:
									lowerBoundary = now;
									break;
							}

							// DateTime.ToString uses the current culture's general pattern, so the
							// text follows the machine that builds the data, while
							// Convert.ToDateTime in the generated code parses it with the culture
							// current where that code runs. This replaces any earlier text, a
							// Regex sample for instance.
							dataString = lowerBoundary.ToString();

						}
						else if (valid.LowerBoundaryType == RangeBoundaryType.Exclusive)
						{
							// The Exclusive branch applies the same per-unit offsets, 1 -
							// LowerBound, as the Inclusive one, so both give the same date for the
							// same bound and unit.
							switch (valid.LowerUnit)
							{
								case DateTimeUnit.Year:
									lowerBoundary = new DateTime(
									now.Year,
									now.Month,
									now.Day,
									now.Hour,
									now.Minute,
									now.Second,
									now.Millisecond).AddYears(1 - valid.LowerBound);
									break;
								case DateTimeUnit.Month:
									lowerBoundary = new DateTime(
									now.Year,
									now.Month,
									now.Day,
									now.Hour,
									now.Minute,
									now.Second,
									now.Millisecond).AddMonths(1 - valid.LowerBound);
									break;
								case DateTimeUnit.Day:
									lowerBoundary = new DateTime(
									now.Year,
									now.Month,
									now.Day,
									now.Hour,
									now.Minute,
									now.Second,
									now.Millisecond).AddDays(1 - valid.LowerBound);
									break;
								case DateTimeUnit.Hour:
									lowerBoundary = new DateTime(
									now.Year,
									now.Month,
									now.Day,
									now.Hour,
									now.Minute,
									now.Second,
									now.Millisecond).AddHours(1 - valid.LowerBound);
									break;
								case DateTimeUnit.Minute:
									lowerBoundary = new DateTime(
									now.Year,
									now.Month,
									now.Day,
									now.Hour,
									now.Minute,
									now.Second,
									now.Millisecond).AddMinutes(1 - valid.LowerBound);
									break;
								case DateTimeUnit.Second:
									lowerBoundary = new DateTime(
									now.Year,
									now.Month,
									now.Day,
									now.Hour,
									now.Minute,
									now.Second,
									now.Millisecond).AddSeconds(1 - valid.LowerBound);
									break;
								default:
									lowerBoundary = now;
									break;
							}

							dataString = lowerBoundary.ToString();

						}

						// The date text stays bare here; only Date and DateTime scalars get the
						// Convert.ToDateTime wrapper at the end, and other scalar types return it
						// unwrapped.
						break;
					case ValidationType.StringLength:
						break;
				}
			}



			// Second pass, each Range validation in turn. For dates and numbers it replaces the
			// text, so it overrides a Regex or RelativeDateTime value from the first pass; for
			// strings it adds a prefix. Only the lower bound is read, and several Range entries
			// apply in list order.
			foreach (Validation validation in scalar.Validations)
			{
				if (validation.ValidationType == ValidationType.Range)
				{
					RangeValidation valid = validation as RangeValidation;

					// Dispatch uses the validation's own ScalarType, not the scalar's; types
					// without a case, such as Decimal or Single, leave the text unchanged.
					switch (valid.ScalarType)
					{
						case ScalarType.Date:
						case ScalarType.DateTime:                        
							// Convert.ToDateTime parses LowerBound with the current culture; a
							// null bound gives DateTime.MinValue and unparsable text throws
							// FormatException.
							DateTime lowerDate = Convert.ToDateTime(valid.LowerBound);
                            
							if (valid.LowerBoundaryType == RangeBoundaryType.Inclusive)
							{                            
								// An inclusive lower bound is itself valid, so the bound is used
								// as is, only reformatted by ToString.
								dataString = lowerDate.ToString();
							}
							else if (valid.LowerBoundaryType == RangeBoundaryType.Exclusive)
							{
								// Exclusive: one day after the bound, so midnight on day 10
								// becomes midnight on day 11.
								dataString = lowerDate.AddDays(1).ToString();
							}
							break;
						case ScalarType.String:
						case ScalarType.AnsiString:                       
						case ScalarType.AnsiStringFixedLength:						
						case ScalarType.StringFixedLength:
							if (valid.LowerBoundaryType == RangeBoundaryType.Inclusive)
							{
								// Putting the bound in front makes it a prefix of the text, and a
								// string that starts with the bound never sorts before it in
								// ordinal order: bound b and text string give bstring.
								dataString = dataString.Insert(0, valid.LowerBound);
							}
							else if (valid.LowerBoundaryType == RangeBoundaryType.Exclusive)
							{
								// Adding a to the bound gives a strictly longer prefix, so the
								// text sorts after the bound itself: bound b gives bastring. Both
								// prefixes stay subject to the length pass, which can cut them.
								dataString = dataString.Insert(0, valid.LowerBound + "a");
							}
							break;
						case ScalarType.Int16:
						case ScalarType.Int32:
						case ScalarType.Int64:
						case ScalarType.UInt16:
						case ScalarType.UInt32:
						case ScalarType.UInt64:
							if (valid.LowerBoundaryType == RangeBoundaryType.Inclusive)
							{
								// Int64.Parse then ToString normalises the bound, so +07 becomes
								// 7. Text that is not an integer throws FormatException, and an
								// unsigned bound above Int64.MaxValue throws OverflowException.
								dataString = Int64.Parse(valid.LowerBound).ToString();
							}
							else if (valid.LowerBoundaryType == RangeBoundaryType.Exclusive)
							{
								// Exclusive: the next integer, so bound 10 gives 11.
								dataString = (Int64.Parse(valid.LowerBound) + 1).ToString();
							}
							break;
						case ScalarType.Double:                            
							if (valid.LowerBoundaryType == RangeBoundaryType.Inclusive)
							{
								// Parse and ToString both use the current culture, so bound 10.0
								// becomes 10, and under a culture with a comma separator the text
								// holds a comma.
								dataString = Double.Parse(valid.LowerBound).ToString();
							}
							else if (valid.LowerBoundaryType == RangeBoundaryType.Exclusive)
							{
								// Exclusive adds a whole 1 rather than the smallest step: bound
								// 2.5 gives 3.5.
								dataString = (Double.Parse(valid.LowerBound) + 1).ToString();
							}
							break;                        
					}
				}
			}

			// The length pass runs last so the final text meets the minimum and maximum length no
			// matter what earlier passes inserted.
			foreach (Validation validation in scalar.Validations)
			{
				if (validation.ValidationType == ValidationType.StringLength)
				{
					StringLengthValidation valid = validation as StringLengthValidation;
					// boundary starts at 0 for each StringLength entry, and the lower and upper
					// sides each set it before use.
					int boundary = 0;

					// A minimum of 0 or below, or an Ignore type, leaves the text as it is.
					if (valid.LowerBoundaryType != RangeBoundaryType.Ignore && valid.LowerBound > 0)
					{
						if (valid.LowerBoundaryType == RangeBoundaryType.Inclusive)
						{
							// Inclusive minimum 5 needs 5 characters; the exclusive case below
							// needs 6.
							boundary = valid.LowerBound;                                                        
						}
						else if (valid.LowerBoundaryType == RangeBoundaryType.Exclusive)
						{
							boundary = valid.LowerBound + 1;   
						}

						// When the text is shorter than the boundary, 'a' characters are appended
						// up to the boundary: "ab" with boundary 5 gives "abaaa".
						if (boundary > dataString.Length)
						{
							// Collects boundary minus the current length in a characters;
							// inserting at the front or the end gives the same run since every
							// character is a.
							string appendString = string.Empty;
							for (int i = dataString.Length; i < boundary; i++)
							{
								appendString = appendString.Insert(0, "a");
							}

							dataString = dataString + appendString;
						}
						else
						{
							// Text at least boundary characters long is cut to exactly boundary
							// characters, so a minimum also acts as a target length: bstring with
							// boundary 3 becomes bst, and text of equal length stays unchanged.
							dataString = dataString.Remove(boundary);
						}

					}

					// A maximum then cuts longer text to UpperBound characters, or one fewer
					// when exclusive.
					if (valid.UpperBoundaryType != RangeBoundaryType.Ignore && valid.UpperBound > 0)
					{
						// Exclusive maximum 5 allows 4 characters, and exclusive maximum 1 empties
						// the text. This runs after the minimum, so ab with inclusive minimum 5
						// and inclusive maximum 3 becomes abaaa and then aba.
						boundary = valid.UpperBoundaryType == RangeBoundaryType.Inclusive ? valid.UpperBound : valid.UpperBound - 1;
						if (dataString.Length > boundary)
						{
							dataString = dataString.Remove(boundary);
						}
					}

				}
			}         

			// Final wrapping: Date and DateTime text becomes a Convert.ToDateTime call, the four
			// string types get their quotes back, and every other type returns the text bare, such
			// as 5.0m or the Guid constructor.
			switch (scalar.ScalarType)
			{
				case ScalarType.DateTime:
				case ScalarType.Date:
					// For a Date scalar with no validations, today's text from GetData becomes a
					// Convert.ToDateTime call on that text in quotes, evaluated when the generated
					// test runs.
					return string.Format(@"Convert.ToDateTime(""{0}"")", dataString);
				case ScalarType.String:
				case ScalarType.AnsiString:
				case ScalarType.AnsiStringFixedLength:
				case ScalarType.StringFixedLength:
					return string.Format(@"""{0}""", dataString);
			}

			// For a type GetData does not list and no validation that adds text, this is the empty
			// string.
			return dataString;



       }


       /// <summary>
       /// Builds a one-element list holding a quoted string for a character set. All: a plus each
       /// character, each pair inserted at the front, so xy gives ayax. Any: one a per character,
       /// then the first character appended, so xy gives aax. An empty set or any other
       /// ContainsCharaters value gives the empty literal, two quotes. A null CharacterSet throws
       /// in the foreach.
       /// </summary>
       private static List<string> GetValidContainsCharacters(ContainsCharatersValidation validation)
       {
           List<string> validString = new List<string>();
           string data = string.Empty;           

			switch (validation.ContainsCharaters)
			{
				case ContainsCharacters.All:
					foreach (char c in validation.CharacterSet)
					{
						data = data.Insert(0, "a" + c);
					}
					break;
				case ContainsCharacters.Any:
					foreach (char c in validation.CharacterSet)
					{
						data = data.Insert(0, "a");
					}

					if (validation.CharacterSet.Length > 0)
					{
						data = data + validation.CharacterSet[0];
					}
					break;
			}           
           validString.Add(string.Format(@"""{0}""", data));           
           return validString;
       }       

       /// <summary>
       /// Turns a literal into text for the other side of a property comparison, chosen by scalar
       /// type and operator. For numbers, Time, Object and Binary, NotEqual and GreaterThan wrap it
       /// as (x + 1) and LessThan as (x - 1), so 5 becomes (5 + 1). Equal, GreaterThanEqual and
       /// LessThanEqual return the literal unchanged except for Boolean and Guid. Strings append a
       /// or keep their last character, and dates shift by a day. A ScalarType with no case returns
       /// the quote-stripped input.
       /// </summary>
       public static string GetValidPropertyComparison(string data, Scalar scalar, PropertyComparisonValidation validation)
       {
           ComparisonOperator comparisonItem = validation.ComparisonOperator;
           string compData = data;

			// Quotes are stripped for every type but Guid, whose quotes belong to the constructor
			// argument; string types are requoted after editing.
			if (scalar.ScalarType != ScalarType.Guid)
				compData = data.Replace("\"", ""); 

			switch (scalar.ScalarType)
			{
				case ScalarType.AnsiString:
				case ScalarType.AnsiStringFixedLength:
					switch (comparisonItem)
					{
						case ComparisonOperator.Equal:
							break;
						case ComparisonOperator.NotEqual:
						case ComparisonOperator.GreaterThan:
							// Appending a gives a strictly longer string with the old one as
							// prefix: string gives stringa, which differs from it and sorts after
							// it in ordinal order.
							compData = compData + "a";
							break;
						case ComparisonOperator.GreaterThanEqual:
							break;
						case ComparisonOperator.LessThan:
							// LessThan keeps only the last character, so string gives g. An empty
							// input makes Substring(-1) throw ArgumentOutOfRangeException.
							compData = compData.Substring(compData.Length - 1);
							break;
						case ComparisonOperator.LessThanEqual:
							break;
					}


					// The edited text goes back between quotes as a C# string literal.
					compData = string.Format(@"""{0}""", compData);
					break;
				case ScalarType.Binary:
					switch (comparisonItem)
					{
						case ComparisonOperator.Equal:
							break;
						case ComparisonOperator.NotEqual:
						case ComparisonOperator.GreaterThan:
							// Moves one unit up or down, as a C# expression over the literal.
							compData = "(" + compData + " + 1)";
							break;
						case ComparisonOperator.GreaterThanEqual:
							break;
						case ComparisonOperator.LessThan:
							compData = "(" + compData + " - 1)";
							break;
						case ComparisonOperator.LessThanEqual:
							break;
					}
					break;
				case ScalarType.Boolean:
					switch (comparisonItem)
					{
						case ComparisonOperator.Equal:
							// Boolean ignores the input: Equal and every ordering operator give
							// false, NotEqual gives true.
							compData = "false";
							break;
						case ComparisonOperator.NotEqual:
							compData = "true";
							break;
						case ComparisonOperator.GreaterThan:
						case ComparisonOperator.GreaterThanEqual:
							compData = "false";
							break;
						case ComparisonOperator.LessThan:
						case ComparisonOperator.LessThanEqual:
							compData = "false";
							break;
					}
					break;
				case ScalarType.Byte:
					// Byte shares the SByte branch, so it gets the same (x + 1) and (x - 1)
					// expressions.
					goto case ScalarType.SByte;
				case ScalarType.Currency:
					switch (comparisonItem)
					{
						case ComparisonOperator.Equal:
							break;
						case ComparisonOperator.NotEqual:
						case ComparisonOperator.GreaterThan:
							// With the default 5.00m, GreaterThan gives (5.00m + 1).
							compData = "(" + compData + " + 1)";
							break;
						case ComparisonOperator.GreaterThanEqual:
							break;
						case ComparisonOperator.LessThan:
							compData = "(" + compData + " - 1)";
							break;
						case ComparisonOperator.LessThanEqual:
							break;
					}
					break;
				// Date and DateTime move one day up or down, as a C# expression over the literal.
				case ScalarType.Date:
				case ScalarType.DateTime:
					switch (comparisonItem)
					{
						case ComparisonOperator.NotEqual:
						case ComparisonOperator.GreaterThan:
							// Parentheses make AddDays apply to the whole expression; the shift is
							// one day either way, and Equal or the inclusive operators leave the
							// input unchanged.
							compData = "(" + compData + ").AddDays(1.0)";
							break;
						case ComparisonOperator.LessThan:
							compData = "(" + compData + ").AddDays(-1.0)";
							break;
					}
					break;
				case ScalarType.Decimal:                    
					switch (comparisonItem)
					{
						case ComparisonOperator.Equal:
							break;
						case ComparisonOperator.NotEqual:
						case ComparisonOperator.GreaterThan:
							compData = "(" + compData + " + 1)";
							break;
						case ComparisonOperator.GreaterThanEqual:
							break;
						case ComparisonOperator.LessThan:
							compData = "(" + compData + " - 1)";
							break;
						case ComparisonOperator.LessThanEqual:
							break;
					}
					break;
				case ScalarType.Double:
					switch (comparisonItem)
					{
						case ComparisonOperator.Equal:
							break;
						case ComparisonOperator.NotEqual:
						case ComparisonOperator.GreaterThan:
							compData = "(" + compData + " + 1)";
							break;
						case ComparisonOperator.GreaterThanEqual:
							break;
						case ComparisonOperator.LessThan:
							compData = "(" + compData + " - 1)";
							break;
						case ComparisonOperator.LessThanEqual:
							break;
					}
					break;
				case ScalarType.Guid:
					switch (comparisonItem)
					{
						case ComparisonOperator.Equal:
							// Guid returns fixed constructor literals for Equal, NotEqual,
							// GreaterThan and LessThan, and the Equal one has the same text as
							// GetData's Guid literal. GreaterThanEqual and LessThanEqual return
							// the input with its quotes kept.
							compData = "new Guid(\"d9f1e1eb-02e7-4d20-abc4-92116a78693e\")";
							break;
						case ComparisonOperator.NotEqual:
							compData = "new Guid(\"d9f1e1bb-02e7-4d20-abc4-92116a78693e\")";
							break;
						case ComparisonOperator.GreaterThan:
							compData = "new Guid(\"e9f1e1eb-02e7-4d20-abc4-92116a78693e\")";
							break;
						case ComparisonOperator.GreaterThanEqual:
							break;
						case ComparisonOperator.LessThan:
							compData = "new Guid(\"a9f1e1eb-02e7-4d20-abc4-92116a78693e\")";
							break;
						case ComparisonOperator.LessThanEqual:
							break;
					}
					break;
				case ScalarType.Int16:
				case ScalarType.Int32:
				case ScalarType.Int64:
					switch (comparisonItem)
					{
						case ComparisonOperator.Equal:
							break;
						case ComparisonOperator.NotEqual:
						case ComparisonOperator.GreaterThan:
							// The literal is moved in the generated code, so any value of the type
							// serves.
							compData = "(" + compData + " + 1)";
							break;
						case ComparisonOperator.GreaterThanEqual:
							break;
						case ComparisonOperator.LessThan:
							compData = "(" + compData + " - 1)";
							break;
						case ComparisonOperator.LessThanEqual:
							break;
					}
					break;
				case ScalarType.Object:
					switch (comparisonItem)
					{
						case ComparisonOperator.Equal:
							break;
						case ComparisonOperator.NotEqual:
						case ComparisonOperator.GreaterThan:
							// Object, SByte, Single, Time and the unsigned types use the same
							// expression over the literal.
							compData = "(" + compData + " + 1)";
							break;
						case ComparisonOperator.GreaterThanEqual:
							break;
						case ComparisonOperator.LessThan:
							compData = "(" + compData + " - 1)";
							break;
						case ComparisonOperator.LessThanEqual:
							break;
					}
					break;
				case ScalarType.SByte:
					switch (comparisonItem)
					{
						case ComparisonOperator.Equal:
							break;
						case ComparisonOperator.NotEqual:
						case ComparisonOperator.GreaterThan:
							compData = "(" + compData + " + 1)";
							break;
						case ComparisonOperator.GreaterThanEqual:
							break;
						case ComparisonOperator.LessThan:
							compData = "(" + compData + " - 1)";
							break;
						case ComparisonOperator.LessThanEqual:
							break;
					}
					break;
				case ScalarType.Single:
					switch (comparisonItem)
					{
						case ComparisonOperator.Equal:
							break;
						case ComparisonOperator.NotEqual:
						case ComparisonOperator.GreaterThan:
							compData = "(" + compData + " + 1)";
							break;
						case ComparisonOperator.GreaterThanEqual:
							break;
						case ComparisonOperator.LessThan:
							compData = "(" + compData + " - 1)";
							break;
						case ComparisonOperator.LessThanEqual:
							break;
					}
					break;
				case ScalarType.String:
				case ScalarType.StringFixedLength:
					switch (comparisonItem)
					{
						case ComparisonOperator.Equal:
							break;
						case ComparisonOperator.NotEqual:
						case ComparisonOperator.GreaterThan:
							compData = compData + "a";
							break;
						case ComparisonOperator.GreaterThanEqual:
							break;
						case ComparisonOperator.LessThan:
							// Same as the Ansi branch: string becomes g, and an empty input
							// throws.
							compData = compData.Substring(compData.Length - 1);
							break;
						case ComparisonOperator.LessThanEqual:
							break;
					}


					compData = string.Format(@"""{0}""", compData);
					break;
				case ScalarType.Time:
					switch (comparisonItem)
					{
						case ComparisonOperator.Equal:
							break;
						case ComparisonOperator.NotEqual:
						case ComparisonOperator.GreaterThan:
							// With GetData's Time text this gives (TimeSpan.TicksPerDay + 1).
							compData = "(" + compData + " + 1)";
							break;
						case ComparisonOperator.GreaterThanEqual:
							break;
						case ComparisonOperator.LessThan:
							compData = "(" + compData + " - 1)";
							break;
						case ComparisonOperator.LessThanEqual:
							break;
					}
					break;
				case ScalarType.UInt16:
				case ScalarType.UInt32:
				case ScalarType.UInt64:
					switch (comparisonItem)
					{
						case ComparisonOperator.Equal:
							break;
						case ComparisonOperator.NotEqual:
						case ComparisonOperator.GreaterThan:
							// With 5, LessThan gives (5 - 1); the expression is left for the
							// generated code to evaluate.
							compData = "(" + compData + " + 1)";
							break;
						case ComparisonOperator.GreaterThanEqual:
							break;
						case ComparisonOperator.LessThan:
							compData = "(" + compData + " - 1)";
							break;
						case ComparisonOperator.LessThanEqual:
							break;
					}
					break;
				case ScalarType.VarNumeric:
					switch (comparisonItem)
					{
						case ComparisonOperator.Equal:
							break;
						case ComparisonOperator.NotEqual:
						case ComparisonOperator.GreaterThan:
							compData = "(" + compData + " + 1)";
							break;
						case ComparisonOperator.GreaterThanEqual:
							break;
						case ComparisonOperator.LessThan:
							compData = "(" + compData + " - 1)";
							break;
						case ComparisonOperator.LessThanEqual:
							break;
					}
					break;
			}

			return compData;
       }

       #endregion

       #region Invalid Data
       /// <summary>
       /// Returns literals meant to fail one validation, chosen by its type. NotNull gives null,
       /// ContainsCharacters the empty string, Regex its stored InvalidString, and the other listed
       /// types delegate to helpers. Domain, HasDefault and any type with no case return an empty
       /// list. The scalar is read only for PropertyComparison.
       /// </summary>
       public static List<string> GetInvalidData(Scalar scalar, Validation validation)
       {
           List<string> invalidStrings = new List<string>();           
            
		switch(validation.ValidationType)
		{
			case ValidationType.NotNull:
				// The text null for the generated code, not a null entry.
				invalidStrings.Add("null");
				break;
			case ValidationType.Domain:
			case ValidationType.HasDefault:
				break;
            case ValidationType.ContainsCharacters:
                // Two quote characters, the empty C# string, which contains none of the set's
                // characters.
                invalidStrings.Add(@"""""");
                break;
            case ValidationType.PropertyComparison:
                // The helper's list replaces the empty one created above; the same holds for the
                // other helper calls.
                invalidStrings = GetInvalidPropertyComparison(scalar, (validation as PropertyComparisonValidation).ComparisonOperator);
                break;
            case ValidationType.StringLength:
                // StringLength samples come from the bounds alone, whatever the scalar's type.
                invalidStrings = GetInvalidStringLength(validation as StringLengthValidation);
                break;            
            case ValidationType.Range:
                invalidStrings = GetInvalidRange(validation as RangeValidation);
                break;
            case ValidationType.RelativeDateTime:
                // RelativeDateTime samples are taken from the clock when this runs and written
                // into the generated code as fixed text.
                invalidStrings = GetInvalidRelativeDateTime(validation as RelativeRangeValidation);
                break;
            case ValidationType.Regex:
                // InvalidString is added exactly as stored, neither quoted nor checked.
                invalidStrings.Add((validation as RegExValidation).InvalidString);
                break;

           }

           return invalidStrings;
       }

       /// <summary>
       /// Returns up to two quoted runs of a, one too short and one too long. Inclusive minimum 3
       /// gives aa and exclusive 3 gives aaa; inclusive maximum 5 gives six a characters and
       /// exclusive 5 gives five. Any boundary type other than Inclusive, Ignore included, is
       /// treated like Exclusive here.
       /// </summary>
       private static List<string> GetInvalidStringLength(StringLengthValidation validation)
       {
           List<string> invalidString = new List<string>();
           int boundary = 0;

           // A minimum of 0 or below adds no short sample.
           if (validation.LowerBound > 0)
           {
               if (validation.LowerBoundaryType == RangeBoundaryType.Inclusive)
               {
                   // Inclusive minimum 1 gives boundary 0 and so the empty literal.
                   boundary = validation.LowerBound - 1;
               }
               else 
               {
                   boundary = validation.LowerBound;
               }

               string smallerString = string.Empty;
               for (int i = 0; i < boundary; i++)
               {
                   smallerString = smallerString.Insert(0,"a");
               }

               invalidString.Add(string.Format(@"""{0}""", smallerString));
           }

           // boundary is reused from the lower side and set again here; a maximum of 0 or below
           // adds no long sample.
           if (validation.UpperBound > 0)
           {               
               if (validation.UpperBoundaryType == RangeBoundaryType.Inclusive)
               {
                   boundary = validation.UpperBound + 1;
               }
               else
               {
                   boundary = validation.UpperBound;
               }

               string biggerString = string.Empty;
               for (int i = 0; i < boundary; i++)
               {
                   biggerString = biggerString.Insert(0, "a");
               }

               invalidString.Add(string.Format(@"""{0}""", biggerString));
           }

           return invalidString;
       }

       /// <summary>
       /// Produces dates just outside a range relative to the current moment. Inclusive lower bounds
       /// step one unit past the bound, and exclusive lower bounds sit exactly on it. The upper
       /// bound moves later with the clock before the generated test runs, so both of its types
       /// step one unit past it. An Ignore boundary adds nothing for that side.
       /// </summary>
       private static List<string> GetInvalidRelativeDateTime(RelativeRangeValidation validation)
       {
           // The list holds the lower sample, if any, before the upper sample, if any, so it has
           // zero, one or two entries.
           List<string> invalidData = new List<string>();

           //lower bound
           DateTime now = DateTime.Now;
           
           // If the unit has no case below, the sample is now itself and is still added.
           DateTime lowerBoundary = now;                      

           // As in the valid case, the Add methods carry into the next unit, so a month or day
           // shifted past its range rolls over instead of throwing.
           if (validation.LowerBoundaryType == RangeBoundaryType.Inclusive)
           {
               // Inclusive lower 2 days on day 10 gives AddDays(-3), day 7; the exclusive branch
               // below gives day 8.
               switch (validation.LowerUnit)
               {
                   case DateTimeUnit.Year:
                       // The same millisecond rebuild as in GetValidObjectData, so sub-millisecond
                       // ticks are dropped.
                       lowerBoundary = new DateTime(
                                   now.Year,
                                   now.Month,
                                   now.Day,
                                   now.Hour,
                                   now.Minute,
                                   now.Second,
                                   now.Millisecond).AddYears(-validation.LowerBound - 1);
                       break;
                   case DateTimeUnit.Month:
                       lowerBoundary = new DateTime(
                                   now.Year,
                                   now.Month,
                                   now.Day,
                                   now.Hour,
                                   now.Minute,
                                   now.Second,
                                   now.Millisecond).AddMonths(-validation.LowerBound - 1);
                       break;
                   case DateTimeUnit.Day:
                       lowerBoundary = new DateTime(
                                   now.Year,
                                   now.Month,
                                   now.Day,
                                   now.Hour,
                                   now.Minute,
                                   now.Second,
                                   now.Millisecond).AddDays(-validation.LowerBound - 1);
                       break;
                   case DateTimeUnit.Hour:
                       lowerBoundary = new DateTime(
                                   now.Year,
                                   now.Month,
                                   now.Day,
                                   now.Hour,
                                   now.Minute,
                                   now.Second,
                                   now.Millisecond).AddHours(-validation.LowerBound - 1);
                       break;
                   case DateTimeUnit.Minute:
                       lowerBoundary = new DateTime(
                                   now.Year,
                                   now.Month,
                                   now.Day,
                                   now.Hour,
                                   now.Minute,
                                   now.Second,
                                   now.Millisecond).AddMinutes(-validation.LowerBound - 1);
                       break;
                   case DateTimeUnit.Second:
                       lowerBoundary = new DateTime(
                                   now.Year,
                                   now.Month,
                                   now.Day,
                                   now.Hour,
                                   now.Minute,
                                   now.Second,
                                   now.Millisecond).AddSeconds(-validation.LowerBound - 1);
                       break;
                   default:
                       lowerBoundary = now;
                       break;
               }

               // string.Format formats the DateTime with the current culture and wraps it in
               // Convert.ToDateTime, so the generated test parses it under its own current
               // culture.
               invalidData.Add(string.Format(@"Convert.ToDateTime(""{0}"")", lowerBoundary));

           }
           else if (validation.LowerBoundaryType == RangeBoundaryType.Exclusive)
           {
               // Exclusive lower 2 hours at 14:00 gives AddHours(-2), 12:00, exactly on the bound.
               switch (validation.LowerUnit)
               {
                   case DateTimeUnit.Year:
                       lowerBoundary = new DateTime(
                                   now.Year,
                                   now.Month,
                                   now.Day,
                                   now.Hour,
                                   now.Minute,
                                   now.Second,
                                   now.Millisecond).AddYears(-validation.LowerBound);
                       break;
                   case DateTimeUnit.Month:
                       lowerBoundary = new DateTime(
                                   now.Year,
                                   now.Month,
                                   now.Day,
                                   now.Hour,
                                   now.Minute,
                                   now.Second,
                                   now.Millisecond).AddMonths(-validation.LowerBound);
                       break;
                   case DateTimeUnit.Day:
                       lowerBoundary = new DateTime(
                                   now.Year,
                                   now.Month,
                                   now.Day,
                                   now.Hour,
                                   now.Minute,
                                   now.Second,
                                   now.Millisecond).AddDays(-validation.LowerBound);
                       break;
                   case DateTimeUnit.Hour:
                       lowerBoundary = new DateTime(
                                   now.Year,
                                   now.Month,
                                   now.Day,
                                   now.Hour,
                                   now.Minute,
                                   now.Second,
                                   now.Millisecond).AddHours(-validation.LowerBound);
                       break;
                   case DateTimeUnit.Minute:
                       lowerBoundary = new DateTime(
                                   now.Year,
                                   now.Month,
                                   now.Day,
                                   now.Hour,
                                   now.Minute,
                                   now.Second,
                                   now.Millisecond).AddMinutes(-validation.LowerBound);
                       break;
                   case DateTimeUnit.Second:
                       lowerBoundary = new DateTime(
                                   now.Year,
                                   now.Month,
                                   now.Day,
                                   now.Hour,
                                   now.Minute,
                                   now.Second,
                                   now.Millisecond).AddSeconds(-validation.LowerBound);
                       break;
                   default:
                       lowerBoundary = now;
                       break;
               }

               invalidData.Add(string.Format(@"Convert.ToDateTime(""{0}"")", lowerBoundary));

           }

           //upper bound

           DateTime upperBoundary = now;

           // The upper side mirrors the lower side by adding units instead of subtracting them.
           // For example, 2 days gives day + 3.
           if (validation.UpperBoundaryType == RangeBoundaryType.Inclusive)
           {
               // Inclusive upper 3 months in month 2 gives AddMonths(4), month 6.
               switch (validation.UpperUnit)
               {
                   case DateTimeUnit.Year:
                       upperBoundary = new DateTime(
                                   now.Year,
                                   now.Month,
                                   now.Day,
                                   now.Hour,
                                   now.Minute,
                                   now.Second,
                                   now.Millisecond).AddYears(validation.UpperBound + 1);
                       break;
                   case DateTimeUnit.Month:
                       upperBoundary = new DateTime(
                                   now.Year,
                                   now.Month,
                                   now.Day,
                                   now.Hour,
                                   now.Minute,
                                   now.Second,
                                   now.Millisecond).AddMonths(validation.UpperBound + 1);
                       break;
                   case DateTimeUnit.Day:
                       upperBoundary = new DateTime(
                                   now.Year,
                                   now.Month,
                                   now.Day,
                                   now.Hour,
                                   now.Minute,
                                   now.Second,
                                   now.Millisecond).AddDays(validation.UpperBound + 1);
                       break;
                   case DateTimeUnit.Hour:
                       upperBoundary = new DateTime(
                                   now.Year,
                                   now.Month,
                                   now.Day,
                                   now.Hour,
                                   now.Minute,
                                   now.Second,
                                   now.Millisecond).AddHours(validation.UpperBound + 1);
                       break;
                   case DateTimeUnit.Minute:
                       upperBoundary = new DateTime(
                                   now.Year,
                                   now.Month,
                                   now.Day,
                                   now.Hour,
                                   now.Minute,
                                   now.Second,
                                   now.Millisecond).AddMinutes(validation.UpperBound + 1);
                       break;
                   case DateTimeUnit.Second:
                       upperBoundary = new DateTime(
                                   now.Year,
                                   now.Month,
                                   now.Day,
                                   now.Hour,
                                   now.Minute,
                                   now.Second,
                                   now.Millisecond).AddSeconds(validation.UpperBound + 1);
                       break;
                   // Any other unit leaves upperBoundary at now, and that value is still added to
                   // the list.
                   default:
                       upperBoundary = now;
                       break;
               }

               // Formatted like the lower sample, as a Convert.ToDateTime expression.
               invalidData.Add(string.Format(@"Convert.ToDateTime(""{0}"")", upperBoundary));

           }
           else if (validation.UpperBoundaryType == RangeBoundaryType.Exclusive)
           {
               // Exclusive upper uses the same +1 offset as inclusive: 2 hours at 14:00 gives
               // 17:00.
               switch (validation.UpperUnit)
               {
                   case DateTimeUnit.Year:
                       upperBoundary = new DateTime(
                                   now.Year,
                                   now.Month,
                                   now.Day,
                                   now.Hour,
                                   now.Minute,
                                   now.Second,
                                   now.Millisecond).AddYears(validation.UpperBound + 1);
                       break;
                   case DateTimeUnit.Month:
                       upperBoundary = new DateTime(
                                   now.Year,
                                   now.Month,
                                   now.Day,
                                   now.Hour,
                                   now.Minute,
                                   now.Second,
                                   now.Millisecond).AddMonths(validation.UpperBound + 1);
                       break;
                   case DateTimeUnit.Day:
                       upperBoundary = new DateTime(
                                   now.Year,
                                   now.Month,
                                   now.Day,
                                   now.Hour,
                                   now.Minute,
                                   now.Second,
                                   now.Millisecond).AddDays(validation.UpperBound + 1);
                       break;
                   case DateTimeUnit.Hour:
                       upperBoundary = new DateTime(
                                   now.Year,
                                   now.Month,
                                   now.Day,
                                   now.Hour,
                                   now.Minute,
                                   now.Second,
                                   now.Millisecond).AddHours(validation.UpperBound + 1);
                       break;
                   case DateTimeUnit.Minute:
                       upperBoundary = new DateTime(
                                   now.Year,
                                   now.Month,
                                   now.Day,
                                   now.Hour,
                                   now.Minute,
                                   now.Second,
                                   now.Millisecond).AddMinutes(validation.UpperBound + 1);
                       break;
                   case DateTimeUnit.Second:
                       upperBoundary = new DateTime(
                                   now.Year,
                                   now.Month,
                                   now.Day,
                                   now.Hour,
                                   now.Minute,
                                   now.Second,
                                   now.Millisecond).AddSeconds(validation.UpperBound + 1);
                       break;
                   default:
                       upperBoundary = now;
                       break;
               }

               invalidData.Add(string.Format(@"Convert.ToDateTime(""{0}"")", upperBoundary));

           }

           return invalidData;
       }

       /// <summary>
       /// Returns at most one literal below and one above a fixed range, dispatched on the
       /// validation's ScalarType; types without a case, such as Decimal or the unsigned integers,
       /// give an empty list. Inclusive bounds step one unit outside (a day, 1, or a changed
       /// string), exclusive bounds use the bound itself, and Ignore adds nothing for that side.
       /// </summary>
       private static List<string> GetInvalidRange(RangeValidation validation)
       {
           List<string> invalidstring = new List<string>();

           switch (validation.ScalarType)
           {
               case ScalarType.Date:
               case ScalarType.DateTime:                   
                   if(validation.LowerBoundaryType == RangeBoundaryType.Inclusive)
                   {                       
                       // One day before the bound, reformatted with the current culture. A null
                       // bound parses to DateTime.MinValue, and subtracting a day from it throws
                       // ArgumentOutOfRangeException.
                       invalidstring.Add(string.Format(@"Convert.ToDateTime(""{0}"")", Convert.ToDateTime(validation.LowerBound).Subtract(new TimeSpan(1,0,0,0,0))));
                   }
                   else if(validation.LowerBoundaryType == RangeBoundaryType.Exclusive)
                   {                       
                       // The bound text is inserted as given, without parsing or reformatting.
                       invalidstring.Add(string.Format(@"Convert.ToDateTime(""{0}"")", (validation.LowerBound)));
                   }

                   if(validation.UpperBoundaryType == RangeBoundaryType.Inclusive)
                   {
                       // One day after the inclusive upper bound; a bound of DateTime.MaxValue
                       // makes AddDays throw ArgumentOutOfRangeException.
                       invalidstring.Add(string.Format(@"Convert.ToDateTime(""{0}"")", Convert.ToDateTime(validation.UpperBound).AddDays(1)));
                   }
                   else if (validation.UpperBoundaryType == RangeBoundaryType.Exclusive)
                   {
                       invalidstring.Add(string.Format(@"Convert.ToDateTime(""{0}"")", (validation.UpperBound)));
                   }
                   break;
               case ScalarType.String:
               case ScalarType.AnsiString:
               case ScalarType.AnsiStringFixedLength:
               case ScalarType.StringFixedLength:
                   // A null LowerBound with an Inclusive type throws NullReferenceException when
                   // Length is read.
                   if(validation.LowerBoundaryType == RangeBoundaryType.Inclusive && validation.LowerBound.Length > 0)
                   {
                       // Inclusive string lower bound: the bound without its last character, which
                       // sorts before it, for example "abc" gives "ab". No string sorts before an
                       // empty bound. An Ignore bound adds nothing.
                       invalidstring.Add(@"""" + validation.LowerBound.Substring(0, validation.LowerBound.Length - 1) + @"""");
                   }
                   else if (validation.LowerBoundaryType == RangeBoundaryType.Exclusive)
                   {
                       // An exclusive bound is itself outside the range, so it is used as is.
                       invalidstring.Add(@"""" + validation.LowerBound + @"""");
                   }

                   if(validation.UpperBoundaryType == RangeBoundaryType.Inclusive)
                   {
                       // Appending z gives a longer string with the bound as prefix, which sorts
                       // after it in ordinal order: m gives mz.
                       invalidstring.Add(@"""" + validation.UpperBound + @"z""");
                   }
                   else if (validation.UpperBoundaryType == RangeBoundaryType.Exclusive)
                   {
                       invalidstring.Add(@"""" + validation.UpperBound + @"""");
                   }                  
                   break;
               case ScalarType.Int16:
               case ScalarType.Int32:
               case ScalarType.Int64:
                   if(validation.LowerBoundaryType == RangeBoundaryType.Inclusive)
                   {
                       // Int64.Parse covers every listed type, Int64 included.
                       invalidstring.Add((Int64.Parse(validation.LowerBound) - 1).ToString());
                   }
                   else if (validation.LowerBoundaryType == RangeBoundaryType.Exclusive)
                   {
                       // Exclusive bounds are added as their raw text, not reparsed.
                       invalidstring.Add(validation.LowerBound);
                   }

                   if(validation.UpperBoundaryType == RangeBoundaryType.Inclusive)
                   {
                       // Inclusive upper 10 gives 11; text that is not an integer throws
                       // FormatException.
                       invalidstring.Add((Int64.Parse(validation.UpperBound) + 1).ToString());
                   }
                   else if (validation.UpperBoundaryType == RangeBoundaryType.Exclusive)
                   {
                       invalidstring.Add(validation.UpperBound);
                   }
                   break;
               case ScalarType.Double:
                   if (validation.LowerBoundaryType == RangeBoundaryType.Inclusive)
                   {
                       // Double.Parse and ToString use the current culture: inclusive lower 2.5
                       // gives 1.5.
                       invalidstring.Add((double.Parse(validation.LowerBound) - 1).ToString());
                   }
                   else if (validation.LowerBoundaryType == RangeBoundaryType.Exclusive)
                   {
                       invalidstring.Add(validation.LowerBound);
                   }

                   if (validation.UpperBoundaryType == RangeBoundaryType.Inclusive)
                   {
                       invalidstring.Add((double.Parse(validation.UpperBound) + 1).ToString());
                   }
                   else if (validation.UpperBoundaryType == RangeBoundaryType.Exclusive)
                   {
                       invalidstring.Add(validation.UpperBound);
                   }
                   break;               
           }

           return invalidstring;

       }

       /// <summary>
       /// Returns fixed literals that fail a comparison against the type's GetData default,
       /// independent of any actual value. For integers the default is 5: Equal fails for 6,
       /// NotEqual for 5, GreaterThan for 4 and 5, GreaterThanEqual for 4, LessThan for 6 and 5,
       /// LessThanEqual for 6. An operator outside the six adds the default itself, and a
       /// ScalarType with no case returns an empty list.
       /// </summary>
       public static List<string> GetInvalidPropertyComparison(Scalar scalarToCompare, ComparisonOperator comparisonOperator)
       {
           List<string> invalidString = new List<string>();

           switch (scalarToCompare.ScalarType)
           {
               case ScalarType.AnsiString:
               case ScalarType.AnsiStringFixedLength:
                   switch (comparisonOperator)
                   {
                       case ComparisonOperator.Equal:
                           // Strings work around GetData's string: str and strings differ from it,
                           // str sorts before it and strings after it in ordinal order, so
                           // GreaterThan fails for str and string and LessThan for strings and
                           // string.
                           invalidString.Add(@"""str""");
                           break;
                       case ComparisonOperator.NotEqual:
                           invalidString.Add(@"""string""");
                           break;
                       case ComparisonOperator.GreaterThan:
                           invalidString.Add(@"""str""");
                           invalidString.Add(@"""string""");
                           break;
                       case ComparisonOperator.GreaterThanEqual:
                           invalidString.Add(@"""str""");
                           break;
                       case ComparisonOperator.LessThan:
                           invalidString.Add(@"""strings""");
                           invalidString.Add(@"""string""");
                           break;
                       case ComparisonOperator.LessThanEqual:
                           invalidString.Add(@"""strings""");
                           break;
                       default:
                           invalidString.Add(@"""string""");
                           break;
                   }
                   break;
               case ScalarType.Binary:
                   switch (comparisonOperator)
                   {
                       case ComparisonOperator.Equal:
                           // Binary uses decimal literals around 5.0m in the Decimal pattern,
                           // while GetData's Binary default is an empty byte array.
                           invalidString.Add("6.0m");
                           break;
                       case ComparisonOperator.NotEqual:
                           invalidString.Add("5.0m");
                           break;
                       case ComparisonOperator.GreaterThan:
                           invalidString.Add("4.0m");
                           invalidString.Add("5.0m");
                           break;
                       case ComparisonOperator.GreaterThanEqual:
                           invalidString.Add("4.0m");
                           break;
                       case ComparisonOperator.LessThan:
                           invalidString.Add("6.0m");
                           invalidString.Add("5.0m");
                           break;
                       case ComparisonOperator.LessThanEqual:
                           invalidString.Add("6.0m");
                           break;
                       default:
                           invalidString.Add("5.0m");
                           break;
                   }
                   break;
               case ScalarType.Boolean:
                   switch (comparisonOperator)
                   {
                       case ComparisonOperator.Equal:
                           // Around the default false: Equal fails for true, NotEqual for false,
                           // and every ordering operator gets true.
                           invalidString.Add("true");
                           break;
                       case ComparisonOperator.NotEqual:
                           invalidString.Add("false");
                           break;
                       case ComparisonOperator.GreaterThan:
                       case ComparisonOperator.GreaterThanEqual:
                           invalidString.Add("true");
                           break;
                       case ComparisonOperator.LessThan:
                       case ComparisonOperator.LessThanEqual:
                           invalidString.Add("true");
                           break;
                       default:
                           invalidString.Add("false");
                           break;
                   }
                   break;
               case ScalarType.Byte:
                   switch (comparisonOperator)
                   {
                       case ComparisonOperator.Equal:
                           // Byte works around its default 0 with 1 and 0 instead of 4 to 6.
                           invalidString.Add("1");
                           break;
                       case ComparisonOperator.NotEqual:
                           invalidString.Add("0");
                           break;
                       case ComparisonOperator.GreaterThan:
                       case ComparisonOperator.GreaterThanEqual:
                           invalidString.Add("1");
                           break;
                       case ComparisonOperator.LessThan:
                       case ComparisonOperator.LessThanEqual:
                           invalidString.Add("1");
                           break;
                       default:
                           invalidString.Add("0");
                           break;
                   }
                   break;
               case ScalarType.Currency:
                   switch (comparisonOperator)
                   {
                       case ComparisonOperator.Equal:
                           // Currency uses two-decimal m literals around 5.00m, with the same
                           // pattern as integers.
                           invalidString.Add("6.00m");
                           break;
                       case ComparisonOperator.NotEqual:
                           invalidString.Add("5.00m");
                           break;
                       case ComparisonOperator.GreaterThan:
                           invalidString.Add("4.00m");
                           invalidString.Add("5.00m");
                           break;
                       case ComparisonOperator.GreaterThanEqual:
                           invalidString.Add("4.00m");
                           break;
                       case ComparisonOperator.LessThan:
                           invalidString.Add("6.00m");
                           invalidString.Add("5.00m");
                           break;
                       case ComparisonOperator.LessThanEqual:
                           invalidString.Add("6.00m");
                           break;
                       default:
                           invalidString.Add("5.00m");
                           break;
                   }
                   break;
               case ScalarType.Date:
               case ScalarType.DateTime:                   
                   switch (comparisonOperator)
                   {
                       case ComparisonOperator.Equal:
                           // Date values are C# expressions evaluated when the generated test
                           // runs, around DateTime.Today: Equal gets tomorrow, NotEqual today, the
                           // greater operators yesterday and the lesser ones tomorrow.
                           invalidString.Add("DateTime.Today.AddDays(1.0)");
                           break;
                       case ComparisonOperator.NotEqual:
                           invalidString.Add("DateTime.Today");
                           break;
                       case ComparisonOperator.GreaterThan:
                       case ComparisonOperator.GreaterThanEqual:
                           invalidString.Add("DateTime.Today.Subtract(TimeSpan.FromDays(1.0))");
                           break;
                       case ComparisonOperator.LessThan:
                       case ComparisonOperator.LessThanEqual:
                           invalidString.Add("DateTime.Today.AddDays(1.0)");
                           break;
                       default:
                           invalidString.Add("DateTime.Today");
                           break;
                   }
                   break;
               case ScalarType.Decimal:
                   switch (comparisonOperator)
                   {
                       case ComparisonOperator.Equal:
                           invalidString.Add("6.0m");
                           break;
                       case ComparisonOperator.NotEqual:
                           invalidString.Add("5.0m");
                           break;
                       case ComparisonOperator.GreaterThan:
                           invalidString.Add("4.0m");
                           invalidString.Add("5.0m");
                           break;
                       case ComparisonOperator.GreaterThanEqual:
                           invalidString.Add("4.0m");
                           break;
                       case ComparisonOperator.LessThan:
                           invalidString.Add("6.0m");
                           invalidString.Add("5.0m");
                           break;
                       case ComparisonOperator.LessThanEqual:
                           invalidString.Add("6.0m");
                           break;
                       default:
                           invalidString.Add("5.0m");
                           break;
                   }
                   break;
               case ScalarType.Double:
                   switch (comparisonOperator)
                   {
                       case ComparisonOperator.Equal:
                           // Double uses the integer pattern with .0 literals around 5.0.
                           invalidString.Add("6.0");
                           break;
                       case ComparisonOperator.NotEqual:
                           invalidString.Add("5.0");
                           break;
                       case ComparisonOperator.GreaterThan:
                           invalidString.Add("4.0");
                           invalidString.Add("5.0");
                           break;
                       case ComparisonOperator.GreaterThanEqual:
                           invalidString.Add("4.0");
                           break;
                       case ComparisonOperator.LessThan:
                           invalidString.Add("6.0");
                           invalidString.Add("5.0");
                           break;
                       case ComparisonOperator.LessThanEqual:
                           invalidString.Add("6.0");
                           break;
                       default:
                           invalidString.Add("5.0");
                           break;
                   }
                   break;
               case ScalarType.Guid:
                   switch (comparisonOperator)
                   {
                       case ComparisonOperator.Equal:
                           // The NotEqual and default entries have the same text as GetData's Guid
                           // literal; the other entries are fixed literals that differ from it.
                           invalidString.Add(@"new Guid(""d9f1e1bb-02e7-4d20-abc4-92116a78693e"")");
                           break;
                       case ComparisonOperator.NotEqual:
                           invalidString.Add(@"new Guid(""d9f1e1eb-02e7-4d20-abc4-92116a78693e"")");
                           break;
                       case ComparisonOperator.GreaterThan:
                       case ComparisonOperator.GreaterThanEqual:
                           invalidString.Add(@"new Guid(""d9f1e1bb-02e7-4d20-abc4-92116a78693e"")");
                           break;
                       case ComparisonOperator.LessThan:
                       case ComparisonOperator.LessThanEqual:
                           invalidString.Add(@"new Guid(""e9f1e1eb-02e7-4d20-abc4-92116a78693e"")");
                           break;
                       default:
                           invalidString.Add(@"new Guid(""d9f1e1eb-02e7-4d20-abc4-92116a78693e"")");
                           break;
                   }
                   break;
               case ScalarType.Int16:
               case ScalarType.Int32:
               case ScalarType.Int64:
                   switch (comparisonOperator)
                   {
                       case ComparisonOperator.Equal:
                           invalidString.Add("6");
                           break;
                       case ComparisonOperator.NotEqual:
                           invalidString.Add("5");
                           break;
                       case ComparisonOperator.GreaterThan:
                           invalidString.Add("4");
                           invalidString.Add("5");
                           break;
                       case ComparisonOperator.GreaterThanEqual:
                           invalidString.Add("4");
                           break;
                       case ComparisonOperator.LessThan:
                           invalidString.Add("6");
                           invalidString.Add("5");
                           break;
                       case ComparisonOperator.LessThanEqual:
                           invalidString.Add("6");
                           break;
                       default:
                           invalidString.Add("5");
                           break;
                   }
                   break;
               // Object, SByte, Single, Time and the unsigned types repeat the integer literals 4,
               // 5 and 6.
               case ScalarType.Object:
                   switch (comparisonOperator)
                   {
                       case ComparisonOperator.Equal:
                           invalidString.Add("6");
                           break;
                       case ComparisonOperator.NotEqual:
                           invalidString.Add("5");
                           break;
                       case ComparisonOperator.GreaterThan:
                           invalidString.Add("4");
                           invalidString.Add("5");
                           break;
                       case ComparisonOperator.GreaterThanEqual:
                           invalidString.Add("4");
                           break;
                       case ComparisonOperator.LessThan:
                           invalidString.Add("6");
                           invalidString.Add("5");
                           break;
                       case ComparisonOperator.LessThanEqual:
                           invalidString.Add("6");
                           break;
                       default:
                           invalidString.Add("5");
                           break;
                   }
                   break;
               case ScalarType.SByte:
                   switch (comparisonOperator)
                   {
                       case ComparisonOperator.Equal:
                           invalidString.Add("6");
                           break;
                       case ComparisonOperator.NotEqual:
                           invalidString.Add("5");
                           break;
                       case ComparisonOperator.GreaterThan:
                           invalidString.Add("4");
                           invalidString.Add("5");
                           break;
                       case ComparisonOperator.GreaterThanEqual:
                           invalidString.Add("4");
                           break;
                       case ComparisonOperator.LessThan:
                           invalidString.Add("6");
                           invalidString.Add("5");
                           break;
                       case ComparisonOperator.LessThanEqual:
                           invalidString.Add("6");
                           break;
                       default:
                           invalidString.Add("5");
                           break;
                   }
                   break;
               case ScalarType.Single:
                   switch (comparisonOperator)
                   {
                       case ComparisonOperator.Equal:
                           invalidString.Add("6");
                           break;
                       case ComparisonOperator.NotEqual:
                           invalidString.Add("5");
                           break;
                       case ComparisonOperator.GreaterThan:
                           invalidString.Add("4");
                           invalidString.Add("5");
                           break;
                       case ComparisonOperator.GreaterThanEqual:
                           invalidString.Add("4");
                           break;
                       case ComparisonOperator.LessThan:
                           invalidString.Add("6");
                           invalidString.Add("5");
                           break;
                       case ComparisonOperator.LessThanEqual:
                           invalidString.Add("6");
                           break;
                       default:
                           invalidString.Add("5");
                           break;
                   }
                   break;
               case ScalarType.String:
               case ScalarType.StringFixedLength:
                   switch (comparisonOperator)
                   {
                       case ComparisonOperator.Equal:
                           invalidString.Add(@"""str""");
                           break;
                       case ComparisonOperator.NotEqual:
                           invalidString.Add(@"""string""");
                           break;
                       case ComparisonOperator.GreaterThan:
                           invalidString.Add(@"""str""");
                           invalidString.Add(@"""string""");
                           break;
                       case ComparisonOperator.GreaterThanEqual:
                           invalidString.Add(@"""str""");
                           break;
                       case ComparisonOperator.LessThan:
                           invalidString.Add(@"""strings""");
                           invalidString.Add(@"""string""");
                           break;
                       case ComparisonOperator.LessThanEqual:
                           invalidString.Add(@"""strings""");
                           break;
                       default:
                           invalidString.Add(@"""string""");
                           break;
                   }
                   break;
               case ScalarType.Time:
                   switch (comparisonOperator)
                   {
                       case ComparisonOperator.Equal:
                           invalidString.Add("6");
                           break;
                       case ComparisonOperator.NotEqual:
                           invalidString.Add("5");
                           break;
                       case ComparisonOperator.GreaterThan:
                           invalidString.Add("4");
                           invalidString.Add("5");
                           break;
                       case ComparisonOperator.GreaterThanEqual:
                           invalidString.Add("4");
                           break;
                       case ComparisonOperator.LessThan:
                           invalidString.Add("6");
                           invalidString.Add("5");
                           break;
                       case ComparisonOperator.LessThanEqual:
                           invalidString.Add("6");
                           break;
                       default:
                           invalidString.Add("5");
                           break;
                   }
                   break;
               case ScalarType.UInt16:
               case ScalarType.UInt32:
               case ScalarType.UInt64:
                   switch (comparisonOperator)
                   {
                       case ComparisonOperator.Equal:
                           invalidString.Add("6");
                           break;
                       case ComparisonOperator.NotEqual:
                           invalidString.Add("5");
                           break;
                       case ComparisonOperator.GreaterThan:
                           invalidString.Add("4");
                           invalidString.Add("5");
                           break;
                       case ComparisonOperator.GreaterThanEqual:
                           invalidString.Add("4");
                           break;
                       case ComparisonOperator.LessThan:
                           invalidString.Add("6");
                           invalidString.Add("5");
                           break;
                       case ComparisonOperator.LessThanEqual:
                           invalidString.Add("6");
                           break;
                       default:
                           invalidString.Add("5");
                           break;
                   }
                   break;
               case ScalarType.VarNumeric:
                   switch (comparisonOperator)
                   {
                       case ComparisonOperator.Equal:
                           // VarNumeric uses the Decimal literals.
                           invalidString.Add("6.0m");
                           break;
                       case ComparisonOperator.NotEqual:
                           invalidString.Add("5.0m");
                           break;
                       case ComparisonOperator.GreaterThan:
                           invalidString.Add("4.0m");
                           invalidString.Add("5.0m");
                           break;
                       case ComparisonOperator.GreaterThanEqual:
                           invalidString.Add("4.0m");
                           break;
                       case ComparisonOperator.LessThan:
                           invalidString.Add("6.0m");
                           invalidString.Add("5.0m");
                           break;
                       case ComparisonOperator.LessThanEqual:
                           invalidString.Add("6.0m");
                           break;
                       default:
                           invalidString.Add("5.0m");
                           break;
                   }
                   break;
           }

           return invalidString;

       }
       #endregion

		#region Helper Methods

		/// <summary>
		/// Default literal per scalar type: a quoted word for the string types, m and f suffixes
		/// for decimal-like and single values, a Guid constructor, TimeSpan.TicksPerDay for Time,
		/// and today's date as bare text. A ScalarType without a case returns the empty string.
		/// </summary>
		public static string GetData(Scalar scalar)
		{
			switch (scalar.ScalarType)
			{
				case ScalarType.AnsiString:
					return @"""string""";
				case ScalarType.AnsiStringFixedLength:
					return @"""string""";
				case ScalarType.Binary:
					// Binary text starts with a space and is an empty byte array expression.
					return @" new byte[]{}";
				case ScalarType.Boolean:
					return "false";
				case ScalarType.Byte:
					return "0";
				case ScalarType.Currency:
					return "5.00m";
				case ScalarType.Date:
					// Today at midnight, formatted with the current culture and not yet a C#
					// expression; GetValidObjectData wraps it in Convert.ToDateTime.
					return DateTime.Today.ToString();
				case ScalarType.DateTime:
					return DateTime.Today.ToString();
				case ScalarType.Decimal:
					return "5.0m";
				case ScalarType.Double:
					return "5.0";
				case ScalarType.Guid:
					return @"new Guid(""d9f1e1eb-02e7-4d20-abc4-92116a78693e"")";
				case ScalarType.Int16:
					return "5";
				case ScalarType.Int32:
					return "5";
				case ScalarType.Int64:
					return "5";
				case ScalarType.Object:
					return "object";
				case ScalarType.SByte:
					return "5";
				case ScalarType.Single:
					// The f suffix makes the literal a float.
					return "5.0f";
				case ScalarType.String:
					return @"""string""";
				case ScalarType.StringFixedLength:
					return @"""string""";
				case ScalarType.Time:
					// Time is the constant expression TimeSpan.TicksPerDay, a long count of ticks,
					// not a TimeSpan.
					return "TimeSpan.TicksPerDay";
				case ScalarType.UInt16:
					return "5";
				case ScalarType.UInt32:
					return "5";
				case ScalarType.UInt64:
					return "5";
				case ScalarType.VarNumeric:
					return "5.0m";
				default:
					return string.Empty;
			}
		}




		#endregion

	}
}
