using System.Collections;
using System.Data;

namespace ZALNOMEX.AppFramework.QueryObjects
{
	/// <remarks>
	/// Interface of a query builder used to assemble a query command
	/// </remarks>
	public interface IQueryBuilder
	{
		#region Abstract Properties
		/// <summary>
		/// Fetches a string representing the current indentation level used to
		/// format code templates
		/// </summary>
		string IndentString { get; }
		/// <summary>
		/// Gets or sets the logical operator symbol for the AND 
		/// operator.  By default the symbol '&amp;' is used.
		/// </summary>
		string AndText
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the logical operator symbol for the OR operator.
		/// By default the symbol '|' is used.
		/// </summary>
		string OrText
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the logical operator symbol for the NOT operator.
		/// By default the symbol '!' is used
		/// </summary>
		string NotText
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the wildcard symbol.  By default the symbol '%' is used
		/// </summary>
		string WildcardText
		{
			get;
			set;
		}
		/// <summary>
		/// Fetches an array list containing the tables to use for the query
		/// </summary>
		ArrayList Tables { get; }
		#endregion

		#region Abstract Methods
		/// <summary>
		/// Creates a command for the current data provider
		/// </summary>
		/// <returns>An IDbCommand implemented for the current provider</returns>
		IDbCommand CreateCommand();
		/// <summary>
		/// Creates a command parameter for the current data provider
		/// </summary>
		/// <returns>An IDataParameter implemented for the current provider</returns>
		IDataParameter CreateCommandParameter();
		/// <summary>
		/// Formats a table name using the SQL syntax for the current provider
		/// </summary>
		/// <param name="tableName">Name of the table to format</param>
		/// <returns>The formatted table name</returns>
		string GetTableName( string tableName );
		/// <summary>
		/// Formats a column name using the SQL syntax for the current provider
		/// </summary>
		/// <param name="columnName">Name of the column to format</param>
		/// <returns>The formatted column name</returns>
		string GetColumnName( string columnName );
		/// <summary>
		/// Formats a parameter name using the SQL syntax for the current provider
		/// </summary>
		/// <param name="columnName">Name of the parameter to format</param>
		/// <returns>The formatted parameter name</returns>
		string GetParameterName( string columnName );
		/// <summary>
		/// Tells the command builder to increase indentation for formatting code
		/// </summary>
		void IndentIncrease();
		/// <summary>
		/// Tells the command builder to decrease indentation for formatting code
		/// </summary>
		void IndentDecrease();
		/// <summary>
		/// Builds a database command for the specific query object
		/// </summary>
		void BuildCommand( IDbCommand command, Query queryDefinition );
		#endregion
	}
}
