namespace ZALNOMEX.AppFramework.QueryObjects
{
	using System;
	using System.Collections;
	using System.Data;
	using System.Text;
	using ZALNOMEX.AppFramework.Reflection;

	#region LessThanOrEqualToQueryElement class

	/// <summary>
	/// Contains a "X less-than-or-equal-to Y" Criteria
	/// </summary>
	[Serializable]
	public class LessThanOrEqualToQueryElement : SqlQueryElement
	{
		/// <summary>
		/// Creates a "X less than or equal to y" statement where y is a literal.
		/// </summary>
		/// <param name="column">
		/// Column (and DataType) to compare to.
		/// </param>
		/// <param name="matchCondition">
		/// Is or Is Not.
		/// </param>
		/// <param name="value">
		/// The value to compare the X value to.
		/// </param>
		public LessThanOrEqualToQueryElement(Enum column, Condition matchCondition, object value) : base(column, matchCondition, Comparison.LessThanOrEqualTo, CompareAs.Literal, value)
		{
			// Every constructor sets the operator, so the shared base comparison helpers emit "<="
			// however the element was built.
			this.QueryOperator = "<=";
		}

		/// <summary>
		/// Creates a "X less than or equal to y" statement where y is a literal or expression.
		/// </summary>
		/// <param name="column">
		/// Column (and DataType) to compare to.
		/// </param>
		/// <param name="compareMethod">
		/// CompareAs.Literal - Value will be used as literal text value and quoted if need be.
		/// CompareAs.Expression - Value will be used exactly as is provided. Use this if you
		/// need to use a T-SQL function as part of your comparison.
		/// </param>
		/// <param name="matchCondition">
		/// Is or Is Not.
		/// </param>
		/// <param name="value">
		/// The value to compare the X value to.
		/// </param>
		public LessThanOrEqualToQueryElement(Enum column, CompareAs compareMethod, Condition matchCondition, object value) : base(column, matchCondition, Comparison.LessThanOrEqualTo, compareMethod, value)
		{
			this.QueryOperator = "<=";
		}
		/// <summary>
		/// Creates a "X less than or equal to Y" statement where y is a column.
		/// </summary>
		/// <param name="column1">
		/// First column (and DataType) in the comparison.
		/// </param>
		/// <param name="matchCondition">
		/// Is or Is Not.
		/// </param>
		/// <param name="column2">
		/// The second column to compare the first column against.
		/// </param>
		public LessThanOrEqualToQueryElement(Enum column1, Condition matchCondition, Enum column2) : base(column1, matchCondition, Comparison.LessThanOrEqualTo, column2)
		{
			this.QueryOperator = "<=";
		}

		/// <summary>
		/// Default Constructor
		/// </summary>
		public LessThanOrEqualToQueryElement() : base()
		{
			this.QueryOperator = "<=";
		}

		/// <summary>
		/// Add the appropriate statement onto the query string.
		/// </summary>
		/// <param name="builder">
		/// The IQueryBuilder being used to build the query.
		/// </param>
		/// <param name="queryText">
		/// The query string built so far.
		/// </param>
		/// <param name="parameters">
		/// The query parameters defined so far. This element will
		/// add parameters as needed.
		/// </param>
		public override void GetQueryText(IQueryBuilder builder, StringBuilder queryText, ArrayList parameters)
		{
			// Only the Literal case binds a parameter; Column and Expression put everything in the
			// query text.
			IDataParameter param;
			switch (this.ValueCompareType)
			{
				case ValueCompareType.Literal:
					param = builder.CreateCommandParameter();
					param.DbType = this.ColumnDataType;
					// The name is taken once and used both in the parameter and in the text, so
					// the two always match.
					param.ParameterName = builder.GetParameterName(this.ColumnName);
					// Only the first value is used; any further values are ignored.
					param.Value = this.Values[0];
					// The parameter goes into the shared list that the command will carry, in the
					// order the text refers to it.
					parameters.Add(param);

					queryText.Append(this.CreateSingleValueComparison(builder, this.QueryOperator, param.ParameterName));
					break;

				case ValueCompareType.Column:
					// Compares against the second column given to the constructor, so no value or
					// parameter is involved.
					queryText.Append(this.CreateColumnComparison(builder, this.QueryOperator));
					break;

				case ValueCompareType.Expression:
					// The value is written into the text as given, so T-SQL functions can be used
					// as the right-hand side.
					queryText.Append(this.CreateExpressionComparison(builder, this.QueryOperator));
					break;
			}
		}
	}

	#endregion
}
