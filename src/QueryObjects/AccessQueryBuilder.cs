using System;
using System.Data;
using System.Data.OleDb;
namespace ZALNOMEX.AppFramework.QueryObjects
{
	#region Class: AccessQueryBuilder
	/// <summary>The <b>AccessQueryBuilder</b> class takes one or more
	/// QueryElement or Query objects and uses them to build a
	/// SQL query for the Microsoft Access OLE DB SQL dialect.</summary>
	[Serializable]
	public class AccessQueryBuilder : SqlQueryBuilder
	{
		#region Public Methods

		/// <summary>Object constructor.</summary>
		public AccessQueryBuilder() 
            : base()
		{
            // This is the same value as the base default, set here explicitly for this dialect.
            this.WildcardText = "%";
		}

		#endregion

		#region BuildQuery Methods
		
		/// <summary>Returns an OleDbCommand for use when constructing a query.</summary>
		public override IDbCommand CreateCommand()
		{
			return new OleDbCommand();
		}

		/// <summary>Returns an OleDbParameter for use when constructing a query.</summary>
		public override IDataParameter CreateCommandParameter()
		{
			return new OleDbParameter();
		}

		/// <summary>Gets an appropriate parameterized name for the Microsoft Access dialect.</summary>
		/// <param name="columnName">The column name which is being used to help create a parameter.</param>
		/// <returns>A string containing the parameter name appropriate the Microsoft Access dialect.</returns>
		public override string GetParameterName(string columnName)
		{
			// Increments the count of parameters processed
			ParameterCount ++;
			// Access through OLE DB binds parameters by position, so the column name is ignored
			// and only order matters.
			return "?";
		}

		/// <summary>Returns the table name for the Microsoft Access dialect.</summary>
		/// <param name="tableName">The table of the column.</param>
		/// <returns>A String containing the table name appropriate the Microsoft Access dialect.</returns>
		public override string GetTableName(string tableName)
		{
			// Brackets allow names with spaces or reserved words, such as "[Order Details]".
			return "[" + tableName + "]";
		}

		/// <summary>Returns the column name for a particular column for the Microsoft Access dialect.</summary>
		/// <param name="columnName">The column for which the name is to be looked up.</param>
		/// <returns>A String containing the column name appropriate the Microsoft Access dialect.</returns>
		public override string GetColumnName(string columnName)
		{
			return "[" + columnName + "]";
		}
		#endregion
	}
	#endregion

}
