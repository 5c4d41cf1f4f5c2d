namespace ZALNOMEX.AppFramework.QueryObjects
{
	using System;
	using System.Text;
	using System.Collections;
	using System.Data;

	#region InQueryElement class

	/// <summary>
	/// Contains a "X IN (a,b,c)" Criteria
	/// </summary>
	[Serializable]
	public class InQueryElement : SqlQueryElement
	{
		/// <summary>
		/// Creates an "X IN (a,b,c)" condition.
		/// </summary>
		/// <param name="column">
		/// Column (and DataType) to compare against.
		/// </param>
		/// <param name="matchCondition">
		/// Is or Is Not.
		/// </param>
		/// <param name="values">
		/// The discrete values to use for comparing the value property.
		/// </param>
		public InQueryElement(Enum column, Condition matchCondition, params object[] values) : base(column, matchCondition, Comparison.In, CompareAs.Literal, values)
		{
		}

		/// <summary>
		/// Creates an "X IN (a,b,c)" condition.
		/// </summary>
		/// <param name="column">
		/// Column (and DataType) to compare against.
		/// </param>
		/// <param name="matchCondition">
		/// Is or Is Not.
		/// </param>
		/// <param name="values">
		/// The discrete values to use for comparing the value property.
		/// </param>
		public InQueryElement(Enum column, CompareAs compareMethod, Condition matchCondition, params object[] values) : base(column, matchCondition, Comparison.In, compareMethod, values)
		{
		}

		/// <summary>
		/// Default Constructor
		/// </summary>
		public InQueryElement()
		{
		}

		/// <summary>
		/// Add the appropriate statements onto the query string.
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
			// Produces "[Table].[Column] IN (...)", or "[Table].[Column] NOT IN (...)" when the
			// condition is IsNot.
			queryText.Append(builder.GetTableName(this.TableName));
			queryText.Append(".");
			queryText.Append(builder.GetColumnName(this.ColumnName));

			if (this.ConditionType == Condition.IsNot)
			{
				queryText.Append(" ");
				queryText.Append(builder.NotText);
			}

			queryText.Append(" IN (");

			// Each value gets its own parameter. Names come from the builder's running counter, so
			// three values on Id give "@Id1, @Id2, @Id3" when the count starts at zero.
			for (int i = 0; i < this.Values.Count; i++)
			{
				IDataParameter param = builder.CreateCommandParameter();

				param.DbType = this.ColumnDataType;
				param.ParameterName = builder.GetParameterName(this.ColumnName);
				param.Value = this.Values[i];

				switch (this.ValueCompareType)
				{
					case ValueCompareType.Literal:
						queryText.Append(param.ParameterName);
						parameters.Add(param);
						break;

					case ValueCompareType.Expression:
						queryText.Append(this.Values[i].ToString());
						break;
				}

				// The separator goes only between values, so there is no trailing comma. With no
				// values the text is "IN ()".
				if (i < this.Values.Count - 1)
				{
					queryText.Append(", ");
				}
			}

			queryText.Append(")");
			// Registers the table so the query's table list includes it.
			AddTableToTableList(builder, this.TableName);
		}
	}

	#endregion
}
