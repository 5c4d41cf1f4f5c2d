using System;
using System.Data;

namespace ZALNOMEX.AppFramework.QueryObjects
{

	/// <summary>
	/// Evaluates to true if characters at the end of one string (string1) 
	/// match the characters in a literal string or another string expression (string2).
	/// EndsWith is not case-sensitive.  The search argument is implemented as:
	///    EndsWithQueryElement(Column,matchCondition,value) == LIKE matchCondition ColumnName || "value";
	///    
	/// Example: EndsWithQueryElement(Column,matchCondition,value) == LIKE matchCondition ColumnName || "%G";
	/// 
	/// </summary>

	[Serializable()] 
	public class EndsWithQueryElement : SqlQueryElement
	{

		/// <summary>
		/// Creates an EndsWithQueryElement.
		/// </summary>
		/// <param name="column"></param>
		/// <param name="matchCondition"></param>
		/// <param name="value"></param>
		public EndsWithQueryElement(Enum column, Condition matchCondition, Object value)  
			: base(column, matchCondition, Comparison.EndsWith, CompareAs.Literal, new Object[] {value.ToString()}) 
		{
			// An ends-with match is always a LIKE comparison. The leading wildcard is added to the
			// value in GetQueryText.
			this.QueryOperator = @"LIKE";
		}

		/// <summary>
		/// Creates an EndsWithQueryElement.
		/// </summary>
		/// <param name="column"></param>
		/// <param name="compareMethod"></param>
		/// <param name="matchCondition"></param>
		/// <param name="value"></param>
		public EndsWithQueryElement(Enum column, CompareAs compareMethod, Condition matchCondition, Object value)  
			: base(column, matchCondition, Comparison.EndsWith, compareMethod, new Object[] {value.ToString()}) 
		{
			this.QueryOperator = @"LIKE";
		}

		/// <summary>
		/// Creates an empty EndsWithQueryElement.
		/// </summary>
		public EndsWithQueryElement()
		{
			this.QueryOperator = @"LIKE";
		}

		/// <summary>
		/// Gets the text of an SQL query using the information in 
		/// this element.  Use this method to get the text of 
		/// parts of a query, such as a where clause.
		/// </summary>
		/// <param name="builder">Builds the query.</param>
		/// <param name="queryText">Where the query text is stored.</param>
		/// <param name="parameters">The resulting command parameters.</param>
		public override void GetQueryText(IQueryBuilder builder, System.Text.StringBuilder queryText, System.Collections.ArrayList parameters) 
		{

			// For a literal, the wildcard is prefixed to the value, so a value of "G" becomes the
			// wildcard text followed by "G" and matches strings ending in G. The value is sent as
			// a parameter, not inlined into the SQL.
			switch (ValueCompareType) 
			{

				case ValueCompareType.Literal: //Get the text of the compare value and add it as a parameter
				{

					//Create a parameter for the Value to be compared
					IDataParameter parameter = builder.CreateCommandParameter();
					parameter.DbType = ColumnDataType;
					// Each call to GetParameterName advances the builder's counter, so it must be
					// called exactly once per parameter to keep names unique.
					parameter.ParameterName = builder.GetParameterName(ColumnName);
					parameter.Value = builder.WildcardText + Values[0];

					//Add the parameter to the command
					parameters.Add(parameter);

					queryText.Append(CreateSingleValueComparison(builder, QueryOperator, parameter.ParameterName));
					break;
				}

				case ValueCompareType.Expression: //The value is an exprssion, just evaluate the value
				{
					queryText.Append(CreateExpressionComparison(builder, QueryOperator));
					break;
				}

				// A column comparison produces no text here.
				case ValueCompareType.Column: //The value is a column.
				{
					break;
				}

			}

		} //End GetQueryText()

	} //End class
} //End namespace
