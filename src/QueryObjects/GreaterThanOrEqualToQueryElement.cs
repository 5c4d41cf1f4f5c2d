using System;
using System.Data;
using System.Collections;
using System.Text;
using System.Xml.Serialization;
using System.Xml.Schema;
using ZALNOMEX.AppFramework.Reflection;

namespace ZALNOMEX.AppFramework.QueryObjects
{
	/// <summary>
	/// Summary description for GreaterThanOrEqualToQueryElement.
	/// </summary>
	[Serializable()]
	public class GreaterThanOrEqualToQueryElement : SqlQueryElement
	{
		/// <summary>
		/// Shorthand for a literal comparison. The value must not be null, since the base
		/// constructor throws ArgumentNullException for a null value.
		/// </summary>
		public GreaterThanOrEqualToQueryElement(Enum column, Condition matchCondition, object value) : base(column, matchCondition, Comparison.GreaterThanOrEqualTo, CompareAs.Literal, value)
		{
			QueryOperator = ">=";
		}
		/// <summary>
		/// This construtor will create a query element to build a WHERE clause. The criteria value can be either a literal value, expression, or column name.  specify the compare method to denote how the criteria value is to evaluated.
		/// </summary>
		/// <param name="column">The column that is the source of the value from which the criteria value is to be compared.</param>
		/// <param name="matchCondition">The condition for the comparison: Is or Is Not.</param>
		/// <param name="compareMethod">How the criteria value is to evaluated: Literal, Expression, or Column.</param>
		/// <param name="values">One or more values to compare the source column with.</param>
		public GreaterThanOrEqualToQueryElement(Enum column, CompareAs compareMethod, Condition matchCondition, object value) : base(column, matchCondition, Comparison.GreaterThanOrEqualTo, compareMethod, value)
		{
			QueryOperator = ">=";
		}
		/// <summary>
		/// Use this method to create a query element that compares two column values for the WHERE clause.
		/// </summary>
		/// <param name="column1">The column that is the source of the value from which the criteria value is to be compared.</param>
		/// <param name="matchCondition">The condition for the comparison: Is or Is Not.</param>
		/// <param name="column2">The second column to use as part of the equation.</param>
		public GreaterThanOrEqualToQueryElement(Enum column1, Condition matchCondition, Enum column2) : base(column1, matchCondition, Comparison.GreaterThanOrEqualTo, column2)
		{
			QueryOperator = ">=";
		}

		public GreaterThanOrEqualToQueryElement()
		{
			QueryOperator = ">=";
		}

		public override void GetQueryText(IQueryBuilder builder, StringBuilder queryText, ArrayList parameters)
		{
			switch(ValueCompareType)
			{
				// Only the first value is used. The parameter name comes from the builder and the
				// column name, and its DbType comes from the column's attribute.
				case ValueCompareType.Literal:
					#region Literal
					// create the parameter
					IDataParameter paramElement = builder.CreateCommandParameter();
					paramElement.DbType = ColumnDataType;
					paramElement.ParameterName = builder.GetParameterName(ColumnName);
					paramElement.Value = this.Values[0];
					parameters.Add(paramElement);
					queryText.Append(CreateSingleValueComparison(builder, QueryOperator, paramElement.ParameterName));
					break;
					#endregion
				// The second column's table is added to the builder's table list as well as the
				// first column's.
				case ValueCompareType.Column:
					#region Column
					queryText.Append(CreateColumnComparison(builder, QueryOperator));
					break;
					#endregion
				case ValueCompareType.Expression:
					#region Expression
					// The first value is written into the SQL text itself, so it must already be
					// valid SQL for the builder's dialect.
					queryText.Append(CreateExpressionComparison(builder, QueryOperator));
					break;
					#endregion
			}
			return;
		}
	}
}
