using System;
using System.Text;
using System.Data;
using System.Collections;

namespace ZALNOMEX.AppFramework.QueryObjects
{
	#region Class: StartsWithQueryElement
	/// <summary>Affords the ability to express a query element using an original
	/// database column value starting with a specified string.</summary>
	[Serializable]
	public class StartsWithQueryElement : SqlQueryElement
	{
		#region Public Methods

		#region Overloaded Constructors

		/// <summary>Class constructor that compares a database column to a value, finding results that begin with the specified value.</summary>
		/// <param name="column">A database column, formatted as
		/// a <b>System.Enum</b>, to use in the query comparison.</param>
		/// <param name="matchCondition">When using a <see cref="OrderSelectStmt"/>
		/// object, this value can be either And, Or, IsNot.  See
		/// <i>Condition</i> topic for more information.</param>
		/// <param name="value">The value to compare against, passed as <b>Object</b>.</param>
		public StartsWithQueryElement(
			Enum	column,
			Condition	matchCondition,
			object	value)  :
			base(
			column,
			matchCondition,
			Comparison.StartsWith,
			CompareAs.Literal,
			new object[] {value})
		{
			// LIKE is required because the literal case appends the builder's wildcard to the
			// value.
			this.QueryOperator = "LIKE";
		}
		/// <summary>Class constructor that compares column to a value, looking for column values that start with a value.</summary>
		/// <param name="column">A database column, formatted as
		/// a <b>System.Enum</b>, to use in the query comparison.</param>
		/// <param name="compareMethod">Determines whether the value is to be compared literally or expressed in
		/// SQL (currently using TSql).  If using <b>CompareAs.Expression</b>, the
		/// <b>Values[]</b> should be a <b>string</b>.</param>
		/// <param name="matchCondition">When using a <see cref="OrderSelectStmt"/>
		/// object, this value can be either And, Or, IsNot.  See
		/// <i>Condition</i> topic for more information.</param>
		/// <param name="value">The value to compare against, passed as <b>Object</b>.</param>
		public StartsWithQueryElement(
			Enum	column,
			CompareAs  compareMethod,
			Condition	matchCondition,
			object	value)  :
			base(
			column,
			matchCondition,
			Comparison.StartsWith,
			compareMethod,
			new object[] {value})
		{
			this.QueryOperator = "LIKE";
		}

		/// <summary>Class constructor.</summary>
		public StartsWithQueryElement()
		{
			QueryOperator = "LIKE";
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
				// The Column compare type is not handled here and appends nothing.
				case ValueCompareType.Expression:
					queryText.Append( this.CreateExpressionComparison( builder, this.QueryOperator ) );
					break;
			
				case ValueCompareType.Literal:
					IDataParameter param = builder.CreateCommandParameter();
					param.DbType = this.ColumnDataType;
					param.ParameterName = builder.GetParameterName(this.ColumnName);
					// The wildcard is appended to the value, so "Smi" becomes "Smi%" with the
					// default "%". A null value becomes just the wildcard.
					param.Value = this.Values[0] + builder.WildcardText;
					
					parameters.Add(param);
					// The parameter is added to the list before its marker is written, which keeps
					// positional order.
					queryText.Append( this.CreateSingleValueComparison( builder, this.QueryOperator, param.ParameterName ) );
					break;
			}
		}
		#endregion
	}
	#endregion

}
