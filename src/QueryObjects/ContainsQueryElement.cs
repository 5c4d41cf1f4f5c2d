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
	/// Summary description for ContainsQueryElement.
	/// </summary>
	[Serializable()]
	public class ContainsQueryElement : SqlQueryElement
	{
		/// <summary>
		/// The value is turned into text before the base constructor stores it, because the
		/// wildcards are added to it as a string later.
		/// </summary>
		public ContainsQueryElement(Enum column, Condition matchCondition, object value) : base(column, matchCondition, Comparison.Contains, CompareAs.Literal, value.ToString())
		{
			QueryOperator = "LIKE";
		}
		/// <summary>
		/// This construtor will create a query element to build a WHERE clause. The criteria value can be either a literal value, expression, or column name.  specify the compare method to denote how the criteria value is to evaluated.
		/// </summary>
		/// <param name="column">The column that is the source of the value from which the criteria value is to be compared.</param>
		/// <param name="matchCondition">The condition for the comparison: Is or Is Not.</param>
		/// <param name="compareMethod">How the criteria value is to evaluated: Literal, Expression, or Column.</param>
		/// <param name="values">One or more values to compare the source column with.</param>
		public ContainsQueryElement(Enum column, CompareAs compareMethod, Condition matchCondition, object value) : base(column, matchCondition, Comparison.Contains, compareMethod, value.ToString())
		{
			QueryOperator = "LIKE";
		}
		public ContainsQueryElement()
		{
			QueryOperator = "LIKE";
		}

		public override void GetQueryText(IQueryBuilder builder, StringBuilder queryText, ArrayList parameters)
		{
			switch(ValueCompareType)
			{
				// The first value is wrapped in the builder's wildcard text on both sides. With
				// "%" as the wildcard and "abc" as the value, the parameter becomes "%abc%". It is
				// still bound as a parameter, not written into the SQL.
				case ValueCompareType.Literal:
					#region Literal
					// create the parameter
					IDataParameter paramElement = builder.CreateCommandParameter();
					paramElement.DbType = ColumnDataType;
					paramElement.ParameterName = builder.GetParameterName(ColumnName);
					paramElement.Value = builder.WildcardText + this.Values[0] + builder.WildcardText;
					parameters.Add(paramElement);
					queryText.Append(CreateSingleValueComparison(builder, QueryOperator, paramElement.ParameterName));
					break;
					#endregion
				// Column comparison produces no text for Contains.
				case ValueCompareType.Column:
					#region Column
					// this is not a valid operation for Contains so nothing gets added to the where caususe
					break;
					#endregion
				case ValueCompareType.Expression:
					#region Expression
					// Values[0] goes into the SQL as written, not as a parameter.
					queryText.Append(CreateExpressionComparison(builder, QueryOperator));
					break;
					#endregion
			}
			return;
		}
	}
}
