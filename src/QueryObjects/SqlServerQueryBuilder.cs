/*
 * SQL Server dialect for the query builder: it creates SqlClient command and parameter objects,
 * wraps table and column names in square brackets, and produces numbered "@" parameter names.
 */
namespace ZALNOMEX.AppFramework.QueryObjects
{
	using System;
	
	/// <summary>
	/// Builds a Microsoft SQL Server query
	/// </summary>
	[Serializable]
	public class SqlServerQueryBuilder : SqlQueryBuilder
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public SqlServerQueryBuilder() : base()
		{
		}

		public override System.Data.IDbCommand CreateCommand()
		{
			return new System.Data.SqlClient.SqlCommand();
		}

		public override System.Data.IDataParameter CreateCommandParameter()
		{
			return new System.Data.SqlClient.SqlParameter();
		}

		public override string GetTableName(string tableName)
		{
			return ("[" + tableName + "]");
		}

		public override string GetColumnName(string columnName)
		{
			return ("[" + columnName + "]");
		}

		public override string GetParameterName(string columnName)
		{
			// The counter is shared by the whole builder, so repeated conditions on one column
			// still get distinct names.
			ParameterCount++;
			
			// For a column named Name, the first call returns "@Name1" and the next returns
			// "@Name2".
			return ("@" + RemoveBadCharactersFromColumnName(columnName)) + ParameterCount;
		}
	}
}
