// Stand-in for SQL Server Compact's provider (System.Data.SqlServerCe): it hands the database
// work on to SQLite through Mono.Data.Sqlite.
using System;
using System.Data;
using System.Data.Common;

namespace System.Data.SqlServerCe
{
	/// <summary>Fills tables from, and writes their changes back to, a database through
	/// SqlCeCommands; DbDataAdapter does the work.</summary>
	public class SqlCeDataAdapter : DbDataAdapter
	{
		/// <summary>Constructor.</summary>
		public SqlCeDataAdapter()
		{
		}
	}
}
