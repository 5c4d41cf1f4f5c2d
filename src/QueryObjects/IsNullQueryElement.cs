namespace ZALNOMEX.AppFramework.QueryObjects
{
	using System;
	using System.Collections;
	using System.Text;
	using ZALNOMEX.AppFramework.Reflection;

	#region IsNullQueryElement class

	/// <summary>
	/// Contains a "X is null" or "X is not null" Criteria
	/// </summary>
	[Serializable]
	public class IsNullQueryElement : SqlQueryElement
	{
		/// <summary>
		/// Constructor for building a "X is null" or "X is not null" condition.
		/// </summary>
		/// <param name="column">
		/// Column (and DataType) to compare against.
		/// </param>
		/// <param name="matchCondition">
		/// Is or Is Not
		/// </param>
		public IsNullQueryElement(Enum column, Condition matchCondition) : base(column, matchCondition, Comparison.IsNull, CompareAs.Literal)
		{
		}

		/// <summary>
		/// Default Constructor
		/// </summary>
		public IsNullQueryElement() : base()
		{
		}

		/// <summary>
		/// Add the appropriate "IS NULL" or "IS NOT NULL" statement onto the query string.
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
			// No parameter is created, because the null test needs no value. Only Literal writes
			// text.
			switch (this.ValueCompareType)
			{
				case ValueCompareType.Literal:
				{
					queryText.Append(builder.GetTableName(this.TableName));
					queryText.Append(".");
					queryText.Append(builder.GetColumnName(this.ColumnName));
					// Gives "[T].[C] IS NULL", or with IsNot the builder's NotText between IS and
					// NULL.
					queryText.Append(" IS");
					
					if (this.ConditionType == Condition.IsNot)
					{
						queryText.Append(" ");
						queryText.Append(builder.NotText);
					}

					queryText.Append(" NULL");

					break;
				}
			}
			// The table is registered even when no text was written.
			AddTableToTableList(builder, this.TableName);
		}
	}

	#endregion
}
