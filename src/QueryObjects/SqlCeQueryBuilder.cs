using System;
using System.Data;
using System.Data.SqlServerCe;

namespace ZALNOMEX.AppFramework.QueryObjects
{
	/// <summary>
	/// Creates a query for MS Sql Server CE.  This builder 
	/// creates command parameters with names in the form "@Name1"
	/// where Name is replaced with the column name (minus reserved character sequences)
	/// followed by a running parameter count.  Table and column names are enclosed in double quotes.
	/// </summary>

	[Serializable()] 
	public class SqlCeQueryBuilder : SqlQueryBuilder 
	{

		/// <summary>
		/// Creates a new instance of this class.
		/// </summary>
		public SqlCeQueryBuilder()
		{
		}

		/// <summary>
		/// Creates an empty command object.
		/// </summary>
		/// <returns>An empty command object</returns>
		public override IDbCommand CreateCommand()
		{
			return new SqlCeCommand();
		}

		/// <summary>
		/// Creates a new, empty command parameter.
		/// </summary>
		/// <returns>A new, empty command parameter</returns>
		public override IDataParameter CreateCommandParameter()
		{
			return new SqlCeParameter();
		}

		/// <summary>
		/// Builds the text of a table name.  For example, 
		/// returns "\"Person\"".
		/// </summary>
		/// <param name="tableName">The table name without any query characters.</param>
		/// <returns>The table name with query characters, as needed.</returns>
		public override String GetTableName(string tableName)
		{
			// Names are wrapped in double quotes without escaping, so a name that contains a
			// double quote is passed through unchanged.
			return  "\"" + tableName + "\"";
		}

		/// <summary>
		/// Given a column name returns it enclosed in double quotes, such as "\"ColumnName\"".
		/// </summary>
		/// <returns></returns>
		public override String GetColumnName(string columnName)
		{
			return "\"" + columnName + "\"";
		}

		/// <summary>
		/// Gets a correctly formatted name for a command parameter.
		/// </summary>
		/// <param name="columnName">The name of the database column the parameter will be representing, such as "FirstName".</param>
		/// <returns>The properly formatted parameter name, such as "@FirstName1".</returns>
		public override string GetParameterName(string columnName)
		{
			// The counter is incremented before it is used, so the first name ends in 1. For
			// example, a first FirstName parameter becomes "@FirstName1" and a second becomes
			// "@FirstName2".
			ParameterCount += 1;
			return "@" + RemoveBadCharactersFromColumnName(columnName) + ParameterCount.ToString();
		}

	} //End class
} //End namespace
