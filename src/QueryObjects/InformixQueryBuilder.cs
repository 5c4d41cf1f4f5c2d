using System;
using System.Data;
using System.Data.OleDb;
namespace ZALNOMEX.AppFramework.QueryObjects
{
	#region Class: InformixQueryBuilder
	/// <summary>The <b>InformixQueryBuilder</b> class takes one or more
	/// QueryElement or Query objects and uses them to build a
	/// SQL query for the Informix OLE DB SQL dialect.</summary>
	[Serializable]
	public class InformixQueryBuilder : SqlQueryBuilder
	{
		#region Public Methods

		/// <summary>Object constructor.</summary>
		public InformixQueryBuilder() : base()
		{
		}

		#endregion

		#region BuildQuery Methods
		
		/// <summary>Returns an OleDbCommand for use when constructing a query.</summary>
		public override IDbCommand CreateCommand()
		{
			// The Informix dialect is reached through OLE DB, so commands and parameters are OLE
			// DB types.
			return new OleDbCommand();
		}

		/// <summary>Returns an OleDbParameter for use when constructing a query.</summary>
		public override IDataParameter CreateCommandParameter()
		{
			return new OleDbParameter();
		}

		/// <summary>Returns the table name for the Informix dialect.</summary>
		/// <param name="tableName">The table of the column.</param>
		/// <returns>A String containing the table name appropriate the Informix dialect.</returns>
		public override string GetTableName(string tableName)
		{
			// Names pass through unquoted, so they must already be valid identifiers in this
			// dialect.
			return tableName;
		}

		/// <summary>Returns the column name for a particular column.</summary>
		/// <param name="columnName">The column for which the name is to be looked up.</param>
		/// <returns>A String containing the column name appropriate the Informix dialect.</returns>
		public override string GetColumnName(string columnName)
		{
			return columnName;
		}

		/// <summary>Gets an appropriate parameterized name for the Informix dialect.</summary>
		/// <param name="columnName">The column name which is being used to help create a parameter.</param>
		/// <returns>A string containing the parameter name appropriate the Informix dialect.</returns>
		public override string GetParameterName(string columnName)
		{
			// Increments the count of parameters processed
			ParameterCount ++;
			// OLE DB uses positional "?" markers, so the column name is ignored. Only the order in
			// which parameters are added ties each value to its marker.
			return "?";
		}
		#endregion
	}
	#endregion

}
