using System;
using System.Text;
using System.Data;
using System.Collections;

namespace ZALNOMEX.AppFramework.QueryObjects
{
	#region Class: LessThanQueryElement
	/// <summary>Affords the ability to express a query element using an original
	/// database column value less than a constant or database column.</summary>
	[Serializable]
	public class LessThanQueryElement : SqlQueryElement
	{
		#region Public Methods
		
		#region Overloaded Constructors

		/// <summary>Class constructor that compares a database column to a value, finding results that are less than the specified value.</summary>
		/// <param name="column">A database column, formatted as
		/// a <b>System.Enum</b>, to use in the query comparison.</param>
		/// <param name="matchCondition">When using a <see cref="OrderSelectStmt"/>
		/// object, this value can be either And, Or, IsNot.  See
		/// <i>Condition</i> topic for more information.</param>
		/// <param name="value">The value to compare against, passed as <b>Object</b>.</param>
		public LessThanQueryElement(
			Enum	column,
			Condition	matchCondition,
			object	value) :
			base(
			column,
			matchCondition,
			Comparison.LessThan,
			CompareAs.Literal,
			new object[] {value})
		{
			// The operator is set after the base constructor runs, and GetQueryText writes
			// whatever QueryOperator holds.
			this.QueryOperator = "<";
		}

		/// <summary>Class constructor that compares a database column to a value, finding results that are less than the specified value.</summary>
		/// <param name="column">A database column, formatted as
		/// a <b>System.Enum</b>, to use in the query comparison.</param>
		/// <param name="compareMethod">Determines whether the value is to be compared literally or expressed in
		/// SQL (currently using TSql).  If using <b>CompareAs.Expression</b>, the
		/// <b>Values[]</b> should be a <b>string</b>.</param>
		/// <param name="matchCondition">When using a <see cref="OrderSelectStmt"/>
		/// object, this value can be either And, Or, IsNot.  See
		/// <i>Condition</i> topic for more information.</param>
		/// <param name="value">The value to compare against, passed as <b>Object</b>.</param>
		public LessThanQueryElement(
			Enum	column,
			CompareAs  compareMethod,
			Condition	matchCondition,
			object	value) :
			base(
			column,
			matchCondition,
			Comparison.LessThan,
			compareMethod,
			new object[] {value})
		{
			this.QueryOperator = "<";
		}

		/// <summary>Class constructor that compares a database column to another database column, finding results that are less than the specified column value.</summary>
		/// <param name="column1">A database column, formatted as
		/// a <b>System.Enum</b>, to be compared against the second column.</param>
		/// <param name="matchCondition">When using a <see cref="OrderSelectStmt"/>
		/// object, this value can be either And, Or, IsNot.  See
		/// <i>Condition</i> topic for more information.</param>
		/// <param name="column2">A database column, formatted as
		/// a <b>System.Enum</b>, to use against the first column.</param>
		public LessThanQueryElement(
			Enum	column1,
			Condition	matchCondition,
			Enum	column2) :
			base(
			column1,
			matchCondition,
			Comparison.LessThan,
			column2)
		{
			// Column-to-column comparisons use the same operator, with the first column on the
			// left.
			this.QueryOperator = "<";
		}

		/// <summary>Class constructor.</summary>
		public LessThanQueryElement()
		{
			// The parameterless constructor still sets the operator, so an element built this way
			// writes "<".
			QueryOperator = "<";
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
			switch(this.ValueCompareType)
			{
				case ValueCompareType.Literal:
					// The parameter type comes from the column's DbType metadata.
					IDataParameter param = builder.CreateCommandParameter();
					param.DbType = this.ColumnDataType;
					// For positional dialects this returns "?" and advances the builder's
					// parameter count.
					param.ParameterName = builder.GetParameterName(this.ColumnName);
					param.Value = this.Values[0];

					// The parameter is added in the order its marker is written into the text.
					parameters.Add(param);

					queryText.Append( this.CreateSingleValueComparison( builder, this.QueryOperator, param.ParameterName ) );
					break;

				case ValueCompareType.Column:
					// No parameter is created, because the second column appears in the SQL
					// directly.
					queryText.Append( this.CreateColumnComparison( builder, this.QueryOperator ) );
					break;
				
				case ValueCompareType.Expression:
					// Expression text goes into the SQL as written.
					queryText.Append( this.CreateExpressionComparison( builder, this.QueryOperator ) );
					break;
			}
		}
		#endregion
	}
	#endregion
}
