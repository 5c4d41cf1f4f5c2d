using System;
using System.Text;
using System.Data;
using System.Collections;

namespace ZALNOMEX.AppFramework.QueryObjects
{
	#region Class: BetweenQueryElement
	/// <summary>Affords the ability to express a query element using an original
	/// database column value between two constants or database columns.</summary>
	[Serializable]
	public class BetweenQueryElement : SqlQueryElement
	{
		#region Public Methods
		
		#region Overloaded Constructors

		/// <summary>Class constructor that compares a database column to two values, finding results that fall between the two specified values.</summary>
		/// <param name="column">A database column, formatted as
		/// a <b>System.Enum</b>, to use in the query comparison.</param>
		/// <param name="matchCondition">When using a <see cref="OrderSelectStmt"/>
		/// object, this value can be either And, Or, IsNot.  See
		/// <i>Condition</i> topic for more information.</param>
		/// <param name="value1">A value for the start comparison, passed as <b>Object</b>.</param>
		/// <param name="value2">A value for the end comparison, passed as <b>Object</b>.</param>
		public BetweenQueryElement(
			Enum	column,
			Condition	matchCondition,
			object	value1,
			object	value2) :
			base(
			column,
			matchCondition,
			Comparison.Between,
			CompareAs.Literal,
			new object[] {value1, value2})
		{
		}

		/// <summary>Class constructor that compares a database column to two values, finding results that fall between the two specified values.</summary>
		/// <param name="column">A database column, formatted as
		/// a <b>System.Enum</b>, to use in the query comparison.</param>
		/// <param name="compareMethod">Determines whether the value is to be compared literally or expressed in
		/// SQL (currently using TSql).  If using <b>CompareAs.Expression</b>, the
		/// <b>Values[]</b> should be a <b>string</b>.</param>
		/// <param name="matchCondition">When using a <see cref="OrderSelectStmt"/>
		/// object, this value can be either And, Or, IsNot.  See
		/// <i>Condition</i> topic for more information.</param>
		/// <param name="value1">A value for the start comparison, passed as <b>Object</b>.</param>
		/// <param name="value2">A value for the end comparison, passed as <b>Object</b>.</param>
		public BetweenQueryElement(
			Enum	column,
			CompareAs  compareMethod,
			Condition	matchCondition,
			object	value1,
			object	value2) :
			base(
			column,
			matchCondition,
			Comparison.Between,
			compareMethod,
			new object[] {value1, value2})
		{
		}

		/// <summary>Class constructor.</summary>
		public BetweenQueryElement()
		{
		}

		#endregion

		/// <summary>Writes the query information into a StringBuilder.</summary>
		/// <param name="builder">The query builder to use to format the data.</param>
		/// <param name="queryText">A StringBuilder object to build the query with.</param>
		/// <param name="parameters">A collection of parameters for parameterized statements, to be added from within a given QueryElement.</param>
		/// <returns><b>void</b>, the InsertQuery is appended to the <b>StringBuilder</b> class
		/// passed in.</returns>
		public override void GetQueryText(
			IQueryBuilder builder,
			StringBuilder queryText,
			ArrayList parameters)
		{
			// Both parameters are built before the compare type is checked; only a literal
			// comparison adds them to the list.
			IDataParameter param1 = builder.CreateCommandParameter();
			IDataParameter param2 = builder.CreateCommandParameter();

			param1.DbType = this.ColumnDataType;
			// The name is requested twice, so the builder's parameter count rises by two.
			param1.ParameterName = builder.GetParameterName(this.ColumnName);
			param1.Value = this.Values[0];

			param2.DbType = this.ColumnDataType;
			param2.ParameterName = builder.GetParameterName(this.ColumnName);
			param2.Value = this.Values[1];

			// The column is qualified with its table, for example "[Orders].[Total]" in the Access
			// dialect.
			queryText.Append(builder.GetTableName(this.TableName));
			queryText.Append(".");
			queryText.Append(builder.GetColumnName(this.ColumnName));

			// IsNot places NOT between the column and BETWEEN, for example "col NOT BETWEEN ? AND
			// ?".
			if( this.ConditionType == Condition.IsNot )
			{
				queryText.Append( " " );
				queryText.Append( builder.NotText );
			}

			queryText.Append( " BETWEEN ");

			switch( this.ValueCompareType )
			{
				case ValueCompareType.Literal:
					// The first value is written before the second, matching the order of the
					// parameter list.
					queryText.Append(param1.ParameterName);
					queryText.Append(" AND ");
					queryText.Append(param2.ParameterName);
					parameters.Add(param1);
					parameters.Add(param2);
					break;

				case ValueCompareType.Expression:
					// Expression values are inserted as SQL text.
					queryText.Append(Values[0].ToString());
					queryText.Append(" AND ");
					queryText.Append(Values[1].ToString());
					break;
			}

			// Registering the table makes the FROM clause built afterwards include it.
			AddTableToTableList(
				builder,
				this.TableName);
		}
		#endregion
	}
	#endregion
}
