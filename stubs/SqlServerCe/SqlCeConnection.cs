// Stand-in for SQL Server Compact's provider (System.Data.SqlServerCe): it hands the database
// work on to SQLite through Mono.Data.Sqlite.
using System;
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
	/// <summary>A connection to a database file, "Data Source=PATH", opened as a SQLite file.</summary>
	public class SqlCeConnection : DbConnection
	{
		#region Private Members
		private SqliteConnection m_Connection = new SqliteConnection();
		#endregion

		#region Public Methods
		/// <summary>Constructor.</summary>
		public SqlCeConnection()
		{
		}

		/// <summary>Constructor with a connection string.</summary>
		/// <param name="connectionString">"Data Source=PATH"; ":memory:" gives a database in memory.</param>
		public SqlCeConnection(string connectionString)
		{
			this.ConnectionString = connectionString;
		}

		/// <summary>Opens the database file.</summary>
		public override void Open()
		{
			m_Connection.Open();
		}

		/// <summary>Closes the database file.</summary>
		public override void Close()
		{
			m_Connection.Close();
		}

		/// <summary>Not supported: a SQL CE database is one file.</summary>
		public override void ChangeDatabase(string databaseName)
		{
			throw new NotSupportedException();
		}
		#endregion

		#region Public Properties
		/// <summary>Gets or sets the connection string.</summary>
		public override string ConnectionString
		{
			get { return m_Connection.ConnectionString; }
			set { m_Connection.ConnectionString = value; }
		}

		/// <summary>Gets the name of the database.</summary>
		public override string Database
		{
			get { return m_Connection.Database; }
		}

		/// <summary>Gets the database file.</summary>
		public override string DataSource
		{
			get { return m_Connection.DataSource; }
		}

		/// <summary>Gets the version of the database engine.</summary>
		public override string ServerVersion
		{
			get { return m_Connection.ServerVersion; }
		}

		/// <summary>Gets the state of the connection.</summary>
		public override ConnectionState State
		{
			get { return m_Connection.State; }
		}

		/// <summary>Gets the SQLite connection that does the work.</summary>
		internal SqliteConnection Inner
		{
			get { return m_Connection; }
		}
		#endregion

		#region Protected Methods
		/// <summary>Begins a transaction on the open database.</summary>
		protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
		{
			return m_Connection.BeginTransaction(isolationLevel);
		}

		/// <summary>Creates a command on this connection.</summary>
		protected override DbCommand CreateDbCommand()
		{
			SqlCeCommand command = new SqlCeCommand();
			command.Connection = this;
			return command;
		}

		/// <summary>Disposes the SQLite connection.</summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_Connection.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion
	}
}
