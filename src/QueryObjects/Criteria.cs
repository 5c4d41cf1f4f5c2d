namespace ZALNOMEX.AppFramework.QueryObjects
{
	using System;

	/// <summary>
	/// Provides helper methods for creating query elements.
	/// </summary>
	public sealed class Criteria
	{
		/// <summary>
		/// Static helpers only; this class cannot be instantiated.
		/// </summary>
		private Criteria()
		{
		}

		/// <summary>
		/// Builds a QueryElement.
		/// </summary>
		/// <param name="column">
		/// The column - and associated data type - to query against.
		/// </param>
		/// <param name="matchCondition">
		/// Condition.Is - Do a typical query
		/// Condition.IsNot - Do the opposite query.
		/// </param>
		/// <param name="comparisonType">
		/// The query comparision type to execute.
		/// </param>
		/// <param name="values">
		/// The values to be tested against with the criteria. 1 to N.
		/// </param>
		/// <returns>
		/// QueryElement
		/// </returns>
		public static QueryElement Create(Enum column, Condition matchCondition, Comparison comparisonType, params object[] values)
		{
			// Values default to CompareAs.Literal.
			return Create(column, matchCondition, comparisonType, CompareAs.Literal, values);
		}

		/// <summary>
		/// Builds a QueryElement.
		/// </summary>
		/// <param name="column">
		/// The column - and associated data type - to query against.
		/// </param>
		/// <param name="matchCondition">
		/// Condition.Is - Do a typical query
		/// Condition.IsNot - Do the opposite query.
		/// </param>
		/// <param name="comparisonType">
		/// The query comparision type to execute.
		/// </param>
		/// <param name="compareMethod">
		/// Controls how the "values" parameters are evaluated.
		/// </param>
		/// <param name="values">
		/// The values to be tested against with the criteria. 1 to N.
		/// </param>
		/// <returns>
		/// QueryElement
		/// </returns>
		public static QueryElement Create(Enum column, Condition matchCondition, Comparison comparisonType, CompareAs compareMethod, params object[] values)
		{
			// Single-value comparisons read only values[0] and ignore extra values. An empty array
			// throws IndexOutOfRangeException.
			switch (comparisonType)
			{
				case Comparison.EqualTo:
					return new EqualToQueryElement(column, compareMethod, matchCondition, values[0]);

				case Comparison.LessThan:
					return new LessThanQueryElement(column, compareMethod, matchCondition, values[0]);

				case Comparison.LessThanOrEqualTo:
					return new LessThanOrEqualToQueryElement(column, compareMethod, matchCondition, values[0]);

				case Comparison.GreaterThan:
					return new GreaterThanQueryElement(column, compareMethod, matchCondition, values[0]);

				case Comparison.GreaterThanOrEqualTo:
					return new GreaterThanOrEqualToQueryElement(column, compareMethod, matchCondition, values[0]);

				case Comparison.Between:
					// Between needs two values, low first and high second; with fewer it throws
					// IndexOutOfRangeException.
					return new BetweenQueryElement(column, compareMethod, matchCondition, values[0], values[1]);

				case Comparison.Contains:
					return new ContainsQueryElement(column, compareMethod, matchCondition, values[0]);

				case Comparison.StartsWith:
					return new StartsWithQueryElement(column, compareMethod, matchCondition, values[0]);

				case Comparison.EndsWith:
					return new EndsWithQueryElement(column, compareMethod, matchCondition, values[0]);

				case Comparison.IsNull:
					// IsNull ignores both values and compareMethod, so zero values are allowed
					// here.
					return new IsNullQueryElement(column, matchCondition);

				case Comparison.In:
					// In takes the whole array; each entry becomes one list item.
					return new InQueryElement(column, compareMethod, matchCondition, values);
			}

			// Reached only for a Comparison value not listed above, such as an integer cast to the
			// enum.
			throw new ApplicationException("Unknown Comparison type: " + comparisonType.ToString());
		}

		/// <summary>
		/// Builds a QueryElement that compares one column against another column.
		/// </summary>
		/// <param name="column1">
		/// First column (and data type) in the comparison.
		/// </param>
		/// <param name="matchCondition">
		/// Condition.Is - Do a typical query
		/// Condition.IsNot - Do the opposite query.
		/// </param>
		/// <param name="comparisonType">
		/// The query comparision type to execute.
		/// </param>
		/// <param name="column2">
		/// Second column (and data type) in the comparison.
		/// </param>
		/// <returns>
		/// QueryElement
		/// </returns>
		public static QueryElement Create(Enum column1, Condition matchCondition, Comparison comparisonType, Enum column2)
		{
			// A single enum argument after the comparison binds to this overload rather than the
			// params form, so it is read as a column, not a value.
			switch (comparisonType)
			{
				case Comparison.EqualTo:
					return new EqualToQueryElement(column1, matchCondition, column2);

				case Comparison.LessThan:
					return new LessThanQueryElement(column1, matchCondition, column2);

				case Comparison.LessThanOrEqualTo:
					return new LessThanOrEqualToQueryElement(column1, matchCondition, column2);

				case Comparison.GreaterThan:
					return new GreaterThanQueryElement(column1, matchCondition, column2);

				case Comparison.GreaterThanOrEqualTo:
					return new GreaterThanOrEqualToQueryElement(column1, matchCondition, column2);

				case Comparison.Between:
				// These forms need values, so they have no column-to-column version and always
				// throw here.
				case Comparison.Contains:
				case Comparison.StartsWith:
				case Comparison.EndsWith:
				case Comparison.IsNull:
				case Comparison.In:
					throw new ApplicationException("Cannot perform a column comparison using the comparison method: " + comparisonType.ToString());
			}

			// Reached only for a Comparison value not defined in the switch.
			throw new ApplicationException("Unknown Comparison type: " + comparisonType.ToString());
		}

		/// <summary>
		/// Builds a "column BETWEN x AND y" QueryElement.
		/// </summary>
		/// <param name="column">
		/// The column - and associated data type - to query against.
		/// </param>
		/// <param name="valueLowest">
		/// The low end value to compare against.
		/// </param>
		/// <param name="valueHighest">
		/// The high end value to compare against.
		/// </param>
		/// <returns>
		/// BetweenQueryElement
		/// </returns>
		public static BetweenQueryElement Between(Enum column, object valueLowest, object valueHighest)
		{
			// Bounds are inclusive-range arguments in the order low, high; the condition is Is.
			return new BetweenQueryElement(column, Condition.Is, valueLowest, valueHighest);
		}

		/// <summary>
		/// Builds a "column BETWEN x AND y" QueryElement.
		/// </summary>
		/// <param name="column">
		/// The column - and associated data type - to query against.
		/// </param>
		/// <param name="compareMethod">
		/// Controls how the "values" parameters are evaluated.
		/// </param>
		/// <param name="valueLowest">
		/// The low end value to compare against.
		/// </param>
		/// <param name="valueHighest">
		/// The high end value to compare against.
		/// </param>
		/// <returns>
		/// BetweenQueryElement
		/// </returns>
		public static BetweenQueryElement Between(Enum column, CompareAs compareMethod, object valueLowest, object valueHighest)
		{
			// The compare method is passed through unchanged to both bounds' element.
			return new BetweenQueryElement(column, compareMethod, Condition.Is, valueLowest, valueHighest);
		}

		/// <summary>
		/// Builds a "column NOT BETWEN x AND y" QueryElement.
		/// </summary>
		/// <param name="column">
		/// The column - and associated data type - to query against.
		/// </param>
		/// <param name="valueLowest">
		/// The low end value to compare against.
		/// </param>
		/// <param name="valueHighest">
		/// The high end value to compare against.
		/// </param>
		/// <returns>
		/// BetweenQueryElement
		/// </returns>
		public static BetweenQueryElement NotBetween(Enum column, object valueLowest, object valueHighest)
		{
			// Same argument order as Between, with the condition reversed to IsNot.
			return new BetweenQueryElement(column, Condition.IsNot, valueLowest, valueHighest);
		}

		/// <summary>
		/// Builds a "column NOT BETWEN x AND y" QueryElement.
		/// </summary>
		/// <param name="column">
		/// The column - and associated data type - to query against.
		/// </param>
		/// <param name="compareMethod">
		/// Controls how the "values" parameters are evaluated.
		/// </param>
		/// <param name="valueLowest">
		/// The low end value to compare against.
		/// </param>
		/// <param name="valueHighest">
		/// The high end value to compare against.
		/// </param>
		/// <returns>
		/// BetweenQueryElement
		/// </returns>
		public static BetweenQueryElement NotBetween(Enum column, CompareAs compareMethod, object valueLowest, object valueHighest)
		{
			// Like NotBetween, but with an explicit compare method.
			return new BetweenQueryElement(column, compareMethod, Condition.IsNot, valueLowest, valueHighest);
		}

		/// <summary>
		/// Builds a "column CONTAINS value" QueryElement.
		/// </summary>
		/// <param name="column">
		/// The column - and associated data type - to query against.
		/// </param>
		/// <param name="value">
		/// The value to compare against.
		/// </param>
		/// <returns>
		/// ContainsQueryElement
		/// </returns>
		public static ContainsQueryElement Contains(Enum column, object value)
		{
			// The value is passed to ContainsQueryElement unchanged; how the match text is built
			// is up to that class.
			return new ContainsQueryElement(column, Condition.Is, value);
		}

		/// <summary>
		/// Builds a "column CONTAINS value" QueryElement.
		/// </summary>
		/// <param name="column">
		/// The column - and associated data type - to query against.
		/// </param>
		/// <param name="compareMethod">
		/// Controls how the "value" parameter is evaluated.
		/// </param>
		/// <param name="value">
		/// The value to compare against.
		/// </param>
		/// <returns>
		/// ContainsQueryElement
		/// </returns>
		public static ContainsQueryElement Contains(Enum column, CompareAs compareMethod, object value)
		{
			// With CompareAs.Expression the value is handed over as expression text instead of a
			// literal.
			return new ContainsQueryElement(column, compareMethod, Condition.Is, value);
		}

		/// <summary>
		/// Builds a "column NOT CONTAINS value" QueryElement.
		/// </summary>
		/// <param name="column">
		/// The column - and associated data type - to query against.
		/// </param>
		/// <param name="value">
		/// The value to compare against.
		/// </param>
		/// <returns>
		/// ContainsQueryElement
		/// </returns>
		public static ContainsQueryElement NotContains(Enum column, object value)
		{
			// Contains with the condition reversed to IsNot.
			return new ContainsQueryElement(column, Condition.IsNot, value);
		}

		/// <summary>
		/// Builds a "column NOT CONTAINS value" QueryElement.
		/// </summary>
		/// <param name="column">
		/// The column - and associated data type - to query against.
		/// </param>
		/// <param name="compareMethod">
		/// Controls how the "value" parameter is evaluated.
		/// </param>
		/// <param name="value">
		/// The value to compare against.
		/// </param>
		/// <returns>
		/// ContainsQueryElement
		/// </returns>
		public static ContainsQueryElement NotContains(Enum column, CompareAs compareMethod, object value)
		{
			// NotContains with an explicit compare method.
			return new ContainsQueryElement(column, compareMethod, Condition.IsNot, value);
		}

		/// <summary>
		/// Builds a "column ENDS WITH value" QueryElement.
		/// </summary>
		/// <param name="column">
		/// The column - and associated data type - to query against.
		/// </param>
		/// <param name="value">
		/// The value to compare against.
		/// </param>
		/// <returns>
		/// EndsWithQueryElement
		/// </returns>
		public static EndsWithQueryElement EndsWith(Enum column, object value)
		{
			// The value is passed unchanged to EndsWithQueryElement with condition Is.
			return new EndsWithQueryElement(column, Condition.Is, value);
		}

		/// <summary>
		/// Builds a "column ENDS WITH value" QueryElement.
		/// </summary>
		/// <param name="column">
		/// The column - and associated data type - to query against.
		/// </param>
		/// <param name="compareMethod">
		/// Controls how the "value" parameter is evaluated.
		/// </param>
		/// <param name="value">
		/// The value to compare against.
		/// </param>
		/// <returns>
		/// EndsWithQueryElement
		/// </returns>
		public static EndsWithQueryElement EndsWith(Enum column, CompareAs compareMethod, object value)
		{
			// EndsWith with an explicit compare method.
			return new EndsWithQueryElement(column, compareMethod, Condition.Is, value);
		}

		/// <summary>
		/// Builds a "column NOT ENDS WITH value" QueryElement.
		/// </summary>
		/// <param name="column">
		/// The column - and associated data type - to query against.
		/// </param>
		/// <param name="value">
		/// The value to compare against.
		/// </param>
		/// <returns>
		/// EndsWithQueryElement
		/// </returns>
		public static EndsWithQueryElement NotEndsWith(Enum column, object value)
		{
			// EndsWith with the condition reversed to IsNot.
			return new EndsWithQueryElement(column, Condition.IsNot, value);
		}

		/// <summary>
		/// Builds a "column NOT ENDS WITH value" QueryElement.
		/// </summary>
		/// <param name="column">
		/// The column - and associated data type - to query against.
		/// </param>
		/// <param name="compareMethod">
		/// Controls how the "value" parameter is evaluated.
		/// </param>
		/// <param name="value">
		/// The value to compare against.
		/// </param>
		/// <returns>
		/// EndsWithQueryElement
		/// </returns>
		public static EndsWithQueryElement NotEndsWith(Enum column, CompareAs compareMethod, object value)
		{
			// NotEndsWith with an explicit compare method.
			return new EndsWithQueryElement(column, compareMethod, Condition.IsNot, value);
		}

		/// <summary>
		/// Builds a "column = value" QueryElement.
		/// </summary>
		/// <param name="column">
		/// The column - and associated data type - to query against.
		/// </param>
		/// <param name="value">
		/// The value to compare against.
		/// </param>
		/// <returns>
		/// EqualToQueryElement
		/// </returns>
		public static EqualToQueryElement EqualTo(Enum column, object value)
		{
			// Passing an enum value here binds to EqualTo(Enum, Enum), because Enum is a closer
			// match than object, and so compares two columns.
			return new EqualToQueryElement(column, Condition.Is, value);
		}
		/// <summary>
		/// Builds a "column = value" expression QueryElement.
		/// </summary>
		/// <param name="column">
		/// The column - and associated data type - to query against.
		/// </param>
		/// <param name="compareMethod">
		/// Controls how the "value" parameter is evaluated.
		/// </param>
		/// <param name="value">
		/// The value to compare against.
		/// </param>
		/// <returns>
		/// EqualToQueryElement
		/// </returns>
		public static EqualToQueryElement EqualTo(Enum column, CompareAs compareMethod, object value)
		{
			// CompareAs.Expression lets the value be T-SQL text instead of a bound parameter.
			return new EqualToQueryElement(column, compareMethod, Condition.Is, value);
		}
		/// <summary>
		/// Builds a "column = column" QueryElement.
		/// </summary>
		/// <param name="column1">
		/// First column (and data type) to compare against.
		/// </param>
		/// <param name="column2">
		/// Second columnn (and data type) to compare against.
		/// </param>
		/// <returns>
		/// EqualToQueryElement
		/// </returns>
		public static EqualToQueryElement EqualTo(Enum column1, Enum column2)
		{
			// Column-to-column equality; no parameter is created.
			return new EqualToQueryElement(column1, Condition.Is, column2);
		}

		/// <summary>
		/// Builds a "column NOT = value" QueryElement.
		/// </summary>
		/// <param name="column">
		/// The column - and associated data type - to query against.
		/// </param>
		/// <param name="value">
		/// The value to compare against.
		/// </param>
		/// <returns>
		/// EqualToQueryElement
		/// </returns>
		public static EqualToQueryElement NotEqualTo(Enum column, object value)
		{
			// Like EqualTo, but with condition IsNot; an enum value here also selects the column
			// overload.
			return new EqualToQueryElement(column, Condition.IsNot, value);
		}
		/// <summary>
		/// Builds a "column NOT = value" QueryElement.
		/// </summary>
		/// <param name="column">
		/// The column - and associated data type - to query against.
		/// </param>
		/// <param name="compareMethod">
		/// Controls how the "value" parameter is evaluated.
		/// </param>
		/// <param name="value">
		/// The value to compare against.
		/// </param>
		/// <returns>
		/// EqualToQueryElement
		/// </returns>
		public static EqualToQueryElement NotEqualTo(Enum column, CompareAs compareMethod, object value)
		{
			// NotEqualTo with an explicit compare method.
			return new EqualToQueryElement(column, compareMethod, Condition.IsNot, value);
		}
		/// <summary>
		/// Builds a "column NOT = column" QueryElement.
		/// </summary>
		/// <param name="column1">
		/// First column (and data type) to compare against.
		/// </param>
		/// <param name="column2">
		/// Second columnn (and data type) to compare against.
		/// </param>
		/// <returns>
		/// EqualToQueryElement
		/// </returns>
		public static EqualToQueryElement NotEqualTo(Enum column1, Enum column2)
		{
			// Column-to-column inequality; no parameter is created.
			return new EqualToQueryElement(column1, Condition.IsNot, column2);
		}

		/// <summary>
		/// Builds a "column &gt; value" QueryElement.
		/// </summary>
		/// <param name="column">
		/// The column - and associated data type - to query against.
		/// </param>
		/// <param name="value">
		/// The value to compare against.
		/// </param>
		/// <returns>
		/// GreaterThanQueryElement
		/// </returns>
		public static GreaterThanQueryElement GreaterThan(Enum column, object value)
		{
			// An enum value here selects GreaterThan(Enum, Enum) and is read as a second column.
			return new GreaterThanQueryElement(column, Condition.Is, value);
		}
		/// <summary>
		/// Builds a "column &gt; value" QueryElement.
		/// </summary>
		/// <param name="column">
		/// The column - and associated data type - to query against.
		/// </param>
		/// <param name="compareMethod">
		/// Controls how the "value" parameter is evaluated.
		/// </param>
		/// <param name="value">
		/// The value to compare against.
		/// </param>
		/// <returns>
		/// GreaterThanQueryElement
		/// </returns>
		public static GreaterThanQueryElement GreaterThan(Enum column, CompareAs compareMethod, object value)
		{
			// GreaterThan with an explicit compare method.
			return new GreaterThanQueryElement(column, compareMethod, Condition.Is, value);
		}
		/// <summary>
		/// Builds a "column &gt; column" QueryElement.
		/// </summary>
		/// <param name="column1">
		/// First column (and data type) to compare.
		/// </param>
		/// <param name="column2">
		/// Second columnn (and data type) to compare.
		/// </param>
		/// <returns>
		/// GreaterThanQueryElement
		/// </returns>
		public static GreaterThanQueryElement GreaterThan(Enum column1, Enum column2)
		{
			// Column-to-column; column1 is on the left of the operator.
			return new GreaterThanQueryElement(column1, Condition.Is, column2);
		}

		/// <summary>
		/// Builds a "column &gt;= value" QueryElement.
		/// </summary>
		/// <param name="column">
		/// The column - and associated data type - to query against.
		/// </param>
		/// <param name="value">
		/// The value to compare against.
		/// </param>
		/// <returns>
		/// GreaterThanOrEqualToQueryElement
		/// </returns>
		public static GreaterThanOrEqualToQueryElement GreaterThanOrEqualTo(Enum column, object value)
		{
			// An enum value here selects the column-to-column overload.
			return new GreaterThanOrEqualToQueryElement(column, Condition.Is, value);
		}
		/// <summary>
		/// Builds a "column &gt;= value" QueryElement.
		/// </summary>
		/// <param name="column">
		/// The column - and associated data type - to query against.
		/// </param>
		/// <param name="compareMethod">
		/// Controls how the "value" parameter is evaluated.
		/// </param>
		/// <param name="value">
		/// The value to compare against.
		/// </param>
		/// <returns>
		/// GreaterThanOrEqualToQueryElement
		/// </returns>
		public static GreaterThanOrEqualToQueryElement GreaterThanOrEqualTo(Enum column, CompareAs compareMethod, object value)
		{
			// GreaterThanOrEqualTo with an explicit compare method.
			return new GreaterThanOrEqualToQueryElement(column, compareMethod, Condition.Is, value);
		}
		/// <summary>
		/// Builds a "column &gt;= column" QueryElement.
		/// </summary>
		/// <param name="column1">
		/// First column (and data type) to compare.
		/// </param>
		/// <param name="column2">
		/// Second columnn (and data type) to compare.
		/// </param>
		/// <returns>
		/// GreaterThanOrEqualToQueryElement
		/// </returns>
		public static GreaterThanOrEqualToQueryElement GreaterThanOrEqualTo(Enum column1, Enum column2)
		{
			// Column-to-column; column1 is on the left of the operator.
			return new GreaterThanOrEqualToQueryElement(column1, Condition.Is, column2);
		}

		/// <summary>
		/// Builds a "column IN (...)" QueryElement.
		/// </summary>
		/// <param name="column">
		/// The column - and associated data type - to query against.
		/// </param>
		/// <param name="values">
		/// The discrete values to use for comparing the value property.
		/// </param>
		/// <returns>
		/// InQueryElement
		/// </returns>
		public static InQueryElement In(Enum column, params object[] values)
		{
			// An int[] or other value-type array is not an object[], so it arrives as one value;
			// pass object[] for separate items. No values give "IN ()".
			return new InQueryElement(column, Condition.Is, values);
		}

		/// <summary>
		/// Builds a "column IN (...)" QueryElement.
		/// </summary>
		/// <param name="column">
		/// The column - and associated data type - to query against.
		/// </param>
		/// <param name="compareMethod">
		/// Controls how the "value" parameter is evaluated.
		/// </param>
		/// <param name="values">
		/// The discrete values to use for comparing the value property.
		/// </param>
		/// <returns>
		/// InQueryElement
		/// </returns>
		public static InQueryElement In(Enum column, CompareAs compareMethod, params object[] values)
		{
			// A CompareAs value right after the column binds here, not to In(column, values).
			return new InQueryElement(column, compareMethod, Condition.Is, values);
		}

		/// <summary>
		/// Builds a "column NOT IN (...)" QueryElement.
		/// </summary>
		/// <param name="column">
		/// The column - and associated data type - to query against.
		/// </param>
		/// <param name="values">
		/// The discrete values to use for comparing the value property.
		/// </param>
		/// <returns>
		/// InQueryElement
		/// </returns>
		public static InQueryElement NotIn(Enum column, params object[] values)
		{
			// In with the condition reversed, producing "NOT IN".
			return new InQueryElement(column, Condition.IsNot, values);
		}

		/// <summary>
		/// Builds a "column NOT IN (...)" QueryElement.
		/// </summary>
		/// <param name="column">
		/// The column - and associated data type - to query against.
		/// </param>
		/// <param name="compareMethod">
		/// Controls how the "value" parameter is evaluated.
		/// </param>
		/// <param name="values">
		/// The discrete values to use for comparing the value property.
		/// </param>
		/// <returns>
		/// InQueryElement
		/// </returns>
		public static InQueryElement NotIn(Enum column, CompareAs compareMethod, params object[] values)
		{
			// NotIn with an explicit compare method.
			return new InQueryElement(column, compareMethod, Condition.IsNot, values);
		}

		/// <summary>
		/// Builds a "column IS NULL" QueryElement.
		/// </summary>
		/// <param name="column">
		/// The column - and associated data type - to query against.
		/// </param>
		/// <returns>
		/// IsNullQueryElement
		/// </returns>
		public static IsNullQueryElement IsNull(Enum column)
		{
			// Needs no value and creates no parameter.
			return new IsNullQueryElement(column, Condition.Is);
		}

		/// <summary>
		/// Builds a "column IS NOT NULL" QueryElement.
		/// </summary>
		/// <param name="column">
		/// The column - and associated data type - to query against.
		/// </param>
		/// <returns>
		/// IsNullQueryElement
		/// </returns>
		public static IsNullQueryElement NotIsNull(Enum column)
		{
			// The IsNot condition turns the element into "IS NOT NULL".
			return new IsNullQueryElement(column, Condition.IsNot);
		}

		/// <summary>
		/// Builds a "column &lt; value" QueryElement.
		/// </summary>
		/// <param name="column">
		/// The column - and associated data type - to query against.
		/// </param>
		/// <param name="value">
		/// The value to compare against.
		/// </param>
		/// <returns>
		/// LessThanQueryElement
		/// </returns>
		public static LessThanQueryElement LessThan(Enum column, object value)
		{
			// An enum value here selects LessThan(Enum, Enum) and is read as a second column.
			return new LessThanQueryElement(column, Condition.Is, value);
		}
		/// <summary>
		/// Builds a "column &lt; value" QueryElement.
		/// </summary>
		/// <param name="column">
		/// The column - and associated data type - to query against.
		/// </param>
		/// <param name="compareMethod">
		/// Controls how the "value" parameter is evaluated.
		/// </param>
		/// <param name="value">
		/// The value to compare against.
		/// </param>
		/// <returns>
		/// LessThanQueryElement
		/// </returns>
		public static LessThanQueryElement LessThan(Enum column, CompareAs compareMethod, object value)
		{
			// LessThan with an explicit compare method.
			return new LessThanQueryElement(column, compareMethod, Condition.Is, value);
		}
		/// <summary>
		/// Builds a "column &lt; column" QueryElement.
		/// </summary>
		/// <param name="column1">
		/// First column (and data type) to compare.
		/// </param>
		/// <param name="column2">
		/// Second columnn (and data type) to compare.
		/// </param>
		/// <returns>
		/// LessThanQueryElement
		/// </returns>
		public static LessThanQueryElement LessThan(Enum column1, Enum column2)
		{
			// Column-to-column; column1 is on the left of the operator.
			return new LessThanQueryElement(column1, Condition.Is, column2);
		}

		/// <summary>
		/// Builds a "column &lt;= value" QueryElement.
		/// </summary>
		/// <param name="column">
		/// The column - and associated data type - to query against.
		/// </param>
		/// <param name="value">
		/// The value to compare against.
		/// </param>
		/// <returns>
		/// LessThanOrEqualToQueryElement
		/// </returns>
		public static LessThanOrEqualToQueryElement LessThanOrEqualTo(Enum column, object value)
		{
			// Renders "<=" with the value bound as a parameter; an enum value here selects the
			// column overload.
			return new LessThanOrEqualToQueryElement(column, Condition.Is, value);
		}
		/// <summary>
		/// Builds a "column &lt;= value" QueryElement.
		/// </summary>
		/// <param name="column">
		/// The column - and associated data type - to query against.
		/// </param>
		/// <param name="compareMethod">
		/// Controls how the "value" parameter is evaluated.
		/// </param>
		/// <param name="value">
		/// The value to compare against.
		/// </param>
		/// <returns>
		/// LessThanOrEqualToQueryElement
		/// </returns>
		public static LessThanOrEqualToQueryElement LessThanOrEqualTo(Enum column, CompareAs compareMethod, object value)
		{
			// With CompareAs.Expression the value is written into the query text as given.
			return new LessThanOrEqualToQueryElement(column, compareMethod, Condition.Is, value);
		}
		/// <summary>
		/// Builds a "column &lt;= column" QueryElement.
		/// </summary>
		/// <param name="column1">
		/// First column (and data type) to compare.
		/// </param>
		/// <param name="column2">
		/// Second columnn (and data type) to compare.
		/// </param>
		/// <returns>
		/// LessThanOrEqualToQueryElement
		/// </returns>
		public static LessThanOrEqualToQueryElement LessThanOrEqualTo(Enum column1, Enum column2)
		{
			// Column-to-column; column1 is on the left of "<=".
			return new LessThanOrEqualToQueryElement(column1, Condition.Is, column2);
		}

		/// <summary>
		/// Builds a "column STARTS WITH value" QueryElement.
		/// </summary>
		/// <param name="column">
		/// The column - and associated data type - to query against.
		/// </param>
		/// <param name="value">
		/// The value to compare against.
		/// </param>
		/// <returns>
		/// StartsWithQueryElement
		/// </returns>
		public static StartsWithQueryElement StartsWith(Enum column, object value)
		{
			// The value is passed unchanged to StartsWithQueryElement with condition Is.
			return new StartsWithQueryElement(column, Condition.Is, value);
		}

		/// <summary>
		/// Builds a "column STARTS WITH value" QueryElement.
		/// </summary>
		/// <param name="column">
		/// The column - and associated data type - to query against.
		/// </param>
		/// <param name="compareMethod">
		/// Controls how the "value" parameter is evaluated.
		/// </param>
		/// <param name="value">
		/// The value to compare against.
		/// </param>
		/// <returns>
		/// StartsWithQueryElement
		/// </returns>
		public static StartsWithQueryElement StartsWith(Enum column, CompareAs compareMethod, object value)
		{
			// StartsWith with an explicit compare method.
			return new StartsWithQueryElement(column, compareMethod, Condition.Is, value);
		}

		/// <summary>
		/// Builds a "column NOT STARTS WITH value" QueryElement.
		/// </summary>
		/// <param name="column">
		/// The column - and associated data type - to query against.
		/// </param>
		/// <param name="value">
		/// The value to compare against.
		/// </param>
		/// <returns>
		/// StartsWithQueryElement
		/// </returns>
		public static StartsWithQueryElement NotStartsWith(Enum column, object value)
		{
			// StartsWith with the condition reversed to IsNot.
			return new StartsWithQueryElement(column, Condition.IsNot, value);
		}
		/// <summary>
		/// Builds a "column NOT STARTS WITH value" QueryElement.
		/// </summary>
		/// <param name="column">
		/// The column - and associated data type - to query against.
		/// </param>
		/// <param name="compareMethod">
		/// Controls how the "value" parameter is evaluated.
		/// </param>
		/// <param name="value">
		/// The value to compare against.
		/// </param>
		/// <returns>
		/// StartsWithQueryElement
		/// </returns>
		public static StartsWithQueryElement NotStartsWith(Enum column, CompareAs compareMethod, object value)
		{
			// NotStartsWith with an explicit compare method.
			return new StartsWithQueryElement(column, compareMethod, Condition.IsNot, value);
		}
	}
}
