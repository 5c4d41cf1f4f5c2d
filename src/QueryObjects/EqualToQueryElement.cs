using System;
using System.Collections;
using System.Text;
using System.Data;

namespace ZALNOMEX.AppFramework.QueryObjects
{
	#region Class: EqualToQueryElement
	/// <summary>Affords the ability to express a query element using an original
	/// database column value against and constant or database column.</summary>
	[Serializable]
	public class EqualToQueryElement : SqlQueryElement
	{
		#region Public Methods
		
		#region Overloaded Constructors

		/// <summary>Class constructor to compare a column against a constant, using the default conditional operator of equals.</summary>
		/// <param name="column">A database column, formatted as
		/// a <b>System.Enum</b>, to use in the query comparison.</param>
		/// <param name="matchCondition">The condition to use in the query comparison.  Note, see the <b>IsNot</b> condition to negate the comparison.</param>
		/// <param name="value">The value to compare against, passed as <b>Object</b>.</param>
		public EqualToQueryElement(Enum column, Condition matchCondition, object value) :
			base(column, matchCondition, Comparison.EqualTo, CompareAs.Literal,
				new object[] { value })
		{
		}

		/// <summary>Class constructor to compare a column against a constant, using the default conditional operator of equals.</summary>
		/// <param name="column">A database column, formatted as
		/// a <b>System.Enum</b>, to use in the query comparison.</param>
		/// <param name="compareMethod">Determines whether the value is to be compared literally or expressed in
		/// SQL (currently using TSql).  If using <b>CompareAs.Expression</b>, the
		/// <b>Values[]</b> should be a <b>string</b>.</param>
		/// <param name="matchCondition">The condition to use in the query comparison.  Note, see the <b>IsNot</b> condition to negate the comparison.</param>
		/// <param name="value">The value to compare against, passed as <b>Object</b>.</param>
		public EqualToQueryElement(Enum column, CompareAs compareMethod, Condition matchCondition, object value) :
			base(column, matchCondition, Comparison.EqualTo, compareMethod,
				new object[] { value })
		{
		}
		
		/// <summary>Class constructor to compare two columns, using the default conditional operator of equals.</summary>
		/// <param name="column1">A database column, formatted as
		/// a <b>System.Enum</b>, to be compared against the second column.</param>
		/// <param name="matchCondition">The condition to use in the query comparison.  Note, see the <b>IsNot</b> condition to negate the comparison.</param>
		/// <param name="column2">A database column, formatted as
		/// a <b>System.Enum</b>, to use against the first column.</param>
		public EqualToQueryElement(Enum column1, Condition matchCondition, Enum column2) :
            base(column1, matchCondition, Comparison.EqualTo, column2)
		{
		}

		/// <summary>Class constructor.</summary>
		public EqualToQueryElement()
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
			// A compare type not handled here appends nothing and adds no parameter.
			switch(this.ValueCompareType)
			{
				case ValueCompareType.Literal:
					IDataParameter param = builder.CreateCommandParameter();
					// The parameter type comes from the column's DbType metadata, not from the
					// runtime type of the value.
					param.DbType = this.ColumnDataType;
					// For positional dialects this returns "?", and the call also advances the
					// builder's parameter count.
					param.ParameterName = builder.GetParameterName(this.ColumnName);
					param.Value = this.Values[0];

					// The parameter is added in the same step that writes its marker, which keeps
					// the list order and the text order aligned.
					parameters.Add(param);

					queryText.Append( this.CreateSingleValueComparison( builder, "=", param.ParameterName ) );
					break;

				case ValueCompareType.Column:
					// Compares two columns directly, so no parameter is created.
					queryText.Append( this.CreateColumnComparison( builder, "=" ) );
					break;
				
				case ValueCompareType.Expression:
					// Expression text goes into the SQL as written, without a parameter.
					queryText.Append( this.CreateExpressionComparison( builder, "=" ) );
					break;
			}
		}
		#endregion
	}
	#endregion
}
